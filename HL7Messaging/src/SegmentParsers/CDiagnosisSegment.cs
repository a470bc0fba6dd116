namespace BelriBex.Common.HL7.SegmentParsers
{
	/// <summary>
	/// A diagnosis (DG1). ParentSequenceNumber is the processing order of the charge (FT1) it
	/// follows; CHL7Parse sets it.
	/// </summary>
	public class CDiagnosisSegment : CHL7Segment
	{
		public CDiagnosisSegment()
			: base(eSegmentType.Diagnosis)
		{
			DiagnosisCode = string.Empty;
		}

		public int ParentSequenceNumber { get; set; }

		/// <summary>
		/// DG1-3, the code of the diagnosis.
		/// </summary>
		public string DiagnosisCode { get; set; }
	}
}
