namespace BelriBex.Common.DataSets
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// Typed DataSet of one patient, with the guarantor, providers and insurance carriers that an HL7 patient message names.
	/// </summary>
	public partial class Patient : DataSet
	{
		private PatientTblDataTable tablePatientTbl;
		private GuarantorTblDataTable tableGuarantorTbl;
		private ProviderTblDataTable tableProviderTbl;
		private InsuranceTblDataTable tableInsuranceTbl;

		public Patient()
		{
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public PatientTblDataTable PatientTbl
		{
			get { return this.tablePatientTbl; }
		}

		public GuarantorTblDataTable GuarantorTbl
		{
			get { return this.tableGuarantorTbl; }
		}

		public ProviderTblDataTable ProviderTbl
		{
			get { return this.tableProviderTbl; }
		}

		public InsuranceTblDataTable InsuranceTbl
		{
			get { return this.tableInsuranceTbl; }
		}

		public override DataSet Clone()
		{
			Patient cln = (Patient)base.Clone();
			cln.InitVars();
			return cln;
		}

		internal void InitVars()
		{
			this.tablePatientTbl = (PatientTblDataTable)base.Tables["PatientTbl"];
			if (this.tablePatientTbl != null)
			{
				this.tablePatientTbl.InitVars();
			}
			this.tableGuarantorTbl = (GuarantorTblDataTable)base.Tables["GuarantorTbl"];
			if (this.tableGuarantorTbl != null)
			{
				this.tableGuarantorTbl.InitVars();
			}
			this.tableProviderTbl = (ProviderTblDataTable)base.Tables["ProviderTbl"];
			if (this.tableProviderTbl != null)
			{
				this.tableProviderTbl.InitVars();
			}
			this.tableInsuranceTbl = (InsuranceTblDataTable)base.Tables["InsuranceTbl"];
			if (this.tableInsuranceTbl != null)
			{
				this.tableInsuranceTbl.InitVars();
			}
		}

		private void InitClass()
		{
			this.DataSetName = "Patient";
			this.Namespace = "http://tempuri.org/Patient.xsd";
			this.tablePatientTbl = new PatientTblDataTable();
			base.Tables.Add(this.tablePatientTbl);
			this.tableGuarantorTbl = new GuarantorTblDataTable();
			base.Tables.Add(this.tableGuarantorTbl);
			this.tableProviderTbl = new ProviderTblDataTable();
			base.Tables.Add(this.tableProviderTbl);
			this.tableInsuranceTbl = new InsuranceTblDataTable();
			base.Tables.Add(this.tableInsuranceTbl);
			// Relations only for the parent lookups of the PatientTblRow ...By... properties; they add no constraints.
			this.Relations.Add(new DataRelation("ProviderPatient", this.tableProviderTbl.columnProviderID, this.tablePatientTbl.columnAttending_Provider, false));
			this.Relations.Add(new DataRelation("ProviderPatient1", this.tableProviderTbl.columnProviderID, this.tablePatientTbl.columnReferring_Provider, false));
			this.Relations.Add(new DataRelation("InsuranceTblPatientTbl", this.tableInsuranceTbl.columnCode, this.tablePatientTbl.columnPrimary_Insurance, false));
			this.Relations.Add(new DataRelation("InsuranceTblPatientTbl1", this.tableInsuranceTbl.columnCode, this.tablePatientTbl.columnSecondary_Insurance, false));
			this.Relations.Add(new DataRelation("InsuranceTblPatientTbl2", this.tableInsuranceTbl.columnCode, this.tablePatientTbl.columnTertiary_Insurance, false));
		}

		/// <summary>
		/// The strongly named DataTable class of table PatientTbl.
		/// </summary>
		public partial class PatientTblDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnPatientID;
			internal DataColumn columnLast_Name;
			internal DataColumn columnFirst_Name;
			internal DataColumn columnMiddle_Initial;
			internal DataColumn columnSuffix;
			internal DataColumn columnAddress_1;
			internal DataColumn columnAddress_2;
			internal DataColumn columnCity;
			internal DataColumn columnState;
			internal DataColumn columnZip_Code;
			internal DataColumn columnHome_Phone;
			internal DataColumn columnWork_Phone;
			internal DataColumn columnCell_Phone;
			internal DataColumn columnEmail;
			internal DataColumn columnBirth_Date;
			internal DataColumn columnDeath_Date;
			internal DataColumn columnSex;
			internal DataColumn columnSocial_Security;
			internal DataColumn columnPatient_Code;
			internal DataColumn columnRace;
			internal DataColumn columnEthnicity;
			internal DataColumn columnLanguage;
			internal DataColumn columnMarital_Status;
			internal DataColumn columnInactive;
			internal DataColumn columnPatientType;
			internal DataColumn columnCaseID;
			internal DataColumn columnGuarantor;
			internal DataColumn columnAttending_Provider;
			internal DataColumn columnReferring_Provider;
			internal DataColumn columnPrimary_Insurance;
			internal DataColumn columnPrimary_Insurance_Is;
			internal DataColumn columnPrimary_Insurance_PolicyHolder_Name;
			internal DataColumn columnPrimary_Insurance_Guarantor;
			internal DataColumn columnPrimary_Ins_Relation;
			internal DataColumn columnPrimary_Group_Name;
			internal DataColumn columnSecondary_Insurance;
			internal DataColumn columnSecondary_Insurance_Is;
			internal DataColumn columnSecondary_Insurance_PolicyHolder_Name;
			internal DataColumn columnSecondary_Insurance_Guarantor;
			internal DataColumn columnSecond_Ins_Relation;
			internal DataColumn columnSecondary_Group_Name;
			internal DataColumn columnTertiary_Insurance;
			internal DataColumn columnTertiary_Insurance_Is;
			internal DataColumn columnTertiary_Insurance_PolicyHolder_Name;
			internal DataColumn columnTertiary_Insurance_Guarantor;
			internal DataColumn columnTert_Ins_Relation;
			internal DataColumn columnTertiary_Group_Name;

			public PatientTblDataTable()
			{
				this.TableName = "PatientTbl";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public PatientTblRow NewPatientTblRow()
			{
				return (PatientTblRow)this.NewRow();
			}

			public void AddPatientTblRow(PatientTblRow row)
			{
				this.Rows.Add(row);
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				PatientTblDataTable cln = (PatientTblDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new PatientTblDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PatientTblRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(PatientTblRow);
			}

			internal void InitVars()
			{
				this.columnPatientID = base.Columns["PatientID"];
				this.columnLast_Name = base.Columns["Last_Name"];
				this.columnFirst_Name = base.Columns["First_Name"];
				this.columnMiddle_Initial = base.Columns["Middle_Initial"];
				this.columnSuffix = base.Columns["Suffix"];
				this.columnAddress_1 = base.Columns["Address_1"];
				this.columnAddress_2 = base.Columns["Address_2"];
				this.columnCity = base.Columns["City"];
				this.columnState = base.Columns["State"];
				this.columnZip_Code = base.Columns["Zip_Code"];
				this.columnHome_Phone = base.Columns["Home_Phone"];
				this.columnWork_Phone = base.Columns["Work_Phone"];
				this.columnCell_Phone = base.Columns["Cell_Phone"];
				this.columnEmail = base.Columns["Email"];
				this.columnBirth_Date = base.Columns["Birth_Date"];
				this.columnDeath_Date = base.Columns["Death_Date"];
				this.columnSex = base.Columns["Sex"];
				this.columnSocial_Security = base.Columns["Social_Security"];
				this.columnPatient_Code = base.Columns["Patient_Code"];
				this.columnRace = base.Columns["Race"];
				this.columnEthnicity = base.Columns["Ethnicity"];
				this.columnLanguage = base.Columns["Language"];
				this.columnMarital_Status = base.Columns["Marital_Status"];
				this.columnInactive = base.Columns["Inactive"];
				this.columnPatientType = base.Columns["PatientType"];
				this.columnCaseID = base.Columns["CaseID"];
				this.columnGuarantor = base.Columns["Guarantor"];
				this.columnAttending_Provider = base.Columns["Attending_Provider"];
				this.columnReferring_Provider = base.Columns["Referring_Provider"];
				this.columnPrimary_Insurance = base.Columns["Primary_Insurance"];
				this.columnPrimary_Insurance_Is = base.Columns["Primary_Insurance_Is"];
				this.columnPrimary_Insurance_PolicyHolder_Name = base.Columns["Primary_Insurance_PolicyHolder_Name"];
				this.columnPrimary_Insurance_Guarantor = base.Columns["Primary_Insurance_Guarantor"];
				this.columnPrimary_Ins_Relation = base.Columns["Primary_Ins_Relation"];
				this.columnPrimary_Group_Name = base.Columns["Primary_Group_Name"];
				this.columnSecondary_Insurance = base.Columns["Secondary_Insurance"];
				this.columnSecondary_Insurance_Is = base.Columns["Secondary_Insurance_Is"];
				this.columnSecondary_Insurance_PolicyHolder_Name = base.Columns["Secondary_Insurance_PolicyHolder_Name"];
				this.columnSecondary_Insurance_Guarantor = base.Columns["Secondary_Insurance_Guarantor"];
				this.columnSecond_Ins_Relation = base.Columns["Second_Ins_Relation"];
				this.columnSecondary_Group_Name = base.Columns["Secondary_Group_Name"];
				this.columnTertiary_Insurance = base.Columns["Tertiary_Insurance"];
				this.columnTertiary_Insurance_Is = base.Columns["Tertiary_Insurance_Is"];
				this.columnTertiary_Insurance_PolicyHolder_Name = base.Columns["Tertiary_Insurance_PolicyHolder_Name"];
				this.columnTertiary_Insurance_Guarantor = base.Columns["Tertiary_Insurance_Guarantor"];
				this.columnTert_Ins_Relation = base.Columns["Tert_Ins_Relation"];
				this.columnTertiary_Group_Name = base.Columns["Tertiary_Group_Name"];
			}

			private void InitClass()
			{
				this.columnPatientID = base.Columns.Add("PatientID", typeof(string));
				this.columnLast_Name = base.Columns.Add("Last_Name", typeof(string));
				this.columnFirst_Name = base.Columns.Add("First_Name", typeof(string));
				this.columnMiddle_Initial = base.Columns.Add("Middle_Initial", typeof(string));
				this.columnSuffix = base.Columns.Add("Suffix", typeof(string));
				this.columnAddress_1 = base.Columns.Add("Address_1", typeof(string));
				this.columnAddress_2 = base.Columns.Add("Address_2", typeof(string));
				this.columnCity = base.Columns.Add("City", typeof(string));
				this.columnState = base.Columns.Add("State", typeof(string));
				this.columnZip_Code = base.Columns.Add("Zip_Code", typeof(string));
				this.columnHome_Phone = base.Columns.Add("Home_Phone", typeof(string));
				this.columnWork_Phone = base.Columns.Add("Work_Phone", typeof(string));
				this.columnCell_Phone = base.Columns.Add("Cell_Phone", typeof(string));
				this.columnEmail = base.Columns.Add("Email", typeof(string));
				this.columnBirth_Date = base.Columns.Add("Birth_Date", typeof(DateTime));
				this.columnDeath_Date = base.Columns.Add("Death_Date", typeof(DateTime));
				this.columnSex = base.Columns.Add("Sex", typeof(string));
				this.columnSocial_Security = base.Columns.Add("Social_Security", typeof(string));
				this.columnPatient_Code = base.Columns.Add("Patient_Code", typeof(string));
				this.columnRace = base.Columns.Add("Race", typeof(string));
				this.columnEthnicity = base.Columns.Add("Ethnicity", typeof(string));
				this.columnLanguage = base.Columns.Add("Language", typeof(string));
				this.columnMarital_Status = base.Columns.Add("Marital_Status", typeof(int));
				this.columnInactive = base.Columns.Add("Inactive", typeof(int));
				this.columnPatientType = base.Columns.Add("PatientType", typeof(string));
				this.columnCaseID = base.Columns.Add("CaseID", typeof(int));
				this.columnGuarantor = base.Columns.Add("Guarantor", typeof(string));
				this.columnAttending_Provider = base.Columns.Add("Attending_Provider", typeof(string));
				this.columnReferring_Provider = base.Columns.Add("Referring_Provider", typeof(string));
				this.columnPrimary_Insurance = base.Columns.Add("Primary_Insurance", typeof(string));
				this.columnPrimary_Insurance_Is = base.Columns.Add("Primary_Insurance_Is", typeof(int));
				this.columnPrimary_Insurance_PolicyHolder_Name = base.Columns.Add("Primary_Insurance_PolicyHolder_Name", typeof(string));
				this.columnPrimary_Insurance_Guarantor = base.Columns.Add("Primary_Insurance_Guarantor", typeof(string));
				this.columnPrimary_Ins_Relation = base.Columns.Add("Primary_Ins_Relation", typeof(string));
				this.columnPrimary_Group_Name = base.Columns.Add("Primary_Group_Name", typeof(string));
				this.columnSecondary_Insurance = base.Columns.Add("Secondary_Insurance", typeof(string));
				this.columnSecondary_Insurance_Is = base.Columns.Add("Secondary_Insurance_Is", typeof(int));
				this.columnSecondary_Insurance_PolicyHolder_Name = base.Columns.Add("Secondary_Insurance_PolicyHolder_Name", typeof(string));
				this.columnSecondary_Insurance_Guarantor = base.Columns.Add("Secondary_Insurance_Guarantor", typeof(string));
				this.columnSecond_Ins_Relation = base.Columns.Add("Second_Ins_Relation", typeof(string));
				this.columnSecondary_Group_Name = base.Columns.Add("Secondary_Group_Name", typeof(string));
				this.columnTertiary_Insurance = base.Columns.Add("Tertiary_Insurance", typeof(string));
				this.columnTertiary_Insurance_Is = base.Columns.Add("Tertiary_Insurance_Is", typeof(int));
				this.columnTertiary_Insurance_PolicyHolder_Name = base.Columns.Add("Tertiary_Insurance_PolicyHolder_Name", typeof(string));
				this.columnTertiary_Insurance_Guarantor = base.Columns.Add("Tertiary_Insurance_Guarantor", typeof(string));
				this.columnTert_Ins_Relation = base.Columns.Add("Tert_Ins_Relation", typeof(string));
				this.columnTertiary_Group_Name = base.Columns.Add("Tertiary_Group_Name", typeof(string));
			}
		}

		/// <summary>
		/// The strongly named DataTable class of table GuarantorTbl.
		/// </summary>
		public partial class GuarantorTblDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnGuarantorID;
			internal DataColumn columnLast_Name;
			internal DataColumn columnFirst_Name;
			internal DataColumn columnMiddle_Initial;
			internal DataColumn columnAddress_1;
			internal DataColumn columnAddress_2;
			internal DataColumn columnCity;
			internal DataColumn columnState;
			internal DataColumn columnZip_Code;
			internal DataColumn columnHome_Phone;
			internal DataColumn columnWork_Phone;
			internal DataColumn columnBirth_Date;
			internal DataColumn columnSex;
			internal DataColumn columnSocial_Security;

			public GuarantorTblDataTable()
			{
				this.TableName = "GuarantorTbl";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public GuarantorTblRow NewGuarantorTblRow()
			{
				return (GuarantorTblRow)this.NewRow();
			}

			public void AddGuarantorTblRow(GuarantorTblRow row)
			{
				this.Rows.Add(row);
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				GuarantorTblDataTable cln = (GuarantorTblDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new GuarantorTblDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new GuarantorTblRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(GuarantorTblRow);
			}

			internal void InitVars()
			{
				this.columnGuarantorID = base.Columns["GuarantorID"];
				this.columnLast_Name = base.Columns["Last_Name"];
				this.columnFirst_Name = base.Columns["First_Name"];
				this.columnMiddle_Initial = base.Columns["Middle_Initial"];
				this.columnAddress_1 = base.Columns["Address_1"];
				this.columnAddress_2 = base.Columns["Address_2"];
				this.columnCity = base.Columns["City"];
				this.columnState = base.Columns["State"];
				this.columnZip_Code = base.Columns["Zip_Code"];
				this.columnHome_Phone = base.Columns["Home_Phone"];
				this.columnWork_Phone = base.Columns["Work_Phone"];
				this.columnBirth_Date = base.Columns["Birth_Date"];
				this.columnSex = base.Columns["Sex"];
				this.columnSocial_Security = base.Columns["Social_Security"];
			}

			private void InitClass()
			{
				this.columnGuarantorID = base.Columns.Add("GuarantorID", typeof(string));
				this.columnLast_Name = base.Columns.Add("Last_Name", typeof(string));
				this.columnFirst_Name = base.Columns.Add("First_Name", typeof(string));
				this.columnMiddle_Initial = base.Columns.Add("Middle_Initial", typeof(string));
				this.columnAddress_1 = base.Columns.Add("Address_1", typeof(string));
				this.columnAddress_2 = base.Columns.Add("Address_2", typeof(string));
				this.columnCity = base.Columns.Add("City", typeof(string));
				this.columnState = base.Columns.Add("State", typeof(string));
				this.columnZip_Code = base.Columns.Add("Zip_Code", typeof(string));
				this.columnHome_Phone = base.Columns.Add("Home_Phone", typeof(string));
				this.columnWork_Phone = base.Columns.Add("Work_Phone", typeof(string));
				this.columnBirth_Date = base.Columns.Add("Birth_Date", typeof(DateTime));
				this.columnSex = base.Columns.Add("Sex", typeof(string));
				this.columnSocial_Security = base.Columns.Add("Social_Security", typeof(string));
			}
		}

		/// <summary>
		/// The strongly named DataTable class of table ProviderTbl.
		/// </summary>
		public partial class ProviderTblDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnProviderID;
			internal DataColumn columnLast_Name;
			internal DataColumn columnFirst_Name;
			internal DataColumn columnMiddle_Name;
			internal DataColumn columnCredentials;
			internal DataColumn columnAddress1;
			internal DataColumn columnAddress2;
			internal DataColumn columnCity;
			internal DataColumn columnState;
			internal DataColumn columnZip;
			internal DataColumn columnHomePhone;
			internal DataColumn columnWorkPhone;
			internal DataColumn columnCellPhone;
			internal DataColumn columnFaxNumber;
			internal DataColumn columnEmail;

			public ProviderTblDataTable()
			{
				this.TableName = "ProviderTbl";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public ProviderTblRow NewProviderTblRow()
			{
				return (ProviderTblRow)this.NewRow();
			}

			public void AddProviderTblRow(ProviderTblRow row)
			{
				this.Rows.Add(row);
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				ProviderTblDataTable cln = (ProviderTblDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new ProviderTblDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ProviderTblRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(ProviderTblRow);
			}

			internal void InitVars()
			{
				this.columnProviderID = base.Columns["ProviderID"];
				this.columnLast_Name = base.Columns["Last_Name"];
				this.columnFirst_Name = base.Columns["First_Name"];
				this.columnMiddle_Name = base.Columns["Middle_Name"];
				this.columnCredentials = base.Columns["Credentials"];
				this.columnAddress1 = base.Columns["Address1"];
				this.columnAddress2 = base.Columns["Address2"];
				this.columnCity = base.Columns["City"];
				this.columnState = base.Columns["State"];
				this.columnZip = base.Columns["Zip"];
				this.columnHomePhone = base.Columns["HomePhone"];
				this.columnWorkPhone = base.Columns["WorkPhone"];
				this.columnCellPhone = base.Columns["CellPhone"];
				this.columnFaxNumber = base.Columns["FaxNumber"];
				this.columnEmail = base.Columns["Email"];
			}

			private void InitClass()
			{
				this.columnProviderID = base.Columns.Add("ProviderID", typeof(string));
				this.columnLast_Name = base.Columns.Add("Last_Name", typeof(string));
				this.columnFirst_Name = base.Columns.Add("First_Name", typeof(string));
				this.columnMiddle_Name = base.Columns.Add("Middle_Name", typeof(string));
				this.columnCredentials = base.Columns.Add("Credentials", typeof(string));
				this.columnAddress1 = base.Columns.Add("Address1", typeof(string));
				this.columnAddress2 = base.Columns.Add("Address2", typeof(string));
				this.columnCity = base.Columns.Add("City", typeof(string));
				this.columnState = base.Columns.Add("State", typeof(string));
				this.columnZip = base.Columns.Add("Zip", typeof(string));
				this.columnHomePhone = base.Columns.Add("HomePhone", typeof(string));
				this.columnWorkPhone = base.Columns.Add("WorkPhone", typeof(string));
				this.columnCellPhone = base.Columns.Add("CellPhone", typeof(string));
				this.columnFaxNumber = base.Columns.Add("FaxNumber", typeof(string));
				this.columnEmail = base.Columns.Add("Email", typeof(string));
			}
		}

		/// <summary>
		/// The strongly named DataTable class of table InsuranceTbl.
		/// </summary>
		public partial class InsuranceTblDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnCode;
			internal DataColumn columnName;
			internal DataColumn columnAddress_1;
			internal DataColumn columnAddress_2;
			internal DataColumn columnCity;
			internal DataColumn columnState;
			internal DataColumn columnZip_Code;
			internal DataColumn columnPhone;
			internal DataColumn columnContact;
			internal DataColumn columnPlanID;
			internal DataColumn columnPlan_Effective_Date;
			internal DataColumn columnPlan_Expiration_Date;
			internal DataColumn columnGroup_Number;
			internal DataColumn columnGroup_Name;
			internal DataColumn columnPolicy_Number;
			internal DataColumn columnInsured_Last_Name;
			internal DataColumn columnInsured_First_Name;
			internal DataColumn columnInsured_Middle_Initital;
			internal DataColumn columnInsured_Sex;
			internal DataColumn columnInsured_Birth_Date;
			internal DataColumn columnInsured_Address_1;
			internal DataColumn columnInsured_Address_2;
			internal DataColumn columnInsured_City;
			internal DataColumn columnInsured_State;
			internal DataColumn columnInsured_Zip_Code;

			public InsuranceTblDataTable()
			{
				this.TableName = "InsuranceTbl";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public InsuranceTblRow NewInsuranceTblRow()
			{
				return (InsuranceTblRow)this.NewRow();
			}

			public void AddInsuranceTblRow(InsuranceTblRow row)
			{
				this.Rows.Add(row);
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				InsuranceTblDataTable cln = (InsuranceTblDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new InsuranceTblDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new InsuranceTblRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(InsuranceTblRow);
			}

			internal void InitVars()
			{
				this.columnCode = base.Columns["Code"];
				this.columnName = base.Columns["Name"];
				this.columnAddress_1 = base.Columns["Address_1"];
				this.columnAddress_2 = base.Columns["Address_2"];
				this.columnCity = base.Columns["City"];
				this.columnState = base.Columns["State"];
				this.columnZip_Code = base.Columns["Zip_Code"];
				this.columnPhone = base.Columns["Phone"];
				this.columnContact = base.Columns["Contact"];
				this.columnPlanID = base.Columns["PlanID"];
				this.columnPlan_Effective_Date = base.Columns["Plan_Effective_Date"];
				this.columnPlan_Expiration_Date = base.Columns["Plan_Expiration_Date"];
				this.columnGroup_Number = base.Columns["Group_Number"];
				this.columnGroup_Name = base.Columns["Group_Name"];
				this.columnPolicy_Number = base.Columns["Policy_Number"];
				this.columnInsured_Last_Name = base.Columns["Insured_Last_Name"];
				this.columnInsured_First_Name = base.Columns["Insured_First_Name"];
				this.columnInsured_Middle_Initital = base.Columns["Insured_Middle_Initital"];
				this.columnInsured_Sex = base.Columns["Insured_Sex"];
				this.columnInsured_Birth_Date = base.Columns["Insured_Birth_Date"];
				this.columnInsured_Address_1 = base.Columns["Insured_Address_1"];
				this.columnInsured_Address_2 = base.Columns["Insured_Address_2"];
				this.columnInsured_City = base.Columns["Insured_City"];
				this.columnInsured_State = base.Columns["Insured_State"];
				this.columnInsured_Zip_Code = base.Columns["Insured_Zip_Code"];
			}

			private void InitClass()
			{
				this.columnCode = base.Columns.Add("Code", typeof(string));
				this.columnName = base.Columns.Add("Name", typeof(string));
				this.columnAddress_1 = base.Columns.Add("Address_1", typeof(string));
				this.columnAddress_2 = base.Columns.Add("Address_2", typeof(string));
				this.columnCity = base.Columns.Add("City", typeof(string));
				this.columnState = base.Columns.Add("State", typeof(string));
				this.columnZip_Code = base.Columns.Add("Zip_Code", typeof(string));
				this.columnPhone = base.Columns.Add("Phone", typeof(string));
				this.columnContact = base.Columns.Add("Contact", typeof(string));
				this.columnPlanID = base.Columns.Add("PlanID", typeof(string));
				this.columnPlan_Effective_Date = base.Columns.Add("Plan_Effective_Date", typeof(DateTime));
				this.columnPlan_Expiration_Date = base.Columns.Add("Plan_Expiration_Date", typeof(DateTime));
				this.columnGroup_Number = base.Columns.Add("Group_Number", typeof(string));
				this.columnGroup_Name = base.Columns.Add("Group_Name", typeof(string));
				this.columnPolicy_Number = base.Columns.Add("Policy_Number", typeof(string));
				this.columnInsured_Last_Name = base.Columns.Add("Insured_Last_Name", typeof(string));
				this.columnInsured_First_Name = base.Columns.Add("Insured_First_Name", typeof(string));
				this.columnInsured_Middle_Initital = base.Columns.Add("Insured_Middle_Initital", typeof(string));
				this.columnInsured_Sex = base.Columns.Add("Insured_Sex", typeof(string));
				this.columnInsured_Birth_Date = base.Columns.Add("Insured_Birth_Date", typeof(DateTime));
				this.columnInsured_Address_1 = base.Columns.Add("Insured_Address_1", typeof(string));
				this.columnInsured_Address_2 = base.Columns.Add("Insured_Address_2", typeof(string));
				this.columnInsured_City = base.Columns.Add("Insured_City", typeof(string));
				this.columnInsured_State = base.Columns.Add("Insured_State", typeof(string));
				this.columnInsured_Zip_Code = base.Columns.Add("Insured_Zip_Code", typeof(string));
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table PatientTbl. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class PatientTblRow : DataRow
		{
			private PatientTblDataTable tablePatientTbl;

			internal PatientTblRow(DataRowBuilder rb) : base(rb)
			{
				this.tablePatientTbl = (PatientTblDataTable)this.Table;
			}

			public string PatientID
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPatientID); }
				set { this[this.tablePatientTbl.columnPatientID] = value; }
			}

			public string Last_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnLast_Name); }
				set { this[this.tablePatientTbl.columnLast_Name] = value; }
			}

			public string First_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnFirst_Name); }
				set { this[this.tablePatientTbl.columnFirst_Name] = value; }
			}

			public string Middle_Initial
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnMiddle_Initial); }
				set { this[this.tablePatientTbl.columnMiddle_Initial] = value; }
			}

			public string Suffix
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSuffix); }
				set { this[this.tablePatientTbl.columnSuffix] = value; }
			}

			public string Address_1
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnAddress_1); }
				set { this[this.tablePatientTbl.columnAddress_1] = value; }
			}

			public string Address_2
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnAddress_2); }
				set { this[this.tablePatientTbl.columnAddress_2] = value; }
			}

			public string City
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnCity); }
				set { this[this.tablePatientTbl.columnCity] = value; }
			}

			public string State
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnState); }
				set { this[this.tablePatientTbl.columnState] = value; }
			}

			public string Zip_Code
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnZip_Code); }
				set { this[this.tablePatientTbl.columnZip_Code] = value; }
			}

			public string Home_Phone
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnHome_Phone); }
				set { this[this.tablePatientTbl.columnHome_Phone] = value; }
			}

			public string Work_Phone
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnWork_Phone); }
				set { this[this.tablePatientTbl.columnWork_Phone] = value; }
			}

			public string Cell_Phone
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnCell_Phone); }
				set { this[this.tablePatientTbl.columnCell_Phone] = value; }
			}

			public string Email
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnEmail); }
				set { this[this.tablePatientTbl.columnEmail] = value; }
			}

			public DateTime Birth_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tablePatientTbl.columnBirth_Date); }
				set { this[this.tablePatientTbl.columnBirth_Date] = value; }
			}

			public DateTime Death_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tablePatientTbl.columnDeath_Date); }
				set { this[this.tablePatientTbl.columnDeath_Date] = value; }
			}

			public string Sex
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSex); }
				set { this[this.tablePatientTbl.columnSex] = value; }
			}

			public string Social_Security
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSocial_Security); }
				set { this[this.tablePatientTbl.columnSocial_Security] = value; }
			}

			public string Patient_Code
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPatient_Code); }
				set { this[this.tablePatientTbl.columnPatient_Code] = value; }
			}

			public string Race
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnRace); }
				set { this[this.tablePatientTbl.columnRace] = value; }
			}

			public string Ethnicity
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnEthnicity); }
				set { this[this.tablePatientTbl.columnEthnicity] = value; }
			}

			public string Language
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnLanguage); }
				set { this[this.tablePatientTbl.columnLanguage] = value; }
			}

			public int Marital_Status
			{
				get { return (int)TypedRow.Get(this, this.tablePatientTbl.columnMarital_Status); }
				set { this[this.tablePatientTbl.columnMarital_Status] = value; }
			}

			public int Inactive
			{
				get { return (int)TypedRow.Get(this, this.tablePatientTbl.columnInactive); }
				set { this[this.tablePatientTbl.columnInactive] = value; }
			}

			public string PatientType
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPatientType); }
				set { this[this.tablePatientTbl.columnPatientType] = value; }
			}

			public int CaseID
			{
				get { return (int)TypedRow.Get(this, this.tablePatientTbl.columnCaseID); }
				set { this[this.tablePatientTbl.columnCaseID] = value; }
			}

			public string Guarantor
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnGuarantor); }
				set { this[this.tablePatientTbl.columnGuarantor] = value; }
			}

			public string Attending_Provider
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnAttending_Provider); }
				set { this[this.tablePatientTbl.columnAttending_Provider] = value; }
			}

			public string Referring_Provider
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnReferring_Provider); }
				set { this[this.tablePatientTbl.columnReferring_Provider] = value; }
			}

			public string Primary_Insurance
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPrimary_Insurance); }
				set { this[this.tablePatientTbl.columnPrimary_Insurance] = value; }
			}

			public int Primary_Insurance_Is
			{
				get { return (int)TypedRow.Get(this, this.tablePatientTbl.columnPrimary_Insurance_Is); }
				set { this[this.tablePatientTbl.columnPrimary_Insurance_Is] = value; }
			}

			public string Primary_Insurance_PolicyHolder_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPrimary_Insurance_PolicyHolder_Name); }
				set { this[this.tablePatientTbl.columnPrimary_Insurance_PolicyHolder_Name] = value; }
			}

			public string Primary_Insurance_Guarantor
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPrimary_Insurance_Guarantor); }
				set { this[this.tablePatientTbl.columnPrimary_Insurance_Guarantor] = value; }
			}

			public string Primary_Ins_Relation
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPrimary_Ins_Relation); }
				set { this[this.tablePatientTbl.columnPrimary_Ins_Relation] = value; }
			}

			public string Primary_Group_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnPrimary_Group_Name); }
				set { this[this.tablePatientTbl.columnPrimary_Group_Name] = value; }
			}

			public string Secondary_Insurance
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSecondary_Insurance); }
				set { this[this.tablePatientTbl.columnSecondary_Insurance] = value; }
			}

			public int Secondary_Insurance_Is
			{
				get { return (int)TypedRow.Get(this, this.tablePatientTbl.columnSecondary_Insurance_Is); }
				set { this[this.tablePatientTbl.columnSecondary_Insurance_Is] = value; }
			}

			public string Secondary_Insurance_PolicyHolder_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSecondary_Insurance_PolicyHolder_Name); }
				set { this[this.tablePatientTbl.columnSecondary_Insurance_PolicyHolder_Name] = value; }
			}

			public string Secondary_Insurance_Guarantor
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSecondary_Insurance_Guarantor); }
				set { this[this.tablePatientTbl.columnSecondary_Insurance_Guarantor] = value; }
			}

			public string Second_Ins_Relation
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSecond_Ins_Relation); }
				set { this[this.tablePatientTbl.columnSecond_Ins_Relation] = value; }
			}

			public string Secondary_Group_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnSecondary_Group_Name); }
				set { this[this.tablePatientTbl.columnSecondary_Group_Name] = value; }
			}

			public string Tertiary_Insurance
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnTertiary_Insurance); }
				set { this[this.tablePatientTbl.columnTertiary_Insurance] = value; }
			}

			public int Tertiary_Insurance_Is
			{
				get { return (int)TypedRow.Get(this, this.tablePatientTbl.columnTertiary_Insurance_Is); }
				set { this[this.tablePatientTbl.columnTertiary_Insurance_Is] = value; }
			}

			public string Tertiary_Insurance_PolicyHolder_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnTertiary_Insurance_PolicyHolder_Name); }
				set { this[this.tablePatientTbl.columnTertiary_Insurance_PolicyHolder_Name] = value; }
			}

			public string Tertiary_Insurance_Guarantor
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnTertiary_Insurance_Guarantor); }
				set { this[this.tablePatientTbl.columnTertiary_Insurance_Guarantor] = value; }
			}

			public string Tert_Ins_Relation
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnTert_Ins_Relation); }
				set { this[this.tablePatientTbl.columnTert_Ins_Relation] = value; }
			}

			public string Tertiary_Group_Name
			{
				get { return (string)TypedRow.Get(this, this.tablePatientTbl.columnTertiary_Group_Name); }
				set { this[this.tablePatientTbl.columnTertiary_Group_Name] = value; }
			}

			public ProviderTblRow ProviderTblRowByProviderPatient
			{
				get { return (ProviderTblRow)this.GetParentRow(this.Table.ParentRelations["ProviderPatient"]); }
			}

			public ProviderTblRow ProviderTblRowByProviderPatient1
			{
				get { return (ProviderTblRow)this.GetParentRow(this.Table.ParentRelations["ProviderPatient1"]); }
			}

			public InsuranceTblRow InsuranceTblRowByInsuranceTblPatientTbl
			{
				get { return (InsuranceTblRow)this.GetParentRow(this.Table.ParentRelations["InsuranceTblPatientTbl"]); }
			}

			public InsuranceTblRow InsuranceTblRowByInsuranceTblPatientTbl1
			{
				get { return (InsuranceTblRow)this.GetParentRow(this.Table.ParentRelations["InsuranceTblPatientTbl1"]); }
			}

			public InsuranceTblRow InsuranceTblRowByInsuranceTblPatientTbl2
			{
				get { return (InsuranceTblRow)this.GetParentRow(this.Table.ParentRelations["InsuranceTblPatientTbl2"]); }
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table GuarantorTbl. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class GuarantorTblRow : DataRow
		{
			private GuarantorTblDataTable tableGuarantorTbl;

			internal GuarantorTblRow(DataRowBuilder rb) : base(rb)
			{
				this.tableGuarantorTbl = (GuarantorTblDataTable)this.Table;
			}

			public string GuarantorID
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnGuarantorID); }
				set { this[this.tableGuarantorTbl.columnGuarantorID] = value; }
			}

			public string Last_Name
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnLast_Name); }
				set { this[this.tableGuarantorTbl.columnLast_Name] = value; }
			}

			public string First_Name
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnFirst_Name); }
				set { this[this.tableGuarantorTbl.columnFirst_Name] = value; }
			}

			public string Middle_Initial
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnMiddle_Initial); }
				set { this[this.tableGuarantorTbl.columnMiddle_Initial] = value; }
			}

			public string Address_1
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnAddress_1); }
				set { this[this.tableGuarantorTbl.columnAddress_1] = value; }
			}

			public string Address_2
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnAddress_2); }
				set { this[this.tableGuarantorTbl.columnAddress_2] = value; }
			}

			public string City
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnCity); }
				set { this[this.tableGuarantorTbl.columnCity] = value; }
			}

			public string State
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnState); }
				set { this[this.tableGuarantorTbl.columnState] = value; }
			}

			public string Zip_Code
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnZip_Code); }
				set { this[this.tableGuarantorTbl.columnZip_Code] = value; }
			}

			public string Home_Phone
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnHome_Phone); }
				set { this[this.tableGuarantorTbl.columnHome_Phone] = value; }
			}

			public string Work_Phone
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnWork_Phone); }
				set { this[this.tableGuarantorTbl.columnWork_Phone] = value; }
			}

			public DateTime Birth_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tableGuarantorTbl.columnBirth_Date); }
				set { this[this.tableGuarantorTbl.columnBirth_Date] = value; }
			}

			public string Sex
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnSex); }
				set { this[this.tableGuarantorTbl.columnSex] = value; }
			}

			public string Social_Security
			{
				get { return (string)TypedRow.Get(this, this.tableGuarantorTbl.columnSocial_Security); }
				set { this[this.tableGuarantorTbl.columnSocial_Security] = value; }
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table ProviderTbl. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class ProviderTblRow : DataRow
		{
			private ProviderTblDataTable tableProviderTbl;

			internal ProviderTblRow(DataRowBuilder rb) : base(rb)
			{
				this.tableProviderTbl = (ProviderTblDataTable)this.Table;
			}

			public string ProviderID
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnProviderID); }
				set { this[this.tableProviderTbl.columnProviderID] = value; }
			}

			public string Last_Name
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnLast_Name); }
				set { this[this.tableProviderTbl.columnLast_Name] = value; }
			}

			public string First_Name
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnFirst_Name); }
				set { this[this.tableProviderTbl.columnFirst_Name] = value; }
			}

			public string Middle_Name
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnMiddle_Name); }
				set { this[this.tableProviderTbl.columnMiddle_Name] = value; }
			}

			public string Credentials
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnCredentials); }
				set { this[this.tableProviderTbl.columnCredentials] = value; }
			}

			public string Address1
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnAddress1); }
				set { this[this.tableProviderTbl.columnAddress1] = value; }
			}

			public string Address2
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnAddress2); }
				set { this[this.tableProviderTbl.columnAddress2] = value; }
			}

			public string City
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnCity); }
				set { this[this.tableProviderTbl.columnCity] = value; }
			}

			public string State
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnState); }
				set { this[this.tableProviderTbl.columnState] = value; }
			}

			public string Zip
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnZip); }
				set { this[this.tableProviderTbl.columnZip] = value; }
			}

			public string HomePhone
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnHomePhone); }
				set { this[this.tableProviderTbl.columnHomePhone] = value; }
			}

			public string WorkPhone
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnWorkPhone); }
				set { this[this.tableProviderTbl.columnWorkPhone] = value; }
			}

			public string CellPhone
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnCellPhone); }
				set { this[this.tableProviderTbl.columnCellPhone] = value; }
			}

			public string FaxNumber
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnFaxNumber); }
				set { this[this.tableProviderTbl.columnFaxNumber] = value; }
			}

			public string Email
			{
				get { return (string)TypedRow.Get(this, this.tableProviderTbl.columnEmail); }
				set { this[this.tableProviderTbl.columnEmail] = value; }
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table InsuranceTbl. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class InsuranceTblRow : DataRow
		{
			private InsuranceTblDataTable tableInsuranceTbl;

			internal InsuranceTblRow(DataRowBuilder rb) : base(rb)
			{
				this.tableInsuranceTbl = (InsuranceTblDataTable)this.Table;
			}

			public string Code
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnCode); }
				set { this[this.tableInsuranceTbl.columnCode] = value; }
			}

			public string Name
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnName); }
				set { this[this.tableInsuranceTbl.columnName] = value; }
			}

			public string Address_1
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnAddress_1); }
				set { this[this.tableInsuranceTbl.columnAddress_1] = value; }
			}

			public string Address_2
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnAddress_2); }
				set { this[this.tableInsuranceTbl.columnAddress_2] = value; }
			}

			public string City
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnCity); }
				set { this[this.tableInsuranceTbl.columnCity] = value; }
			}

			public string State
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnState); }
				set { this[this.tableInsuranceTbl.columnState] = value; }
			}

			public string Zip_Code
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnZip_Code); }
				set { this[this.tableInsuranceTbl.columnZip_Code] = value; }
			}

			public string Phone
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnPhone); }
				set { this[this.tableInsuranceTbl.columnPhone] = value; }
			}

			public string Contact
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnContact); }
				set { this[this.tableInsuranceTbl.columnContact] = value; }
			}

			public string PlanID
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnPlanID); }
				set { this[this.tableInsuranceTbl.columnPlanID] = value; }
			}

			public DateTime Plan_Effective_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tableInsuranceTbl.columnPlan_Effective_Date); }
				set { this[this.tableInsuranceTbl.columnPlan_Effective_Date] = value; }
			}

			public DateTime Plan_Expiration_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tableInsuranceTbl.columnPlan_Expiration_Date); }
				set { this[this.tableInsuranceTbl.columnPlan_Expiration_Date] = value; }
			}

			public string Group_Number
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnGroup_Number); }
				set { this[this.tableInsuranceTbl.columnGroup_Number] = value; }
			}

			public string Group_Name
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnGroup_Name); }
				set { this[this.tableInsuranceTbl.columnGroup_Name] = value; }
			}

			public string Policy_Number
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnPolicy_Number); }
				set { this[this.tableInsuranceTbl.columnPolicy_Number] = value; }
			}

			public string Insured_Last_Name
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Last_Name); }
				set { this[this.tableInsuranceTbl.columnInsured_Last_Name] = value; }
			}

			public string Insured_First_Name
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_First_Name); }
				set { this[this.tableInsuranceTbl.columnInsured_First_Name] = value; }
			}

			public string Insured_Middle_Initital
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Middle_Initital); }
				set { this[this.tableInsuranceTbl.columnInsured_Middle_Initital] = value; }
			}

			public string Insured_Sex
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Sex); }
				set { this[this.tableInsuranceTbl.columnInsured_Sex] = value; }
			}

			public DateTime Insured_Birth_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Birth_Date); }
				set { this[this.tableInsuranceTbl.columnInsured_Birth_Date] = value; }
			}

			public string Insured_Address_1
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Address_1); }
				set { this[this.tableInsuranceTbl.columnInsured_Address_1] = value; }
			}

			public string Insured_Address_2
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Address_2); }
				set { this[this.tableInsuranceTbl.columnInsured_Address_2] = value; }
			}

			public string Insured_City
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_City); }
				set { this[this.tableInsuranceTbl.columnInsured_City] = value; }
			}

			public string Insured_State
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_State); }
				set { this[this.tableInsuranceTbl.columnInsured_State] = value; }
			}

			public string Insured_Zip_Code
			{
				get { return (string)TypedRow.Get(this, this.tableInsuranceTbl.columnInsured_Zip_Code); }
				set { this[this.tableInsuranceTbl.columnInsured_Zip_Code] = value; }
			}
		}
	}
}
