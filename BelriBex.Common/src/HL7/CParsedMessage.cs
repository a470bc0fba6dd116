using System.Collections.Generic;
using BelriBex.Common.HL7;

namespace BelriBex.Common
{
	/// <summary>
	/// An inbound HL7 message split into its segments. The schedule segment (SCH), when the message
	/// has one, is also kept as SCHSegment, which the appointment write-back reads.
	/// </summary>
	public class CParsedMessage
	{
		private readonly List<CHL7Segment> segments = new List<CHL7Segment>();

		/// <summary>
		/// The message text as received.
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// True once every segment has been parsed.
		/// </summary>
		public bool ParsedOk { get; set; }

		public ScheduleSegment SCHSegment { get; private set; }

		/// <summary>
		/// The segments in the order they were added.
		/// </summary>
		public IList<CHL7Segment> Segments
		{
			get { return segments.AsReadOnly(); }
		}

		public void Add(CHL7Segment segment)
		{
			segments.Add(segment);
			ScheduleSegment schedule = segment as ScheduleSegment;
			if (schedule != null)
			{
				SCHSegment = schedule;
			}
		}
	}
}
