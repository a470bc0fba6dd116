namespace BelriBex.Common.DataSets
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// Typed DataSet of one appointment and the start dates of its instances, for an HL7 scheduling message.
	/// </summary>
	public partial class Appointment : DataSet
	{
		private _AppointmentDataTable table_Appointment;
		private InstanceTblDataTable tableInstanceTbl;

		public Appointment()
		{
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public _AppointmentDataTable _Appointment
		{
			get { return this.table_Appointment; }
		}

		public InstanceTblDataTable InstanceTbl
		{
			get { return this.tableInstanceTbl; }
		}

		public override DataSet Clone()
		{
			Appointment cln = (Appointment)base.Clone();
			cln.InitVars();
			return cln;
		}

		internal void InitVars()
		{
			this.table_Appointment = (_AppointmentDataTable)base.Tables["Appointment"];
			if (this.table_Appointment != null)
			{
				this.table_Appointment.InitVars();
			}
			this.tableInstanceTbl = (InstanceTblDataTable)base.Tables["InstanceTbl"];
			if (this.tableInstanceTbl != null)
			{
				this.tableInstanceTbl.InitVars();
			}
		}

		private void InitClass()
		{
			this.DataSetName = "Appointment";
			this.Namespace = "http://tempuri.org/Appointment.xsd";
			this.table_Appointment = new _AppointmentDataTable();
			base.Tables.Add(this.table_Appointment);
			this.tableInstanceTbl = new InstanceTblDataTable();
			base.Tables.Add(this.tableInstanceTbl);
		}

		/// <summary>
		/// The strongly named DataTable class of table Appointment.
		/// </summary>
		public partial class _AppointmentDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnAppointmentID;
			internal DataColumn columnType;
			internal DataColumn columnChart_Number;
			internal DataColumn columnTime;
			internal DataColumn columnDuration;
			internal DataColumn columnDuration_Units;
			internal DataColumn columnEnd_Date;
			internal DataColumn columnStatus;
			internal DataColumn columnReason;
			internal DataColumn columnComment;
			internal DataColumn columnResource_Code;
			internal DataColumn columnResource_Last_Name;
			internal DataColumn columnResource_First_Name;
			internal DataColumn columnResource_Middle_Name;
			internal DataColumn columnResource_Credentials;
			internal DataColumn columnFiller_Contact_Person;
			internal DataColumn columnFiller_Contact_Phone;
			internal DataColumn columnFiller_Contact_Address;
			internal DataColumn columnFiller_Contact_Location;

			public _AppointmentDataTable()
			{
				this.TableName = "Appointment";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public AppointmentRow NewAppointmentRow()
			{
				return (AppointmentRow)this.NewRow();
			}

			public void AddAppointmentRow(AppointmentRow row)
			{
				this.Rows.Add(row);
			}

			public AppointmentRow FindByAppointmentID(int AppointmentID)
			{
				return (AppointmentRow)this.Rows.Find(new object[] { AppointmentID });
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				_AppointmentDataTable cln = (_AppointmentDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new _AppointmentDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AppointmentRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(AppointmentRow);
			}

			internal void InitVars()
			{
				this.columnAppointmentID = base.Columns["AppointmentID"];
				this.columnType = base.Columns["Type"];
				this.columnChart_Number = base.Columns["Chart_Number"];
				this.columnTime = base.Columns["Time"];
				this.columnDuration = base.Columns["Duration"];
				this.columnDuration_Units = base.Columns["Duration_Units"];
				this.columnEnd_Date = base.Columns["End_Date"];
				this.columnStatus = base.Columns["Status"];
				this.columnReason = base.Columns["Reason"];
				this.columnComment = base.Columns["Comment"];
				this.columnResource_Code = base.Columns["Resource_Code"];
				this.columnResource_Last_Name = base.Columns["Resource_Last_Name"];
				this.columnResource_First_Name = base.Columns["Resource_First_Name"];
				this.columnResource_Middle_Name = base.Columns["Resource_Middle_Name"];
				this.columnResource_Credentials = base.Columns["Resource_Credentials"];
				this.columnFiller_Contact_Person = base.Columns["Filler_Contact_Person"];
				this.columnFiller_Contact_Phone = base.Columns["Filler_Contact_Phone"];
				this.columnFiller_Contact_Address = base.Columns["Filler_Contact_Address"];
				this.columnFiller_Contact_Location = base.Columns["Filler_Contact_Location"];
			}

			private void InitClass()
			{
				this.columnAppointmentID = base.Columns.Add("AppointmentID", typeof(int));
				this.columnType = base.Columns.Add("Type", typeof(string));
				this.columnChart_Number = base.Columns.Add("Chart_Number", typeof(string));
				this.columnTime = base.Columns.Add("Time", typeof(string));
				this.columnDuration = base.Columns.Add("Duration", typeof(int));
				this.columnDuration_Units = base.Columns.Add("Duration_Units", typeof(string));
				this.columnEnd_Date = base.Columns.Add("End_Date", typeof(DateTime));
				this.columnStatus = base.Columns.Add("Status", typeof(string));
				this.columnReason = base.Columns.Add("Reason", typeof(string));
				this.columnComment = base.Columns.Add("Comment", typeof(string));
				this.columnResource_Code = base.Columns.Add("Resource_Code", typeof(string));
				this.columnResource_Last_Name = base.Columns.Add("Resource_Last_Name", typeof(string));
				this.columnResource_First_Name = base.Columns.Add("Resource_First_Name", typeof(string));
				this.columnResource_Middle_Name = base.Columns.Add("Resource_Middle_Name", typeof(string));
				this.columnResource_Credentials = base.Columns.Add("Resource_Credentials", typeof(string));
				this.columnFiller_Contact_Person = base.Columns.Add("Filler_Contact_Person", typeof(string));
				this.columnFiller_Contact_Phone = base.Columns.Add("Filler_Contact_Phone", typeof(string));
				this.columnFiller_Contact_Address = base.Columns.Add("Filler_Contact_Address", typeof(string));
				this.columnFiller_Contact_Location = base.Columns.Add("Filler_Contact_Location", typeof(string));
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnAppointmentID }, true));
				this.columnAppointmentID.AllowDBNull = false;
			}
		}

		/// <summary>
		/// The strongly named DataTable class of table InstanceTbl.
		/// </summary>
		public partial class InstanceTblDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnAppointmentID;
			internal DataColumn columnStart_Date;

			public InstanceTblDataTable()
			{
				this.TableName = "InstanceTbl";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public InstanceTblRow NewInstanceTblRow()
			{
				return (InstanceTblRow)this.NewRow();
			}

			public void AddInstanceTblRow(InstanceTblRow row)
			{
				this.Rows.Add(row);
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				InstanceTblDataTable cln = (InstanceTblDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new InstanceTblDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new InstanceTblRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(InstanceTblRow);
			}

			internal void InitVars()
			{
				this.columnAppointmentID = base.Columns["AppointmentID"];
				this.columnStart_Date = base.Columns["Start_Date"];
			}

			private void InitClass()
			{
				this.columnAppointmentID = base.Columns.Add("AppointmentID", typeof(int));
				this.columnStart_Date = base.Columns.Add("Start_Date", typeof(string));
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table Appointment. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class AppointmentRow : DataRow
		{
			private _AppointmentDataTable tableAppointment;

			internal AppointmentRow(DataRowBuilder rb) : base(rb)
			{
				this.tableAppointment = (_AppointmentDataTable)this.Table;
			}

			public int AppointmentID
			{
				get { return (int)TypedRow.Get(this, this.tableAppointment.columnAppointmentID); }
				set { this[this.tableAppointment.columnAppointmentID] = value; }
			}

			public string Type
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnType); }
				set { this[this.tableAppointment.columnType] = value; }
			}

			public string Chart_Number
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnChart_Number); }
				set { this[this.tableAppointment.columnChart_Number] = value; }
			}

			public string Time
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnTime); }
				set { this[this.tableAppointment.columnTime] = value; }
			}

			public int Duration
			{
				get { return (int)TypedRow.Get(this, this.tableAppointment.columnDuration); }
				set { this[this.tableAppointment.columnDuration] = value; }
			}

			public string Duration_Units
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnDuration_Units); }
				set { this[this.tableAppointment.columnDuration_Units] = value; }
			}

			public DateTime End_Date
			{
				get { return (DateTime)TypedRow.Get(this, this.tableAppointment.columnEnd_Date); }
				set { this[this.tableAppointment.columnEnd_Date] = value; }
			}

			public string Status
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnStatus); }
				set { this[this.tableAppointment.columnStatus] = value; }
			}

			public string Reason
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnReason); }
				set { this[this.tableAppointment.columnReason] = value; }
			}

			public string Comment
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnComment); }
				set { this[this.tableAppointment.columnComment] = value; }
			}

			public string Resource_Code
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnResource_Code); }
				set { this[this.tableAppointment.columnResource_Code] = value; }
			}

			public string Resource_Last_Name
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnResource_Last_Name); }
				set { this[this.tableAppointment.columnResource_Last_Name] = value; }
			}

			public string Resource_First_Name
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnResource_First_Name); }
				set { this[this.tableAppointment.columnResource_First_Name] = value; }
			}

			public string Resource_Middle_Name
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnResource_Middle_Name); }
				set { this[this.tableAppointment.columnResource_Middle_Name] = value; }
			}

			public string Resource_Credentials
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnResource_Credentials); }
				set { this[this.tableAppointment.columnResource_Credentials] = value; }
			}

			public string Filler_Contact_Person
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnFiller_Contact_Person); }
				set { this[this.tableAppointment.columnFiller_Contact_Person] = value; }
			}

			public string Filler_Contact_Phone
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnFiller_Contact_Phone); }
				set { this[this.tableAppointment.columnFiller_Contact_Phone] = value; }
			}

			public string Filler_Contact_Address
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnFiller_Contact_Address); }
				set { this[this.tableAppointment.columnFiller_Contact_Address] = value; }
			}

			public string Filler_Contact_Location
			{
				get { return (string)TypedRow.Get(this, this.tableAppointment.columnFiller_Contact_Location); }
				set { this[this.tableAppointment.columnFiller_Contact_Location] = value; }
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table InstanceTbl. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class InstanceTblRow : DataRow
		{
			private InstanceTblDataTable tableInstanceTbl;

			internal InstanceTblRow(DataRowBuilder rb) : base(rb)
			{
				this.tableInstanceTbl = (InstanceTblDataTable)this.Table;
			}

			public int AppointmentID
			{
				get { return (int)TypedRow.Get(this, this.tableInstanceTbl.columnAppointmentID); }
				set { this[this.tableInstanceTbl.columnAppointmentID] = value; }
			}

			public string Start_Date
			{
				get { return (string)TypedRow.Get(this, this.tableInstanceTbl.columnStart_Date); }
				set { this[this.tableInstanceTbl.columnStart_Date] = value; }
			}
		}
	}
}
