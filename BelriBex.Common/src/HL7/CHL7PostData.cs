using System;

namespace BelriBex.Common
{
	/// <summary>
	/// One inbound charge (DFT) to be posted as a pending transaction. Fields, because the provider
	/// code is mapped in place (passed by ref).
	/// </summary>
	public class CHL7PostData
	{
		public string szChartNumber;
		public string szLastName;
		public string szFirstName;
		public DateTime BirthDate;
		public string szSocialSecurity;
		public string szHL7ID;

		public string szProvider;
		public string szFacility;
		public DateTime DateFrom;
		public string szTranCode;
		public string szMod1;
		public string szMod2;
		public string szMod3;
		public string szMod4;
		public int Units;
		public int Order;
		public string szImmunizationBatchNumber;

		public string szDiagnosis1;
		public string szDiagnosis2;
		public string szDiagnosis3;
		public string szDiagnosis4;
		public string szDiagnosis5;
		public string szDiagnosis6;
		public string szDiagnosis7;
		public string szDiagnosis8;
		public string szDiagnosis9;
		public string szDiagnosis10;
		public string szDiagnosis11;
		public string szDiagnosis12;
	}
}
