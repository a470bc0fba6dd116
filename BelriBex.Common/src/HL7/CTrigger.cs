using System;

namespace BelriBex.Common
{
	/// <summary>
	/// One HL7Trigger row: a change in the practice data (or a request made by the Messenger) that
	/// is to be turned into HL7 messages. An empty ID marks a trigger not stored yet; CreateTrigger
	/// then gives it a new one.
	/// </summary>
	public class CTrigger
	{
		public CTrigger()
		{
			ID = string.Empty;
			CharID = string.Empty;
			ErrorMsg = string.Empty;
		}

		public string ID { get; set; }
		public eHL7MessageType HL7MsgType { get; set; }
		public eHL7EventType EventType { get; set; }

		/// <summary>
		/// Null when the row holds none.
		/// </summary>
		public DateTime? CreateDt { get; set; }

		/// <summary>
		/// The chart number of a patient trigger.
		/// </summary>
		public string CharID { get; set; }

		/// <summary>
		/// The appointment ID of an appointment trigger; -1 for a chart-keyed trigger.
		/// </summary>
		public int IntID { get; set; }

		public int CaseID { get; set; }
		public eTriggerTableType TableType { get; set; }
		public string ErrorMsg { get; set; }
		public eTriggerStatus Status { get; set; }

		/// <summary>
		/// DateTime.MinValue while the trigger has not been processed.
		/// </summary>
		public DateTime LastProcessedDt { get; set; }

		public eTargetSystem CreatedBy { get; set; }
		public eMergeSequence MergeSequence { get; set; }

		/// <summary>
		/// The chart number an A40 merge replaces.
		/// </summary>
		public string MergeReference { get; set; }
	}
}
