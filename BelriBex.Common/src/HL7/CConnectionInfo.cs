using System;
using System.Collections;

namespace BelriBex.Common
{
	/// <summary>
	/// One connection to an outside system (a HL7Cons row) and the login to its practice database.
	/// Text members start empty, except the file paths and file name, whose null is stored as NULL.
	/// </summary>
	public class CConnectionInfo
	{
		public CConnectionInfo()
		{
			PracticeName = string.Empty;
			PostingName = string.Empty;
			Server = string.Empty;
			Database = string.Empty;
			ConnectionName = string.Empty;
			PracticeID = string.Empty;
			PartnerID = string.Empty;
			TargetURL = string.Empty;
			ExtraChar1 = string.Empty;
			ExtraChar2 = string.Empty;
			SyncFileLocation = string.Empty;
			PPServiceDirectory = string.Empty;
			LoginName = string.Empty;
			LoginPassword = string.Empty;
			ServerType = string.Empty;
			SendIntervalDays = new ArrayList();
			MessageTypesToSend = new ArrayList();
			MessageTypesToReceive = new ArrayList();
		}

		public int ConnectionID { get; set; }
		public string ConnectionName { get; set; }
		public eConnectionStatus Status { get; set; }
		public DateTime CreateDt { get; set; }
		public DateTime UpdateDt { get; set; }

		public string PracticeName { get; set; }
		public string PostingName { get; set; }
		public string PracticeID { get; set; }
		public string PartnerID { get; set; }

		/// <summary>
		/// The practice database and its login.
		/// </summary>
		public DatabaseProvider DBType { get; set; }
		public string Server { get; set; }
		public string Database { get; set; }
		public string ServerType { get; set; }
		public string LoginName { get; set; }
		public string LoginPassword { get; set; }

		public bool IsSynchronized { get; set; }
		public DateTime SynchronizedDt { get; set; }

		/// <summary>
		/// The last message control ID used (MSH-10).
		/// </summary>
		public long Sequence { get; set; }

		public eTargetSystem TargetSystemType { get; set; }
		public string TargetURL { get; set; }
		public int TargetOutputPort { get; set; }
		public int TargetInputPort { get; set; }
		public int ConnectionTimeout { get; set; }
		public eTransportType TransportType { get; set; }

		public string FilePath { get; set; }
		public string FilePathIn { get; set; }
		public string FileRootName { get; set; }
		public bool FileOverwrite { get; set; }
		public eFileNameQualifier FileNameQualifier { get; set; }

		/// <summary>
		/// Days ahead whose appointments are sent.
		/// </summary>
		public int AppointmentWindow { get; set; }
		public bool SendAppointments { get; set; }

		public eSendInterval SendIntervalType { get; set; }
		public int SendInterval { get; set; }

		/// <summary>
		/// The days (Sunday ... Saturday) a once-a-day connection sends on; empty for every day.
		/// </summary>
		public ArrayList SendIntervalDays { get; set; }

		/// <summary>
		/// The time of day a once-a-day connection sends at.
		/// </summary>
		public DateTime SendTime { get; set; }
		public DateTime LastTransmission { get; set; }

		/// <summary>
		/// The message types (names such as "ADT", "SIU", and the library and status markers of
		/// Resource) the connection sends and receives.
		/// </summary>
		public ArrayList MessageTypesToSend { get; set; }
		public ArrayList MessageTypesToReceive { get; set; }
		public bool SendApptStatus { get; set; }
		public bool ReceiveApptStatus { get; set; }

		public string ExtraChar1 { get; set; }
		public string ExtraChar2 { get; set; }
		public int ExtraInt1 { get; set; }
		public int ExtraInt2 { get; set; }

		public DateTime LibrarySyncDt { get; set; }
		public string SyncFileLocation { get; set; }
		public bool? EnableMapping { get; set; }
		public string PPServiceDirectory { get; set; }

		/// <summary>
		/// True when the connection is enabled and its send interval has passed since
		/// LastTransmission. A once-a-day connection is due from SendTime on a listed day, once
		/// per day.
		/// </summary>
		public bool IsConnectionReadyToTransmit()
		{
			if (Status != eConnectionStatus.Enabled)
			{
				return false;
			}

			DateTime now = DateTime.Now;
			switch (SendIntervalType)
			{
				case eSendInterval.EveryXHours:
					return now >= LastTransmission.AddHours(SendInterval);
				case eSendInterval.EveryXMinutes:
					return now >= LastTransmission.AddMinutes(SendInterval);
				case eSendInterval.OncePerDay:
					string today = now.DayOfWeek.ToString();
					if (SendIntervalDays.Count > 0 && !SendIntervalDays.Contains(today))
					{
						return false;
					}
					return LastTransmission.Date < now.Date && now.TimeOfDay >= SendTime.TimeOfDay;
				default:
					return true;
			}
		}
	}
}
