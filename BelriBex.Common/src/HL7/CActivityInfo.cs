using System;

namespace BelriBex.Common
{
	/// <summary>
	/// The Messenger's heartbeat row (HL7Activity). An empty AppVersion and Machine after GetActivity
	/// mean no row exists yet.
	/// </summary>
	public class CActivityInfo
	{
		public CActivityInfo()
		{
			AppVersion = string.Empty;
			Machine = string.Empty;
		}

		public DateTime LastUpdateTime { get; set; }
		public DateTime LastLogView { get; set; }

		/// <summary>
		/// The database server's clock when the row was read.
		/// </summary>
		public DateTime ServerTime { get; set; }

		public string Machine { get; set; }
		public string AppVersion { get; set; }
		public int iAdditional1 { get; set; }
		public string sAdditional1 { get; set; }
	}
}
