// The parts of the typed DataSet DashboardTables that the four generated pieces beside this file
// lack: the table classes of the typed rows, the Warnings table's head, the change event types its
// tail raises, and the rows Warnings, Users and ChartNumbers and the rest of Providers. Only the
// tables, columns and members the callers use are here: no schema (.xsd), relations or adapters.
namespace Dashboard.BusinessLayer.Common.DataSets {
    using System;
    using System.Collections;
    using System.Data;
    
    public partial class DashboardTables : DataSet {
        
        /// <summary>
        ///What every table below shares: its columns, given as name and type pairs, and its rows by
        ///position, counted and enumerated. Columns are looked up by name, so they stay right in a
        ///table made by Clone.
        ///</summary>
        public abstract class TypedTable<TRow> : DataTable, IEnumerable where TRow : DataRow {
            
            /// <summary>
            /// Takes the columns as one flat list of alternating name and type and reads it two
            /// entries at a time. For Users, the six arguments "Id", typeof(Guid), "Code",
            /// typeof(string), "Name", typeof(string) give i = 0, 2 and 4, which makes three
            /// columns in that order. An odd count makes columns[i + 1] run past the end and throw
            /// IndexOutOfRangeException. A name or type in the wrong slot fails its cast with
            /// InvalidCastException. Every subclass constructor body is empty, so the schema is
            /// complete once this loop ends.
            /// </summary>
            protected TypedTable(string tableName, params object[] columns) : base(tableName) {
                for (int i = 0; i < columns.Length; i += 2) {
                    // Columns.Add(name, type) appends the column, so each column's ordinal is its
                    // position in the argument list. A repeated name throws
                    // DuplicateNameException, and the constructor fails.
                    this.Columns.Add((string)(columns[i]), (Type)(columns[i + 1]));
                }
            }
            
            /// <summary>
            /// Counts the DataRowCollection. That includes rows marked Deleted that have not yet
            /// been accepted. A row made by NewRow but never added is not counted.
            /// </summary>
            public int Count { get { return this.Rows.Count; } }
            
            /// <summary>
            /// Indexes Rows by position and casts the row to TRow. The cast holds because each
            /// subclass's NewRowFromBuilder builds that same row class. An index below zero, or at
            /// or past Count, throws. Deleted rows can still be reached here, but reading their
            /// fields throws DeletedRowInaccessibleException.
            /// </summary>
            public TRow this[int index] { get { return ((TRow)(this.Rows[index])); } }
            
            /// <summary>
            /// Hands out the enumerator of Rows, so foreach over a table walks the rows in position
            /// order. They come back typed as object and need a cast to TRow.
            /// </summary>
            public IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            
            /// <summary>
            /// Tells DataTable which row class this table holds. It has to agree with the class
            /// that the subclass's NewRowFromBuilder returns, since both describe the same rows.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }
        
        /// <summary>
        /// Has no typed New or Add method, so rows come in through the base NewRow and Rows.Add, or
        /// by loading data. NewRow still yields a DashboardUserOptionsRow because of
        /// NewRowFromBuilder below.
        /// </summary>
        public class DashboardUserOptionsDataTable : TypedTable<DashboardUserOptionsRow> {
            /// <summary>
            /// Creates eight columns with ordinals 0 to 7 in this order. No primary key, default
            /// value or AllowDBNull change is set here. As a result, a new row's cells start as
            /// DBNull, and two rows with the same ID are both accepted.
            /// </summary>
            public DashboardUserOptionsDataTable() : base("DashboardUserOptions",
                    "ID", typeof(Guid), "RefreshRate", typeof(int), "GroupBy", typeof(int),
                    "CalendarSettings", typeof(int), "FiscalStart", typeof(DateTime),
                    "DateFilter", typeof(int), "DateCreated", typeof(DateTime),
                    "DateModified", typeof(DateTime)) {
            }
            /// <summary>
            /// Like every column accessor in these tables, this looks the column up by name on each
            /// call instead of caching it. If the column were renamed or removed, the lookup would
            /// return null. A row indexer given that null then throws, so the failure shows up
            /// later, not here.
            /// </summary>
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn RefreshRateColumn { get { return this.Columns["RefreshRate"]; } }
            public DataColumn GroupByColumn { get { return this.Columns["GroupBy"]; } }
            public DataColumn CalendarSettingsColumn { get { return this.Columns["CalendarSettings"]; } }
            public DataColumn FiscalStartColumn { get { return this.Columns["FiscalStart"]; } }
            public DataColumn DateFilterColumn { get { return this.Columns["DateFilter"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            /// <summary>
            /// DataTable calls this whenever it creates a row, whether from NewRow or while loading
            /// data. So every row of this table is a DashboardUserOptionsRow, and the casts in the
            /// indexer and the row properties hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardUserOptionsRow(builder); }
        }
        
        /// <summary>
        /// Keeps a version as four separate int cells. A DataView sort of "MajorVersion,
        /// MinorVersion, BuildVersion, RevisionVersion" orders them numerically part by part, so
        /// 1.10 comes after 1.9, which a text comparison of "1.10" and "1.9" would not do.
        /// </summary>
        public class DashboardVersionsDataTable : TypedTable<DashboardVersionsRow> {
            public DashboardVersionsDataTable() : base("DashboardVersions",
                    "ID", typeof(Guid), "MajorVersion", typeof(int), "MinorVersion", typeof(int),
                    "BuildVersion", typeof(int), "RevisionVersion", typeof(int),
                    "InstallDate", typeof(DateTime), "DateCreated", typeof(DateTime),
                    "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn MajorVersionColumn { get { return this.Columns["MajorVersion"]; } }
            public DataColumn MinorVersionColumn { get { return this.Columns["MinorVersion"]; } }
            public DataColumn BuildVersionColumn { get { return this.Columns["BuildVersion"]; } }
            public DataColumn RevisionVersionColumn { get { return this.Columns["RevisionVersion"]; } }
            public DataColumn InstallDateColumn { get { return this.Columns["InstallDate"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            /// <summary>
            /// Makes every row created for this table a DashboardVersionsRow, so the TypedTable
            /// indexer's cast succeeds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardVersionsRow(builder); }
        }
        
        /// <summary>
        /// DisplayOrder is typed string, so sorting or comparing on it compares text. For example,
        /// "10" sorts before "2" and "9" because the first characters are compared first.
        /// </summary>
        public class DashboardProfilesDataTable : TypedTable<DashboardProfilesRow> {
            public DashboardProfilesDataTable() : base("DashboardProfiles",
                    "ID", typeof(Guid), "ProfileName", typeof(string), "ProfilePassword", typeof(string),
                    "DisplayOrder", typeof(string), "DateCreated", typeof(DateTime),
                    "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn ProfileNameColumn { get { return this.Columns["ProfileName"]; } }
            public DataColumn ProfilePasswordColumn { get { return this.Columns["ProfilePassword"]; } }
            public DataColumn DisplayOrderColumn { get { return this.Columns["DisplayOrder"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            /// <summary>
            /// NewRow returns a detached DashboardProfilesRow with this table's columns, all
            /// DBNull. It is not in Rows, and Count does not change until the row is passed to
            /// AddDashboardProfilesRow.
            /// </summary>
            public DashboardProfilesRow NewDashboardProfilesRow() { return ((DashboardProfilesRow)(this.NewRow())); }
            /// <summary>
            /// Rows.Add attaches the row and marks its RowState as Added. It throws
            /// ArgumentNullException for null. It throws ArgumentException if the row is already in
            /// this table or belongs to another one.
            /// </summary>
            public void AddDashboardProfilesRow(DashboardProfilesRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardProfilesRow(builder); }
        }
        
        /// <summary>
        /// Keeps four bool flags (LoggedInUsers, Totals, Trends, Warnings) beside the ProfilesID
        /// Guid. AllowDBNull is left on, so a flag that was never set reads as DBNull rather than
        /// false.
        /// </summary>
        public class DashboardPracticeWindowMappingDataTable : TypedTable<DashboardPracticeWindowMappingRow> {
            public DashboardPracticeWindowMappingDataTable() : base("DashboardPracticeWindowMapping",
                    "ID", typeof(Guid), "PracticeName", typeof(string), "ProfilesID", typeof(Guid),
                    "LoggedInUsers", typeof(bool), "Totals", typeof(bool), "Trends", typeof(bool),
                    "Warnings", typeof(bool), "PracticeUserName", typeof(string),
                    "PracticePassword", typeof(string), "DateCreated", typeof(DateTime),
                    "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn PracticeNameColumn { get { return this.Columns["PracticeName"]; } }
            public DataColumn ProfilesIDColumn { get { return this.Columns["ProfilesID"]; } }
            public DataColumn LoggedInUsersColumn { get { return this.Columns["LoggedInUsers"]; } }
            public DataColumn TotalsColumn { get { return this.Columns["Totals"]; } }
            public DataColumn TrendsColumn { get { return this.Columns["Trends"]; } }
            public DataColumn WarningsColumn { get { return this.Columns["Warnings"]; } }
            public DataColumn PracticeUserNameColumn { get { return this.Columns["PracticeUserName"]; } }
            public DataColumn PracticePasswordColumn { get { return this.Columns["PracticePassword"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            /// <summary>
            /// Returns a detached row with every cell DBNull. The caller fills it and then passes
            /// it to AddDashboardPracticeWindowMappingRow.
            /// </summary>
            public DashboardPracticeWindowMappingRow NewDashboardPracticeWindowMappingRow() { return ((DashboardPracticeWindowMappingRow)(this.NewRow())); }
            public void AddDashboardPracticeWindowMappingRow(DashboardPracticeWindowMappingRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Rows.Remove amounts to Delete followed by AcceptChanges on that row. The row leaves
            /// the table at once and leaves no Deleted entry behind for GetChanges or an adapter
            /// update to act on. Use Delete on the row instead if the removal has to be carried to
            /// a store.
            /// </summary>
            public void RemoveDashboardPracticeWindowMappingRow(DashboardPracticeWindowMappingRow row) { this.Rows.Remove(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardPracticeWindowMappingRow(builder); }
        }
        
        /// <summary>
        /// Has three string columns, with no Guid ID and no typed New or Add. Rows are expected to
        /// arrive by loading data, and nothing here makes DataSet_Name or GL_Practice_ID unique.
        /// </summary>
        public class DashboardAvailablePracticesDataTable : TypedTable<DashboardAvailablePracticesRow> {
            public DashboardAvailablePracticesDataTable() : base("DashboardAvailablePractices",
                    "DataSet_Name", typeof(string), "Data_Path", typeof(string),
                    "GL_Practice_ID", typeof(string)) {
            }
            public DataColumn DataSet_NameColumn { get { return this.Columns["DataSet_Name"]; } }
            public DataColumn Data_PathColumn { get { return this.Columns["Data_Path"]; } }
            public DataColumn GL_Practice_IDColumn { get { return this.Columns["GL_Practice_ID"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardAvailablePracticesRow(builder); }
        }
        
        /// <summary>
        /// Currency and Numeric are independent bool columns. Nothing here makes them exclusive, so
        /// a row may set both, neither or one, and either may be DBNull.
        /// </summary>
        public class DashboardAvailableTrendsAndTotalsDataTable : TypedTable<DashboardAvailableTrendsAndTotalsRow> {
            public DashboardAvailableTrendsAndTotalsDataTable() : base("DashboardAvailableTrendsAndTotals",
                    "ID", typeof(Guid), "Name", typeof(string), "Description", typeof(string),
                    "SPToExecute", typeof(string), "Currency", typeof(bool), "Numeric", typeof(bool),
                    "DateCreated", typeof(DateTime), "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn NameColumn { get { return this.Columns["Name"]; } }
            public DataColumn DescriptionColumn { get { return this.Columns["Description"]; } }
            public DataColumn SPToExecuteColumn { get { return this.Columns["SPToExecute"]; } }
            public DataColumn CurrencyColumn { get { return this.Columns["Currency"]; } }
            public DataColumn NumericColumn { get { return this.Columns["Numeric"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardAvailableTrendsAndTotalsRow(builder); }
        }
        
        /// <summary>
        /// Stores DateFrom and DateTo next to DateOptionsID. This table checks neither that
        /// DateFrom comes before DateTo nor that ProfilesID or DateOptionsID match rows of other
        /// tables.
        /// </summary>
        public class DashboardSelectedTotalsDataTable : TypedTable<DashboardSelectedTotalsRow> {
            public DashboardSelectedTotalsDataTable() : base("DashboardSelectedTotals",
                    "ID", typeof(Guid), "Name", typeof(string), "ProfilesID", typeof(Guid),
                    "DateFrom", typeof(DateTime), "DateTo", typeof(DateTime),
                    "DateOptionsID", typeof(Guid), "DateCreated", typeof(DateTime),
                    "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn NameColumn { get { return this.Columns["Name"]; } }
            public DataColumn ProfilesIDColumn { get { return this.Columns["ProfilesID"]; } }
            public DataColumn DateFromColumn { get { return this.Columns["DateFrom"]; } }
            public DataColumn DateToColumn { get { return this.Columns["DateTo"]; } }
            public DataColumn DateOptionsIDColumn { get { return this.Columns["DateOptionsID"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            /// <summary>
            /// Returns a detached row that counts toward nothing until
            /// AddDashboardSelectedTotalsRow attaches it.
            /// </summary>
            public DashboardSelectedTotalsRow NewDashboardSelectedTotalsRow() { return ((DashboardSelectedTotalsRow)(this.NewRow())); }
            public void AddDashboardSelectedTotalsRow(DashboardSelectedTotalsRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardSelectedTotalsRow(builder); }
        }
        
        /// <summary>
        /// Has five columns and no typed New or Add, so this table is filled by loading data or
        /// through the base NewRow and Rows.Add.
        /// </summary>
        public class DashboardDateOptionsDataTable : TypedTable<DashboardDateOptionsRow> {
            public DashboardDateOptionsDataTable() : base("DashboardDateOptions",
                    "ID", typeof(Guid), "Name", typeof(string), "Description", typeof(string),
                    "DateCreated", typeof(DateTime), "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn NameColumn { get { return this.Columns["Name"]; } }
            public DataColumn DescriptionColumn { get { return this.Columns["Description"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardDateOptionsRow(builder); }
        }
        
        /// <summary>
        /// Spells its ID columns ProfilesId and DateOptionsId, where DashboardSelectedTotals and
        /// DashboardSelectedWarnings use ProfilesID and DateOptionsID. The accessor names follow
        /// the same spelling, so code moved between these tables has to change both the column
        /// names and the property names.
        /// </summary>
        public class DashboardSelectedTrendsDataTable : TypedTable<DashboardSelectedTrendsRow> {
            public DashboardSelectedTrendsDataTable() : base("DashboardSelectedTrends",
                    "ID", typeof(Guid), "TrendReportName", typeof(string), "Numeric", typeof(bool),
                    "Currency", typeof(bool), "ProfilesId", typeof(Guid), "DateFrom", typeof(DateTime),
                    "DateTo", typeof(DateTime), "DateOptionsId", typeof(Guid),
                    "DateCreated", typeof(DateTime), "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn TrendReportNameColumn { get { return this.Columns["TrendReportName"]; } }
            public DataColumn NumericColumn { get { return this.Columns["Numeric"]; } }
            public DataColumn CurrencyColumn { get { return this.Columns["Currency"]; } }
            public DataColumn ProfilesIdColumn { get { return this.Columns["ProfilesId"]; } }
            public DataColumn DateFromColumn { get { return this.Columns["DateFrom"]; } }
            public DataColumn DateToColumn { get { return this.Columns["DateTo"]; } }
            public DataColumn DateOptionsIdColumn { get { return this.Columns["DateOptionsId"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            public DashboardSelectedTrendsRow NewDashboardSelectedTrendsRow() { return ((DashboardSelectedTrendsRow)(this.NewRow())); }
            public void AddDashboardSelectedTrendsRow(DashboardSelectedTrendsRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardSelectedTrendsRow(builder); }
        }
        
        /// <summary>
        /// Each row is a link of four Guids tying a SelectedTotalsID to an
        /// AvailableTrendsAndTotalsID under a ProfileID. Duplicate links are not rejected, because
        /// the table has no key.
        /// </summary>
        public class DashboardTotalsToAvailableTrendsAndTotalsDataTable : TypedTable<DashboardTotalsToAvailableTrendsAndTotalsRow> {
            public DashboardTotalsToAvailableTrendsAndTotalsDataTable() : base("DashboardTotalsToAvailableTrendsAndTotals",
                    "ID", typeof(Guid), "SelectedTotalsID", typeof(Guid),
                    "AvailableTrendsAndTotalsID", typeof(Guid), "ProfileID", typeof(Guid)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn SelectedTotalsIDColumn { get { return this.Columns["SelectedTotalsID"]; } }
            public DataColumn AvailableTrendsAndTotalsIDColumn { get { return this.Columns["AvailableTrendsAndTotalsID"]; } }
            public DataColumn ProfileIDColumn { get { return this.Columns["ProfileID"]; } }
            public DashboardTotalsToAvailableTrendsAndTotalsRow NewDashboardTotalsToAvailableTrendsAndTotalsRow() { return ((DashboardTotalsToAvailableTrendsAndTotalsRow)(this.NewRow())); }
            public void AddDashboardTotalsToAvailableTrendsAndTotalsRow(DashboardTotalsToAvailableTrendsAndTotalsRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Drops the link outright, as the practice-mapping table's remove does, so no pending
            /// deletion remains for an update to send.
            /// </summary>
            public void RemoveDashboardTotalsToAvailableTrendsAndTotalsRow(DashboardTotalsToAvailableTrendsAndTotalsRow row) { this.Rows.Remove(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardTotalsToAvailableTrendsAndTotalsRow(builder); }
        }
        
        /// <summary>
        /// Has the same four-Guid link shape as the totals link table, keyed by SelectedTrendsID
        /// instead of SelectedTotalsID.
        /// </summary>
        public class DashboardTrendsToAvailableTrendsAndTotalsDataTable : TypedTable<DashboardTrendsToAvailableTrendsAndTotalsRow> {
            public DashboardTrendsToAvailableTrendsAndTotalsDataTable() : base("DashboardTrendsToAvailableTrendsAndTotals",
                    "ID", typeof(Guid), "SelectedTrendsID", typeof(Guid),
                    "AvailableTrendsAndTotalsID", typeof(Guid), "ProfileID", typeof(Guid)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn SelectedTrendsIDColumn { get { return this.Columns["SelectedTrendsID"]; } }
            public DataColumn AvailableTrendsAndTotalsIDColumn { get { return this.Columns["AvailableTrendsAndTotalsID"]; } }
            public DataColumn ProfileIDColumn { get { return this.Columns["ProfileID"]; } }
            public DashboardTrendsToAvailableTrendsAndTotalsRow NewDashboardTrendsToAvailableTrendsAndTotalsRow() { return ((DashboardTrendsToAvailableTrendsAndTotalsRow)(this.NewRow())); }
            public void AddDashboardTrendsToAvailableTrendsAndTotalsRow(DashboardTrendsToAvailableTrendsAndTotalsRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Removes immediately, with no Deleted state left in the table.
            /// </summary>
            public void RemoveDashboardTrendsToAvailableTrendsAndTotalsRow(DashboardTrendsToAvailableTrendsAndTotalsRow row) { this.Rows.Remove(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardTrendsToAvailableTrendsAndTotalsRow(builder); }
        }
        
        /// <summary>
        /// Comparison is free text, and Value is decimal. Decimal holds values such as 0.1 exactly,
        /// whereas the Total column of TotalTrendResult and the Value column of TotalDisplay are
        /// double.
        /// </summary>
        public class DashboardSelectedWarningsDataTable : TypedTable<DashboardSelectedWarningsRow> {
            public DashboardSelectedWarningsDataTable() : base("DashboardSelectedWarnings",
                    "ID", typeof(Guid), "WarningName", typeof(string), "Comparison", typeof(string),
                    "Value", typeof(decimal), "AvailableTrendsAndTotalsID", typeof(Guid),
                    "ProfilesID", typeof(Guid), "DateFrom", typeof(DateTime), "DateTo", typeof(DateTime),
                    "DateOptionsID", typeof(Guid), "DateCreated", typeof(DateTime),
                    "DateModified", typeof(DateTime)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn WarningNameColumn { get { return this.Columns["WarningName"]; } }
            public DataColumn ComparisonColumn { get { return this.Columns["Comparison"]; } }
            public DataColumn ValueColumn { get { return this.Columns["Value"]; } }
            public DataColumn AvailableTrendsAndTotalsIDColumn { get { return this.Columns["AvailableTrendsAndTotalsID"]; } }
            public DataColumn ProfilesIDColumn { get { return this.Columns["ProfilesID"]; } }
            public DataColumn DateFromColumn { get { return this.Columns["DateFrom"]; } }
            public DataColumn DateToColumn { get { return this.Columns["DateTo"]; } }
            public DataColumn DateOptionsIDColumn { get { return this.Columns["DateOptionsID"]; } }
            public DataColumn DateCreatedColumn { get { return this.Columns["DateCreated"]; } }
            public DataColumn DateModifiedColumn { get { return this.Columns["DateModified"]; } }
            /// <summary>
            /// Returns a detached DashboardSelectedWarningsRow, built by NewRowFromBuilder below,
            /// that is only counted after AddDashboardSelectedWarningsRow.
            /// </summary>
            public DashboardSelectedWarningsRow NewDashboardSelectedWarningsRow() { return ((DashboardSelectedWarningsRow)(this.NewRow())); }
            public void AddDashboardSelectedWarningsRow(DashboardSelectedWarningsRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardSelectedWarningsRow(builder); }
        }
        
        /// <summary>
        /// Carries both names and both IDs of a profile-and-practice pairing in one flat row.
        /// Nothing here keeps ProfileName in step with the DashboardProfiles row that
        /// DashboardProfilesId names.
        /// </summary>
        public class DashboardProfileListDataTable : TypedTable<DashboardProfileListRow> {
            public DashboardProfileListDataTable() : base("DashboardProfileList",
                    "ID", typeof(Guid), "ProfileName", typeof(string), "PracticeName", typeof(string),
                    "DashboardProfilesId", typeof(Guid),
                    "DashboardPracticeWindowMappingId", typeof(Guid)) {
            }
            public DataColumn IDColumn { get { return this.Columns["ID"]; } }
            public DataColumn ProfileNameColumn { get { return this.Columns["ProfileName"]; } }
            public DataColumn PracticeNameColumn { get { return this.Columns["PracticeName"]; } }
            public DataColumn DashboardProfilesIdColumn { get { return this.Columns["DashboardProfilesId"]; } }
            public DataColumn DashboardPracticeWindowMappingIdColumn { get { return this.Columns["DashboardPracticeWindowMappingId"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DashboardProfileListRow(builder); }
        }
        
        /// <summary>
        /// Names its key column Id, where the Dashboard tables use ID, and the accessor follows as
        /// IdColumn. Every column except Id and LoginTime is text, including IPAddress.
        /// </summary>
        public class LoggedInUsersDataTable : TypedTable<LoggedInUsersRow> {
            public LoggedInUsersDataTable() : base("LoggedInUsers",
                    "Id", typeof(Guid), "DictionaryUser", typeof(string), "OSUser", typeof(string),
                    "LoginTime", typeof(DateTime), "TableName", typeof(string),
                    "ComputerName", typeof(string), "IPAddress", typeof(string),
                    "NameAndAddress", typeof(string)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn DictionaryUserColumn { get { return this.Columns["DictionaryUser"]; } }
            public DataColumn OSUserColumn { get { return this.Columns["OSUser"]; } }
            public DataColumn LoginTimeColumn { get { return this.Columns["LoginTime"]; } }
            public DataColumn TableNameColumn { get { return this.Columns["TableName"]; } }
            public DataColumn ComputerNameColumn { get { return this.Columns["ComputerName"]; } }
            public DataColumn IPAddressColumn { get { return this.Columns["IPAddress"]; } }
            public DataColumn NameAndAddressColumn { get { return this.Columns["NameAndAddress"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LoggedInUsersRow(builder); }
        }
        
        /// <summary>
        /// Total is a double, so sums drift with binary rounding. For example, adding 0.1 and 0.2
        /// gives 0.30000000000000004, not 0.3.
        /// </summary>
        public class TotalTrendResultDataTable : TypedTable<TotalTrendResultRow> {
            public TotalTrendResultDataTable() : base("TotalTrendResult",
                    "Id", typeof(Guid), "TotalTrendId", typeof(Guid), "DateStart", typeof(DateTime),
                    "DateEnd", typeof(DateTime), "Total", typeof(double),
                    "TrendCategoryName", typeof(string)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn TotalTrendIdColumn { get { return this.Columns["TotalTrendId"]; } }
            public DataColumn DateStartColumn { get { return this.Columns["DateStart"]; } }
            public DataColumn DateEndColumn { get { return this.Columns["DateEnd"]; } }
            public DataColumn TotalColumn { get { return this.Columns["Total"]; } }
            public DataColumn TrendCategoryNameColumn { get { return this.Columns["TrendCategoryName"]; } }
            /// <summary>
            /// Returns a detached TotalTrendResultRow with DateStart, DateEnd and Total all DBNull
            /// until they are set.
            /// </summary>
            public TotalTrendResultRow NewTotalTrendResultRow() { return ((TotalTrendResultRow)(this.NewRow())); }
            public void AddTotalTrendResultRow(TotalTrendResultRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TotalTrendResultRow(builder); }
        }
        
        /// <summary>
        /// Holds one named double value per row, with an Id Guid.
        /// </summary>
        public class TotalDisplayDataTable : TypedTable<TotalDisplayRow> {
            public TotalDisplayDataTable() : base("TotalDisplay",
                    "Id", typeof(Guid), "Name", typeof(string), "Value", typeof(double)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn NameColumn { get { return this.Columns["Name"]; } }
            public DataColumn ValueColumn { get { return this.Columns["Value"]; } }
            public TotalDisplayRow NewTotalDisplayRow() { return ((TotalDisplayRow)(this.NewRow())); }
            public void AddTotalDisplayRow(TotalDisplayRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TotalDisplayRow(builder); }
        }
        
        /// <summary>
        /// Has only an Id and a Display string. There is no typed New or Add, so rows arrive by
        /// loading data or through the base methods.
        /// </summary>
        public class WizardDisplayDataTable : TypedTable<WizardDisplayRow> {
            public WizardDisplayDataTable() : base("WizardDisplay",
                    "Id", typeof(Guid), "Display", typeof(string)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn DisplayColumn { get { return this.Columns["Display"]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WizardDisplayRow(builder); }
        }
        
        /// <summary>
        /// Its row class, ProvidersRow, reads Code through Credentials through the column accessors
        /// declared here.
        /// </summary>
        public class ProvidersDataTable : TypedTable<ProvidersRow> {
            public ProvidersDataTable() : base("Providers",
                    "Id", typeof(Guid), "Code", typeof(string), "LastName", typeof(string),
                    "FirstName", typeof(string), "MiddleInitial", typeof(string),
                    "Credentials", typeof(string)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn CodeColumn { get { return this.Columns["Code"]; } }
            public DataColumn LastNameColumn { get { return this.Columns["LastName"]; } }
            public DataColumn FirstNameColumn { get { return this.Columns["FirstName"]; } }
            public DataColumn MiddleInitialColumn { get { return this.Columns["MiddleInitial"]; } }
            public DataColumn CredentialsColumn { get { return this.Columns["Credentials"]; } }
            public ProvidersRow NewProvidersRow() { return ((ProvidersRow)(this.NewRow())); }
            public void AddProvidersRow(ProvidersRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProvidersRow(builder); }
        }
        
        /// <summary>
        /// Has three columns, Id, Code and Name. UsersRow below exposes each of them as a typed
        /// property.
        /// </summary>
        public class UsersDataTable : TypedTable<UsersRow> {
            public UsersDataTable() : base("Users",
                    "Id", typeof(Guid), "Code", typeof(string), "Name", typeof(string)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn CodeColumn { get { return this.Columns["Code"]; } }
            public DataColumn NameColumn { get { return this.Columns["Name"]; } }
            public UsersRow NewUsersRow() { return ((UsersRow)(this.NewRow())); }
            public void AddUsersRow(UsersRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsersRow(builder); }
        }
        
        /// <summary>
        /// Includes DOB as a DateTime column, so a row loaded without a date holds DBNull there.
        /// </summary>
        public class ChartNumbersDataTable : TypedTable<ChartNumbersRow> {
            public ChartNumbersDataTable() : base("ChartNumbers",
                    "Id", typeof(Guid), "ChartNumber", typeof(string), "LastName", typeof(string),
                    "FirstName", typeof(string), "MiddleName", typeof(string), "DOB", typeof(DateTime)) {
            }
            public DataColumn IdColumn { get { return this.Columns["Id"]; } }
            public DataColumn ChartNumberColumn { get { return this.Columns["ChartNumber"]; } }
            public DataColumn LastNameColumn { get { return this.Columns["LastName"]; } }
            public DataColumn FirstNameColumn { get { return this.Columns["FirstName"]; } }
            public DataColumn MiddleNameColumn { get { return this.Columns["MiddleName"]; } }
            public DataColumn DOBColumn { get { return this.Columns["DOB"]; } }
            public ChartNumbersRow NewChartNumbersRow() { return ((ChartNumbersRow)(this.NewRow())); }
            public void AddChartNumbersRow(ChartNumbersRow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChartNumbersRow(builder); }
        }
        
        /// <summary>
        /// Handler signature shared by the four Warnings row events held in WarningsDataTable.
        /// </summary>
        public delegate void WarningsRowChangeEventHandler(object sender, WarningsRowChangeEvent e);
        
        /// <summary>
        /// Carries the affected WarningsRow and the DataRowAction. Both are set once in the
        /// constructor and exposed read-only, so handlers cannot change what they were told.
        /// </summary>
        public class WarningsRowChangeEvent : EventArgs {
            private WarningsRow eventRow;
            private DataRowAction eventAction;
            public WarningsRowChangeEvent(WarningsRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            public WarningsRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        
        /// <summary>
        ///The head of the Warnings table, whose tail is in DashboardTables.Designer.cs: its columns,
        ///the handlers the tail's On... overrides call, and the table's rows by position.
        ///</summary>
        public partial class WarningsDataTable {
            /// <summary>
            /// IdColumn and WarningColumn return these fields directly, unlike the by-name lookups
            /// of the TypedTable subclasses. Renaming a column therefore does not break them, but
            /// they return null until a column object is stored here.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnWarning;
            /// <summary>
            /// Keeps one handler field for each phase: changing, changed, deleting and deleted.
            /// Each field is null while nothing subscribes, so whatever raises these events has to
            /// check for null first.
            /// </summary>
            private WarningsRowChangeEventHandler warningsRowChanging;
            private WarningsRowChangeEventHandler warningsRowChanged;
            private WarningsRowChangeEventHandler warningsRowDeleting;
            private WarningsRowChangeEventHandler warningsRowDeleted;
            /// <summary>
            /// Sets TableName before calling InitClass, so the table is already named Warnings
            /// while InitClass runs.
            /// </summary>
            public WarningsDataTable() {
                this.TableName = "Warnings";
                this.InitClass();
            }
            /// <summary>
            /// Like TypedTable's Count, this includes rows marked Deleted until AcceptChanges
            /// removes them.
            /// </summary>
            public int Count { get { return this.Rows.Count; } }
            /// <summary>
            /// The cast to WarningsRow holds only for rows this table created. An index outside 0
            /// to Count - 1 throws.
            /// </summary>
            public WarningsRow this[int index] { get { return ((WarningsRow)(this.Rows[index])); } }
            public DataColumn IdColumn { get { return this.columnId; } }
            public DataColumn WarningColumn { get { return this.columnWarning; } }
        }
        
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot call it directly and
        /// gets rows from the table's NewRow instead.
        /// </summary>
        public class WarningsRow : DataRow {
            private WarningsDataTable tableWarnings;
            internal WarningsRow(DataRowBuilder rb) : base(rb) {
                // Caches the owning table, typed, once at construction so each property can reach
                // IdColumn and WarningColumn. If the builder's table is of another class, this
                // cast throws InvalidCastException.
                this.tableWarnings = ((WarningsDataTable)(this.Table));
            }
            public Guid Id {
                // Unboxes the cell to Guid. If the cell holds DBNull, as an unset cell does, this
                // throws InvalidCastException, and there is no null check here.
                get { return ((Guid)(this[this.tableWarnings.IdColumn])); }
                // DataRow's indexer converts or rejects the value against the column's type. On a
                // Deleted row, it throws.
                set { this[this.tableWarnings.IdColumn] = value; }
            }
            public string Warning {
                // Casting DBNull to string also throws InvalidCastException, so an empty Warning
                // cell fails on read rather than returning null.
                get { return ((string)(this[this.tableWarnings.WarningColumn])); }
                set { this[this.tableWarnings.WarningColumn] = value; }
            }
        }
        
        /// <summary>
        /// Caches the UsersDataTable at construction. Each property below then asks that table for
        /// its column by name on every access.
        /// </summary>
        public class UsersRow : DataRow {
            private UsersDataTable tableUsers;
            internal UsersRow(DataRowBuilder rb) : base(rb) {
                this.tableUsers = ((UsersDataTable)(this.Table));
            }
            public Guid Id {
                // A DBNull Id makes this unboxing throw InvalidCastException.
                get { return ((Guid)(this[this.tableUsers.IdColumn])); }
                set { this[this.tableUsers.IdColumn] = value; }
            }
            /// <summary>
            /// Like Name below, this reads a string cell, and a DBNull cell throws on the cast
            /// rather than yielding null.
            /// </summary>
            public string Code {
                get { return ((string)(this[this.tableUsers.CodeColumn])); }
                set { this[this.tableUsers.CodeColumn] = value; }
            }
            public string Name {
                get { return ((string)(this[this.tableUsers.NameColumn])); }
                set { this[this.tableUsers.NameColumn] = value; }
            }
        }
        
        /// <summary>
        /// Follows the UsersRow pattern: the table is cached once, and every get and set goes
        /// through the table's by-name column accessors.
        /// </summary>
        public class ChartNumbersRow : DataRow {
            private ChartNumbersDataTable tableChartNumbers;
            internal ChartNumbersRow(DataRowBuilder rb) : base(rb) {
                this.tableChartNumbers = ((ChartNumbersDataTable)(this.Table));
            }
            public Guid Id {
                get { return ((Guid)(this[this.tableChartNumbers.IdColumn])); }
                set { this[this.tableChartNumbers.IdColumn] = value; }
            }
            /// <summary>
            /// ChartNumber is kept as text, so leading zeros are kept as typed, and "007" and "7"
            /// are different values.
            /// </summary>
            public string ChartNumber {
                get { return ((string)(this[this.tableChartNumbers.ChartNumberColumn])); }
                set { this[this.tableChartNumbers.ChartNumberColumn] = value; }
            }
            public string LastName {
                get { return ((string)(this[this.tableChartNumbers.LastNameColumn])); }
                set { this[this.tableChartNumbers.LastNameColumn] = value; }
            }
            public string FirstName {
                get { return ((string)(this[this.tableChartNumbers.FirstNameColumn])); }
                set { this[this.tableChartNumbers.FirstNameColumn] = value; }
            }
            /// <summary>
            /// MiddleName is read with a plain cast, so a patient row with no middle name stored as
            /// DBNull throws here.
            /// </summary>
            public string MiddleName {
                get { return ((string)(this[this.tableChartNumbers.MiddleNameColumn])); }
                set { this[this.tableChartNumbers.MiddleNameColumn] = value; }
            }
            /// <summary>
            /// Unboxes the cell to DateTime. A DBNull DOB throws InvalidCastException, and nothing
            /// here returns a default date instead.
            /// </summary>
            public DateTime DOB {
                get { return ((DateTime)(this[this.tableChartNumbers.DOBColumn])); }
                set { this[this.tableChartNumbers.DOBColumn] = value; }
            }
        }
        
        /// <summary>
        ///The rest of ProvidersRow, whose head is in DashboardTables.WarningAndDisplayRows.Designer.cs.
        ///</summary>
        public partial class ProvidersRow {
            /// <summary>
            /// Goes through tableProviders and its by-name CodeColumn accessor. Reading a DBNull
            /// Code throws InvalidCastException, just as in the other row classes.
            /// </summary>
            public string Code {
                get { return ((string)(this[this.tableProviders.CodeColumn])); }
                set { this[this.tableProviders.CodeColumn] = value; }
            }
            public string LastName {
                get { return ((string)(this[this.tableProviders.LastNameColumn])); }
                set { this[this.tableProviders.LastNameColumn] = value; }
            }
            public string FirstName {
                get { return ((string)(this[this.tableProviders.FirstNameColumn])); }
                set { this[this.tableProviders.FirstNameColumn] = value; }
            }
            /// <summary>
            /// MiddleInitial is an ordinary string column, so nothing here limits it to one
            /// character.
            /// </summary>
            public string MiddleInitial {
                get { return ((string)(this[this.tableProviders.MiddleInitialColumn])); }
                set { this[this.tableProviders.MiddleInitialColumn] = value; }
            }
            /// <summary>
            /// Credentials is stored as one free-text string. Reading it while it is DBNull throws,
            /// and writing goes through DataRow's type check.
            /// </summary>
            public string Credentials {
                get { return ((string)(this[this.tableProviders.CredentialsColumn])); }
                set { this[this.tableProviders.CredentialsColumn] = value; }
            }
        }
    }
}
