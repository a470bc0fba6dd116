/*
 * Reads, inserts, updates and deletes rows of the EDIServices table with three columns: ServiceID,
 * Description and Code. Everything goes through one lazily built data adapter that shares a single
 * lazily created connection. Fill and GetData run the one SELECT in CommandCollection. The Update
 * overloads push a whole DataTable, DataSet or row set through the adapter's insert, update and
 * delete commands. Delete, Insert and the six-argument Update instead fill the same commands'
 * parameters by position and run them directly, opening the connection only for the duration of
 * the call when it was closed.
 */
#pragma warning disable 1591

namespace BelriBex.PayerManagement.DataSets.QuaderoPayersDataSetTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigne" +
        "r, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class EDIServicesTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built on first use of the Adapter property and kept for the life of the object; holds
        /// the insert, update and delete commands, plus the select command that Fill and GetData
        /// assign.
        /// </summary>
        private global::Advantage.Data.Provider.AdsDataAdapter _adapter;

        /// <summary>
        /// Shared by every command this class creates; created empty on first read of Connection
        /// unless a caller has assigned one first.
        /// </summary>
        private global::Advantage.Data.Provider.AdsConnection _connection;

        /// <summary>
        /// Holds the select commands; InitCommandCollection creates exactly one, at index 0.
        /// </summary>
        private global::Advantage.Data.Provider.AdsCommand[] _commandCollection;

        /// <summary>
        /// Read only by Fill; GetData and the Update overloads ignore it.
        /// </summary>
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EDIServicesTableAdapter() {
            // Makes Fill replace the table's contents by default; a caller must set it to false
            // explicitly to keep existing rows.
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Lazy accessor: the first read runs InitAdapter, which in turn reads Connection, so
        /// building the adapter may also create the connection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Advantage.Data.Provider.AdsDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        /// <summary>
        /// The getter creates a bare connection on first read. The setter pushes the new connection
        /// into every command already known to the adapter and into each command in
        /// CommandCollection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::Advantage.Data.Provider.AdsConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // _connection is stored before Adapter and CommandCollection are touched, so if either
            // is built lazily here, its init method picks up the new value instead of creating a
            // separate connection.
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // SelectCommand is not reassigned here; this loop updates it anyway, because Fill
                // and GetData always set SelectCommand to CommandCollection[0] before use.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        CommandCollection[i].Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Lazy accessor; the first read runs InitCommandCollection, which reads Connection and may
        /// create it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::Advantage.Data.Provider.AdsCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// When true, Fill empties the target table before loading; when false, fetched rows are
        /// loaded into the table alongside what it already holds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }

        /// <summary>
        /// Builds the adapter's table mapping and its three parameterized commands. The order in
        /// which parameters are added fixes their indexes, which Delete, Insert and the
        /// six-argument Update rely on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::Advantage.Data.Provider.AdsDataAdapter();
            // "Table" is the default name DbDataAdapter gives the first result set, so rows from
            // the SELECT land in the dataset table EDIServices; each column maps to the same name.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "EDIServices";
            tableMapping.ColumnMappings.Add("ServiceID", "ServiceID");
            tableMapping.ColumnMappings.Add("Description", "Description");
            tableMapping.ColumnMappings.Add("Code", "Code");
            this._adapter.TableMappings.Add(tableMapping);
            // Deletes only a row whose current values all equal the row's original values, so a
            // row changed in the database since it was read is left alone and the command affects
            // 0 rows.
            this._adapter.DeleteCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Each column is tested as (IsNull flag = 1 AND column IS NULL) OR (column =
            // original). This is needed because column = NULL is never true in SQL, so a null
            // original value can only match through the flag branch.
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [EDIServices] WHERE (((:IsNull_ServiceID = 1 AND [ServiceID] IS NULL)" +
                " OR ([ServiceID] = :Original_ServiceID)) AND ((:IsNull_Description = 1 AND [Descri" +
                "ption] IS NULL) OR ([Description] = :Original_Description)) AND ((:IsNull_Code = 1" +
                " AND [Code] IS NULL) OR ([Code] = :Original_Code)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameters come in pairs per column, a 0/1 IsNull flag followed by the original
            // value, giving indexes 0-1 for ServiceID, 2-3 for Description and 4-5 for Code.
            global::Advantage.Data.Provider.AdsParameter parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "IsNull_ServiceID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2147483647;
            parameter.SourceColumn = "ServiceID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            // With SourceColumnNullMapping set, the adapter fills this flag during
            // Update(DataTable) with 1 when the row's original value is null and 0 otherwise,
            // instead of passing the column value itself.
            parameter.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            // Value parameters for the WHERE clause read DataRowVersion.Original, so edits made to
            // the row in memory do not change which database row is matched.
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Original_ServiceID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 0;
            parameter.SourceColumn = "ServiceID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "IsNull_Description";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2147483647;
            parameter.SourceColumn = "Description";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Original_Description";
            parameter.Size = 0;
            parameter.SourceColumn = "Description";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "IsNull_Code";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2147483647;
            parameter.SourceColumn = "Code";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Original_Code";
            parameter.Size = 0;
            parameter.SourceColumn = "Code";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            // Inserts all three columns, including ServiceID, so the key value comes from the row
            // or argument rather than being assigned by this command.
            this._adapter.InsertCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [EDIServices] ([ServiceID], [Description], [Code]) VALUES (:ServiceID" +
                ", :Description, :Code)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Insert parameters carry no SourceVersion, so during Update(DataTable) they take the
            // row's current values; indexes are 0 ServiceID, 1 Description and 2 Code.
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "ServiceID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 0;
            parameter.SourceColumn = "ServiceID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Description";
            parameter.Size = 0;
            parameter.SourceColumn = "Description";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Code";
            parameter.Size = 0;
            parameter.SourceColumn = "Code";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            // Combines the insert's SET list with the delete's WHERE clause, so the update writes
            // new values only to a row that still holds all its original values.
            this._adapter.UpdateCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // ServiceID is itself in the SET list, so this command can change the key of the
            // matched row.
            this._adapter.UpdateCommand.CommandText = "UPDATE [EDIServices] SET [ServiceID] = :ServiceID, [Description] = :Description, " +
                "[Code] = :Code WHERE (((:IsNull_ServiceID = 1 AND [ServiceID] IS NULL) OR ([Servi" +
                "ceID] = :Original_ServiceID)) AND ((:IsNull_Description = 1 AND [Description] IS" +
                " NULL) OR ([Description] = :Original_Description)) AND ((:IsNull_Code = 1 AND [Co" +
                "de] IS NULL) OR ([Code] = :Original_Code)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Indexes 0-2 are the new values, read from the current row version; they must stay
            // ahead of the WHERE parameters added below.
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "ServiceID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 0;
            parameter.SourceColumn = "ServiceID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Description";
            parameter.Size = 0;
            parameter.SourceColumn = "Description";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Code";
            parameter.Size = 0;
            parameter.SourceColumn = "Code";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            // Indexes 3-8 repeat the delete's flag/original pairs: 3-4 ServiceID, 5-6 Description
            // and 7-8 Code.
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "IsNull_ServiceID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2147483647;
            parameter.SourceColumn = "ServiceID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Original_ServiceID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 0;
            parameter.SourceColumn = "ServiceID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "IsNull_Description";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2147483647;
            parameter.SourceColumn = "Description";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Original_Description";
            parameter.Size = 0;
            parameter.SourceColumn = "Description";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "IsNull_Code";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 2147483647;
            parameter.SourceColumn = "Code";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = "Original_Code";
            parameter.Size = 0;
            parameter.SourceColumn = "Code";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        /// <summary>
        /// Sets no connection string. Apart from this, a connection reaches this class only through
        /// the internal Connection setter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::Advantage.Data.Provider.AdsConnection();
        }
        
        /// <summary>
        /// Creates the single select command. Fill and GetData both address it as index 0, so
        /// adding queries must keep that slot.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            this._commandCollection = new global::Advantage.Data.Provider.AdsCommand[1];
            this._commandCollection[0] = new global::Advantage.Data.Provider.AdsCommand();
            this._commandCollection[0].Connection = this.Connection;
            // No WHERE clause, so every row of EDIServices is read on each fill.
            this._commandCollection[0].CommandText = "SELECT     ServiceID, Description, Code\r\nFROM         EDIServices";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Loads all EDIServices rows into the given table and returns the adapter's row count; a
        /// null dataTable fails when ClearBeforeFill is true, because Clear is called on it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(QuaderoPayersDataSet.EDIServicesDataTable dataTable) {
            // Reassigned on every call because SelectCommand is not set in InitAdapter.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill true, a table holding 5 rows before a fetch of 3 rows ends with
            // 3 rows; with it false, the old rows stay.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new table holding every row. ClearBeforeFill is not consulted because the
        /// table starts empty, and the row count from Fill is discarded.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual QuaderoPayersDataSet.EDIServicesDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            QuaderoPayersDataSet.EDIServicesDataTable dataTable = new QuaderoPayersDataSet.EDIServicesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Sends every added, modified or deleted row in the table to the database through
        /// InsertCommand, UpdateCommand or DeleteCommand, chosen by each row's RowState. It returns
        /// the number of rows the adapter reports as updated.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet.EDIServicesDataTable dataTable) {
            // By DbDataAdapter rules, a row whose update or delete affects 0 rows raises a
            // DBConcurrencyException unless the adapter is told to continue on errors.
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Saves the dataset's EDIServices table, picked by the name passed to the adapter; other
        /// tables in the dataset are not touched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet dataSet) {
            return this.Adapter.Update(dataSet, "EDIServices");
        }
        
        /// <summary>
        /// Wraps the single row in a one-element array and uses the array overload, so the row goes
        /// through the same command choice by RowState.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Saves only the given rows. Their RowState decides which of the three commands runs for
        /// each, and rows that are unchanged are skipped.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes by original values without a DataRow: each argument both sets the IsNull flag
        /// and fills the value parameter. Returns the affected row count, 0 when no row matches all
        /// three values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(global::System.Nullable<int> Original_ServiceID, string Original_Description, string Original_Code) {
            // For example, Delete(7, null, "LB") sets the parameters to 0, 7, 1, DBNull, 0, "LB",
            // matching rows where ServiceID = 7, Description IS NULL and Code = 'LB'.
            if ((Original_ServiceID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_ServiceID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            // A null string sets the flag to 1 and matches only a NULL column; an empty string is
            // not null, so it takes the else branch and matches only an empty column value.
            if ((Original_Description == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((string)(Original_Description));
            }
            // Indexes 4 and 5 must stay the Code flag/value pair added last in InitAdapter's
            // delete section.
            if ((Original_Code == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((string)(Original_Code));
            }
            // The state is captured before opening so the finally block can restore it: the
            // connection is opened here only when its Open bit is clear.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with a mask rather than
            // compared by equality.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            // The finally block runs whether ExecuteNonQuery returns or throws, so a connection
            // opened here is closed again even when the delete fails.
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Only a connection that was Closed before the call is closed; a caller that
                // opened it beforehand, such as to run several calls together, finds it still open
                // afterwards.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Inserts one row from the arguments, mapping a null ServiceID, Description or Code to
        /// DBNull, and returns the affected row count. It follows the same open-and-restore
        /// connection pattern as Delete.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> ServiceID, string Description, string Code) {
            // Indexes 0-2 must match the insert parameter order set in InitAdapter: ServiceID,
            // Description, Code.
            if ((ServiceID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(ServiceID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            // Only null becomes DBNull; an empty Description is written as an empty string.
            if ((Description == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Description));
            }
            if ((Code == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(Code));
            }
            // The connection is opened only if needed and closed afterwards only if it started
            // Closed, as in Delete.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Updates the row matching all three original values to the three new values and returns
        /// the affected row count, 0 when no row still holds those originals. Null originals match
        /// NULL columns through the IsNull flags.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(global::System.Nullable<int> ServiceID, string Description, string Code, global::System.Nullable<int> Original_ServiceID, string Original_Description, string Original_Code) {
            // Indexes 0-2 take the new values, with null mapped to DBNull, matching the order of
            // the SET list.
            if ((ServiceID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(ServiceID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            if ((Description == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(Description));
            }
            if ((Code == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(Code));
            }
            // For example, Original_ServiceID = 7 sets index 3 to 0 and index 4 to 7, while a null
            // Original_ServiceID sets index 3 to 1 and index 4 to DBNull, so only a NULL ServiceID
            // matches.
            if ((Original_ServiceID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((int)(Original_ServiceID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((Original_Description == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((string)(Original_Description));
            }
            if ((Original_Code == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((string)(Original_Code));
            }
            // The connection is handled as in Delete: opened only when its Open bit is clear, and
            // closed in finally only if it was Closed before the call.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
    }
}

#pragma warning restore 1591
