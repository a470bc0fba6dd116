namespace BelriBex.Common
{
	/// <summary>
	/// The EDI service a payer list is for: 270/271 eligibility or 276/277 claim status.
	/// </summary>
	public enum eServiceType
	{
		Eligibility = 0,
		ClaimStatus = 1
	}
}
