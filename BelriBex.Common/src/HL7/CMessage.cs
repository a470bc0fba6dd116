using System;

namespace BelriBex.Common
{
	/// <summary>
	/// One HL7Messages row together with its HL7MessageData text.
	/// </summary>
	public class CMessage
	{
		private string messageData = string.Empty;

		public CMessage()
		{
			TriggerID = string.Empty;
			Connection = string.Empty;
			ErrorMsg = string.Empty;
		}

		public int ID { get; set; }
		public string TriggerID { get; set; }
		public string MessageDataID { get; set; }
		public string Connection { get; set; }

		/// <summary>
		/// The instance date of a repeating appointment; DateTime.MinValue for none.
		/// </summary>
		public DateTime AptRepeatDate { get; set; }

		public string ErrorMsg { get; set; }
		public DateTime xferDate { get; set; }
		public int xferCount { get; set; }
		public eMessageDirection Direction { get; set; }
		public byte Ignore { get; set; }
		public eMessageStatus Status { get; set; }

		/// <summary>
		/// The HL7 message text.
		/// </summary>
		public string MessageData
		{
			get { return messageData; }
			set { messageData = value; }
		}

		/// <summary>
		/// The message as HL7MessageData.Message stores it. The stored form is the HL7 text
		/// itself: the layers read that column straight into MessageData and search it for
		/// "SIU^S12" and "PID|1|", and cut it to the column's 2500 characters, so both names give
		/// the same text.
		/// </summary>
		public string CompressedMessageData
		{
			get { return messageData; }
			set { messageData = value; }
		}
	}

	/// <summary>
	/// One HL7MessageData row.
	/// </summary>
	public class CMessageData
	{
		public string ID { get; set; }

		/// <summary>
		/// The stored text; see CMessage.CompressedMessageData.
		/// </summary>
		public string CompressedMessageData { get; set; }
	}
}
