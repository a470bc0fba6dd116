#pragma warning disable 1591

namespace BelriBex.PayerManagement.DataSets.QuaderoPayersDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class EDIPayerDetailsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Null until Adapter is first read; InitAdapter then gives it the table mapping and the
        /// insert, update and delete commands, while its SelectCommand is set anew on each Fill or
        /// GetData call from CommandCollection.
        /// </summary>
        private global::Advantage.Data.Provider.AdsDataAdapter _adapter;
        
        /// <summary>
        /// The one connection every command here uses; null until Connection is first read (which
        /// builds it from settings) or set.
        /// </summary>
        private global::Advantage.Data.Provider.AdsConnection _connection;
        
        /// <summary>
        /// Query commands for this table; InitCommandCollection puts a single SELECT at index 0,
        /// the index Fill and GetData use.
        /// </summary>
        private global::Advantage.Data.Provider.AdsCommand[] _commandCollection;
        
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public EDIPayerDetailsTableAdapter() {
            // Defaults to true so Fill replaces the table's contents instead of adding to them; a
            // caller that wants to accumulate results sets it to false after construction.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private global::Advantage.Data.Provider.AdsDataAdapter Adapter {
            get {
                // The first read builds the adapter and its three commands. InitAdapter reads
                // Connection itself, which creates the connection if none exists, so callers never
                // have to set Connection before using the adapter.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal global::Advantage.Data.Provider.AdsConnection Connection {
            get {
                // Reading without having set a connection builds a default one; a later set
                // replaces it on every command.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
			set {
                // The field is assigned before Adapter is touched: if the adapter does not exist
                // yet, reading Adapter runs InitAdapter, which reads Connection and so already
                // binds the new commands to this value instead of creating a default connection.
                this._connection = value;
                // Each command keeps its own Connection reference, so each one is rebound here;
                // otherwise it would go on using the old connection. The null checks cover
                // commands the adapter does not have.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds the SELECT if needed, so it also gets the new
                // connection. The adapter's SelectCommand is not set here because Fill and GetData
                // assign CommandCollection[0] to it on every call.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        protected global::Advantage.Data.Provider.AdsCommand[] CommandCollection {
            get {
                // Built on first read; the array has exactly one entry.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                // Read only by Fill, on its next call; GetData always fills a new, empty table and
                // never consults it.
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::Advantage.Data.Provider.AdsDataAdapter();
            // Maps the adapter's default result name "Table" to the typed EDIPayerDetails table
            // and each of the five result columns to the column of the same name, so loaded values
            // land in the typed columns.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "EDIPayerDetails";
            tableMapping.ColumnMappings.Add("PayerDetailID", "PayerDetailID");
            tableMapping.ColumnMappings.Add("PayerReceiverID", "PayerReceiverID");
            tableMapping.ColumnMappings.Add("ServiceID", "ServiceID");
            tableMapping.ColumnMappings.Add("PayerTypeID", "PayerTypeID");
            tableMapping.ColumnMappings.Add("Desc", "Desc");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Optimistic delete: a row is removed only if all five columns still hold their
            // original values. Each column gets a pair, an IsNull flag and the original value;
            // "(flag = 1 AND col IS NULL) OR col = original" lets a NULL original match a NULL
            // column, which "col = NULL" alone never does. Desc is bracketed because DESC is an
            // SQL keyword. The Delete method sets these parameters by index 0 to 9, so the order
            // of the Add calls below must stay as is: flag then value, column by column.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM [EDIPayerDetails] WHERE (((:IsNull_PayerDetailID = 1 AND [PayerDetailID] IS NULL) OR ([PayerDetailID] = :Original_PayerDetailID)) AND ((:IsNull_PayerReceiverID = 1 AND [PayerReceiverID] IS NULL) OR ([PayerReceiverID] = :Original_PayerReceiverID)) AND ((:IsNull_ServiceID = 1 AND [ServiceID] IS NULL) OR ([ServiceID] = :Original_ServiceID)) AND ((:IsNull_PayerTypeID = 1 AND [PayerTypeID] IS NULL) OR ([PayerTypeID] = :Original_PayerTypeID)) AND ((:IsNull_Desc = 1 AND [Desc] IS NULL) OR ([Desc] = :Original_Desc)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::Advantage.Data.Provider.AdsParameter param = new global::Advantage.Data.Provider.AdsParameter();
            // With SourceColumnNullMapping true, the adapter's row-based Update gives this
            // parameter 1 when the row's original PayerDetailID is null and 0 otherwise, instead
            // of copying the column value.
            param.ParameterName = "IsNull_PayerDetailID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "PayerDetailID";
            // Original makes the adapter read the value the row had when it was loaded or last
            // accepted, not the edited value, so the WHERE clause looks for the row as it is
            // stored.
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            // Carries the original value itself; when it is null, "[PayerDetailID] = NULL" is
            // never true and the match comes only from the IsNull branch.
            param.ParameterName = "Original_PayerDetailID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerDetailID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_PayerReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "PayerReceiverID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_PayerReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerReceiverID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            // Same flag and value pattern for ServiceID, parameters 4 and 5 of the delete.
            param.ParameterName = "IsNull_ServiceID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "ServiceID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ServiceID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ServiceID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_PayerTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "PayerTypeID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_PayerTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerTypeID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            // Worked case for Desc: a row loaded with Desc NULL gives flag 1 and value NULL, so
            // its clause reduces to "[Desc] IS NULL"; a row loaded with Desc "A" gives flag 0 and
            // value "A", so it reduces to "[Desc] = 'A'".
            param.ParameterName = "IsNull_Desc";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "Desc";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_Desc";
            param.Size = 0;
            param.SourceColumn = "Desc";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // Writes all five columns, PayerDetailID included, so the key value is whatever the
            // row or the caller supplies. Its parameters carry no SourceVersion, so they take the
            // row's current values; Insert sets them by index 0 to 4.
            this._adapter.InsertCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [EDIPayerDetails] ([PayerDetailID], [PayerReceiverID], [ServiceID], [PayerTypeID], [Desc]) VALUES (:PayerDetailID, :PayerReceiverID, :ServiceID, :PayerTypeID, :Desc)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "PayerDetailID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerDetailID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "PayerReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerReceiverID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ServiceID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ServiceID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "PayerTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerTypeID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Desc";
            param.Size = 0;
            param.SourceColumn = "Desc";
            this._adapter.InsertCommand.Parameters.Add(param);
            // SET writes the five current values from parameters 0 to 4, and WHERE repeats the
            // delete's concurrency test on the originals in parameters 5 to 14. Because WHERE uses
            // originals, a row whose PayerDetailID was edited is still found and its key changed.
            this._adapter.UpdateCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [EDIPayerDetails] SET [PayerDetailID] = :PayerDetailID, [PayerReceiverID] = :PayerReceiverID, [ServiceID] = :ServiceID, [PayerTypeID] = :PayerTypeID, [Desc] = :Desc WHERE (((:IsNull_PayerDetailID = 1 AND [PayerDetailID] IS NULL) OR ([PayerDetailID] = :Original_PayerDetailID)) AND ((:IsNull_PayerReceiverID = 1 AND [PayerReceiverID] IS NULL) OR ([PayerReceiverID] = :Original_PayerReceiverID)) AND ((:IsNull_ServiceID = 1 AND [ServiceID] IS NULL) OR ([ServiceID] = :Original_ServiceID)) AND ((:IsNull_PayerTypeID = 1 AND [PayerTypeID] IS NULL) OR ([PayerTypeID] = :Original_PayerTypeID)) AND ((:IsNull_Desc = 1 AND [Desc] IS NULL) OR ([Desc] = :Original_Desc)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // The new values come first, at indices 0 to 4, the indices the ten-argument Update
            // uses for them.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "PayerDetailID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerDetailID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "PayerReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerReceiverID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ServiceID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ServiceID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "PayerTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerTypeID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Desc";
            param.Size = 0;
            param.SourceColumn = "Desc";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // From here on come the original-value pairs for WHERE, flag then value per column,
            // starting at index 5; their order must match the indices in the ten-argument Update.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_PayerDetailID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "PayerDetailID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_PayerDetailID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerDetailID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_PayerReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "PayerReceiverID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_PayerReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerReceiverID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ServiceID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "ServiceID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ServiceID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ServiceID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_PayerTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "PayerTypeID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_PayerTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "PayerTypeID";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_Desc";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 2147483647;
            param.SourceColumn = "Desc";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_Desc";
            param.Size = 0;
            param.SourceColumn = "Desc";
            param.SourceVersion = System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private void InitConnection() {
            this._connection = new global::Advantage.Data.Provider.AdsConnection();
            // The connection string comes from the QUADERO_CNXN setting. The connection is opened
            // only when a command runs.
            this._connection.ConnectionString = global::BelriBex.PayerManagement.Properties.Settings.Default.QUADERO_CNXN;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private void InitCommandCollection() {
            // Only one query is defined, so index 0 is the only valid entry.
            this._commandCollection = new global::Advantage.Data.Provider.AdsCommand[1];
            this._commandCollection[0] = new global::Advantage.Data.Provider.AdsCommand();
            this._commandCollection[0].Connection = this.Connection;
            // No WHERE clause, so every row of EDIPayerDetails is read. The mapping works by
            // column name, so the column order here does not matter to it.
            this._commandCollection[0].CommandText = "SELECT     PayerDetailID, PayerReceiverID, ServiceID, PayerTypeID, [Desc]" +
                "\r\nFROM         EDIPayerDetails";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(QuaderoPayersDataSet.EDIPayerDetailsDataTable dataTable) {
            // Assigned on each call rather than in InitAdapter; this is how the lazily built
            // SELECT becomes the adapter's select command.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // When ClearBeforeFill is false, loaded rows are added to those already present; if
            // the table has a primary key, rows with a matching key are refreshed instead of added
            // twice.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The data adapter opens the connection if it is closed and closes it again
            // afterwards; the result is the number of rows added or refreshed.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual QuaderoPayersDataSet.EDIPayerDetailsDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A new table on every call, so earlier results and ClearBeforeFill play no part; the
            // row count from Fill is not returned.
            QuaderoPayersDataSet.EDIPayerDetailsDataTable dataTable = new QuaderoPayersDataSet.EDIPayerDetailsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet.EDIPayerDetailsDataTable dataTable) {
            // The adapter looks at each row's RowState: Added rows run the insert, Modified rows
            // the update, Deleted rows the delete, and Unchanged rows are skipped. It returns the
            // total rows affected; an update or delete that affects zero rows raises a
            // DBConcurrencyException unless ContinueUpdateOnError is set, and each row written
            // successfully has its changes accepted, so its current values become its originals.
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet dataSet) {
            // Only the EDIPayerDetails table of the given data set is written; other tables in it
            // are untouched.
            return this.Adapter.Update(dataSet, "EDIPayerDetails");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // Wraps the single row in a one-element array so the adapter's row-array overload
            // applies.
            return this.Adapter.Update(new global::System.Data.DataRow[1] { dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Only the given rows are written, so a caller can save part of a table; the same
            // RowState rules apply as for the whole-table overload.
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(global::System.Nullable<int> Original_PayerDetailID, global::System.Nullable<int> Original_PayerReceiverID, global::System.Nullable<int> Original_ServiceID, global::System.Nullable<int> Original_PayerTypeID, string Original_Desc) {
            // For each nullable original, a value gives flag 0 plus the value, and null gives flag
            // 1 plus DBNull. Example: Delete(7, null, 3, 2, "X") sets parameters 0 to 9 to 0, 7,
            // 1, DBNull, 0, 3, 0, 2, 0, "X", and so deletes only rows with PayerDetailID 7,
            // PayerReceiverID NULL, ServiceID 3, PayerTypeID 2 and Desc "X".
            if ((Original_PayerDetailID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_PayerDetailID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            if ((Original_PayerReceiverID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((int)(Original_PayerReceiverID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            if ((Original_ServiceID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((int)(Original_ServiceID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((Original_PayerTypeID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((int)(Original_PayerTypeID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // For the string the test is on null rather than HasValue, and the branches come in
            // the other order, but the outcome is the same: null gives flag 1 and DBNull, anything
            // else flag 0 and the string.
            if ((Original_Desc == null)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((object)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((string)(Original_Desc));
            }
            // The state is captured before opening so the finally block can restore it: a
            // connection opened here is closed here, while one the caller opened stays open for
            // the caller's further work.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with "&"; for example
            // Open combined with Executing still counts as open and is not reopened.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                // Returns the number of rows deleted; 0 means no row matched every original value.
                // Unlike the adapter path, no exception is raised for that here.
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                // Inside finally so the connection is closed even when ExecuteNonQuery throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> PayerDetailID, global::System.Nullable<int> PayerReceiverID, global::System.Nullable<int> ServiceID, global::System.Nullable<int> PayerTypeID, string Desc) {
            // Each null argument is sent as DBNull.Value so the column is stored as NULL; values
            // go to parameters 0 to 4 in the order of the INSERT column list.
            if ((PayerDetailID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(PayerDetailID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            if ((PayerReceiverID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((int)(PayerReceiverID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            if ((ServiceID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((int)(ServiceID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            if ((PayerTypeID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((int)(PayerTypeID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            // Desc follows the same rule: null becomes NULL and any string is stored as given.
            if ((Desc == null)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(Desc));
            }
            // The same open-if-needed and close-only-if-closed-before handling as in Delete, here
            // on the insert command's connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                // Returns the number of rows inserted.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(global::System.Nullable<int> PayerDetailID, global::System.Nullable<int> PayerReceiverID, global::System.Nullable<int> ServiceID, global::System.Nullable<int> PayerTypeID, string Desc, global::System.Nullable<int> Original_PayerDetailID, global::System.Nullable<int> Original_PayerReceiverID, global::System.Nullable<int> Original_ServiceID, global::System.Nullable<int> Original_PayerTypeID, string Original_Desc) {
            // New values fill parameters 0 to 4 and originals fill 5 to 14. Example: Update(7, 1,
            // 3, 2, "New", 7, 1, 3, 2, "Old") changes Desc only if the row still has Desc "Old"
            // and the other four originals; it returns 1 when one row matched and 0 when the row
            // was changed or removed since it was read.
            if ((PayerDetailID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(PayerDetailID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            if ((PayerReceiverID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(PayerReceiverID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            if ((ServiceID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((int)(ServiceID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            if ((PayerTypeID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((int)(PayerTypeID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            if ((Desc == null)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(Desc));
            }
            // Original-value pairs work as in Delete, only shifted by five indices: flag 1 and
            // DBNull for null, flag 0 and the value otherwise.
            if ((Original_PayerDetailID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((int)(Original_PayerDetailID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((Original_PayerReceiverID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((int)(Original_PayerReceiverID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((Original_ServiceID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((int)(Original_ServiceID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((Original_PayerTypeID.HasValue == true)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((int)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((int)(Original_PayerTypeID.Value));
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            // Original Desc takes the last pair, 13 and 14; null makes the clause require a NULL
            // Desc.
            if ((Original_Desc == null)) {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(1));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(0));
                ((global::Advantage.Data.Provider.AdsParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((string)(Original_Desc));
            }
            // The same connection handling as in Delete and Insert: opened only if needed and
            // closed afterwards only if it was closed before.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // Returns the number of rows updated; several rows can match if the table holds
                // duplicates of all five original values, since every one of them is updated.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
