using System;
using System.Collections.Generic;

namespace BelriBex.Common.HL7.SegmentParsers
{
	/// <summary>
	/// A financial transaction (FT1) of a DFT message: one charge to post.
	/// </summary>
	public class CFinancialTransactionSegment : CHL7Segment
	{
		public CFinancialTransactionSegment()
			: base(eSegmentType.Financial)
		{
			ProcedureCode = string.Empty;
			Provider = string.Empty;
			Facility = string.Empty;
			Modifiers = new List<string>();
			DiagnosisCodes = new List<string>();
		}

		/// <summary>
		/// FT1-1, the charge's number in the message; the diagnoses (DG1) after it belong to it.
		/// </summary>
		public int ProcessingOrder { get; set; }

		/// <summary>
		/// FT1-4, the date of service.
		/// </summary>
		public DateTime TransactionDate { get; set; }

		/// <summary>
		/// FT1-25, or the transaction code FT1-7 when FT1-25 is empty.
		/// </summary>
		public string ProcedureCode { get; set; }

		/// <summary>
		/// FT1-26, the procedure code modifiers.
		/// </summary>
		public List<string> Modifiers { get; private set; }

		/// <summary>
		/// FT1-10; 1 when the field is empty.
		/// </summary>
		public int Units { get; set; }

		/// <summary>
		/// FT1-20 (performed by), or FT1-21 (ordered by) when it is empty: the provider's code.
		/// </summary>
		public string Provider { get; set; }

		/// <summary>
		/// FT1-16, the facility of the assigned patient location (its fourth component, or its
		/// first when that is empty).
		/// </summary>
		public string Facility { get; set; }

		/// <summary>
		/// FT1-19, the diagnosis codes the charge names itself.
		/// </summary>
		public List<string> DiagnosisCodes { get; private set; }
	}
}
