/*
 * Typed DataTable classes for the payer data: payers, receivers, regions, services, flags,
 * payer-receiver links, payer details and part of the payer flags table. Each public constructor
 * adds its columns through AddColumns between BeginInit and EndInit, with the first column unique,
 * and then calls InitVars to bind the typed column fields by name. The internal constructors only
 * copy settings through CopyTableSettings and add no columns, so their column fields stay null
 * until InitVars runs. Clone, CreateInstance, NewRowFromBuilder and GetRowType keep copies and
 * rows typed, so the indexers' casts hold.
 */
namespace BelriBex.PayerManagement.DataSets
{
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// The typed tables of the payer data set that the generated pieces lack, with the columns
    /// their rows and table adapters name. The first column of each is its unique key.
    /// </summary>
    public partial class QuaderoPayersDataSet
    {
        /// <summary>
        /// The settings a typed table takes over from a table read back from a serialized schema;
        /// the table must belong to a DataSet.
        /// </summary>
        private static void CopyTableSettings(DataTable target, DataTable table)
        {
            // The name is always copied. CaseSensitive, Locale and Namespace are copied only when
            // the source differs from its DataSet, so a source that follows its DataSet leaves the
            // typed table following whichever DataSet it joins.
            target.TableName = table.TableName;
            // table.DataSet is read without a check, so a source table that belongs to no DataSet
            // throws NullReferenceException here.
            if (table.CaseSensitive != table.DataSet.CaseSensitive)
            {
                target.CaseSensitive = table.CaseSensitive;
            }
            // Locales are compared by culture name, so two distinct CultureInfo objects for
            // "en-US" count as equal and Locale is left unset.
            if (table.Locale.ToString() != table.DataSet.Locale.ToString())
            {
                target.Locale = table.Locale;
            }
            // The same rule applies to Namespace: a table whose namespace matches its DataSet's
            // keeps inheriting it rather than getting a fixed copy.
            if (table.Namespace != table.DataSet.Namespace)
            {
                target.Namespace = table.Namespace;
            }
            // Prefix and MinimumCapacity are copied whatever their values. No columns, rows or
            // constraints are copied here.
            target.Prefix = table.Prefix;
            target.MinimumCapacity = table.MinimumCapacity;
        }

        /// <summary>
        /// Adds the columns to the table, the first as its unique key.
        /// </summary>
        private static void AddColumns(DataTable table, params DataColumn[] columns)
        {
            // Marking columns[0] Unique keeps rows from repeating a key in it, such as two
            // EDIPayers14 rows with the same PayerID. An empty call would fail at columns[0]; each
            // caller here passes at least one column.
            table.Columns.AddRange(columns);
            columns[0].Unique = true;
        }

        /// <summary>
        /// The payer IDs alone, with one string column that is also the key.
        /// </summary>
        public class EDIPayers14DataTable : DataTable, IEnumerable
        {
            private DataColumn columnPayerID;

            /// <summary>
            /// InitVars runs after EndInit because AddRange during initialization holds the columns
            /// back until EndInit; if it ran earlier, the lookups by name would find nothing and
            /// leave the fields null.
            /// </summary>
            public EDIPayers14DataTable()
            {
                this.TableName = "EDIPayers14";
                this.BeginInit();
                AddColumns(this, new DataColumn("PayerID", typeof(string)));
                this.EndInit();
                this.InitVars();
            }

            /// <summary>
            /// Builds a shell from another table's settings only. No columns are added and InitVars
            /// is not called, so PayerIDColumn returns null until InitVars runs on a table that has
            /// the column.
            /// </summary>
            internal EDIPayers14DataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn PayerIDColumn
            {
                get { return this.columnPayerID; }
            }

            /// <summary>
            /// Counts everything in Rows, including rows marked Deleted until AcceptChanges removes
            /// them.
            /// </summary>
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Throws IndexOutOfRangeException past Rows.Count. The cast holds because
            /// NewRowFromBuilder creates every row as an EDIPayers14Row.
            /// </summary>
            public EDIPayers14Row this[int index]
            {
                get { return (EDIPayers14Row)this.Rows[index]; }
            }

            /// <summary>
            /// Lets the table be used in foreach directly, yielding its rows in Rows order as
            /// objects.
            /// </summary>
            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone builds the copy through CreateInstance and copies the schema. InitVars
            /// then binds the column fields by name to the columns the clone holds, not to this
            /// table's.
            /// </summary>
            public override DataTable Clone()
            {
                EDIPayers14DataTable cln = (EDIPayers14DataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Gives DataTable's copy operations an EDIPayers14DataTable, which is why the cast in
            /// Clone succeeds.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new EDIPayers14DataTable();
            }

            /// <summary>
            /// Looks the column up by name; a name not in Columns leaves the field null instead of
            /// throwing.
            /// </summary>
            internal void InitVars()
            {
                this.columnPayerID = base.Columns["PayerID"];
            }

            /// <summary>
            /// DataTable calls this for each row it creates, through NewRow, Rows.Add with values
            /// or ImportRow, so every row here is an EDIPayers14Row.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIPayers14Row(builder);
            }

            /// <summary>
            /// Tells DataTable the row class, which it uses when it creates arrays of this table's
            /// rows.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(EDIPayers14Row);
            }
        }

        public class EDIReceiversDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// Bound by InitVars; each of the eight fields backs the accessor of the same column
            /// below.
            /// </summary>
            private DataColumn columnReceiverID;
            private DataColumn columnDescription;
            private DataColumn columnServerURL;
            private DataColumn columnCertificateFile;
            private DataColumn columnLoginUsername;
            private DataColumn columnLoginPassword;
            private DataColumn columnReceiverCode;
            private DataColumn columnIsProduction;

            /// <summary>
            /// Eight columns with ReceiverID as the unique key. IsProduction is an int column, so
            /// its values are numbers, not bool.
            /// </summary>
            public EDIReceiversDataTable()
            {
                this.TableName = "EDIReceivers";
                this.BeginInit();
                AddColumns(this,
                    new DataColumn("ReceiverID", typeof(int)),
                    new DataColumn("Description", typeof(string)),
                    new DataColumn("ServerURL", typeof(string)),
                    new DataColumn("CertificateFile", typeof(string)),
                    new DataColumn("LoginUsername", typeof(string)),
                    new DataColumn("LoginPassword", typeof(string)),
                    new DataColumn("ReceiverCode", typeof(string)),
                    new DataColumn("IsProduction", typeof(int)));
                this.EndInit();
                this.InitVars();
            }

            /// <summary>
            /// Copies settings only, like the other internal constructors here; all eight column
            /// fields stay null until InitVars.
            /// </summary>
            internal EDIReceiversDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn ReceiverIDColumn
            {
                get { return this.columnReceiverID; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn ServerURLColumn
            {
                get { return this.columnServerURL; }
            }

            public DataColumn CertificateFileColumn
            {
                get { return this.columnCertificateFile; }
            }

            public DataColumn LoginUsernameColumn
            {
                get { return this.columnLoginUsername; }
            }

            public DataColumn LoginPasswordColumn
            {
                get { return this.columnLoginPassword; }
            }

            public DataColumn ReceiverCodeColumn
            {
                get { return this.columnReceiverCode; }
            }

            public DataColumn IsProductionColumn
            {
                get { return this.columnIsProduction; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EDIReceiversRow this[int index]
            {
                get { return (EDIReceiversRow)this.Rows[index]; }
            }

            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// InitVars rebinds the eight fields to the clone's own columns after base.Clone has
            /// copied the schema.
            /// </summary>
            public override DataTable Clone()
            {
                EDIReceiversDataTable cln = (EDIReceiversDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EDIReceiversDataTable();
            }

            /// <summary>
            /// Each name must match the one given in the constructor; a column renamed there but
            /// not here leaves its accessor returning null.
            /// </summary>
            internal void InitVars()
            {
                this.columnReceiverID = base.Columns["ReceiverID"];
                this.columnDescription = base.Columns["Description"];
                this.columnServerURL = base.Columns["ServerURL"];
                this.columnCertificateFile = base.Columns["CertificateFile"];
                this.columnLoginUsername = base.Columns["LoginUsername"];
                this.columnLoginPassword = base.Columns["LoginPassword"];
                this.columnReceiverCode = base.Columns["ReceiverCode"];
                this.columnIsProduction = base.Columns["IsProduction"];
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIReceiversRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIReceiversRow);
            }
        }

        public class EDIRegionsDataTable : DataTable, IEnumerable
        {
            private DataColumn columnRegionID;
            private DataColumn columnDescription;
            private DataColumn columnAbbreviation;
            private DataColumn columnIsState;

            /// <summary>
            /// RegionID is the unique key. IsState is an int column, like IsProduction in
            /// EDIReceivers.
            /// </summary>
            public EDIRegionsDataTable()
            {
                this.TableName = "EDIRegions";
                this.BeginInit();
                AddColumns(this,
                    new DataColumn("RegionID", typeof(int)),
                    new DataColumn("Description", typeof(string)),
                    new DataColumn("Abbreviation", typeof(string)),
                    new DataColumn("IsState", typeof(int)));
                this.EndInit();
                this.InitVars();
            }

            internal EDIRegionsDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn RegionIDColumn
            {
                get { return this.columnRegionID; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn AbbreviationColumn
            {
                get { return this.columnAbbreviation; }
            }

            public DataColumn IsStateColumn
            {
                get { return this.columnIsState; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// The index is a position in Rows, not a RegionID; rows come in Rows order, not sorted
            /// by key.
            /// </summary>
            public EDIRegionsRow this[int index]
            {
                get { return (EDIRegionsRow)this.Rows[index]; }
            }

            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            public override DataTable Clone()
            {
                EDIRegionsDataTable cln = (EDIRegionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EDIRegionsDataTable();
            }

            /// <summary>
            /// Called by the public constructor and by Clone. A table made by the internal
            /// constructor gets its fields only when InitVars is called on it after it has these
            /// columns.
            /// </summary>
            internal void InitVars()
            {
                this.columnRegionID = base.Columns["RegionID"];
                this.columnDescription = base.Columns["Description"];
                this.columnAbbreviation = base.Columns["Abbreviation"];
                this.columnIsState = base.Columns["IsState"];
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIRegionsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIRegionsRow);
            }
        }

        public class EDIServicesDataTable : DataTable, IEnumerable
        {
            private DataColumn columnServiceID;
            private DataColumn columnDescription;
            private DataColumn columnCode;

            /// <summary>
            /// ServiceID is the unique key. Code and Description have no constraint, so two
            /// services may share a code.
            /// </summary>
            public EDIServicesDataTable()
            {
                this.TableName = "EDIServices";
                this.BeginInit();
                AddColumns(this,
                    new DataColumn("ServiceID", typeof(int)),
                    new DataColumn("Description", typeof(string)),
                    new DataColumn("Code", typeof(string)));
                this.EndInit();
                this.InitVars();
            }

            internal EDIServicesDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn ServiceIDColumn
            {
                get { return this.columnServiceID; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn CodeColumn
            {
                get { return this.columnCode; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EDIServicesRow this[int index]
            {
                get { return (EDIServicesRow)this.Rows[index]; }
            }

            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// As in the other tables, InitVars must follow base.Clone, or the clone's accessors
            /// would not be bound to its own columns.
            /// </summary>
            public override DataTable Clone()
            {
                EDIServicesDataTable cln = (EDIServicesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EDIServicesDataTable();
            }

            internal void InitVars()
            {
                this.columnServiceID = base.Columns["ServiceID"];
                this.columnDescription = base.Columns["Description"];
                this.columnCode = base.Columns["Code"];
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIServicesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIServicesRow);
            }
        }

        public class EDIFlagsDataTable : DataTable, IEnumerable
        {
            private DataColumn columnFlagID;
            private DataColumn columnDescription;

            /// <summary>
            /// FlagID is the unique key; Description is a plain string column.
            /// </summary>
            public EDIFlagsDataTable()
            {
                this.TableName = "EDIFlags";
                this.BeginInit();
                AddColumns(this,
                    new DataColumn("FlagID", typeof(int)),
                    new DataColumn("Description", typeof(string)));
                this.EndInit();
                this.InitVars();
            }

            internal EDIFlagsDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn FlagIDColumn
            {
                get { return this.columnFlagID; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// The index is a row position, not a FlagID. Rows.Find needs a PrimaryKey, and
            /// AddColumns sets only Unique, so to look up by FlagID, search the column or Select on
            /// it.
            /// </summary>
            public EDIFlagsRow this[int index]
            {
                get { return (EDIFlagsRow)this.Rows[index]; }
            }

            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            public override DataTable Clone()
            {
                EDIFlagsDataTable cln = (EDIFlagsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EDIFlagsDataTable();
            }

            internal void InitVars()
            {
                this.columnFlagID = base.Columns["FlagID"];
                this.columnDescription = base.Columns["Description"];
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIFlagsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIFlagsRow);
            }
        }

        public class EDIPayerReceiversDataTable : DataTable, IEnumerable
        {
            private DataColumn columnPayerReceiverID;
            private DataColumn columnPayerID;
            private DataColumn columnReceiverID;

            /// <summary>
            /// Links a string PayerID, typed as in EDIPayers14, to an int ReceiverID, typed as in
            /// EDIReceivers. Only PayerReceiverID is unique, so a payer may appear with several
            /// receivers and the same pair may repeat. No relation or foreign key constraint is set
            /// here.
            /// </summary>
            public EDIPayerReceiversDataTable()
            {
                this.TableName = "EDIPayerReceivers";
                this.BeginInit();
                AddColumns(this,
                    new DataColumn("PayerReceiverID", typeof(int)),
                    new DataColumn("PayerID", typeof(string)),
                    new DataColumn("ReceiverID", typeof(int)));
                this.EndInit();
                this.InitVars();
            }

            internal EDIPayerReceiversDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn PayerReceiverIDColumn
            {
                get { return this.columnPayerReceiverID; }
            }

            public DataColumn PayerIDColumn
            {
                get { return this.columnPayerID; }
            }

            public DataColumn ReceiverIDColumn
            {
                get { return this.columnReceiverID; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EDIPayerReceiversRow this[int index]
            {
                get { return (EDIPayerReceiversRow)this.Rows[index]; }
            }

            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            public override DataTable Clone()
            {
                EDIPayerReceiversDataTable cln = (EDIPayerReceiversDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EDIPayerReceiversDataTable();
            }

            internal void InitVars()
            {
                this.columnPayerReceiverID = base.Columns["PayerReceiverID"];
                this.columnPayerID = base.Columns["PayerID"];
                this.columnReceiverID = base.Columns["ReceiverID"];
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIPayerReceiversRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIPayerReceiversRow);
            }
        }

        public class EDIPayerDetailsDataTable : DataTable, IEnumerable
        {
            private DataColumn columnPayerDetailID;
            private DataColumn columnPayerReceiverID;
            private DataColumn columnServiceID;
            private DataColumn columnPayerTypeID;
            private DataColumn columnDesc;

            /// <summary>
            /// PayerReceiverID, ServiceID and PayerTypeID are int columns that hold other tables'
            /// keys without any constraint. Only PayerDetailID must be distinct.
            /// </summary>
            public EDIPayerDetailsDataTable()
            {
                this.TableName = "EDIPayerDetails";
                this.BeginInit();
                AddColumns(this,
                    new DataColumn("PayerDetailID", typeof(int)),
                    new DataColumn("PayerReceiverID", typeof(int)),
                    new DataColumn("ServiceID", typeof(int)),
                    new DataColumn("PayerTypeID", typeof(int)),
                    new DataColumn("Desc", typeof(string)));
                this.EndInit();
                this.InitVars();
            }

            internal EDIPayerDetailsDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn PayerDetailIDColumn
            {
                get { return this.columnPayerDetailID; }
            }

            public DataColumn PayerReceiverIDColumn
            {
                get { return this.columnPayerReceiverID; }
            }

            public DataColumn ServiceIDColumn
            {
                get { return this.columnServiceID; }
            }

            public DataColumn PayerTypeIDColumn
            {
                get { return this.columnPayerTypeID; }
            }

            public DataColumn DescColumn
            {
                get { return this.columnDesc; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EDIPayerDetailsRow this[int index]
            {
                get { return (EDIPayerDetailsRow)this.Rows[index]; }
            }

            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            public override DataTable Clone()
            {
                EDIPayerDetailsDataTable cln = (EDIPayerDetailsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EDIPayerDetailsDataTable();
            }

            internal void InitVars()
            {
                // The names must match the constructor's, including the short "Desc".
                this.columnPayerDetailID = base.Columns["PayerDetailID"];
                this.columnPayerReceiverID = base.Columns["PayerReceiverID"];
                this.columnServiceID = base.Columns["ServiceID"];
                this.columnPayerTypeID = base.Columns["PayerTypeID"];
                this.columnDesc = base.Columns["Desc"];
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EDIPayerDetailsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EDIPayerDetailsRow);
            }
        }

        /// <summary>
        /// The fields, constructors and column accessors of the EDIPayerFlags table; its events,
        /// InitVars and InitClass are in the View piece.
        /// </summary>
        public partial class EDIPayerFlagsDataTable
        {
            private DataColumn columnPayerFlagID;
            private DataColumn columnPayerDetailID;
            private DataColumn columnFlagID;

            /// <summary>
            /// These hold the handlers for the table's row events and start as null.
            /// </summary>
            private EDIPayerFlagsRowChangeEventHandler ediPayerFlagsRowChanging;
            private EDIPayerFlagsRowChangeEventHandler ediPayerFlagsRowChanged;
            private EDIPayerFlagsRowChangeEventHandler ediPayerFlagsRowDeleting;
            private EDIPayerFlagsRowChangeEventHandler ediPayerFlagsRowDeleted;

            /// <summary>
            /// Unlike the other tables here, the columns come from InitClass, called between
            /// BeginInit and EndInit. No InitVars call follows EndInit in this constructor.
            /// </summary>
            public EDIPayerFlagsDataTable()
            {
                this.TableName = "EDIPayerFlags";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies settings only; the three column fields stay null here.
            /// </summary>
            internal EDIPayerFlagsDataTable(DataTable table)
            {
                CopyTableSettings(this, table);
            }

            public DataColumn PayerFlagIDColumn
            {
                get { return this.columnPayerFlagID; }
            }

            public DataColumn PayerDetailIDColumn
            {
                get { return this.columnPayerDetailID; }
            }

            public DataColumn FlagIDColumn
            {
                get { return this.columnFlagID; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EDIPayerFlagsRow this[int index]
            {
                get { return (EDIPayerFlagsRow)this.Rows[index]; }
            }
        }
    }
}
