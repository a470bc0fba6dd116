/*
 * Declares the data-access contracts of the HL7 layer and the enumerations shared across it. Five
 * narrow interfaces cover scheduling lookups, patient demographics, the HL7 trigger, message and
 * connection tables, reporting counts and posting transactions back. IHL7Data inherits all five
 * and adds connection setup, synchronization and an update-message event, so one implementing
 * object can serve every role. Several enums start at an explicit value, which fixes the integer
 * each member carries.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Specialized;
using HL7.Common;
using HL7.Common.DataSets;
using Advantage.Data.Provider;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Odbc;

#endregion

namespace HL7.Common
{
	#region IScheduling Interface
	
	/// <summary>
	/// Methods fill caller-supplied containers (an Appointment dataset, ArrayList or
	/// StringCollection) rather than returning them, so the caller must create the collection
	/// before the call.
	/// </summary>
	public interface IScheduling
	{	
		bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, Appointment Appointmentds);
		bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds);
		void GetS12MessageData(int AptID, string ConnectionName, ArrayList Messages);
		void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs);
		void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs);
		bool HasRptAppointmentExpired(int ApptID);
		void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates);
	}

#endregion IScheduling Interface
	
#region IPatientDemographics Interface

public interface IPatientDemographics
{
	void GetPatient(string PatientID, int CaseID, Patient Patientds);
	void CachePatientData(bool bOn);
	void GetPatientList(StringCollection PatientList);    
}

#endregion IPatientDemographics Interface

#region IHL7Tables Interface
public interface IHL7Tables
{
	void CreateHL7Tables(CLoginInfo Info);
	void CreateSharedHL7Tables(CLoginInfo Info);
	void GetActivity(CActivityInfo Info);
	void SetActivity(CActivityInfo Info);
	void GetConnections(string DatabaseName, string Server, ArrayList Connections);
	/// <summary>
	/// Returns a flag and can also set OtherServer through the ref parameter, which gives the
	/// caller a second result alongside the bool.
	/// </summary>
	bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer);
	/// <summary>
	/// ci is passed by ref, so an implementation may replace the caller's object rather than only
	/// filling it in; GetTrigger and GetS12Trigger use the same pattern.
	/// </summary>
	void GetConnection(int ID, ref CConnectionInfo ci);
	void CreateConnection(CConnectionInfo ci);
	void UpdateConnection(CConnectionInfo ci);
	void DeleteConnection(int id);
	bool CheckConnectionUpdated(int ID, DateTime Time);
	bool PracticeIDExists(string ID);
	void GetTriggers(eTriggerStatus Status, ArrayList Triggers);
	void UpdateTrigger(CTrigger Trigger);
	void SetTriggerStatus(string triggerID, eTriggerStatus status);
	void CreateTrigger(CTrigger Trigger);
	void GetTrigger(string TriggerID, ref CTrigger trig);
	void GetS12Trigger(int IntID, ref CTrigger trig);
	void SetS12RepeatTriggerToProcessed(int AptID);
	void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages);
	void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection d, ArrayList Messages);
	bool HasFailedMessages(string ConnectionName);
	int CreateMessage(CMessage Message);
	int CreateBigAssMessage(ArrayList messages);
	void UpdateMessage(CMessage Message, bool UpdateStatusOnly);
	bool CleanHL7TriggerTable();
	bool CleanHL7MessagesTable();
	bool CleanHL7MessageDataTable();
	bool IndexHL7TriggerTable();
	bool IndexHL7MessagesTable();
	bool IndexHL7MessageDataTable();
	int GetTableCount(string tableName);
	bool RunScalar(CLoginInfo conn,string strSQL, bool sharedOrPractice);
}
#endregion IHL7Tables Interface


#region IPostBack Interface

	public interface IHL7PostBack
{
	bool PostTransaction(CHL7PostData PostData);
}
#endregion IPostBack Interface

#region IHL7Reporting Interface
	public interface IHL7Reporting
{
	/// <summary>
	/// Direction is a plain int, while eMessageDirection defines Outbound as 0 and Inbound as 1, so
	/// a caller holding the enum must cast it.
	/// </summary>
	int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName,  int Direction, eHL7EventType eType, bool SuccessfulFlag);

	int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag);
}

#endregion IHL7Reporting Interface

#region IHL7Data Interface

public interface IHL7Data : IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack
{
	//event
	event HL7.Common.Utils.SetUpdateMessageEvent UpdateMessageEvent;

	//methods
	bool TestPracticeConnection(CLoginInfo li);
	void SetPracticeConnectionString(CLoginInfo Info);
	bool TestSharedConnection(CLoginInfo Info);
    void SetSharedDataConnectionString(CLoginInfo Info);
	void StartSynchronization();
	void SetUpdateMessageCallBack(Utils.SetUpdateMessageEvent e);
}
#endregion IHL7Data Interface



#region Enums

public enum eHL7MessageType
{
	SIU = 0,
		ADT,
		DFT,
		ACK,
		MRG
}
public enum eMaritalStatus
{
	Unknown = 0,
		Single,
		Married, 
		Divorced,
		Widowed,
		Seperated
};
/// <summary>
/// Numbering starts at 1, so PriorPatientIdentifierList is 1 and Empty is 8; a
/// default(eMergeSequence) of 0 matches no member.
/// </summary>
public enum eMergeSequence
{
	PriorPatientIdentifierList = 1,
		PriorAlternatePatientId,
		PriorPatientAccountNumber,
		PriorPatientId,
		PriorVisitNumber,
		PriorAlternateVisitId,
		PriorPatientName,
		Empty
}
/// <summary>
/// eNone is 0, the value of an unset field; configuration.SetValues maps a DatabaseType setting
/// only to eSQL, eAdvantage or ePervasive.
/// </summary>
public enum eDatabaseType
{
	eNone = 0,
		eAdvantage,
		eSQL,
		ePervasive
}
public enum eFileNameQualifier
{
	None = 0,
		DateTime,
		Sequence,
		Random
}
public enum eTriggerTableType
{
	Patient = 0,
		Appointment,
		RepeatingAppointment
}
public enum eCodeType
{
	Provider = 0,
		Transaction,
		Diagnosis
}
public enum eTargetSystem
{
	InstantDx = 0,
		MediNotes,
		SpringCharts,
		MDAware,
		PracticePartner,
		Medtuity,
		RelayHealth,
		WelnenixMD,
		QuaderoClinical,
		WelnenixStandardHL7,
		QuaderoStandardHL7,
		Generic
}
/// <summary>
/// Values run from SUN = 0 to SAT = 6, the same order and numbers as System.DayOfWeek.
/// </summary>
public enum eHL7SendDays
{
	SUN = 0,
		MON,
		TUE,
		WED,
		THU,
		FRI,
		SAT
}
public enum eConnectionStatus
{
	Enabled = 0,
		Disabled,
		Unregistered
}
public enum eSendInterval
{
	EveryXHours = 0,
		EveryXMinutes,
		OncePerDay
}
/// <summary>
/// Members take Ready = 0 through AllFailures = 13 in declaration order, so inserting a member in
/// the middle renumbers every member after it.
/// </summary>
public enum eMessageStatus
{
	Ready = 0,
		ProcessedSucessfully,
		FailedToValidate,
		InsertTablesLocked,		//Database locked
		InsertDataError,		//Datbase error
		ConnectionDoesNotExist,
		UnableToConnect,
		FileCreationError,
		FTPTransmissionError,
		NAKReceived,
		TCPTransmissionError,
		TimeoutError,
		UnknownError,
		AllFailures
}
public enum eTriggerStatus
{
	Ready = 0,
		ProcessedSucessfully,
		Reprocess,
		Ignored,
		FailedToConvert,
		Unknown
}
/// <summary>
/// A04 through A31 take 0 to 10 in order; UNKNOWN is set to 100 explicitly, so it keeps that value
/// if members are added before it.
/// </summary>
public enum eHL7EventType
{
	A04 = 0,
		A08,
		S12,
		S13,
		S14,
		S15,
		S17,
		P03,
		A40,
		A28,
		A31,
		UNKNOWN = 100
}
public enum eMessageDirection
{
	Outbound = 0,
		Inbound
}
public enum eTransportType
{
	TCP = 0,
		SFTP,
		HTTPS,
		FILE
}
#endregion

}
