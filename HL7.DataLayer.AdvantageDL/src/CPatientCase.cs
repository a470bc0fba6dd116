/*
 * Holds one patient case row as public fields with default values, for other data-layer code to
 * fill and read; it has no methods or logic of its own. The insurance fields come in three
 * parallel sets, named with the suffixes 1, 2 and 3 or Primary, Secondary and Tertiary. Code that
 * reads one policy slot must use the matching member of each set.
 */
using System;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using Advantage;

namespace HL7.DataLayer.AdvantageDL
{
	#region PatientCases
	/// =================================================================================
	/// <summary>
	/// Holds Patient case Information from Patient Cases table
	/// </summary>
	/// =================================================================================
	class CPatientCase
	{
		public string ChartNumber = "";
		/// <summary>
		/// Starts at -1 rather than 0, so an unset case number differs from a stored zero.
		/// </summary>
		public int CaseNumber = -1;
		public string Guarantor = "";
		public string InsuranceCarrier1 = "";
		public string InsuranceCarrier2 = "";
		public string InsuranceCarrier3 = "";
		public string PolicyNumber1 = "";
		public string PolicyNumber2 = "";
		public string PolicyNumber3 = "";
		/// <summary>
		/// Every date field starts at DateTime.MinValue and keeps it until assigned.
		/// </summary>
		public DateTime DateModified = DateTime.MinValue;
		public DateTime PolicyNumber1StartDate = DateTime.MinValue;
		public DateTime PolicyNumber2StartDate = DateTime.MinValue;
		public DateTime PolicyNumber3StartDate = DateTime.MinValue;
		public DateTime PolicyNumber1EndDate = DateTime.MinValue;
		public DateTime PolicyNumber2EndDate = DateTime.MinValue;
		public DateTime PolicyNumber3EndDate = DateTime.MinValue;
		public string GroupNumber1 = "";
		public string GroupNumber2 = "";
		public string GroupNumber3 = "";
		public string GroupName1 = "";
		public string GroupName2 = "";
		public string GroupName3 = "";
		public string ReferringProvider = "";
		public string AssignedProvider = "";
		/// <summary>
		/// The insured's chart number of each policy slot.
		/// </summary>
		public string PrimaryInsured = "";
		public string SecondaryInsured = "";
		public string TertiaryInsured = "";
		public string PrimaryInsuredName = "";
		public string SecondaryInsuredName = "";
		public string TertiaryInsuredName = "";
		public string PrimaryInsuredRelationship = "";
		public string SecondaryInsuredRelationship = "";
		public string TertiaryInsuredRelationship = "";
		public string Marital_Status = "";
	}
	#endregion
}
