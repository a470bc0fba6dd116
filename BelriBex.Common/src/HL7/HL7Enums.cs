namespace BelriBex.Common
{
	// The HL7 parts were written in several generations that spell one state in several ways.
	// Spellings of one thing share one value; the values are the numbers the HL7 tables store
	// (HL7Trigger, HL7Messages, HL7Cons) and the data layers' literal SQL tests.
	//
	// Where a value has several names, Enum.ToString returns one of them, chosen by a binary search
	// over the names sorted by value. The Messenger writes Trigger.HL7MsgType.ToString() and
	// Trigger.EventType.ToString() into MSH-9 and matches HL7MsgType.ToString() against the
	// connection's message types ("ADT", "SIU"), so the members of eHL7MessageType and
	// eHL7EventType are ordered so that each value prints its HL7 name (checked under Mono; the
	// search depends on how many members there are, so recheck after adding one).

	/// <summary>
	/// HL7Trigger.Status: 0 waiting to be made into messages, 1 processed (messages made or sent),
	/// 2 waiting for its related data and picked up again, 3 failed; All (-1) is a query filter
	/// only.
	/// </summary>
	public enum eTriggerStatus
	{
		All = -1,

		Ready = 0,
		WAITING = Ready,
		New = Ready,
		eTriggerStatusNotProcessed = Ready,

		Processed = 1,
		Success = Processed,
		READYTOPROCESS = Processed,
		Transmitted = Processed,
		Scheduled = Processed,
		EndRepeat = Processed,
		eTriggerStatusProcessed = Processed,

		WaitForRetry = 2,
		WAITINGFORRELATEDDATA = WaitForRetry,

		Fault = 3
	}

	/// <summary>
	/// HL7Messages.Status: 0 not yet sent, 1 sent and accepted, 2 to 10 failed (each a reason);
	/// All (-1) and GetFailed (-2) are query filters only.
	/// </summary>
	public enum eMessageStatus
	{
		GetFailed = -2,
		All = -1,

		Working = 0,

		TransSuccessful = 1,
		AcceptedBack = TransSuccessful,
		Transmitted = TransSuccessful,
		PROCESSED = TransSuccessful,

		ReadyToTransmit = 2,
		Busy = 3,
		ErrorTransmitting = 4,
		Fault = ErrorTransmitting,
		Failed = 5,
		NetworkError = 6,
		Incompatible = 7,
		CompatibilityNotDone = 8,
		Unknown = 9,
		UnknownWithError = 10
	}

	/// <summary>
	/// HL7Messages.Direction: 0 outbound, 1 inbound, 2 inbound held back to be processed again.
	/// </summary>
	public enum eMessageDirection
	{
		Outbound = 0,
		OUTBOUND = Outbound,
		Out = Outbound,

		Inbound = 1,
		INBOUND = Inbound,

		INBOUNDDELAYED = 2
	}

	/// <summary>
	/// HL7Trigger.HL7MsgType, the HL7 message type of a trigger: 0 SIU (scheduling), 1 ADT
	/// (patient), 2 DFT (financial), 3 ACK, 4 MRG, 5 and 6 the Z-messages, 100 unsupported.
	/// </summary>
	public enum eHL7MessageType
	{
		Schedule = 0,
		Scheduler = Schedule,
		SIU = Schedule,

		ADT = 1,
		Person = ADT,

		Financial = 2,
		ACK = 3,
		MRG = 4,
		eADT_Z45 = 5,
		eORU_Z34 = 6,

		UNKNOWN_MESSAGE = 100,
		Unsupported = UNKNOWN_MESSAGE
	}

	/// <summary>
	/// HL7Trigger.EventType, the HL7 event of a trigger: 0 patient added (A04), 1 patient changed
	/// (A08), 2 appointment booked (S12), 3 to 5 appointment rescheduled, changed, cancelled
	/// (S13-S15), 6 appointment deleted (S17), 7 cancel, 8 patient merge (A40), 9 gapping,
	/// 10 standard feed, 11 move, 100 unknown.
	/// </summary>
	public enum eHL7EventType
	{
		New = 0,
		ADD = New,
		A04 = New,
		A28_Add = New,

		Update = 1,
		A08 = Update,
		A31_Modify = Update,

		ADD_APPOINTMENT = 2,
		S12 = ADD_APPOINTMENT,
		SchedulingScheduleRecordResponse = ADD_APPOINTMENT,
		A12_SendPatientInfo = ADD_APPOINTMENT,

		S13 = 3,
		S14 = 4,
		S15 = 5,

		S26 = 6,
		S17 = S26,
		DELETE = S26,
		SchedulingNotification = S26,

		A23_Cancel = 7,

		A40 = 8,
		Merge = A40,
		A40_Merge = A40,

		A31_Gapping = 9,
		A31_SF = 10,
		A06_Move = 11,

		UNKNOWN_EVENT = 100
	}

	/// <summary>
	/// HL7Trigger.TableType, the practice table a trigger came from: 0 patient, 1 appointment,
	/// 2 repeating appointment (kept out of the per-cycle cleanup), 3 other.
	/// </summary>
	public enum eTriggerTableType
	{
		PATIENT = 0,

		Appointment = 1,
		APPOINTMENT = Appointment,

		ScheduledEvents = 2,
		REPEAT_APPOINTMENT = ScheduledEvents,

		Other = 3
	}

	/// <summary>
	/// The older name set for HL7Trigger.TableType used by the reports: 4 a trigger made for a
	/// received message.
	/// </summary>
	public enum eTableType
	{
		eTableTypeReceived = 4
	}

	/// <summary>
	/// The older name set for HL7Messages.Direction used by the reports: 1 from the outside system.
	/// </summary>
	public enum eHL7Direction
	{
		eHL7DirFromExt = 1
	}

	/// <summary>
	/// The older name set for HL7Messages.Status used by the reports: 1 sent successfully.
	/// </summary>
	public enum eHL7MessageStatus
	{
		eHL7MsgStatusSuccessful = 1
	}

	/// <summary>
	/// The system at the other end of a connection (HL7Cons.TargetType) and the creator of a trigger
	/// (HL7Trigger.CreatedBy); a connection skips triggers its own type created. 0-10 are the
	/// stored values of the older generation; 12 is the Welnenix practice program, which the SQL
	/// layer takes for a trigger without a creator.
	/// </summary>
	public enum eTargetSystem
	{
		InstantDx = 0,
		eSharedDb = InstantDx,

		eMediNotes = 1,
		eSpringChartsHL7 = 2,
		eMDAware = 3,
		ePracticePartner = 4,
		eMedtuity = 5,
		eRelayHealth = 6,

		WelnenixMD = 7,
		eWelnenixMD = WelnenixMD,
		WELNENIX_EHR = WelnenixMD,

		QUADERO_EHR = 8,
		eQuaderoClinical = QUADERO_EHR,

		eWelnenixSTDHL7 = 9,
		eQuaderoSTDHL7 = 10,

		WelnenixPCS = 12,
		WELNENIX = WelnenixPCS,

		QUADERO = 13,
		Quadero = QUADERO,

		PRACTICE_CHOICE = 14,
		ePracticeChoice = PRACTICE_CHOICE,
		PracticeChoice = PRACTICE_CHOICE,
		CHOICE = PRACTICE_CHOICE,

		ACE = 15,
		CAE = 16,
		CROSSFIRE = 17,
		XFIRE_BBD = 18,
		XFIRE_SPAIN = 19,
		IndianaIHS2004xml = 20,
		IndianaRCM = 21,
		Kipu = 22,
		Teladoc = 23,
		ADS = 24,
		AcuMed = 25,
		AcuMedTCP = 26,
		Aesculine = 27,
		AllConceptEHR = 28,
		Concord = 29,
		IMedica = 30,
		IMedicaAdv = 31,
		IMedicaAdvTCP = 32,
		OpenBracket = 33,
		QPR = 34,
		PVision = 35,
		QuestMedical = 36,
		DASHBOARD_EHR = 37,
		DASHBOARD_QUADERO = 38,
		DASHBOARD_WELNENIX = 39,
		SeldavanDataExchange = 40,
		WINPT = 41,
		WINPTFILE = 42,
		eEMIS_EngineeringServices = 43
	}

	/// <summary>
	/// HL7Cons.TransportType, how a connection's messages travel: 0 TCP, 1 SFTP (offered by the
	/// connection editor; the Messenger has no transmitter for it), 2 HTTPS, 3 file, 4 FTP, 5 the
	/// Communication Manager (WCF) upload, 6 the shared database.
	/// </summary>
	public enum eTransportType
	{
		TCP = 0,
		eTcpClient = TCP,
		TwoWayTCP = TCP,

		SFTP = 1,

		HTTPS = 2,

		File = 3,
		FILE = File,
		eFile = File,

		FTP = 4,

		CommMgr = 5,
		eWCF = CommMgr,

		eSharedDB = 6
	}

	/// <summary>
	/// HL7Cons.Status: 0 the connection runs, 1 it is switched off.
	/// </summary>
	public enum eConnectionStatus
	{
		Enabled = 0,
		ENABLED = Enabled,

		DISABLED = 1
	}

	/// <summary>
	/// HL7Cons.FileNameQualifier, how a file transport names its files; read and written as the
	/// stored number only.
	/// </summary>
	public enum eFileNameQualifier
	{
	}

	/// <summary>
	/// HL7Cons.IntervalType, when a connection sends: 0 every Interval minutes, 1 every Interval
	/// hours, 2 once a day at IntervalTime, 3 whenever there is data.
	/// </summary>
	public enum eSendInterval
	{
		EveryXMinutes = 0,
		EveryXHours = 1,
		OncePerDay = 2,
		eOnData = 3
	}

	/// <summary>
	/// The code library a mapping ("smack") belongs to; its name is the Library value stored with
	/// the mapping.
	/// </summary>
	public enum eLibraries
	{
		Providers = 0,
		ResourceList = 1,
		Vendors = 2
	}

	/// <summary>
	/// Products named by the HL7 parts; the name is what is stored or compared (CoreProduct of a
	/// mapping, the CoreProduct setting), so every product has its own value.
	/// </summary>
	public enum EProducts
	{
		CORE = 0,
		AllScripts = 1,
		QPR = 2,
		PrecisionConnect = 3,
		eMR = 4,
		PRACTICE_CHOICE = 5,
		EAGLESOFT = 6,
		MedTouch = 7
	}

	/// <summary>
	/// The practice option [Case Default] (MWOPT): which case of a patient is used, 0 the case
	/// modified last, 1 the highest case number, 2 the lowest case number.
	/// </summary>
	public enum eCaseOption
	{
		LastModified = 0,
		FirstCase = 1,
		LastPost = 2
	}

	/// <summary>
	/// Patient *_Insurance_Is: who the insured of a policy is, 0 the patient, 1 another party
	/// (named in the policy-holder field), 2 the guarantor.
	/// </summary>
	public enum eInsuredIs
	{
		Patient = 0,
		OtherParty = 1,
		Guarantor = 2
	}

	/// <summary>
	/// Patient *_Insurance_Is as the Advantage layer fills it: No (1) is "the insured is not the
	/// patient", the same value as eInsuredIs.OtherParty.
	/// </summary>
	public enum eInsuredIsYesNo
	{
		No = 1
	}

	/// <summary>
	/// A logical value as the Patient tables store it: 0 false, 1 true.
	/// </summary>
	public enum eBooleanSQLValue
	{
		False = 0,
		True = 1
	}

	/// <summary>
	/// Patient Marital_Status as the data layers store it: 0 divorced, 1 separated or unknown,
	/// 2 married, 3 single, 4 widowed.
	/// </summary>
	public enum eMaritalStatus
	{
		Divorced = 0,
		Separated = 1,
		Married = 2,
		Single = 3,
		Widowed = 4
	}

	/// <summary>
	/// HL7Trigger [Merge Sequence]: 0 no merge, 1-7 the MRG field that holds the merge reference.
	/// </summary>
	public enum eMergeSequence
	{
		none = 0,
		Seq1 = 1,
		Seq2 = 2,
		Seq3 = 3,
		Seq4 = 4,
		Seq5 = 5,
		Seq6 = 6,
		Seq7 = 7
	}
}
