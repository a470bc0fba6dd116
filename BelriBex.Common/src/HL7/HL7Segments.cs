using System;

namespace BelriBex.Common.HL7
{
	/// <summary>
	/// The kinds of segment an inbound message is parsed into.
	/// </summary>
	public enum eSegmentType
	{
		Unknown = 0,
		Message,
		Schedule,
		Financial,
		Diagnosis
	}

	/// <summary>
	/// One parsed segment of an inbound message.
	/// </summary>
	public class CHL7Segment
	{
		public CHL7Segment(eSegmentType segmentType)
		{
			SegmentType = segmentType;
			ParseError = string.Empty;
		}

		public eSegmentType SegmentType { get; private set; }
		public bool ParsedSuccessfully { get; set; }

		/// <summary>
		/// Why the segment could not be parsed.
		/// </summary>
		public string ParseError { get; set; }
	}

	/// <summary>
	/// The schedule activity segment (SCH) of an SIU message.
	/// </summary>
	public class ScheduleSegment : CHL7Segment
	{
		public ScheduleSegment()
			: base(eSegmentType.Schedule)
		{
			AppointmentID = string.Empty;
			Status = string.Empty;
		}

		/// <summary>
		/// The practice's appointment ID as the message carries it.
		/// </summary>
		public string AppointmentID { get; set; }

		public DateTime AppointmentTime { get; set; }

		/// <summary>
		/// The appointment status as the message carries it.
		/// </summary>
		public string Status { get; set; }
	}
}
