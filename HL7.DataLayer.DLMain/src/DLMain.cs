/*
 * Routes IHL7Data operations through one facade to a backend picked at run time, either the SQL
 * Server or the Advantage implementation. SetDB must run first: it builds the backend into a
 * static field, and GetDB then hands out a single lazily created DLMain that wraps it. Callers set
 * the connection and mapping properties on the facade. Each forwarding method copies some or all
 * of them onto the backend just before delegating, and returns the backend's result unchanged. The
 * backend, the facade and the chosen provider are static, so every caller in the process shares
 * them.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using HL7.DataLayer;
using HL7.DataLayer.SqlServerDL;
using HL7.DataLayer.AdvantageDL;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.Utilities;
using System.Collections.Generic;



namespace HL7.DataLayer.DLMain
{
	/// <summary>
	/// DLMain implements IHL7Data itself, so callers use the same interface whichever backend sits
	/// behind it. Its constructor is private, so GetDB is the way to obtain it.
	/// </summary>
	public class DLMain:IHL7Data
	{

		/// <summary>
		/// Backend that every forwarding method calls. Only SetDB assigns it, and it stays null
		/// until a call with SqlClient or AdvantageClient, so GetDB refuses to run before then.
		/// </summary>
		private static IHL7Data DbInstance = null;
		/// <summary>
		/// Single facade returned by GetDB. It is kept even when SetDB later swaps the backend,
		/// which works because the methods read DbInstance at call time rather than holding their
		/// own reference.
		/// </summary>
		private static DLMain Instance = null;
		/// <summary>
		/// Provider stored by the last SetDB call that passed the NotSet check. SetDB compares
		/// against it to decide whether to rebuild the backend, and GetDatabaseType returns it.
		/// </summary>
		private static DatabaseProvider dbType;

		/// <summary>
		/// The settings below live on the facade and are pushed onto the shared backend by the
		/// forwarding methods. A value set here reaches the backend only at the next call that
		/// copies it.
		/// </summary>
		public eTargetSystem ConnectionType
		{
			get;
			set;
		}

		/// <summary>
		/// Copied along with the other settings. PracticeIDExists copies this and
		/// CurrentConnectionCount but not ConnectionType or EnableMapping.
		/// </summary>
		public int ConnectionsInPractice
		{
			get;
			set;
		}


		/// <summary>
		/// Passed to the backend alongside ConnectionsInPractice. The facade never changes it
		/// itself, so callers must update it between calls.
		/// </summary>
		public int CurrentConnectionCount
		{
			get;
			set;
		}


		/// <summary>
		/// Unlike the other settings, only CleanHL7TriggersWithInSameCycle, HasDeleteApptTrigger
		/// and GetTriggers copy this value. Set it before those trigger calls, because every other
		/// method leaves the backend's value as it was.
		/// </summary>
		public DateTime CurrentTriggerProcessDate
		{
			get;
			set;
		}


		/// <summary>
		/// Nullable, and the facade passes null through unchanged. The smack-settings methods at
		/// the end copy only this setting.
		/// </summary>
		public bool? EnableMapping
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the provider from the last SetDB call that passed the NotSet check; before any
		/// such call it is the enum's default value. A provider matching neither backend branch is
		/// also stored here, even though no backend exists for it.
		/// </summary>
		public static DatabaseProvider GetDatabaseType()
		{
			return dbType;
		}

		/// <summary>
		/// Private, so the only instance is the one GetDB creates.
		/// </summary>
		private DLMain()
		{
		}

		/// <summary>
		/// 
		/// This method sets the instance used to call stored procedures.
		/// This is generic depending on whether SQLServer or Advantage is being used. 
		/// 
		/// NOTE: It is necessary to call SetDB() before attempting to get an instance
		/// of IHL7Data on which to execute any stored procedure calls
		/// 
		/// </summary>
		public static void SetDB(DatabaseProvider atype)
		{
			// NotSet is rejected before any state changes, so the existing backend and dbType stay
			// as they were.
			if(atype == DatabaseProvider.NotSet)
			{
				throw new HL7DBException("Invalid Database Type");
			}

			// The backend object is created on the first valid call and again when the provider
			// changes; a call with the same provider keeps it.
			if(DbInstance == null || atype != dbType)
			{
				// Cleared first, so a provider matching neither branch below leaves no backend.
				// GetDB then throws, and a facade obtained earlier throws NullReferenceException
				// on its next forwarded call.
				DbInstance = null;
				if (atype == DatabaseProvider.SqlClient)
				{
					DbInstance = new CSqlServer();
				}
				else if(atype == DatabaseProvider.AdvantageClient)
				{
					DbInstance = new CAdvantage();
				}
			}

			// Stored after the rebuild check so the comparison above sees the previous provider.
			// For example, SqlClient then AdvantageClient builds a CAdvantage, and a second
			// AdvantageClient call keeps that object.
			dbType = atype;
		}

		/// <summary>
		/// 
		/// This method creates and returns an instance of IHL7Data.
		/// 
		/// NOTE: This is a singleton instance of IHL7Data, meaning calling this method will always retrieve
		/// the single instance.
		/// 
		/// </summary>
		public static IHL7Data GetDB()
		{
			// Checks the backend, not dbType, so a provider that was stored without a backend
			// still fails here.
			if(DbInstance == null)
				throw new HL7DBException("Database Type not set.");

			// Created once. Later calls return this same object, even after SetDB changes
			// provider, so its settings carry over to the new backend on the next forwarded call.
			if(Instance == null)
					Instance = new DLMain();

			return Instance;
		}


		/// <summary>
		/// Holds the handlers subscribed through UpdateMessageEvent on the facade. Unlike
		/// SetUpdateMessageCallBack, they are not passed to the backend.
		/// </summary>
		private Utils.SetUpdateMessageEvent updateMessageEvent;

		public event Utils.SetUpdateMessageEvent UpdateMessageEvent
		{
			// Synchronized locks the facade instance for each add, so concurrent subscriptions
			// cannot lose a handler during the read-combine-write step.
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add { updateMessageEvent = (Utils.SetUpdateMessageEvent)System.Delegate.Combine(updateMessageEvent, value); }

			// Delegate.Remove takes off the last matching handler and leaves the list unchanged if
			// the handler is absent. Removing the only handler sets the field to null.
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove { updateMessageEvent = (Utils.SetUpdateMessageEvent)System.Delegate.Remove(updateMessageEvent, value); }
		}


		/// <summary>
		/// This is the pattern for the forwarding methods: copy the facade's settings onto the
		/// shared backend, then delegate. The copy comes first so the backend holds the current
		/// values when the call starts. Because the backend is shared, it holds whatever the most
		/// recent copy set.
		/// </summary>
		public void StartSynchronization()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.StartSynchronization();
		}

		/// <summary>
		/// Returns the backend's list reference as is; the facade neither copies nor caches it.
		/// </summary>
		public List<ProcedureCode> GetAllProcedureCodes()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetAllProcedureCodes();
		}

		public List<DiagnosisCode> GetAllDiagnosisCodes()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetAllDiagnosisCodes();
		}

		public List<Facility> GetAllFacilities()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetAllFacilities();
		}

		public List<BelriBex.Common.ProviderInfo> GetAllProviders()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetAllProviders();
		}

		/// <summary>
		/// The login info is not kept on the facade. A backend built by a later SetDB provider
		/// switch is therefore not given this connection by this class.
		/// </summary>
		public void SetPracticeConnectionString(CLoginInfo Info)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetPracticeConnectionString(Info);
		}

		/// <summary>
		/// Same as the practice setter. The shared-data login is likewise not kept here, so it must
		/// be set again after a provider switch.
		/// </summary>
		public void SetSharedDataConnectionString(CLoginInfo Info)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetSharedDataConnectionString(Info);
		}

		/// <summary>
		/// Returns the backend's result unchanged. The facade adds no exception handling, so
		/// anything the backend throws reaches the caller.
		/// </summary>
		public bool TestPracticeConnection(CLoginInfo li)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.TestPracticeConnection(li);
		}

		public bool TestSharedConnection(CLoginInfo li)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.TestSharedConnection(li);
		}

		/// <summary>
		/// Returns nothing. Patientds is handed to the backend as is, so any data comes back
		/// through that object.
		/// </summary>
		public void GetPatient(string PatientID, int CaseID, Patient Patientds)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetPatient(PatientID, CaseID, Patientds);
		}

		/// <summary>
		/// Copies only ConnectionType. The other settings stay at whatever the previous forwarded
		/// call left on the backend.
		/// </summary>
		public void CachePatientData(bool bOn)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.CachePatientData(bOn);
		}

		/// <summary>
		/// There are two overloads: this one passes no start date and the next passes
		/// dtStartFromDate. Both return nothing, so results reach the caller through PatientList.
		/// </summary>
		public void GetPatientList(StringCollection PatientList)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;		
			DbInstance.GetPatientList(PatientList);
		}

		public void GetPatientList(StringCollection PatientList, DateTime dtStartFromDate)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetPatientList(PatientList, dtStartFromDate);
		}


		public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount= CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetSingleAppointment(AppointmentID, Appointmentds);
		}

		/// <summary>
		/// The repeat information in ri is passed through untouched; the facade does not inspect
		/// it.
		/// </summary>
		public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, Appointment Appointmentds)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetRepeatingAppointment(AppointmentID, ri, Appointmentds);
		}


		/// <summary>
		/// StartTime and WindowWidthDays go to the backend unchanged. The facade does no range
		/// checks, so it also forwards zero or negative widths.
		/// </summary>
		public void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetSingleAppointmentList(StartTime, WindowWidthDays, AppointmentIDs);
		}

		public void GetSingleRepeatAppointmentList(int RepeatID, ArrayList AppointmentIDs)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetSingleRepeatAppointmentList(RepeatID, AppointmentIDs);
		}

		public void GetS12MessageData(CTrigger trigger, string ConnectionName, ArrayList Messages)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetS12MessageData(trigger, ConnectionName, Messages);
		}

		public CMessage GetRecentChartIDFromMessageData(CTrigger trigger, string ConnectionName)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetRecentChartIDFromMessageData(trigger, ConnectionName);
		}

		/// <summary>
		/// luDate is passed on unchanged, and results come back through RptAppointmentIDs.
		/// </summary>
		public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetRepeatingAppointmentList(luDate, RptAppointmentIDs);
		}

		/// <summary>
		/// StartDate and EndDate pass through in the order given. The facade does not check that
		/// StartDate precedes EndDate.
		/// </summary>
		public void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetRepeatingAppointmentInstances(RptApptID, StartDate, EndDate, InstanceDates);
		}

		public bool HasRptAppointmentExpired(int ApptID)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.HasRptAppointmentExpired(ApptID);
		}

		public void CreateHL7Tables(CLoginInfo Info)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.CreateHL7Tables(Info);
		}

		public void CreateSharedHL7Tables(CLoginInfo Info)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.CreateSharedHL7Tables(Info);
		}


		/// <summary>
		/// GetActivity returns nothing, so results reach the caller through the CActivityInfo it
		/// passes, the same type SetActivity takes.
		/// </summary>
		public void GetActivity(CActivityInfo Info)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetActivity(Info);
		}

		public void SetActivity(CActivityInfo Info)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetActivity(Info);
		}

		public void GetConnections(string DatabaseName, string Server, ArrayList Connections)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetConnections(DatabaseName, Server, Connections);
		}

		/// <summary>
		/// OtherServer is passed by ref, so a value the backend writes to it reaches the caller
		/// along with the bool result.
		/// </summary>
		public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CheckPortConflicts(ci, ref OtherServer);
		}

		/// <summary>
		/// ci is passed by ref, so the backend may replace the caller's object rather than only
		/// filling it.
		/// </summary>
		public  void GetConnection(int ID, ref CConnectionInfo ci)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetConnection(ID, ref ci);
		}

		public void CreateConnection(CConnectionInfo ci)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.CreateConnection(ci);
		}


		/// <summary>
		/// Copies only ConnectionsInPractice and CurrentConnectionCount. ConnectionType and
		/// EnableMapping on the backend keep their earlier values.
		/// </summary>
		public bool PracticeIDExists(string ID)
		{
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			return DbInstance.PracticeIDExists(ID);
		}

		/// <summary>
		/// Copies only ConnectionType before the update; the other backend settings are left from
		/// the previous call.
		/// </summary>
		public void UpdateConnection(CConnectionInfo ci)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.UpdateConnection(ci);
		}

		public void DeleteConnection(int id)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.DeleteConnection(id);
		}


		/// <summary>
		/// Time is passed through as given. The facade keeps no record of when connections were
		/// read.
		/// </summary>
		public bool CheckConnectionUpdated(int id, DateTime Time)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CheckConnectionUpdated(id, Time);
		}


		/// <summary>
		/// The trigger-cycle methods also copy CurrentTriggerProcessDate, so set that property
		/// before calling any of them.
		/// </summary>
		public bool CleanHL7TriggersWithInSameCycle(bool bHasDeleteApptTrigger)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.CurrentTriggerProcessDate = CurrentTriggerProcessDate;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CleanHL7TriggersWithInSameCycle(bHasDeleteApptTrigger);
		}


		public bool HasDeleteApptTrigger()
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.CurrentTriggerProcessDate = CurrentTriggerProcessDate;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.HasDeleteApptTrigger();
		}


		/// <summary>
		/// Status and bProcessDeleteMsgFirst go through unchanged. The method returns nothing, so
		/// results come back through Triggers.
		/// </summary>
		public void GetTriggers(eTriggerStatus Status, ArrayList Triggers, bool bProcessDeleteMsgFirst)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.CurrentTriggerProcessDate = CurrentTriggerProcessDate;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetTriggers(Status, Triggers, bProcessDeleteMsgFirst);
		}

		/// <summary>
		/// Copies only ConnectionType. trig is passed by ref, so the backend can hand back a
		/// different CTrigger.
		/// </summary>
		public void GetTrigger(string TriggerID, ref CTrigger trig)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.GetTrigger(TriggerID, ref trig);
		}


		public void UpdateTrigger(CTrigger Trigger)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.UpdateTrigger(Trigger);
		}
		
		/// <summary>
		/// Used only for S12 triggers
		/// </summary>
		public void GetS12Trigger(int IntID, ref CTrigger trig)
		{
			// trig is passed by ref, as in GetTrigger, but this method copies all four general
			// settings first.
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetS12Trigger(IntID, ref trig);
		}

		public void CreateTrigger(CTrigger Trigger)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.CreateTrigger(Trigger);
		}


		public void SetS12RepeatTriggerToProcessed(int AptID)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetS12RepeatTriggerToProcessed(AptID);
		}

		
		/// <summary>
		/// Identifies the trigger by its string ID, unlike UpdateTrigger, which takes the whole
		/// CTrigger object.
		/// </summary>
		public void SetTriggerStatus(string triggerID, eTriggerStatus status)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetTriggerStatus(triggerID, status);
		}

		/// <summary>
		/// ConCount and Name are passed through with the status, direction and Ignore filters. Any
		/// results come back through Messages.
		/// </summary>
		public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages, int ConCount, string Name)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetMessages(Status, Direction, Ignore, Messages, ConCount, Name);
		}
		
		
		public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection d, ArrayList Messages, int ConCount, string Name)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.GetFailedMessagesForConnection(ConnectionName, d, Messages, ConCount, Name);
		}

		public bool HasFailedMessages(string ConnectionName)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.HasFailedMessages(ConnectionName);
		}

		/// <summary>
		/// Returns the backend's int unchanged; its meaning is defined by the backend.
		/// </summary>
		public int CreateMessage(CMessage Message)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CreateMessage(Message);
		}

		/// <summary>
		/// Uses the same settings copy as CreateMessage, but hands the caller's whole ArrayList of
		/// messages to the backend in one call.
		/// </summary>
		public int CreateBigAssMessage(ArrayList messages)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CreateBigAssMessage(messages);
		}
		

		/// <summary>
		/// UpdateStatusOnly is passed on as given; the facade updates nothing itself.
		/// </summary>
		public void UpdateMessage(CMessage Message, bool UpdateStatusOnly)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.UpdateMessage(Message, UpdateStatusOnly);
		}


		/// <summary>
		/// Direction is a plain int here, unlike the eMessageDirection used by GetMessages, and it
		/// is passed on without conversion.
		/// </summary>
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetMessageConversionCount(Sd, Ed, ConName, Direction, eType, SuccessfulFlag);
		}
		

		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
		{
			DbInstance.ConnectionType = ConnectionType;;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetMessageTransferCount(Sd ,Ed , ConName, SuccessfulFlag);
		}

		public bool PostTransaction(CHL7PostData PostData)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.PostTransaction(PostData);
		}

		/// <summary>
		/// The clean and index methods that follow each return the backend's bool without
		/// interpreting it.
		/// </summary>
		public bool CleanHL7Tables()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CleanHL7Tables();
		}

		public bool CleanHL7TriggerTable()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CleanHL7TriggerTable();
		}

		public bool CleanHL7MessagesTable()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CleanHL7MessagesTable();
		}

		public bool CleanHL7MessageDataTable()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.CleanHL7MessageDataTable();
		}

		public bool IndexHL7TriggerTable()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.IndexHL7TriggerTable();
		}

		public bool IndexHL7MessagesTable()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.IndexHL7MessagesTable();
		}

		public bool IndexHL7MessageDataTable()
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.IndexHL7MessageDataTable();
		}

		

		/// <summary>
		/// Registers the callback on the backend, which is separate from UpdateMessageEvent, whose
		/// handlers stay on the facade.
		/// </summary>
		public void SetUpdateMessageCallBack(Utils.SetUpdateMessageEvent e)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetUpdateMessageCallBack(e);
		}
		
		/// <summary>
		/// tableName is passed on as given, and the backend's count is returned unchanged.
		/// </summary>
		public int GetTableCount(string tableName)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetTableCount(tableName);
		}

		/// <summary>
		/// conn, strSQL and sharedOrPractice are all passed on as given, and the facade returns the
		/// backend's bool.
		/// </summary>
		public bool RunScalar(CLoginInfo conn, string strSQL, bool sharedOrPractice)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.RunScalar(conn, strSQL, sharedOrPractice);
		}

		/// <summary>
		/// The parsed message goes to the backend untouched, after the usual settings copy.
		/// </summary>
		public void UpdateAppointment(CParsedMessage ParsedMessage)
		{
			DbInstance.ConnectionType = ConnectionType;
			DbInstance.ConnectionsInPractice = ConnectionsInPractice;
			DbInstance.CurrentConnectionCount = CurrentConnectionCount;
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.UpdateAppointment(ParsedMessage);
		}


		/// <summary>
		/// The smack methods copy only EnableMapping. ConnectionType and the connection counts on
		/// the backend stay from the previous forwarded call.
		/// </summary>
		public HL7SmackSettingsDataTable GetSmackSettings(eLibraries library)
		{
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetSmackSettings(library);
		}

		public HL7SmackDataTable GetSmackValue(eLibraries library, EProducts coreProduct)
		{
			DbInstance.EnableMapping = EnableMapping;
			return DbInstance.GetSmackValue(library, coreProduct);
		}


		/// <summary>
		/// coreValue and eMRValue pass through unchanged, together with the library they belong to.
		/// </summary>
		public void SetSmackValue(string coreValue, string eMRValue, eLibraries library)
		{
			DbInstance.EnableMapping = EnableMapping;
			DbInstance.SetSmackValue(coreValue, eMRValue, library);
		}
	}
}
