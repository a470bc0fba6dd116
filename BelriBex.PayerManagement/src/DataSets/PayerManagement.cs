/*
 * Holds payer lists in one typed table, EDIPayersWithDetails, which the data set's constructor
 * creates and adds to Tables. The table defines its eleven columns itself but keeps fields only
 * for PayerId and IsSystem. Its overrides make each row it creates an EDIPayersWithDetailsRow, so
 * the indexer's cast and the row's typed properties work. The row caches its owning table and
 * reads those two columns through it, throwing on DBNull rather than returning a default.
 */
namespace BelriBex.PayerManagement.DataSets
{
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// The payer lists of the payer lookup: table EDIPayersWithDetails, one row for each payer's
    /// EDI configuration with the names of its receiver, service and payer type.
    /// </summary>
    public partial class PayerManagement : DataSet
    {
        /// <summary>
        /// Set once by the constructor and never replaced; the property returns this same instance,
        /// which is also the table in Tables.
        /// </summary>
        private EDIPayersWithDetailsDataTable tableEDIPayersWithDetails;

        public PayerManagement()
        {
            this.DataSetName = "PayerManagement";
            this.tableEDIPayersWithDetails = new EDIPayersWithDetailsDataTable();
            base.Tables.Add(this.tableEDIPayersWithDetails);
        }

        public EDIPayersWithDetailsDataTable EDIPayersWithDetails
        {
            get { return this.tableEDIPayersWithDetails; }
        }

        public class EDIPayersWithDetailsDataTable : DataTable, IEnumerable
        {
            private DataColumn columnPayerId;
            private DataColumn columnIsSystem;

            /// <summary>
            /// Only PayerId and IsSystem keep their DataColumn objects; the other columns are
            /// reached by name, as in row["ReceiverId"]. The order of the Add calls is the column
            /// order.
            /// </summary>
            public EDIPayersWithDetailsDataTable()
            {
                this.TableName = "EDIPayersWithDetails";
                this.Columns.Add("Id", typeof(int));
                this.columnPayerId = this.Columns.Add("PayerId", typeof(string));
                this.Columns.Add("Description", typeof(string));
                this.columnIsSystem = this.Columns.Add("IsSystem", typeof(bool));
                this.Columns.Add("ReceiverId", typeof(int));
                this.Columns.Add("ReceiverDescription", typeof(string));
                this.Columns.Add("ServiceTypeCode", typeof(string));
                this.Columns.Add("ServiceTypeDescription", typeof(string));
                this.Columns.Add("PayerTypeId", typeof(int));
                this.Columns.Add("PayerTypeCode", typeof(string));
                this.Columns.Add("SubsidiaryId", typeof(int));
            }

            public DataColumn PayerIdColumn
            {
                get { return this.columnPayerId; }
            }

            public DataColumn IsSystemColumn
            {
                get { return this.columnIsSystem; }
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder builds every row of this table as an
            /// EDIPayersWithDetailsRow.
            /// </summary>
            public EDIPayersWithDetailsRow this[int index]
            {
                get { return (EDIPayersWithDetailsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Lets foreach run over the table itself; items come back as object and need a cast to
            /// EDIPayersWithDetailsRow.
            /// </summary>
            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// DataTable calls this when it copies the table, so a clone is again an
            /// EDIPayersWithDetailsDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new EDIPayersWithDetailsDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIPayersWithDetailsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIPayersWithDetailsRow);
            }
        }

        /// <summary>
        /// A row of EDIPayersWithDetails. A column that holds DBNull throws StrongTypingException when
        /// read.
        /// </summary>
        public class EDIPayersWithDetailsRow : DataRow
        {
            private EDIPayersWithDetailsDataTable tableEDIPayersWithDetails;

            /// <summary>
            /// Caches the owning table so the properties below can reach its column fields; the
            /// cast requires the row to be built by an EDIPayersWithDetailsDataTable.
            /// </summary>
            internal EDIPayersWithDetailsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableEDIPayersWithDetails = (EDIPayersWithDetailsDataTable)this.Table;
            }

            public string PayerId
            {
                get { return (string)Get(this.tableEDIPayersWithDetails.PayerIdColumn); }
                set { this[this.tableEDIPayersWithDetails.PayerIdColumn] = value; }
            }

            public bool IsSystem
            {
                get { return (bool)Get(this.tableEDIPayersWithDetails.IsSystemColumn); }
                set { this[this.tableEDIPayersWithDetails.IsSystemColumn] = value; }
            }

            /// <summary>
            /// Both typed getters go through here, so a missing IsSystem throws instead of reading
            /// as false; call IsNull(column) first when a column may be empty.
            /// </summary>
            private object Get(DataColumn column)
            {
                object value = this[column];
                if (value == DBNull.Value)
                {
                    throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table 'EDIPayersWithDetails' is DBNull.", null);
                }
                return value;
            }
        }
    }
}
