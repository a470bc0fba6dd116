namespace BelriBex.Common.HL7.SegmentParsers
{
	/// <summary>
	/// The message header (MSH): the message's separators, its time (MSH-7, as written) and its
	/// type and event (MSH-9).
	/// </summary>
	public class CMessageSegment : CHL7Segment
	{
		public CMessageSegment()
			: base(eSegmentType.Message)
		{
			MessageTime = string.Empty;
		}

		public char ComponentDelimiter { get; set; }
		public char RepetitionDelimiter { get; set; }
		public char EscapeDelimiter { get; set; }
		public char SubcomponentDelimiter { get; set; }

		/// <summary>
		/// MSH-7, an HL7 timestamp ("200903070905").
		/// </summary>
		public string MessageTime { get; set; }

		public eHL7MessageType MessageType { get; set; }
		public eHL7EventType EventType { get; set; }
	}
}
