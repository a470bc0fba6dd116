/*
 * Reads and writes rows of the EDIReceivers table through the Ads data provider, moving them to
 * and from the typed EDIReceiversDataTable. The adapter, the connection and the query command are
 * each built lazily on first access, and all commands share one connection, so assigning
 * Connection repoints every command at once. Fill and GetData run the SELECT, and the Update
 * overloads that take a table, data set or rows send changed rows through the adapter's INSERT,
 * UPDATE and DELETE commands. Insert, Update and Delete with column arguments fill those same
 * commands' parameters by position and run them directly. Updates and deletes match a row only if
 * every column still equals its original value.
 */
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class EDIReceiversTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Created once by InitAdapter through the Adapter property. It holds the table mapping and
        /// the INSERT, UPDATE and DELETE commands, while its SelectCommand is assigned anew by Fill
        /// and GetData on every call.
        /// </summary>
        private global::Advantage.Data.Provider.AdsDataAdapter _adapter;

        /// <summary>
        /// The one connection shared by all commands of this adapter. Read it through Connection,
        /// which creates it on first use; assigning through Connection also repoints the commands
        /// that already exist.
        /// </summary>
        private global::Advantage.Data.Provider.AdsConnection _connection;

        /// <summary>
        /// Query commands that Fill and GetData install as the adapter's SelectCommand; index 0 is
        /// the unfiltered SELECT. Built on the first read of CommandCollection.
        /// </summary>
        private global::Advantage.Data.Provider.AdsCommand[] _commandCollection;

        /// <summary>
        /// Decides whether Fill empties the target table before loading. The constructor sets it to
        /// true; GetData ignores it because it always fills a fresh table.
        /// </summary>
        private bool _clearBeforeFill;

        /// <summary>
        /// Only the fill flag is set when the adapter is constructed; no connection, adapter or
        /// command exists until a member first needs one, so constructing the adapter does no
        /// database work.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EDIReceiversTableAdapter() {
            this.ClearBeforeFill = true;
        }

        /// <summary>
        /// Every member reaches the data adapter through this property, so the first read anywhere
        /// runs InitAdapter, which in turn reads Connection and may create the connection too. The
        /// null check keeps InitAdapter from running twice.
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
        /// The getter creates the default connection on first read, so it always yields a
        /// connection object. The setter stores the new connection and then repoints the insert,
        /// delete and update commands and every query command, keeping all of them on the same
        /// connection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::Advantage.Data.Provider.AdsConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before Adapter and CommandCollection are read: if either is
                // still unbuilt, its lazy initializer reads Connection and so picks up this new
                // value instead of creating a default connection.
                this._connection = value;
                // SelectCommand is not set here; it is only ever one of the CommandCollection
                // entries, which the loop below repoints.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Walks every query command so that a later Fill or GetData, which installs one of
                // these as SelectCommand, runs on the new connection; null slots are skipped.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::Advantage.Data.Provider.AdsCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }

        /// <summary>
        /// Lazily built array of query commands; protected, so a derived adapter can reach the same
        /// commands that Fill and GetData use.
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
        /// When true, Fill calls Clear on the target table first, so afterwards it holds only the
        /// rows the query returned; when false, fetched rows are loaded on top of whatever the
        /// table already contains.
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
        /// Builds the data adapter once: a table mapping, then DELETE, INSERT and UPDATE commands,
        /// each bound to Connection. The order in which parameters are added to each command is
        /// relied on by index in Delete, Insert and the long Update overload, so reordering or
        /// adding parameters here means changing the indexes there as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // A new adapter object replaces the field, so this must run only once; the null check
            // in the Adapter property ensures that.
            this._adapter = new global::Advantage.Data.Provider.AdsDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // The adapter names an unnamed result set "Table" by default; mapping that name to
            // "EDIReceivers" sends fetched rows to the typed table with that name and lets Update
            // find it again.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "EDIReceivers";
            // Each of the eight columns maps to a column of the same name; the list matches the
            // SELECT, INSERT and UPDATE column lists, so a new column has to be added to all of
            // them.
            tableMapping.ColumnMappings.Add("ReceiverID", "ReceiverID");
            tableMapping.ColumnMappings.Add("Description", "Description");
            tableMapping.ColumnMappings.Add("ServerURL", "ServerURL");
            tableMapping.ColumnMappings.Add("CertificateFile", "CertificateFile");
            tableMapping.ColumnMappings.Add("LoginUsername", "LoginUsername");
            tableMapping.ColumnMappings.Add("LoginPassword", "LoginPassword");
            tableMapping.ColumnMappings.Add("ReceiverCode", "ReceiverCode");
            tableMapping.ColumnMappings.Add("IsProduction", "IsProduction");
            this._adapter.TableMappings.Add(tableMapping);
            // Reading Connection here creates the connection if it does not exist yet; all three
            // commands receive the same object, which the Connection setter later replaces on all
            // of them together.
            this._adapter.DeleteCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Optimistic concurrency: a row is deleted only if each of its eight columns still
            // equals the value the row had when it was read. Each column gets two tests because
            // NULL = NULL is not true in SQL: the IsNull flag is 1 when the original was null,
            // matching only NULL columns, and otherwise the equality test must hold. If anyone
            // changed any column in between, no row matches and zero rows are affected.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM [EDIReceivers] WHERE (((:IsNull_ReceiverID = 1 AND [ReceiverID] IS NULL) OR ([ReceiverID] = :Original_ReceiverID)) AND ((:IsNull_Description = 1 AND [Description] IS NULL) OR ([Description] = :Original_Description)) AND ((:IsNull_ServerURL = 1 AND [ServerURL] IS NULL) OR ([ServerURL] = :Original_ServerURL)) AND ((:IsNull_CertificateFile = 1 AND [CertificateFile] IS NULL) OR ([CertificateFile] = :Original_CertificateFile)) AND ((:IsNull_LoginUsername = 1 AND [LoginUsername] IS NULL) OR ([LoginUsername] = :Original_LoginUsername)) AND ((:IsNull_LoginPassword = 1 AND [LoginPassword] IS NULL) OR ([LoginPassword] = :Original_LoginPassword)) AND ((:IsNull_ReceiverCode = 1 AND [ReceiverCode] IS NULL) OR ([ReceiverCode] = :Original_ReceiverCode)) AND ((:IsNull_IsProduction = 1 AND [IsProduction] IS NULL) OR ([IsProduction] = :Original_IsProduction)))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // IsNull parameters come first in each pair. With SourceColumnNullMapping set,
            // DataAdapter.Update writes 1 to this parameter when the row's original value is null
            // and 0 otherwise, instead of the column value itself, which is why the flag is typed
            // Int32 whatever the column's own type is.
            global::Advantage.Data.Provider.AdsParameter param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "ReceiverID";
            // Original makes the adapter read the value the row had when loaded or last accepted,
            // not the edited value, so the WHERE clause finds the row as it is still stored in the
            // database.
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // Holds the value for the equality branch; when the original is null it is DBNull,
            // that branch can never be true, and the IsNull branch alone decides.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ReceiverID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_Description";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "Description";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // String columns such as Description get no DbType here, so their parameter type is
            // left at the parameter's default.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_Description";
            param.Size = 0;
            param.SourceColumn = "Description";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ServerURL";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "ServerURL";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ServerURL";
            param.Size = 0;
            param.SourceColumn = "ServerURL";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // The same flag-and-value pair repeats for every column in table order, giving sixteen
            // DELETE parameters: for column k, from ReceiverID at k = 0 to IsProduction at k = 7,
            // the flag sits at index 2k and the original value at 2k + 1.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_CertificateFile";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "CertificateFile";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_CertificateFile";
            param.Size = 0;
            param.SourceColumn = "CertificateFile";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_LoginUsername";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "LoginUsername";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_LoginUsername";
            param.Size = 0;
            param.SourceColumn = "LoginUsername";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_LoginPassword";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "LoginPassword";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_LoginPassword";
            param.Size = 0;
            param.SourceColumn = "LoginPassword";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ReceiverCode";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "ReceiverCode";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ReceiverCode";
            param.Size = 0;
            param.SourceColumn = "ReceiverCode";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            // IsProduction is compared as Int32, matching the int? type the direct Insert, Update
            // and Delete methods take for it.
            param.ParameterName = "IsNull_IsProduction";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "IsProduction";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_IsProduction";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "IsProduction";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            // Inserts all eight columns, including ReceiverID, so the key value is taken from the
            // row or argument rather than left to the database. Parameters 0 to 7 follow the
            // column list order, which the Insert method relies on.
            this._adapter.InsertCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [EDIReceivers] ([ReceiverID], [Description], [ServerURL], [CertificateF" +
                "ile], [LoginUsername], [LoginPassword], [ReceiverCode], [IsProduction]) VALUES (:Re" +
                "ceiverID, :Description, :ServerURL, :CertificateFile, :LoginUsername, :LoginPassw" +
                "ord, :ReceiverCode, :IsProduction)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Insert parameters set no SourceVersion, so the adapter reads each row's current
            // value, which for an added row is the only version it has.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ReceiverID";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Description";
            param.Size = 0;
            param.SourceColumn = "Description";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ServerURL";
            param.Size = 0;
            param.SourceColumn = "ServerURL";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "CertificateFile";
            param.Size = 0;
            param.SourceColumn = "CertificateFile";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "LoginUsername";
            param.Size = 0;
            param.SourceColumn = "LoginUsername";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "LoginPassword";
            param.Size = 0;
            param.SourceColumn = "LoginPassword";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ReceiverCode";
            param.Size = 0;
            param.SourceColumn = "ReceiverCode";
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsProduction";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "IsProduction";
            this._adapter.InsertCommand.Parameters.Add(param);
            // Writes the current values of all eight columns, but only into a row whose every
            // column still equals its original value, using the same WHERE clause as the DELETE.
            // Its parameters are the eight new values at indexes 0 to 7 followed by the sixteen
            // flag-and-value pairs at 8 to 23.
            this._adapter.UpdateCommand = new global::Advantage.Data.Provider.AdsCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // Because ReceiverID is in the SET list, changing a row's ReceiverID in the DataTable
            // changes the stored key too; the WHERE clause still locates the row by its original
            // ReceiverID.
            this._adapter.UpdateCommand.CommandText = @"UPDATE [EDIReceivers] SET [ReceiverID] = :ReceiverID, [Description] = :Description, [ServerURL] = :ServerURL, [CertificateFile] = :CertificateFile, [LoginUsername] = :LoginUsername, [LoginPassword] = :LoginPassword, [ReceiverCode] = :ReceiverCode, [IsProduction] = :IsProduction WHERE (((:IsNull_ReceiverID = 1 AND [ReceiverID] IS NULL) OR ([ReceiverID] = :Original_ReceiverID)) AND ((:IsNull_Description = 1 AND [Description] IS NULL) OR ([Description] = :Original_Description)) AND ((:IsNull_ServerURL = 1 AND [ServerURL] IS NULL) OR ([ServerURL] = :Original_ServerURL)) AND ((:IsNull_CertificateFile = 1 AND [CertificateFile] IS NULL) OR ([CertificateFile] = :Original_CertificateFile)) AND ((:IsNull_LoginUsername = 1 AND [LoginUsername] IS NULL) OR ([LoginUsername] = :Original_LoginUsername)) AND ((:IsNull_LoginPassword = 1 AND [LoginPassword] IS NULL) OR ([LoginPassword] = :Original_LoginPassword)) AND ((:IsNull_ReceiverCode = 1 AND [ReceiverCode] IS NULL) OR ([ReceiverCode] = :Original_ReceiverCode)) AND ((:IsNull_IsProduction = 1 AND [IsProduction] IS NULL) OR ([IsProduction] = :Original_IsProduction)))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // New-value parameters come first, in the same order as the SET list; the direct
            // Update method addresses them as indexes 0 through 7.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ReceiverID";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Description";
            param.Size = 0;
            param.SourceColumn = "Description";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ServerURL";
            param.Size = 0;
            param.SourceColumn = "ServerURL";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "CertificateFile";
            param.Size = 0;
            param.SourceColumn = "CertificateFile";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "LoginUsername";
            param.Size = 0;
            param.SourceColumn = "LoginUsername";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "LoginPassword";
            param.Size = 0;
            param.SourceColumn = "LoginPassword";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "ReceiverCode";
            param.Size = 0;
            param.SourceColumn = "ReceiverCode";
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsProduction";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "IsProduction";
            this._adapter.UpdateCommand.Parameters.Add(param);
            // From here the concurrency pairs follow exactly as in the DELETE command, shifted by
            // eight: for column k the IsNull flag sits at 8 + 2k and the original value at 9 + 2k,
            // so IsProduction ends at 22 and 23.
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "ReceiverID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ReceiverID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "ReceiverID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_Description";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "Description";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_Description";
            param.Size = 0;
            param.SourceColumn = "Description";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ServerURL";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "ServerURL";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ServerURL";
            param.Size = 0;
            param.SourceColumn = "ServerURL";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_CertificateFile";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "CertificateFile";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_CertificateFile";
            param.Size = 0;
            param.SourceColumn = "CertificateFile";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_LoginUsername";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "LoginUsername";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_LoginUsername";
            param.Size = 0;
            param.SourceColumn = "LoginUsername";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_LoginPassword";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "LoginPassword";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_LoginPassword";
            param.Size = 0;
            param.SourceColumn = "LoginPassword";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_ReceiverCode";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "ReceiverCode";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_ReceiverCode";
            param.Size = 0;
            param.SourceColumn = "ReceiverCode";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "IsNull_IsProduction";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = int.MaxValue;
            param.SourceColumn = "IsProduction";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            param.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::Advantage.Data.Provider.AdsParameter();
            param.ParameterName = "Original_IsProduction";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 0;
            param.SourceColumn = "IsProduction";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }

        /// <summary>
        /// Runs only from the Connection getter when no connection exists, which happens on the
        /// first access from InitAdapter, InitCommandCollection or any caller of Connection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::Advantage.Data.Provider.AdsConnection();
            // The connection string comes from the QUADERO_CNXN application setting. The
            // connection is only configured here and is opened by the methods that run commands.
            this._connection.ConnectionString = global::BelriBex.PayerManagement.Properties.Settings.Default.QUADERO_CNXN;
        }

        /// <summary>
        /// Creates the single query command, bound to Connection and so creating the connection if
        /// needed. The array length of 1 means CommandCollection has only index 0, which both Fill
        /// and GetData use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            this._commandCollection = new global::Advantage.Data.Provider.AdsCommand[1];
            this._commandCollection[0] = new global::Advantage.Data.Provider.AdsCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Column order matches the table mapping; with no WHERE or ORDER BY, every row of the
            // table is read, in whatever order the database returns them.
            this._commandCollection[0].CommandText = @"SELECT     ReceiverID, Description, ServerURL, CertificateFile, LoginUsername, LoginPassword, ReceiverCode, IsProduction
FROM         EDIReceivers";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }

        /// <summary>
        /// Loads every EDIReceivers row into the caller's table and returns the number of rows the
        /// adapter added or refreshed. The data adapter opens the connection for the fill if it is
        /// closed and closes it again afterwards, so the caller need not open it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(QuaderoPayersDataSet.EDIReceiversDataTable dataTable) {
            // SelectCommand is reassigned on every call rather than once in InitAdapter, so Fill
            // always runs the query at index 0 whatever SelectCommand held before.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill true, rows removed from the database also disappear from the
            // table; with it false, existing rows stay, and fetched rows are added, or merged into
            // matching rows where the table has a primary key.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The count comes straight from the adapter; 0 means the query returned no rows.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

        /// <summary>
        /// Runs the same query as Fill but into a new EDIReceiversDataTable that it returns;
        /// ClearBeforeFill plays no part because the table starts empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual QuaderoPayersDataSet.EDIReceiversDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            QuaderoPayersDataSet.EDIReceiversDataTable dataTable = new QuaderoPayersDataSet.EDIReceiversDataTable();
            // The row count returned by Fill is dropped; the returned table's Rows.Count gives the
            // same information.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Sends each added, modified or deleted row of the table to the database through the
        /// INSERT, UPDATE or DELETE command, reading parameters from the row as set up in
        /// InitAdapter. Under DataAdapter rules, an UPDATE or DELETE that affects no row, because
        /// the originals no longer match, raises a DBConcurrencyException, and rows sent
        /// successfully have their changes accepted. Returns the number of rows successfully
        /// updated.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet.EDIReceiversDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Passes only the EDIReceivers table name, so other tables in the data set are not sent;
        /// the returned count covers that table's rows alone.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(QuaderoPayersDataSet dataSet) {
            return this.Adapter.Update(dataSet, "EDIReceivers");
        }
        
        /// <summary>
        /// Wraps one row in an array and sends it like the array overload; the row's RowState picks
        /// the command, and an unchanged row sends nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Sends the given rows through the adapter in array order; each row's RowState chooses
        /// INSERT, UPDATE or DELETE, and the result counts the rows successfully updated.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes by value rather than through a DataTable: the arguments are the row's original
        /// column values, and a row is removed only if all eight match. A null argument makes that
        /// column match only NULL in the database, not any value. Returns the number of rows
        /// deleted; unlike DataAdapter.Update, no matching row simply gives 0 and raises no
        /// exception.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(global::System.Nullable<int> Original_ReceiverID, string Original_Description, string Original_ServerURL, string Original_CertificateFile, string Original_LoginUsername, string Original_LoginPassword, string Original_ReceiverCode, global::System.Nullable<int> Original_IsProduction) {
            // Each argument fills its flag-and-value pair by index: a value sets the flag to 0 and
            // passes the value, and null sets the flag to 1 and passes DBNull. Example:
            // Original_ReceiverID = 5 sets parameter 0 to 0 and parameter 1 to 5, so the first
            // clause reduces to ReceiverID = 5.
            if ((Original_ReceiverID.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(Original_ReceiverID.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            // Description uses the pair at 2 and 3. Example: Original_Description = null sets
            // parameter 2 to 1 and parameter 3 to DBNull, so the clause becomes Description IS
            // NULL, since the equality against NULL is never true. An empty string is not null and
            // matches only an empty Description.
            if ((Original_Description == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(Original_Description));
            }
            // ServerURL, CertificateFile, LoginUsername, LoginPassword and ReceiverCode follow the
            // same rule, at pairs 4 and 5 through 12 and 13.
            if ((Original_ServerURL == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(Original_ServerURL));
            }
            if ((Original_CertificateFile == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((object)(Original_CertificateFile));
            }
            if ((Original_LoginUsername == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((object)(Original_LoginUsername));
            }
            if ((Original_LoginPassword == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((object)(Original_LoginPassword));
            }
            if ((Original_ReceiverCode == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = ((object)(Original_ReceiverCode));
            }
            // IsProduction, the last pair at 14 and 15, is int? like ReceiverID, so HasValue
            // decides the branch instead of a null test.
            if ((Original_IsProduction.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = ((object)(Original_IsProduction.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            // The state is remembered before opening so the finally block can leave the connection
            // as the caller had it: a closed connection is opened and then closed again, while one
            // already open stays open, for instance one shared with other commands.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // The Open bit is tested with a mask because ConnectionState is a flags enumeration; a
            // connection that is Open together with another flag counts as open and is not
            // reopened.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            // ExecuteNonQuery returns the count of rows the DELETE removed; the try/finally closes
            // a connection opened here even when the command throws.
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Adds one row straight to the database from the arguments, without a DataTable. Each
        /// argument goes to the INSERT parameter at the same position, 0 to 7, with null becoming
        /// DBNull; the method returns the number of rows affected, 1 for the single VALUES row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> ReceiverID, string Description, string ServerURL, string CertificateFile, string LoginUsername, string LoginPassword, string ReceiverCode, global::System.Nullable<int> IsProduction) {
            // Example: Insert(7, "Main", null, ...) sends 7 at index 0, "Main" at index 1 and
            // DBNull at index 2, so ServerURL is written as NULL rather than left out of the
            // INSERT.
            if ((ReceiverID.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((object)(ReceiverID.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            // Strings are tested for null only; an empty string is stored as an empty string, not
            // as NULL.
            if ((Description == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((object)(Description));
            }
            if ((ServerURL == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((object)(ServerURL));
            }
            if ((CertificateFile == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((object)(CertificateFile));
            }
            if ((LoginUsername == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((object)(LoginUsername));
            }
            if ((LoginPassword == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((object)(LoginPassword));
            }
            if ((ReceiverCode == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((object)(ReceiverCode));
            }
            if ((IsProduction.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((object)(IsProduction.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // Same open-if-needed, close-only-if-it-was-closed handling as Delete, so calling
            // Insert on a connection the caller already opened leaves it open.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Updates by value: the first eight arguments are the new column values and the last eight
        /// are the values the row is expected to hold now. A row is changed only if all eight
        /// originals match, with null meaning the column must be NULL; the result is the number of
        /// rows updated, 0 if none matched, with no exception.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(global::System.Nullable<int> ReceiverID, string Description, string ServerURL, string CertificateFile, string LoginUsername, string LoginPassword, string ReceiverCode, global::System.Nullable<int> IsProduction, global::System.Nullable<int> Original_ReceiverID, string Original_Description, string Original_ServerURL, string Original_CertificateFile, string Original_LoginUsername, string Original_LoginPassword, string Original_ReceiverCode, global::System.Nullable<int> Original_IsProduction) {
            // New values fill parameters 0 to 7 in column order; a null becomes DBNull and so
            // writes NULL into that column.
            if ((ReceiverID.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((object)(ReceiverID.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            if ((Description == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((object)(Description));
            }
            if ((ServerURL == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((object)(ServerURL));
            }
            if ((CertificateFile == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((object)(CertificateFile));
            }
            if ((LoginUsername == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((object)(LoginUsername));
            }
            if ((LoginPassword == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((object)(LoginPassword));
            }
            if ((ReceiverCode == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((object)(ReceiverCode));
            }
            if ((IsProduction.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((object)(IsProduction.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // Originals fill the flag-and-value pairs starting at index 8. Example:
            // Original_ReceiverID = 5 sets parameter 8 to 0 and parameter 9 to 5; null would set 8
            // to 1 and 9 to DBNull, matching only a NULL ReceiverID.
            if ((Original_ReceiverID.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((object)(Original_ReceiverID.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            // Original_Description uses the pair at 10 and 11; the remaining string originals
            // follow at 12 and 13 up to 20 and 21, and Original_IsProduction ends the list at 22
            // and 23.
            if ((Original_Description == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(Original_Description));
            }
            if ((Original_ServerURL == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((object)(Original_ServerURL));
            }
            if ((Original_CertificateFile == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((object)(Original_CertificateFile));
            }
            if ((Original_LoginUsername == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((object)(Original_LoginUsername));
            }
            if ((Original_LoginPassword == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((object)(Original_LoginPassword));
            }
            if ((Original_ReceiverCode == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((object)(Original_ReceiverCode));
            }
            if ((Original_IsProduction.HasValue == true)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((object)(Original_IsProduction.Value));
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            // Same connection handling as Delete and Insert: opened if not open, and closed in the
            // finally block only if it was Closed before the call.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // Returns the number of rows the UPDATE changed; a caller that needs to detect a
                // conflicting change has to check for 0 itself.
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
