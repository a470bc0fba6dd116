namespace HL7.DataLayer.SqlServerDL
{
    using System;
    using System.Data;

    /// <summary>
    /// Typed DataSet over the HL7 tables of the practice database. The table names are the ones the
    /// adapters' TableMappings fill (CSqlServer.Designer.cs): HL7Trigger, HL7TriggerPre2009 (the
    /// trigger table without the merge and CreatedBy columns), HL7Messages and HL7MessageData.
    /// </summary>
    public partial class DSHL7 : DataSet
    {
        private HL7TriggerDataTable tableHL7Trigger;
        private HL7TriggerPre2009DataTable tableHL7TriggerPre2009;
        private HL7MessagesDataTable tableHL7Messages;
        private HL7MessageDataDataTable tableHL7MessageData;

        public DSHL7()
        {
            this.DataSetName = "DSHL7";
            this.tableHL7Trigger = new HL7TriggerDataTable();
            base.Tables.Add(this.tableHL7Trigger);
            this.tableHL7TriggerPre2009 = new HL7TriggerPre2009DataTable();
            base.Tables.Add(this.tableHL7TriggerPre2009);
            this.tableHL7Messages = new HL7MessagesDataTable();
            base.Tables.Add(this.tableHL7Messages);
            this.tableHL7MessageData = new HL7MessageDataDataTable();
            base.Tables.Add(this.tableHL7MessageData);
            // The relation makes no constraint: messages are filled, and data rows deleted, in
            // either order.
            base.Relations.Add(new DataRelation("HL7MessageData_HL7Messages",
                this.tableHL7MessageData.IDColumn, this.tableHL7Messages.MessageDataIDColumn, false));
        }

        public HL7TriggerDataTable HL7Trigger
        {
            get { return this.tableHL7Trigger; }
        }

        public HL7TriggerPre2009DataTable HL7TriggerPre2009
        {
            get { return this.tableHL7TriggerPre2009; }
        }

        public HL7MessagesDataTable HL7Messages
        {
            get { return this.tableHL7Messages; }
        }

        public HL7MessageDataDataTable HL7MessageData
        {
            get { return this.tableHL7MessageData; }
        }

        /// <summary>
        /// Adds the trigger columns both trigger tables have, with ID as the primary key.
        /// </summary>
        private static void AddTriggerColumns(DataTable table)
        {
            DataColumn id = table.Columns.Add("ID", typeof(string));
            table.Columns.Add("HL7MsgType", typeof(int));
            table.Columns.Add("EventType", typeof(int));
            table.Columns.Add("CreateDt", typeof(DateTime));
            table.Columns.Add("CharID", typeof(string));
            table.Columns.Add("IntID", typeof(int));
            table.Columns.Add("CaseID", typeof(int));
            table.Columns.Add("TableType", typeof(int));
            table.Columns.Add("ErrorMsg", typeof(string));
            table.Columns.Add("Status", typeof(int));
            table.Columns.Add("LastProcessedDt", typeof(DateTime));
            table.PrimaryKey = new DataColumn[] { id };
        }

        public partial class HL7TriggerDataTable : TypedTableBase<HL7TriggerRow>
        {
            public HL7TriggerDataTable()
            {
                this.TableName = "HL7Trigger";
                AddTriggerColumns(this);
                this.Columns.Add("Merge Sequence", typeof(int));
                this.Columns.Add("Merge Reference", typeof(string));
                this.Columns.Add("CreatedBy", typeof(int));
            }

            public HL7TriggerRow NewHL7TriggerRow()
            {
                return (HL7TriggerRow)this.NewRow();
            }

            public void AddHL7TriggerRow(HL7TriggerRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new HL7TriggerDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HL7TriggerRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(HL7TriggerRow);
            }
        }

        public partial class HL7TriggerPre2009DataTable : TypedTableBase<HL7TriggerPre2009Row>
        {
            public HL7TriggerPre2009DataTable()
            {
                this.TableName = "HL7TriggerPre2009";
                AddTriggerColumns(this);
            }

            public HL7TriggerPre2009Row NewHL7TriggerPre2009Row()
            {
                return (HL7TriggerPre2009Row)this.NewRow();
            }

            public void AddHL7TriggerPre2009Row(HL7TriggerPre2009Row row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new HL7TriggerPre2009DataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HL7TriggerPre2009Row(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(HL7TriggerPre2009Row);
            }
        }

        public partial class HL7MessagesDataTable : TypedTableBase<HL7MessagesRow>
        {
            public HL7MessagesDataTable()
            {
                this.TableName = "HL7Messages";
                // ID is the table's identity: new rows count down from -1 until the insert
                // command's SELECT brings back the stored value.
                DataColumn id = this.Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                this.Columns.Add("TriggerID", typeof(string));
                this.Columns.Add("MessageDataID", typeof(string));
                this.Columns.Add("Connection", typeof(string));
                this.Columns.Add("AptRepeatDate", typeof(DateTime));
                this.Columns.Add("ErrorMsg", typeof(string));
                this.Columns.Add("xferDate", typeof(DateTime));
                this.Columns.Add("xferCount", typeof(int));
                this.Columns.Add("Direction", typeof(byte));
                this.Columns.Add("Ignore", typeof(byte));
                this.Columns.Add("Status", typeof(int));
                this.PrimaryKey = new DataColumn[] { id };
            }

            public DataColumn MessageDataIDColumn
            {
                get { return this.Columns["MessageDataID"]; }
            }

            public HL7MessagesRow NewHL7MessagesRow()
            {
                return (HL7MessagesRow)this.NewRow();
            }

            public void AddHL7MessagesRow(HL7MessagesRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new HL7MessagesDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HL7MessagesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(HL7MessagesRow);
            }
        }

        public partial class HL7MessageDataDataTable : TypedTableBase<HL7MessageDataRow>
        {
            public HL7MessageDataDataTable()
            {
                this.TableName = "HL7MessageData";
                DataColumn id = this.Columns.Add("ID", typeof(string));
                this.Columns.Add("Message", typeof(string));
                this.PrimaryKey = new DataColumn[] { id };
            }

            public DataColumn IDColumn
            {
                get { return this.Columns["ID"]; }
            }

            public HL7MessageDataRow NewHL7MessageDataRow()
            {
                return (HL7MessageDataRow)this.NewRow();
            }

            public void AddHL7MessageDataRow(HL7MessageDataRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new HL7MessageDataDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HL7MessageDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(HL7MessageDataRow);
            }
        }

        /// <summary>
        /// Typed access to a column by name. A DBNull value throws StrongTypingException, as in
        /// generated typed DataSets.
        /// </summary>
        public abstract class DSHL7Row : DataRow
        {
            internal DSHL7Row(DataRowBuilder rb) : base(rb)
            {
            }

            protected T Get<T>(string column)
            {
                try
                {
                    return (T)this[column];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column '" + column + "' in table '" + this.Table.TableName + "' is DBNull.", e);
                }
            }

            /// <summary>
            /// For the text columns that are NULL or '' by design (CharID, Merge Reference,
            /// TriggerID): DBNull reads as an empty string.
            /// </summary>
            protected string GetEmptyIfNull(string column)
            {
                return this.IsNull(column) ? string.Empty : (string)this[column];
            }
        }

        /// <summary>
        /// The columns of a trigger row in both trigger tables.
        /// </summary>
        public abstract class TriggerRow : DSHL7Row
        {
            internal TriggerRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string ID
            {
                get { return Get<string>("ID"); }
                set { this["ID"] = value; }
            }

            public int HL7MsgType
            {
                get { return Get<int>("HL7MsgType"); }
                set { this["HL7MsgType"] = value; }
            }

            public int EventType
            {
                get { return Get<int>("EventType"); }
                set { this["EventType"] = value; }
            }

            public DateTime CreateDt
            {
                get { return Get<DateTime>("CreateDt"); }
                set { this["CreateDt"] = value; }
            }

            public string CharID
            {
                get { return GetEmptyIfNull("CharID"); }
                set { this["CharID"] = value; }
            }

            public int IntID
            {
                get { return Get<int>("IntID"); }
                set { this["IntID"] = value; }
            }

            public int CaseID
            {
                get { return Get<int>("CaseID"); }
                set { this["CaseID"] = value; }
            }

            public int TableType
            {
                get { return Get<int>("TableType"); }
                set { this["TableType"] = value; }
            }

            public string ErrorMsg
            {
                get { return Get<string>("ErrorMsg"); }
                set { this["ErrorMsg"] = value; }
            }

            public int Status
            {
                get { return Get<int>("Status"); }
                set { this["Status"] = value; }
            }

            public DateTime LastProcessedDt
            {
                get { return Get<DateTime>("LastProcessedDt"); }
                set { this["LastProcessedDt"] = value; }
            }

            public bool IsErrorMsgNull()
            {
                return this.IsNull("ErrorMsg");
            }

            public bool IsLastProcessedDtNull()
            {
                return this.IsNull("LastProcessedDt");
            }
        }

        public class HL7TriggerRow : TriggerRow
        {
            internal HL7TriggerRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string Merge_Reference
            {
                get { return GetEmptyIfNull("Merge Reference"); }
                set { this["Merge Reference"] = value; }
            }

            public int CreatedBy
            {
                get { return Get<int>("CreatedBy"); }
                set { this["CreatedBy"] = value; }
            }

            public bool IsCreatedByNull()
            {
                return this.IsNull("CreatedBy");
            }
        }

        public class HL7TriggerPre2009Row : TriggerRow
        {
            internal HL7TriggerPre2009Row(DataRowBuilder rb) : base(rb)
            {
            }
        }

        public class HL7MessagesRow : DSHL7Row
        {
            internal HL7MessagesRow(DataRowBuilder rb) : base(rb)
            {
            }

            public int ID
            {
                get { return Get<int>("ID"); }
                set { this["ID"] = value; }
            }

            public string TriggerID
            {
                get { return GetEmptyIfNull("TriggerID"); }
                set { this["TriggerID"] = value; }
            }

            public string MessageDataID
            {
                get { return Get<string>("MessageDataID"); }
                set { this["MessageDataID"] = value; }
            }

            public string Connection
            {
                get { return Get<string>("Connection"); }
                set { this["Connection"] = value; }
            }

            public DateTime AptRepeatDate
            {
                get { return Get<DateTime>("AptRepeatDate"); }
                set { this["AptRepeatDate"] = value; }
            }

            public string ErrorMsg
            {
                get { return Get<string>("ErrorMsg"); }
                set { this["ErrorMsg"] = value; }
            }

            public DateTime xferDate
            {
                get { return Get<DateTime>("xferDate"); }
                set { this["xferDate"] = value; }
            }

            public int xferCount
            {
                get { return Get<int>("xferCount"); }
                set { this["xferCount"] = value; }
            }

            public byte Direction
            {
                get { return Get<byte>("Direction"); }
                set { this["Direction"] = value; }
            }

            public byte Ignore
            {
                get { return Get<byte>("Ignore"); }
                set { this["Ignore"] = value; }
            }

            public int Status
            {
                get { return Get<int>("Status"); }
                set { this["Status"] = value; }
            }

            /// <summary>
            /// The HL7MessageData row whose ID is this row's MessageDataID, or null when it is not
            /// in the DataSet.
            /// </summary>
            public HL7MessageDataRow HL7MessageDataRow
            {
                get { return (HL7MessageDataRow)this.GetParentRow(this.Table.ParentRelations["HL7MessageData_HL7Messages"]); }
            }

            public bool IsAptRepeatDateNull()
            {
                return this.IsNull("AptRepeatDate");
            }

            public bool IsErrorMsgNull()
            {
                return this.IsNull("ErrorMsg");
            }

            public bool IsxferDateNull()
            {
                return this.IsNull("xferDate");
            }
        }

        public class HL7MessageDataRow : DSHL7Row
        {
            internal HL7MessageDataRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string ID
            {
                get { return Get<string>("ID"); }
                set { this["ID"] = value; }
            }

            public string Message
            {
                get { return Get<string>("Message"); }
                set { this["Message"] = value; }
            }
        }
    }
}
