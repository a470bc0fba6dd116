namespace BelriBex.Common.HL7.SegmentParsers
{
	/// <summary>
	/// The separators a message is written with: the HL7 defaults until the message header (MSH-1
	/// and MSH-2) gives its own.
	/// </summary>
	public class CSegmentDelimiters
	{
		public CSegmentDelimiters()
		{
			FieldDelimiter = '|';
			ComponentDelimiter = '^';
			RepetitionDelimiter = '~';
			EscapeDelimiter = '\\';
			SubcomponentDelimiter = '&';
		}

		public char FieldDelimiter { get; set; }
		public char ComponentDelimiter { get; set; }
		public char RepetitionDelimiter { get; set; }
		public char EscapeDelimiter { get; set; }
		public char SubcomponentDelimiter { get; set; }
	}
}
