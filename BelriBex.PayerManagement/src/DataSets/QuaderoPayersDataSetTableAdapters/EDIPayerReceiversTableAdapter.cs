/*
 * Reads and writes rows of the EDIPayerReceivers table (PayerReceiverID, PayerID, ReceiverID)
 * through an Advantage data provider connection. The adapter, the connection and the
 * select-command array are each created on first access. Every command they hold shares one
 * connection object, which the Connection setter repoints. Fill and GetData run the single SELECT
 * into a typed table. The row-based Update overloads push changes back through the adapter's
 * insert, update and delete commands, and the scalar Insert, Update and Delete call those same
 * commands directly. Updates and deletes find their row by matching all three original column
 * values, where a null original matches only a NULL column.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;

namespace BelriBex.PayerManagement.DataSets.QuaderoPayersDataSetTableAdapters {
    /// <summary>
    /// Table adapter for EDIPayerReceivers. Callers use it either with typed tables and rows (Fill,
    /// GetData, Update overloads) or with plain values (Insert, Update, Delete), and both paths
    /// share the same command objects and parameter layouts.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class EDIPayerReceiversTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created lazily by the Adapter getter. It holds the table mapping and the delete, insert
        /// and update commands. Its select command is assigned on each Fill or GetData call.
        /// </summary>
        private Advantage.Data.Provider.AdsDataAdapter _adapter;

        /// <summary>
        /// Shared by every command this adapter builds. It stays null until the first read of
        /// Connection, or until a caller assigns one.
        /// </summary>
        private global::Advantage.Data.Provider.AdsConnection _connection;

        /// <summary>
        /// Holds one command, the SELECT of all three columns at index 0. It is built on first
        /// access to CommandCollection.
        /// </summary>
        private global::Advantage.Data.Provider.AdsCommand[] _commandCollection;

        /// <summary>
        /// When true, Fill empties the target table before loading. The constructor sets it true.
        /// </summary>
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EDIPayerReceiversTableAdapter() {
            // Clearing by default means a second Fill replaces rows rather than merging fresh
            // results into rows already in the table.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Advantage.Data.Provider.AdsDataAdapter Adapter {
            get {
                // InitAdapter itself reads Connection, so the first adapter access may also create
                // the connection.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::Advantage.Data.Provider.AdsConnection Connection {
            get {
                // The connection created here has no connection string set in this code. A caller
                // has to configure it, or assign a configured connection, before any command runs.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before Adapter or CommandCollection is touched. If either is
                // still uninitialized, its lazy init reads Connection and so picks up this new
                // value rather than creating a fresh connection.
                this._connection = value;
                // Each command is repointed individually, because the commands hold their own
                // connection references. The adapter's select command is not touched here, since
                // Fill and GetData reassign it from CommandCollection on every call.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // The null check allows for slots that are empty. Today the array has one entry,
                // which InitCommandCollection always fills.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::Advantage.Data.Provider.AdsCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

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
        /// When dbType is null, DbType is left at whatever the provider sets by default. The
        /// PayerID parameters are built this way. With sourceColumnNullMapping true, a row-based
        /// Update sets the parameter to 1 when the row's original value is null and to 0 otherwise.
        /// This feeds the IsNull_ flags in the WHERE clauses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static global::Advantage.Data.Provider.AdsParameter CreateParameter(string parameterName, global::System.Data.DbType? dbType, int size, string sourceColumn, global::System.Data.DataRowVersion sourceVersion, bool sourceColumnNullMapping) {
            global::Advantage.Data.Provider.AdsParameter parameter = new global::Advantage.Data.Provider.AdsParameter();
            parameter.ParameterName = parameterName;
            if (dbType.HasValue) {
                parameter.DbType = dbType.Value;
            }
            parameter.Size = size;
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = sourceVersion;
            parameter.SourceColumnNullMapping = sourceColumnNullMapping;
            return parameter;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new Advantage.Data.Provider.AdsDataAdapter();
            // When the adapter loads a result set it names it "Table"; this mapping routes it into
            // the EDIPayerReceivers table of the dataset. The column mappings are one-to-one by
            // identical name.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "EDIPayerReceivers";
            tableMapping.ColumnMappings.Add("PayerReceiverID", "PayerReceiverID");
            tableMapping.ColumnMappings.Add("PayerID", "PayerID");
            tableMapping.ColumnMappings.Add("ReceiverID", "ReceiverID");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // This is optimistic concurrency: a row is deleted only if all three columns still
            // hold their original values. Each column test has two branches. With IsNull_X = 1,
            // the branch matches a NULL column. Otherwise the equality branch applies, and since
            // the equality never holds for NULL, a null original can only match through the flag.
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [EDIPayerReceivers] WHERE (((:IsNull_PayerReceiverID = 1 AND [PayerRe" +
				"ceiverID] IS NULL) OR ([PayerReceiverID] = :Original_PayerReceiverID)) AND ((:I" +
				"sNull_PayerID = 1 AND [PayerID] IS NULL) OR ([PayerID] = :Original_PayerID)) AN" +
				"D ((:IsNull_ReceiverID = 1 AND [ReceiverID] IS NULL) OR ([ReceiverID] = :Origina" +
				"l_ReceiverID)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // The order of Add calls fixes the positions that the scalar Delete writes by index:
            // 0/1 for PayerReceiverID, 2/3 for PayerID, 4/5 for ReceiverID. Reordering these lines
            // would silently bind values to the wrong columns.
            this._adapter.DeleteCommand.Parameters.Add(CreateParameter("IsNull_PayerReceiverID", global::System.Data.DbType.Int32, 2147483647, "PayerReceiverID", global::System.Data.DataRowVersion.Original, true));
            this._adapter.DeleteCommand.Parameters.Add(CreateParameter("Original_PayerReceiverID", global::System.Data.DbType.Int32, 0, "PayerReceiverID", global::System.Data.DataRowVersion.Original, false));
            this._adapter.DeleteCommand.Parameters.Add(CreateParameter("IsNull_PayerID", global::System.Data.DbType.Int32, 2147483647, "PayerID", global::System.Data.DataRowVersion.Original, true));
            this._adapter.DeleteCommand.Parameters.Add(CreateParameter("Original_PayerID", null, 0, "PayerID", global::System.Data.DataRowVersion.Original, false));
            this._adapter.DeleteCommand.Parameters.Add(CreateParameter("IsNull_ReceiverID", global::System.Data.DbType.Int32, 2147483647, "ReceiverID", global::System.Data.DataRowVersion.Original, true));
            this._adapter.DeleteCommand.Parameters.Add(CreateParameter("Original_ReceiverID", global::System.Data.DbType.Int32, 0, "ReceiverID", global::System.Data.DataRowVersion.Original, false));
            this._adapter.InsertCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // Inserts all three columns explicitly, including PayerReceiverID, so the caller or
            // the row supplies the key value.
            this._adapter.InsertCommand.CommandText = "INSERT INTO [EDIPayerReceivers] ([PayerReceiverID], [PayerID], [ReceiverID]) VAL" +
				"UES (:PayerReceiverID, :PayerID, :ReceiverID)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // All three insert parameters take Current row values, so a row-based Update inserts
            // whatever the row holds at the time of the call. Positions 0, 1 and 2 are the ones
            // the scalar Insert writes.
            this._adapter.InsertCommand.Parameters.Add(CreateParameter("PayerReceiverID", global::System.Data.DbType.Int32, 0, "PayerReceiverID", global::System.Data.DataRowVersion.Current, false));
            this._adapter.InsertCommand.Parameters.Add(CreateParameter("PayerID", null, 0, "PayerID", global::System.Data.DataRowVersion.Current, false));
            this._adapter.InsertCommand.Parameters.Add(CreateParameter("ReceiverID", global::System.Data.DbType.Int32, 0, "ReceiverID", global::System.Data.DataRowVersion.Current, false));
            this._adapter.UpdateCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // SET writes the new values. WHERE uses the same original-value match as the delete,
            // so if another writer has changed the row since it was read, the statement affects
            // zero rows.
            this._adapter.UpdateCommand.CommandText = "UPDATE [EDIPayerReceivers] SET [PayerReceiverID] = :PayerReceiverID, [PayerID] =" +
				" :PayerID, [ReceiverID] = :ReceiverID WHERE (((:IsNull_PayerReceiverID = 1 AND" +
				" [PayerReceiverID] IS NULL) OR ([PayerReceiverID] = :Original_PayerReceiverID))" +
				" AND ((:IsNull_PayerID = 1 AND [PayerID] IS NULL) OR ([PayerID] = :Original_Paye" +
				"rID)) AND ((:IsNull_ReceiverID = 1 AND [ReceiverID] IS NULL) OR ([ReceiverID] =" +
				" :Original_ReceiverID)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Positions 0–2 are the new (Current) values and 3–8 are the original-value pairs in
            // the same order as the delete's. The scalar Update writes parameters by these
            // positions.
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("PayerReceiverID", global::System.Data.DbType.Int32, 0, "PayerReceiverID", global::System.Data.DataRowVersion.Current, false));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("PayerID", null, 0, "PayerID", global::System.Data.DataRowVersion.Current, false));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("ReceiverID", global::System.Data.DbType.Int32, 0, "ReceiverID", global::System.Data.DataRowVersion.Current, false));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("IsNull_PayerReceiverID", global::System.Data.DbType.Int32, 2147483647, "PayerReceiverID", global::System.Data.DataRowVersion.Original, true));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("Original_PayerReceiverID", global::System.Data.DbType.Int32, 0, "PayerReceiverID", global::System.Data.DataRowVersion.Original, false));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("IsNull_PayerID", global::System.Data.DbType.Int32, 2147483647, "PayerID", global::System.Data.DataRowVersion.Original, true));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("Original_PayerID", null, 0, "PayerID", global::System.Data.DataRowVersion.Original, false));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("IsNull_ReceiverID", global::System.Data.DbType.Int32, 2147483647, "ReceiverID", global::System.Data.DataRowVersion.Original, true));
            this._adapter.UpdateCommand.Parameters.Add(CreateParameter("Original_ReceiverID", global::System.Data.DbType.Int32, 0, "ReceiverID", global::System.Data.DataRowVersion.Original, false));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::Advantage.Data.Provider.AdsConnection();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // Holds one command, and index 0 is the only one Fill and GetData use.
            this._commandCollection = new global::Advantage.Data.Provider.AdsCommand[1];
            this._commandCollection[0] = new global::Advantage.Data.Provider.AdsCommand();
            // Reading Connection here may create the connection. That connection is the one the
            // adapter's commands share too.
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT     PayerReceiverID, PayerID, ReceiverID\r\nFROM         EDIPayerReceivers";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(QuaderoPayersDataSet.EDIPayerReceiversDataTable dataTable) {
            // SelectCommand is assigned on every call, not only once, so a select command set
            // elsewhere on the adapter does not stay in effect.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill false, loaded rows are merged into the existing rows of the
            // table instead of replacing them.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The adapter reports a row count from its Fill, and that count is returned unchanged
            // to the caller.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual QuaderoPayersDataSet.EDIPayerReceiversDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // Always returns a new table, so the ClearBeforeFill setting does not apply here.
            QuaderoPayersDataSet.EDIPayerReceiversDataTable dataTable = new QuaderoPayersDataSet.EDIPayerReceiversDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet.EDIPayerReceiversDataTable dataTable) {
            // The adapter sends each Added, Modified and Deleted row through the insert, update or
            // delete command built in InitAdapter. It returns the number of rows affected.
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet dataSet) {
            // This table name must match the DataSetTable in the adapter's mapping; otherwise rows
            // for this table would not be found in the dataset.
            return this.Adapter.Update(dataSet, "EDIPayerReceivers");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // The single row is wrapped in an array so it goes through the same path as the array
            // overload.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int? Original_PayerReceiverID, string Original_PayerID, int? Original_ReceiverID) {
            // The parameters are paired. For a value, the flag is 0 and the value is bound. For
            // null, the flag is 1 and DBNull is bound. For example, Delete(5, null, 7) binds
            // 0,5,1,DBNull,0,7, which deletes rows where PayerReceiverID = 5, PayerID IS NULL and
            // ReceiverID = 7.
            if ((Original_PayerReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_PayerReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            // PayerID is taken as a string. Because its parameter has no DbType set, the provider
            // decides how the string value is converted for the column.
            if ((Original_PayerID == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((string)(Original_PayerID));
            }
            if ((Original_ReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((int)(Original_ReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // The state is captured before opening, so the finally block can restore it: a
            // connection the caller already opened stays open after the call.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // The Open flag is tested with a bitwise AND, so any state that includes Open counts
            // as already open and is not opened again.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The return value is the count of rows deleted. Zero means no row still held all
                // three original values.
                returnValue = ((int)(this.Adapter.DeleteCommand.ExecuteNonQuery()));
            }
            finally {
                // The connection is closed only if it was Closed before this call. This runs even
                // if ExecuteNonQuery throws, so a failed delete doesn't leave a connection open
                // that this method opened.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int? PayerReceiverID, string PayerID, int? ReceiverID) {
            // A null key is bound as DBNull. Whether the database accepts a NULL PayerReceiverID
            // depends on the table definition, not this code.
            if ((PayerReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(PayerReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            // A null PayerID string is bound as DBNull rather than as an empty string.
            if ((PayerID == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(PayerID));
            }
            if ((ReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((int)(ReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            // The state is captured the same way as in Delete, so the connection ends up Closed
            // only if it started Closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The return value is the count of rows inserted.
                returnValue = ((int)(this.Adapter.InsertCommand.ExecuteNonQuery()));
            }
            finally {
                // The finally block preserves the caller's connection state even when the insert
                // fails.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int? PayerReceiverID, string PayerID, int? ReceiverID, int? Original_PayerReceiverID, string Original_PayerID, int? Original_ReceiverID) {
            // Parameters 0–2 receive the new values; a null becomes DBNull, which sets that column
            // to NULL.
            if ((PayerReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(PayerReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            if ((PayerID == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(PayerID));
            }
            if ((ReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((int)(ReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            // Parameters 3–8 mirror Delete's flag/value pairs. For example,
            // Original_PayerReceiverID = 5 binds flag 0 and value 5, while a null original binds
            // flag 1 and DBNull so the WHERE matches only a NULL column.
            if ((Original_PayerReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((int)(Original_PayerReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            // A null Original_PayerID makes the row match only when its PayerID is NULL; an empty
            // string would instead be compared for equality.
            if ((Original_PayerID == null)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((string)(Original_PayerID));
            }
            if ((Original_ReceiverID.HasValue == true)) {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(0));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((int)(Original_ReceiverID.Value));
            }
            else {
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(1));
                ((global::System.Data.IDataParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // The state is captured before opening, so a connection the caller opened stays open
            // afterwards.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The return value is the count of rows updated. Zero means the original values no
                // longer matched any row.
                returnValue = ((int)(this.Adapter.UpdateCommand.ExecuteNonQuery()));
            }
            finally {
                // The connection is closed only if this method opened it from Closed, and this
                // holds even when the update throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
