namespace BelriBex.Common
{
	using System;
	using System.Collections;
	using System.Data;
	using BelriBex.Common.DataSets;
	using BelriBex.Common.DataSets.SharedDb;

	/// <summary>
	/// Typed DataSet of a practice's HL7 connections (table HL7Cons of the shared database) with the
	/// message types each one sends and receives and the days it sends on.
	/// The class stands in BelriBex.Common because BelriBex.Common.DataSets.SharedDb is the namespace
	/// of its child tables and of the smack tables.
	/// </summary>
	public partial class SharedDb : DataSet
	{
		private HL7ConsDataTable tableHL7Cons;
		private SendMsgsTblDataTable tableSendMsgsTbl;
		private RcvMsgsTblDataTable tableRcvMsgsTbl;
		private SendDaysTblDataTable tableSendDaysTbl;

		public SharedDb()
		{
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public HL7ConsDataTable HL7Cons
		{
			get { return this.tableHL7Cons; }
		}

		public SendMsgsTblDataTable SendMsgsTbl
		{
			get { return this.tableSendMsgsTbl; }
		}

		public RcvMsgsTblDataTable RcvMsgsTbl
		{
			get { return this.tableRcvMsgsTbl; }
		}

		public SendDaysTblDataTable SendDaysTbl
		{
			get { return this.tableSendDaysTbl; }
		}

		public override DataSet Clone()
		{
			SharedDb cln = (SharedDb)base.Clone();
			cln.InitVars();
			return cln;
		}

		internal void InitVars()
		{
			this.tableHL7Cons = (HL7ConsDataTable)base.Tables["HL7Cons"];
			if (this.tableHL7Cons != null)
			{
				this.tableHL7Cons.InitVars();
			}
			this.tableSendMsgsTbl = (SendMsgsTblDataTable)base.Tables["SendMsgsTbl"];
			if (this.tableSendMsgsTbl != null)
			{
				this.tableSendMsgsTbl.InitVars();
			}
			this.tableRcvMsgsTbl = (RcvMsgsTblDataTable)base.Tables["RcvMsgsTbl"];
			if (this.tableRcvMsgsTbl != null)
			{
				this.tableRcvMsgsTbl.InitVars();
			}
			this.tableSendDaysTbl = (SendDaysTblDataTable)base.Tables["SendDaysTbl"];
			if (this.tableSendDaysTbl != null)
			{
				this.tableSendDaysTbl.InitVars();
			}
		}

		private void InitClass()
		{
			this.DataSetName = "SharedDb";
			this.Namespace = "http://tempuri.org/SharedDb.xsd";
			this.tableHL7Cons = new HL7ConsDataTable();
			base.Tables.Add(this.tableHL7Cons);
			this.tableSendMsgsTbl = new SendMsgsTblDataTable();
			base.Tables.Add(this.tableSendMsgsTbl);
			this.tableRcvMsgsTbl = new RcvMsgsTblDataTable();
			base.Tables.Add(this.tableRcvMsgsTbl);
			this.tableSendDaysTbl = new SendDaysTblDataTable();
			base.Tables.Add(this.tableSendDaysTbl);
			// A connection's rows in the three lists go with it when it is removed.
			this.Relations.Add(new DataRelation("HL7Cons_SendMsgsTbl", this.tableHL7Cons.columnConnectionID, this.tableSendMsgsTbl.columnConnectionID));
			this.Relations.Add(new DataRelation("HL7Cons_RcvMsgsTbl", this.tableHL7Cons.columnConnectionID, this.tableRcvMsgsTbl.columnConnectionID));
			this.Relations.Add(new DataRelation("HL7Cons_SendDaysTbl", this.tableHL7Cons.columnConnectionID, this.tableSendDaysTbl.columnConnectionID));
		}

		/// <summary>
		/// The strongly named DataTable class of table HL7Cons, keyed by ConnectionID.
		/// </summary>
		public partial class HL7ConsDataTable : DataTable, IEnumerable
		{
			internal DataColumn columnConnectionID;
			internal DataColumn columnConnectionName;
			internal DataColumn columnTargetType;
			internal DataColumn columnTransportType;
			internal DataColumn columnPracticeID;
			internal DataColumn columnPartnerID;
			internal DataColumn columnTargetURL;
			internal DataColumn columnPPServiceDirectory;
			internal DataColumn columnInterval;
			internal DataColumn columnIntervalType;
			internal DataColumn columnAppointmentWindow;
			internal DataColumn columnIsSynchronized;
			internal DataColumn columnLibrarySyncDt;
			internal DataColumn columnEnableMapping;

			public HL7ConsDataTable()
			{
				this.TableName = "HL7Cons";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			public HL7ConsRow NewHL7ConsRow()
			{
				return (HL7ConsRow)this.NewRow();
			}

			public void AddHL7ConsRow(HL7ConsRow row)
			{
				this.Rows.Add(row);
			}

			public void RemoveHL7ConsRow(HL7ConsRow row)
			{
				this.Rows.Remove(row);
			}

			public HL7ConsRow FindByConnectionID(int ConnectionID)
			{
				return (HL7ConsRow)this.Rows.Find(new object[] { ConnectionID });
			}

			public virtual IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				HL7ConsDataTable cln = (HL7ConsDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			protected override DataTable CreateInstance()
			{
				return new HL7ConsDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new HL7ConsRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(HL7ConsRow);
			}

			internal void InitVars()
			{
				this.columnConnectionID = base.Columns["ConnectionID"];
				this.columnConnectionName = base.Columns["ConnectionName"];
				this.columnTargetType = base.Columns["TargetType"];
				this.columnTransportType = base.Columns["TransportType"];
				this.columnPracticeID = base.Columns["PracticeID"];
				this.columnPartnerID = base.Columns["PartnerID"];
				this.columnTargetURL = base.Columns["TargetURL"];
				this.columnPPServiceDirectory = base.Columns["PPServiceDirectory"];
				this.columnInterval = base.Columns["Interval"];
				this.columnIntervalType = base.Columns["IntervalType"];
				this.columnAppointmentWindow = base.Columns["AppointmentWindow"];
				this.columnIsSynchronized = base.Columns["IsSynchronized"];
				this.columnLibrarySyncDt = base.Columns["LibrarySyncDt"];
				this.columnEnableMapping = base.Columns["EnableMapping"];
			}

			private void InitClass()
			{
				this.columnConnectionID = base.Columns.Add("ConnectionID", typeof(int));
				this.columnConnectionName = base.Columns.Add("ConnectionName", typeof(string));
				this.columnTargetType = base.Columns.Add("TargetType", typeof(int));
				this.columnTransportType = base.Columns.Add("TransportType", typeof(int));
				this.columnPracticeID = base.Columns.Add("PracticeID", typeof(string));
				this.columnPartnerID = base.Columns.Add("PartnerID", typeof(string));
				this.columnTargetURL = base.Columns.Add("TargetURL", typeof(string));
				this.columnPPServiceDirectory = base.Columns.Add("PPServiceDirectory", typeof(string));
				this.columnInterval = base.Columns.Add("Interval", typeof(int));
				this.columnIntervalType = base.Columns.Add("IntervalType", typeof(int));
				this.columnAppointmentWindow = base.Columns.Add("AppointmentWindow", typeof(int));
				this.columnIsSynchronized = base.Columns.Add("IsSynchronized", typeof(bool));
				this.columnLibrarySyncDt = base.Columns.Add("LibrarySyncDt", typeof(DateTime));
				this.columnEnableMapping = base.Columns.Add("EnableMapping", typeof(bool));
				this.PrimaryKey = new DataColumn[] { this.columnConnectionID };
			}
		}

		/// <summary>
		/// The strongly named DataRow class of table HL7Cons. A column that holds DBNull throws StrongTypingException when read.
		/// </summary>
		public partial class HL7ConsRow : DataRow
		{
			private HL7ConsDataTable tableHL7Cons;

			internal HL7ConsRow(DataRowBuilder rb) : base(rb)
			{
				this.tableHL7Cons = (HL7ConsDataTable)this.Table;
			}

			public int ConnectionID
			{
				get { return (int)TypedRow.Get(this, this.tableHL7Cons.columnConnectionID); }
				set { this[this.tableHL7Cons.columnConnectionID] = value; }
			}

			public string ConnectionName
			{
				get { return (string)TypedRow.Get(this, this.tableHL7Cons.columnConnectionName); }
				set { this[this.tableHL7Cons.columnConnectionName] = value; }
			}

			public int TargetType
			{
				get { return (int)TypedRow.Get(this, this.tableHL7Cons.columnTargetType); }
				set { this[this.tableHL7Cons.columnTargetType] = value; }
			}

			public int TransportType
			{
				get { return (int)TypedRow.Get(this, this.tableHL7Cons.columnTransportType); }
				set { this[this.tableHL7Cons.columnTransportType] = value; }
			}

			public string PracticeID
			{
				get { return (string)TypedRow.Get(this, this.tableHL7Cons.columnPracticeID); }
				set { this[this.tableHL7Cons.columnPracticeID] = value; }
			}

			public string PartnerID
			{
				get { return (string)TypedRow.Get(this, this.tableHL7Cons.columnPartnerID); }
				set { this[this.tableHL7Cons.columnPartnerID] = value; }
			}

			public string TargetURL
			{
				get { return (string)TypedRow.Get(this, this.tableHL7Cons.columnTargetURL); }
				set { this[this.tableHL7Cons.columnTargetURL] = value; }
			}

			public string PPServiceDirectory
			{
				get { return (string)TypedRow.Get(this, this.tableHL7Cons.columnPPServiceDirectory); }
				set { this[this.tableHL7Cons.columnPPServiceDirectory] = value; }
			}

			public int Interval
			{
				get { return (int)TypedRow.Get(this, this.tableHL7Cons.columnInterval); }
				set { this[this.tableHL7Cons.columnInterval] = value; }
			}

			public int IntervalType
			{
				get { return (int)TypedRow.Get(this, this.tableHL7Cons.columnIntervalType); }
				set { this[this.tableHL7Cons.columnIntervalType] = value; }
			}

			public int AppointmentWindow
			{
				get { return (int)TypedRow.Get(this, this.tableHL7Cons.columnAppointmentWindow); }
				set { this[this.tableHL7Cons.columnAppointmentWindow] = value; }
			}

			public bool IsSynchronized
			{
				get { return (bool)TypedRow.Get(this, this.tableHL7Cons.columnIsSynchronized); }
				set { this[this.tableHL7Cons.columnIsSynchronized] = value; }
			}

			public DateTime LibrarySyncDt
			{
				get { return (DateTime)TypedRow.Get(this, this.tableHL7Cons.columnLibrarySyncDt); }
				set { this[this.tableHL7Cons.columnLibrarySyncDt] = value; }
			}

			public bool EnableMapping
			{
				get { return (bool)TypedRow.Get(this, this.tableHL7Cons.columnEnableMapping); }
				set { this[this.tableHL7Cons.columnEnableMapping] = value; }
			}

			public bool IsEnableMappingNull()
			{
				return this.IsNull(this.tableHL7Cons.columnEnableMapping);
			}

			public void SetEnableMappingNull()
			{
				this[this.tableHL7Cons.columnEnableMapping] = Convert.DBNull;
			}

			public SendMsgsTblRow[] GetSendMsgsTblRows()
			{
				return (SendMsgsTblRow[])this.GetChildRows(this.Table.ChildRelations["HL7Cons_SendMsgsTbl"]);
			}

			public RcvMsgsTblRow[] GetRcvMsgsTblRows()
			{
				return (RcvMsgsTblRow[])this.GetChildRows(this.Table.ChildRelations["HL7Cons_RcvMsgsTbl"]);
			}

			public SendDaysTblRow[] GetSendDaysTblRows()
			{
				return (SendDaysTblRow[])this.GetChildRows(this.Table.ChildRelations["HL7Cons_SendDaysTbl"]);
			}
		}
	}
}

namespace BelriBex.Common.DataSets.SharedDb
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// The message types a connection sends (its MessageTypesToSend), one row each.
	/// </summary>
	public partial class SendMsgsTblDataTable : DataTable, IEnumerable
	{
		internal DataColumn columnConnectionID;
		internal DataColumn columnMessageType;

		public SendMsgsTblDataTable()
		{
			this.TableName = "SendMsgsTbl";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public SendMsgsTblRow NewSendMsgsTblRow()
		{
			return (SendMsgsTblRow)this.NewRow();
		}

		public void AddSendMsgsTblRow(SendMsgsTblRow row)
		{
			this.Rows.Add(row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public override DataTable Clone()
		{
			SendMsgsTblDataTable cln = (SendMsgsTblDataTable)base.Clone();
			cln.InitVars();
			return cln;
		}

		protected override DataTable CreateInstance()
		{
			return new SendMsgsTblDataTable();
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new SendMsgsTblRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(SendMsgsTblRow);
		}

		internal void InitVars()
		{
			this.columnConnectionID = base.Columns["ConnectionID"];
			this.columnMessageType = base.Columns["MessageType"];
		}

		private void InitClass()
		{
			this.columnConnectionID = base.Columns.Add("ConnectionID", typeof(int));
			this.columnMessageType = base.Columns.Add("MessageType", typeof(string));
		}
	}

	/// <summary>
	/// The strongly named DataRow class of table SendMsgsTbl. A column that holds DBNull throws StrongTypingException when read.
	/// </summary>
	public partial class SendMsgsTblRow : DataRow
	{
		private SendMsgsTblDataTable tableSendMsgsTbl;

		internal SendMsgsTblRow(DataRowBuilder rb) : base(rb)
		{
			this.tableSendMsgsTbl = (SendMsgsTblDataTable)this.Table;
		}

		public int ConnectionID
		{
			get { return (int)TypedRow.Get(this, this.tableSendMsgsTbl.columnConnectionID); }
			set { this[this.tableSendMsgsTbl.columnConnectionID] = value; }
		}

		public string MessageType
		{
			get { return (string)TypedRow.Get(this, this.tableSendMsgsTbl.columnMessageType); }
			set { this[this.tableSendMsgsTbl.columnMessageType] = value; }
		}
	}

	/// <summary>
	/// The message types a connection receives (its MessageTypesToReceive), one row each.
	/// </summary>
	public partial class RcvMsgsTblDataTable : DataTable, IEnumerable
	{
		internal DataColumn columnConnectionID;
		internal DataColumn columnMessageType;

		public RcvMsgsTblDataTable()
		{
			this.TableName = "RcvMsgsTbl";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public RcvMsgsTblRow NewRcvMsgsTblRow()
		{
			return (RcvMsgsTblRow)this.NewRow();
		}

		public void AddRcvMsgsTblRow(RcvMsgsTblRow row)
		{
			this.Rows.Add(row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public override DataTable Clone()
		{
			RcvMsgsTblDataTable cln = (RcvMsgsTblDataTable)base.Clone();
			cln.InitVars();
			return cln;
		}

		protected override DataTable CreateInstance()
		{
			return new RcvMsgsTblDataTable();
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new RcvMsgsTblRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(RcvMsgsTblRow);
		}

		internal void InitVars()
		{
			this.columnConnectionID = base.Columns["ConnectionID"];
			this.columnMessageType = base.Columns["MessageType"];
		}

		private void InitClass()
		{
			this.columnConnectionID = base.Columns.Add("ConnectionID", typeof(int));
			this.columnMessageType = base.Columns.Add("MessageType", typeof(string));
		}
	}

	/// <summary>
	/// The strongly named DataRow class of table RcvMsgsTbl. A column that holds DBNull throws StrongTypingException when read.
	/// </summary>
	public partial class RcvMsgsTblRow : DataRow
	{
		private RcvMsgsTblDataTable tableRcvMsgsTbl;

		internal RcvMsgsTblRow(DataRowBuilder rb) : base(rb)
		{
			this.tableRcvMsgsTbl = (RcvMsgsTblDataTable)this.Table;
		}

		public int ConnectionID
		{
			get { return (int)TypedRow.Get(this, this.tableRcvMsgsTbl.columnConnectionID); }
			set { this[this.tableRcvMsgsTbl.columnConnectionID] = value; }
		}

		public string MessageType
		{
			get { return (string)TypedRow.Get(this, this.tableRcvMsgsTbl.columnMessageType); }
			set { this[this.tableRcvMsgsTbl.columnMessageType] = value; }
		}
	}

	/// <summary>
	/// The days a once-a-day connection sends on (its SendIntervalDays), one row each.
	/// </summary>
	public partial class SendDaysTblDataTable : DataTable, IEnumerable
	{
		internal DataColumn columnConnectionID;
		internal DataColumn columnDay;

		public SendDaysTblDataTable()
		{
			this.TableName = "SendDaysTbl";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		public SendDaysTblRow NewSendDaysTblRow()
		{
			return (SendDaysTblRow)this.NewRow();
		}

		public void AddSendDaysTblRow(SendDaysTblRow row)
		{
			this.Rows.Add(row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public override DataTable Clone()
		{
			SendDaysTblDataTable cln = (SendDaysTblDataTable)base.Clone();
			cln.InitVars();
			return cln;
		}

		protected override DataTable CreateInstance()
		{
			return new SendDaysTblDataTable();
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new SendDaysTblRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(SendDaysTblRow);
		}

		internal void InitVars()
		{
			this.columnConnectionID = base.Columns["ConnectionID"];
			this.columnDay = base.Columns["Day"];
		}

		private void InitClass()
		{
			this.columnConnectionID = base.Columns.Add("ConnectionID", typeof(int));
			this.columnDay = base.Columns.Add("Day", typeof(string));
		}
	}

	/// <summary>
	/// The strongly named DataRow class of table SendDaysTbl. A column that holds DBNull throws StrongTypingException when read.
	/// </summary>
	public partial class SendDaysTblRow : DataRow
	{
		private SendDaysTblDataTable tableSendDaysTbl;

		internal SendDaysTblRow(DataRowBuilder rb) : base(rb)
		{
			this.tableSendDaysTbl = (SendDaysTblDataTable)this.Table;
		}

		public int ConnectionID
		{
			get { return (int)TypedRow.Get(this, this.tableSendDaysTbl.columnConnectionID); }
			set { this[this.tableSendDaysTbl.columnConnectionID] = value; }
		}

		public string Day
		{
			get { return (string)TypedRow.Get(this, this.tableSendDaysTbl.columnDay); }
			set { this[this.tableSendDaysTbl.columnDay] = value; }
		}
	}
}
