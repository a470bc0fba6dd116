namespace BelriBex.Common
{
	// The items of the code libraries sent to outside systems. Structs with fields: the layers
	// start from default(T) and fill the fields, and pass ResourceCode by ref to be mapped.

	/// <summary>
	/// A provider (resource) of the practice.
	/// </summary>
	public struct ProviderInfo
	{
		public string ResourceCode;
		public string ResourceLastName;
		public string ResourceFirstName;
		public string ResourceMiddleName;
		public string ResourceCredentials;
		public string SSN;
		public string NPI;
		public string Address1;
		public string Address2;
		public string City;
		public string State;
		public string ZipCode;
		public string HomePhone;
		public string WorkPhone;
		public string CellPhone;
		public string FaxNumber;
		public string Email;

		/// <summary>
		/// "Active" or "Inactive".
		/// </summary>
		public string Inactive;
	}

	/// <summary>
	/// A diagnosis code: the practice's code, the standard code, its description and "Active" or
	/// "Inactive".
	/// </summary>
	public struct DiagnosisCode
	{
		public string OfficeCode;
		public string StandardCode;
		public string ShortDesc;
		public string Status;
	}

	/// <summary>
	/// A procedure code: the practice's code, the standard code, its description and "Active" or
	/// "Inactive".
	/// </summary>
	public struct ProcedureCode
	{
		public string OfficeCode;
		public string StandardCode;
		public string ShortDesc;
		public string Status;
	}

	/// <summary>
	/// A facility (place of service) of the practice; Status is "Active" or "Inactive".
	/// </summary>
	public struct Facility
	{
		public string FacilityCode;
		public string Name;
		public string Address1;
		public string Address2;
		public string City;
		public string State;
		public string Zip;
		public string Phone;
		public string AltPhone;
		public string Fax;
		public string Email;
		public string ContactFirstName;
		public string ContactLastName;
		public string ContactMiddleInitial;
		public int Type;
		public string Status;
	}
}
