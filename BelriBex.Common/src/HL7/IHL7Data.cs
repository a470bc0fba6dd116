using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using BelriBex.Common.DataSets;
using BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.Utilities;

namespace BelriBex.Common
{
	/// <summary>
	/// Patient reads used to build ADT messages.
	/// </summary>
	public interface IPatientDemographics
	{
		void GetPatient(string PatientID, int CaseID, Patient Patientds);
		void CachePatientData(bool bOn);
		void GetPatientList(StringCollection PatientList);
		void GetPatientList(StringCollection PatientList, DateTime dtStartFromDate);
	}

	/// <summary>
	/// Appointment reads used to build SIU messages, and the write-back of an inbound appointment
	/// status.
	/// </summary>
	public interface IScheduling
	{
		bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, Appointment Appointmentds);
		bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds);
		void GetS12MessageData(CTrigger trigger, string ConnectionName, ArrayList Messages);
		CMessage GetRecentChartIDFromMessageData(CTrigger trigger, string ConnectionName);
		void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs);
		void GetSingleRepeatAppointmentList(int RepeatID, ArrayList AppointmentIDs);
		void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs);
		bool HasRptAppointmentExpired(int ApptID);
		void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates);
		void UpdateAppointment(CParsedMessage ParsedMessage);
	}

	/// <summary>
	/// The HL7 tables: their creation and upkeep, the connection settings and activity in the
	/// shared database, and the trigger and message queues in the practice database.
	/// </summary>
	public interface IHL7Tables
	{
		void CreateHL7Tables(CLoginInfo Info);
		void CreateSharedHL7Tables(CLoginInfo Info);
		void GetActivity(CActivityInfo Info);
		void SetActivity(CActivityInfo Info);
		void GetConnections(string DatabaseName, string Server, ArrayList Connections);
		bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer);
		void GetConnection(int ID, ref CConnectionInfo ci);
		void CreateConnection(CConnectionInfo ci);
		void UpdateConnection(CConnectionInfo ci);
		void DeleteConnection(int id);
		bool CheckConnectionUpdated(int id, DateTime Time);
		bool PracticeIDExists(string ID);
		bool CleanHL7TriggersWithInSameCycle(bool bHasDeleteApptTrigger);
		bool HasDeleteApptTrigger();
		void GetTriggers(eTriggerStatus Status, ArrayList Triggers, bool bProcessDeleteMsgFirst);
		void GetTrigger(string TriggerID, ref CTrigger trig);
		void UpdateTrigger(CTrigger Trigger);
		void GetS12Trigger(int IntID, ref CTrigger trig);
		void CreateTrigger(CTrigger Trigger);
		void SetS12RepeatTriggerToProcessed(int AptID);
		void SetTriggerStatus(string triggerID, eTriggerStatus status);
		void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages, int ConCount, string Name);
		void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection d, ArrayList Messages, int ConCount, string Name);
		bool HasFailedMessages(string ConnectionName);
		int CreateMessage(CMessage Message);
		int CreateBigAssMessage(ArrayList messages);
		void UpdateMessage(CMessage Message, bool UpdateStatusOnly);
		bool CleanHL7Tables();
		bool CleanHL7TriggerTable();
		bool CleanHL7MessagesTable();
		bool CleanHL7MessageDataTable();
		bool IndexHL7TriggerTable();
		bool IndexHL7MessagesTable();
		bool IndexHL7MessageDataTable();
		int GetTableCount(string tableName);
		bool RunScalar(CLoginInfo conn, string strSQL, bool sharedOrPractice);
	}

	/// <summary>
	/// Message counts for the reports. Direction holds an eMessageDirection value.
	/// </summary>
	public interface IHL7Reporting
	{
		int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag);
		int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag);
	}

	/// <summary>
	/// Posting of an inbound charge (DFT) into the practice's pending transactions.
	/// </summary>
	public interface IHL7PostBack
	{
		bool PostTransaction(CHL7PostData PostData);
	}

	/// <summary>
	/// The code libraries sent to the outside systems, and the mappings ("smack" tables) between
	/// the practice's codes and theirs.
	/// </summary>
	public interface IHL7SyncLibraries
	{
		List<ProcedureCode> GetAllProcedureCodes();
		List<DiagnosisCode> GetAllDiagnosisCodes();
		List<Facility> GetAllFacilities();
		List<ProviderInfo> GetAllProviders();
		HL7SmackSettingsDataTable GetSmackSettings(eLibraries library);
		HL7SmackDataTable GetSmackValue(eLibraries library, EProducts coreProduct);
		void SetSmackValue(string coreValue, string eMRValue, eLibraries library);
	}

	/// <summary>
	/// The whole HL7 data contract of a back end. The properties describe the connection being
	/// worked on; callers set them before the calls they affect.
	/// </summary>
	public interface IHL7Data : IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack, IHL7SyncLibraries
	{
		event Utils.SetUpdateMessageEvent UpdateMessageEvent;

		eTargetSystem ConnectionType { get; set; }
		int ConnectionsInPractice { get; set; }
		int CurrentConnectionCount { get; set; }
		DateTime CurrentTriggerProcessDate { get; set; }
		bool? EnableMapping { get; set; }

		bool TestPracticeConnection(CLoginInfo li);
		void SetPracticeConnectionString(CLoginInfo Info);
		bool TestSharedConnection(CLoginInfo li);
		void SetSharedDataConnectionString(CLoginInfo Info);
		void StartSynchronization();
		void SetUpdateMessageCallBack(Utils.SetUpdateMessageEvent e);
	}
}
