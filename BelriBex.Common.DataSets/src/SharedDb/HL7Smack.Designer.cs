namespace BelriBex.Common.DataSets.SharedDb
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// Code-library values mapped between a core product and an EMR (table HL7Smack of the shared database).
	/// </summary>
	public partial class HL7SmackDataTable : DataTable, IEnumerable
	{
		internal DataColumn columnID;
		internal DataColumn columnLibrary;
		internal DataColumn columnCoreProduct;
		internal DataColumn columnCoreValue;
		internal DataColumn columnEMRValue;

		public HL7SmackDataTable()
		{
			this.TableName = "HL7Smack";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public HL7SmackRow NewHL7SmackRow()
		{
			return (HL7SmackRow)this.NewRow();
		}

		public void AddHL7SmackRow(HL7SmackRow row)
		{
			this.Rows.Add(row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public override DataTable Clone()
		{
			HL7SmackDataTable cln = (HL7SmackDataTable)base.Clone();
			cln.InitVars();
			return cln;
		}

		protected override DataTable CreateInstance()
		{
			return new HL7SmackDataTable();
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new HL7SmackRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(HL7SmackRow);
		}

		internal void InitVars()
		{
			this.columnID = base.Columns["ID"];
			this.columnLibrary = base.Columns["Library"];
			this.columnCoreProduct = base.Columns["CoreProduct"];
			this.columnCoreValue = base.Columns["CoreValue"];
			this.columnEMRValue = base.Columns["EMRValue"];
		}

		private void InitClass()
		{
			this.columnID = base.Columns.Add("ID", typeof(int));
			this.columnLibrary = base.Columns.Add("Library", typeof(string));
			this.columnCoreProduct = base.Columns.Add("CoreProduct", typeof(string));
			this.columnCoreValue = base.Columns.Add("CoreValue", typeof(string));
			this.columnEMRValue = base.Columns.Add("EMRValue", typeof(string));
		}
	}

	/// <summary>
	/// The strongly named DataRow class of table HL7Smack. A column that holds DBNull throws StrongTypingException when read.
	/// </summary>
	public partial class HL7SmackRow : DataRow
	{
		private HL7SmackDataTable tableHL7Smack;

		internal HL7SmackRow(DataRowBuilder rb) : base(rb)
		{
			this.tableHL7Smack = (HL7SmackDataTable)this.Table;
		}

		public int ID
		{
			get { return (int)TypedRow.Get(this, this.tableHL7Smack.columnID); }
			set { this[this.tableHL7Smack.columnID] = value; }
		}

		public string Library
		{
			get { return (string)TypedRow.Get(this, this.tableHL7Smack.columnLibrary); }
			set { this[this.tableHL7Smack.columnLibrary] = value; }
		}

		public string CoreProduct
		{
			get { return (string)TypedRow.Get(this, this.tableHL7Smack.columnCoreProduct); }
			set { this[this.tableHL7Smack.columnCoreProduct] = value; }
		}

		public string CoreValue
		{
			get { return (string)TypedRow.Get(this, this.tableHL7Smack.columnCoreValue); }
			set { this[this.tableHL7Smack.columnCoreValue] = value; }
		}

		public string EMRValue
		{
			get { return (string)TypedRow.Get(this, this.tableHL7Smack.columnEMRValue); }
			set { this[this.tableHL7Smack.columnEMRValue] = value; }
		}
	}

	/// <summary>
	/// The code sizes of a library in each practice product (table HL7SmackSettings of the shared database).
	/// </summary>
	public partial class HL7SmackSettingsDataTable : DataTable, IEnumerable
	{
		internal DataColumn columnID;
		internal DataColumn columnLibrary;
		internal DataColumn columnQuaderoSize;
		internal DataColumn columnWelnenixSize;
		internal DataColumn columnPracticePartnerSize;

		public HL7SmackSettingsDataTable()
		{
			this.TableName = "HL7SmackSettings";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public HL7SmackSettingsRow NewHL7SmackSettingsRow()
		{
			return (HL7SmackSettingsRow)this.NewRow();
		}

		public void AddHL7SmackSettingsRow(HL7SmackSettingsRow row)
		{
			this.Rows.Add(row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public override DataTable Clone()
		{
			HL7SmackSettingsDataTable cln = (HL7SmackSettingsDataTable)base.Clone();
			cln.InitVars();
			return cln;
		}

		protected override DataTable CreateInstance()
		{
			return new HL7SmackSettingsDataTable();
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new HL7SmackSettingsRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(HL7SmackSettingsRow);
		}

		internal void InitVars()
		{
			this.columnID = base.Columns["ID"];
			this.columnLibrary = base.Columns["Library"];
			this.columnQuaderoSize = base.Columns["QuaderoSize"];
			this.columnWelnenixSize = base.Columns["WelnenixSize"];
			this.columnPracticePartnerSize = base.Columns["PracticePartnerSize"];
		}

		private void InitClass()
		{
			this.columnID = base.Columns.Add("ID", typeof(int));
			this.columnLibrary = base.Columns.Add("Library", typeof(string));
			this.columnQuaderoSize = base.Columns.Add("QuaderoSize", typeof(int));
			this.columnWelnenixSize = base.Columns.Add("WelnenixSize", typeof(int));
			this.columnPracticePartnerSize = base.Columns.Add("PracticePartnerSize", typeof(int));
		}
	}

	/// <summary>
	/// The strongly named DataRow class of table HL7SmackSettings. A column that holds DBNull throws StrongTypingException when read.
	/// </summary>
	public partial class HL7SmackSettingsRow : DataRow
	{
		private HL7SmackSettingsDataTable tableHL7SmackSettings;

		internal HL7SmackSettingsRow(DataRowBuilder rb) : base(rb)
		{
			this.tableHL7SmackSettings = (HL7SmackSettingsDataTable)this.Table;
		}

		public int ID
		{
			get { return (int)TypedRow.Get(this, this.tableHL7SmackSettings.columnID); }
			set { this[this.tableHL7SmackSettings.columnID] = value; }
		}

		public string Library
		{
			get { return (string)TypedRow.Get(this, this.tableHL7SmackSettings.columnLibrary); }
			set { this[this.tableHL7SmackSettings.columnLibrary] = value; }
		}

		public int QuaderoSize
		{
			get { return (int)TypedRow.Get(this, this.tableHL7SmackSettings.columnQuaderoSize); }
			set { this[this.tableHL7SmackSettings.columnQuaderoSize] = value; }
		}

		public int WelnenixSize
		{
			get { return (int)TypedRow.Get(this, this.tableHL7SmackSettings.columnWelnenixSize); }
			set { this[this.tableHL7SmackSettings.columnWelnenixSize] = value; }
		}

		public int PracticePartnerSize
		{
			get { return (int)TypedRow.Get(this, this.tableHL7SmackSettings.columnPracticePartnerSize); }
			set { this[this.tableHL7SmackSettings.columnPracticePartnerSize] = value; }
		}
	}
}
