using System.Drawing;

namespace BelriBex.Common
{
	/// <summary>
	/// Fixed names the BelriBex parts share.
	/// </summary>
	public static class Resource
	{
		// Stored procedures of the practice database (code libraries, appointment write-back).
		public const string GetAllDiagnosisCodes = "GetAllDiagnosisCodes";
		public const string GetAllProcedureCodes = "GetAllProcedureCodes";
		public const string GetAllFacilities = "GetAllFacilities";
		public const string GetAllProviders = "GetAllProviders";
		public const string UpdateAppointment = "UpdateAppointment";

		// Stored procedures of the shared database (code mappings).
		public const string GetSmackSettings = "GetSmackSettings";
		public const string GetSmackValue = "GetSmackValue";
		public const string SetSmackValue = "SetSmackValue";

		// Entries of a connection's message-type lists besides the HL7 message types: the code
		// libraries it is sent, and appointment status sending or receiving.
		public const string Providers = "Providers";
		public const string ProcedureCodes = "ProcedureCodes";
		public const string Facilities = "Facilities";
		public const string DiagnosisCodes = "DiagnosisCodes";
		public const string SendReceiveApptStatus = "SendReceiveApptStatus";

		// The practice programs, as the upper-cased CoreProduct setting names them.
		public const string Welnenix = "WELNENIX";
		public const string Quadero = "QUADERO";

		// The eligibility log file names (without extension) for BelriBexLogging.
		public const string EligibilityErrorLog = "EligibilityErrorLog";
		public const string EligibilityMessageLog = "EligibilityMessageLog";
		public const string EligibilityEventLog = "EligibilityEventLog";
		public const string EligibilityErrorLogView = "EligibilityErrorLogView";
		public const string EligibiltyErrorLogArchive = "EligibilityErrorLogArchive";

		// The Messenger's background pictures for Welnenix 2009 and Quadero 15: blank
		// placeholders of the window's size.
		public static Image WelnenixMessengerBackground
		{
			get { return new Bitmap(346, 80); }
		}

		public static Image Quadero15Messenger
		{
			get { return new Bitmap(346, 80); }
		}
	}
}
