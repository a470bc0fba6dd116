/*
 * Writes the rows of a payer-management DataSet back to the shared database, making one
 * stored-procedure call per row and working through ten tables in a fixed order. For each table it
 * writes a row-count log entry when event logging is on, posts a status message, creates a fresh
 * connection from the initializer's connection string and provider, runs that table's update
 * procedure for every row, counts each query against the connection and then closes it. Column
 * values are read through the nullable helpers, strings are trimmed, and values are bound as
 * named, typed input parameters with fixed sizes. A finally block closes whichever connection was
 * created last if it is still open.
 */
using System;
using System.Data;

using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using BelriBex.Shared.DataAccess;
using BelriBex.Common;


namespace BelriBex.System
{
    /// <summary>
    /// Contains procedures for retrieving data from the database related to
    /// the System module.
    /// </summary>
    /// <remarks>
    /// This class directly inherits from <see cref="BelriBexDataAccess" />.
    /// </remarks>
    public partial class SystemDataAccess : BelriBexDataAccess
    {

        /// <summary>
        /// The cn argument is never used as passed in: it is replaced by a new connection before
        /// any command runs. Because it is passed by value, the caller's own variable is not
        /// changed. Every one of the ten named tables must exist in payerManagementDataSet, since
        /// each loop reads dt.Rows without a null check, and each row must carry the columns its
        /// loop reads. There is no catch, so any exception from a lookup, trim, cast or Execute
        /// call propagates once the finally block has run.
        /// </summary>
        private void RunSqlUpdatePayerManagementDataSetV3(global::System.Data.DataSet payerManagementDataSet, global::System.Data.IDbConnection cn)
        {
            // The try spans all ten tables so the finally block can close the connection in use
            // when an exception ends a loop early. Connections already closed by CloseDBConnection
            // are not revisited; only the current value of cn is checked.
            try
            {
                // Both values are read once and reused for all ten connections, so every table is
                // written to the same database through the same provider.
                string connectionString = this._dataAccessInitializer.SharedDBConnectionString;
                DatabaseProvider dbProvider = this._dataAccessInitializer.DatabaseProvider;

                // This connection serves only the EDIFlags loop; each later table creates its own
                // connection from the same two values.
                cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);

                // Each table's log entry is written only while the LogEvents setting is on.
                if (ApplicationSettings.appSettings().LogEvents == true)
                {
                    // The null and row-count checks guard only the log line. An empty table writes
                    // no log entry but still gets its status message and runs an empty loop.
                    if (payerManagementDataSet.Tables["EDIFlags"] != null)
                    {
                        if (payerManagementDataSet.Tables["EDIFlags"].Rows.Count > 0)
                        {
                            BelriBexLogging.WriteEventLogFile("Updating EDIFlags table. Number of rows to update: " + payerManagementDataSet.Tables["EDIFlags"].Rows.Count);
                        }
                    }
                }

                // The status is posted whether or not logging is on, so it always names the table
                // about to be written.
                this.UpdateStatus("Updating EDIFlags table");

				string strSQL;
				global::System.Data.IDbCommand cmd;
				NonQueryCommand command;
				// The DataTableCollection indexer returns null for a name not in the set, and
				// reading dt.Rows on the next line would then throw a NullReferenceException.
				global::System.Data.DataTable dt = payerManagementDataSet.Tables["EDIFlags"];
				// The count is taken once before the loop. With 3 rows the loop runs for i = 0, 1
				// and 2; with 0 rows the body never runs.
				int count = dt.Rows.Count;
				global::System.Data.DataRow dr;
				int intID;
				string strDescription;
				for (int i = 0; i < count; i++)
				{
					dr = dt.Rows[i];
					intID = this.GetNullableInteger(dr, "ID");
					strDescription = this.GetNullableString(dr, "Description");

					// A new command and NonQueryCommand wrapper are built for every row on the
					// same connection; only the parameter values differ between iterations.
					strSQL = "spUpdateEDIFlags";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					// Parameters are bound by name: ID as an integer with size 0, and Description
					// trimmed and sized 50. Trim removes leading and trailing whitespace, so "
					// Paper " is sent as "Paper".
					command.AddParameters(new IDbDataParameter[]
				{
					command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
					, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Description", strDescription.Trim(), 50)
				});
					
					// Each row is its own call, so a table with 5 rows makes 5 calls to
					// spUpdateEDIFlags and 5 calls to UpdateConnectionQueryCount on cn.
					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}				
				// After this close, cn refers to a closed connection until the next table creates
				// one. If that creation throws, the finally block sees a closed state and skips
				// Close.
				this.CloseDBConnection(cn);

				// EDIReceivers

				if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["EDIReceivers"] != null)
				{
					if (payerManagementDataSet.Tables["EDIReceivers"].Rows.Count > 0)
					{
						BelriBexLogging.WriteEventLogFile("Updating EDIReceivers table. Number of rows to update: " + payerManagementDataSet.Tables["EDIReceivers"].Rows.Count);
					}
				}
				
				

                // The log entry and status are produced before this table's connection is created,
                // so a failure while creating it still leaves the status naming EDIReceivers.
                this.UpdateStatus("Updating EDIReceivers table");
                cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);

				dt = payerManagementDataSet.Tables["EDIReceivers"];

				string strServerURL;
				string strCertificateFile;
				string strLoginUsername;
				string strLoginPassword;
				string strReceiverCode;
				int intIsProduction;
				// Unlike the indexed EDIFlags loop, this loop enumerates the rows directly. The
				// outcome is the same: one call per row, in row order.
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");

					strDescription = this.GetNullableString(dr, "Description");
					strServerURL = this.GetNullableString(dr, "ServerURL");
					strCertificateFile = this.GetNullableString(dr, "CertificateFile");
					strLoginUsername = this.GetNullableString(dr, "LoginUsername");
					strLoginPassword = this.GetNullableString(dr, "LoginPassword");
					strReceiverCode = this.GetNullableString(dr, "ReceiverCode");
					// IsProduction and IsState (in Regions) are the only columns read with an
					// explicit default of 0; every other integer column uses the overload without
					// a default.
					intIsProduction = this.GetNullableInteger(dr, "IsProduction", 0);
						
					strSQL = "spUpdateEDIReceivers";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					// Eight parameters go to spUpdateEDIReceivers. Description and ServerURL are
					// sized 255, CertificateFile is sized 100, and LoginUsername, LoginPassword
					// and ReceiverCode are sized 50. Each string is trimmed before binding.
					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Description", strDescription.Trim(), 255)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ServerURL", strServerURL.Trim(), 255)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "CertificateFile", strCertificateFile.Trim(), 100)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "LoginUsername", strLoginUsername.Trim(), 50)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "LoginPassword", strLoginPassword.Trim(), 50)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ReceiverCode", strReceiverCode.Trim(), 50)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "IsProduction", intIsProduction, 0)
					});

					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				this.CloseDBConnection(cn);

				// EDIServices
				if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["EDIServices"] != null)
				{
					if (payerManagementDataSet.Tables["EDIServices"].Rows.Count > 0)
					{
						BelriBexLogging.WriteEventLogFile("Updating EDIServices table. Number of rows to update: " + payerManagementDataSet.Tables["EDIServices"].Rows.Count);
					}
				}

				this.UpdateStatus("Updating EDIServices table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// This table's rows supply an ID, a Description sized 50 and a Code sized 3, all
				// sent to spUpdateEDIServices.
				dt = payerManagementDataSet.Tables["EDIServices"];
				string strCode;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");

					strDescription = this.GetNullableString(dr, "Description");
					strCode = this.GetNullableString(dr, "Code");

					strSQL = "spUpdateEDIServices";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Description", strDescription.Trim(), 50)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Code", strCode.Trim(), 3)
					});

					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				this.CloseDBConnection(cn);

                // Master Payers
                
                if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["MasterPayers"] != null)
                {
                    if (payerManagementDataSet.Tables["MasterPayers"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating MasterPayers table. Number of rows to update: " + payerManagementDataSet.Tables["MasterPayers"].Rows.Count);
                    }
                }

				this.UpdateStatus("Updating MasterPayers table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// MasterPayers is written before Subsidiaries, whose rows carry a MasterPayerID
				// column.
				dt = payerManagementDataSet.Tables["MasterPayers"];
				string strName;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");

					strName = this.GetNullableString(dr, "Name");
					strSQL = "spUpdateMasterPayers";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					// Only ID and the trimmed Name, sized 255, are sent for a master payer.
					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Name", strName.Trim(), 255)
					});

					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				this.CloseDBConnection(cn);

				// PayerTypes

                if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["PayerTypes"] != null)
                {
                    if (payerManagementDataSet.Tables["PayerTypes"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating PayerTypes table. Number of rows to update: " + payerManagementDataSet.Tables["PayerTypes"].Rows.Count);
                    }
                }
				
				this.UpdateStatus("Updating PayerTypes table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// PayerTypes rows are read without an ID column. PomisApplicationID and PayerType
				// are the integer values sent, with PayerType bound under the parameter name
				// "PayerTypeID".
				dt = payerManagementDataSet.Tables["PayerTypes"];
				int intPomisApplicationID;
				int intPayerType;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intPomisApplicationID = this.GetNullableInteger(dr, "PomisApplicationID");
					// intPayerType is reused later in the SubsidiaryEDIConfigurations loop, where
					// it is read from a column named "PayerTypeID" rather than "PayerType".
					intPayerType = this.GetNullableInteger(dr, "PayerType");
					strCode = this.GetNullableString(dr, "Code");
					strDescription = this.GetNullableString(dr, "Description");
					strSQL = "spUpdatePayerTypes";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					// Code is sized 20 here, unlike the size of 3 used for the EDIServices Code.
					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "PomisApplicationID", intPomisApplicationID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "PayerTypeID", intPayerType, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Code", strCode.Trim(), 20)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Description", strDescription.Trim(), 255)
					});

					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				this.CloseDBConnection(cn);

				// Regions

                if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["Regions"] != null)
                {
                    if (payerManagementDataSet.Tables["Regions"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating Regions table. Number of rows to update: " + payerManagementDataSet.Tables["Regions"].Rows.Count);
                    }
                }
				
				this.UpdateStatus("Updating Regions table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// Regions rows supply a Description sized 50, an Abbreviation sized 5, and an
				// IsState integer that defaults to 0.
				dt = payerManagementDataSet.Tables["Regions"];
				string strAbbreviation;
				int intIsState;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");
					strDescription = this.GetNullableString(dr, "Description");
					strAbbreviation = this.GetNullableString(dr, "Abbreviation");
					intIsState = this.GetNullableInteger(dr, "IsState", 0);
					strSQL = "spUpdateRegions";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Description", strDescription.Trim(), 50)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Abbreviation", strAbbreviation.Trim(), 5)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "IsState", intIsState, 0)
					});
					
					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}				
				this.CloseDBConnection(cn);

				// Subsidiaries

                if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["Subsidiaries"] != null)
                {
                    if (payerManagementDataSet.Tables["Subsidiaries"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating Subsidiaries table. Number of rows being updated: " + payerManagementDataSet.Tables["Subsidiaries"].Rows.Count);
                    }
                }
				
				this.UpdateStatus("Updating Subsidiaries table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// Subsidiaries is written after MasterPayers and before the three Subsidiary
				// tables that follow, whose rows carry a SubsidiaryID column.
				dt = payerManagementDataSet.Tables["Subsidiaries"];
				int intMasterPayerID;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");
					strName = this.GetNullableString(dr, "Name");
					intMasterPayerID = this.GetNullableInteger(dr, "MasterPayerID");
					strSQL = "spUpdateSubsidiaries";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "Name", strName.Trim(), 255)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "MasterPayerID", intMasterPayerID, 0)
					});
					
					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}				
				this.CloseDBConnection(cn);

				// SubsidiaryEDIConfigurations
                if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"] != null)
                {
                    if (payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating SubsidiaryEDIConfigurations table. Number of rows to update: " + payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"].Rows.Count);
                    }
                }
				
				this.UpdateStatus("Updating SubsidiaryEDIConfigurations table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// This table is written after Subsidiaries, EDIReceivers, EDIServices and
				// PayerTypes, because its rows carry SubsidiaryID, EDIReceiverID, EDIServiceID and
				// PayerTypeID columns.
				dt = payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"];
				int intSubsidiaryID;
				string strPayerID;
				int intEDIReceiverID;
				int intEDIServiceID;
				bool blnIsSystem;				
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");
					intSubsidiaryID = this.GetNullableInteger(dr, "SubsidiaryID");
					strPayerID = this.GetNullableString(dr, "PayerID");
					intEDIReceiverID = this.GetNullableInteger(dr, "EDIReceiverID");
					intEDIServiceID = this.GetNullableInteger(dr, "EDIServiceID");
					intPayerType = this.GetNullableInteger(dr, "PayerTypeID");
					// IsSystem is unboxed directly rather than read through a nullable helper. If
					// a row holds DBNull.Value or a non-bool value in this column, the cast throws
					// an InvalidCastException, so the column must hold a bool in every row.
					blnIsSystem = (bool)dr["IsSystem"];
					strSQL = "spUpdateSubsidiaryEDIConfigurations";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					// Seven parameters are sent. PayerID is a trimmed string sized 20, and
					// IsSystem is bound as a Boolean with size 0.
					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "SubsidiaryID", intSubsidiaryID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", strPayerID.Trim(), 20)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIReceiverID", intEDIReceiverID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIServiceID", intEDIServiceID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "PayerTypeID", intPayerType, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Boolean, "IsSystem", blnIsSystem, 0)
					});
					
					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				this.CloseDBConnection(cn);  

				// SubsidiaryEDIConfigurationFlags
                if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"] != null)
                {
                    if (payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating SubsidiaryEDIConfigurationFlags table. Number of rows to update: " + payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"].Rows.Count);
                    }
                }

				this.UpdateStatus("Updating SubsidiaryEDIConfigurationFlags table");
				cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
				// This table is written after both SubsidiaryEDIConfigurations and EDIFlags, whose
				// IDs its rows carry in SubsidiaryEDIConfigurationID and EDIFlagID.
				dt = payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"];
				int intSubsidiaryEDIConfigurationID;
				int intEDIFlagID;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");
					
					intSubsidiaryEDIConfigurationID = this.GetNullableInteger(dr, "SubsidiaryEDIConfigurationID");
					intEDIFlagID = this.GetNullableInteger(dr, "EDIFlagID");

					strSQL = "spUpdateSubsidiaryEDIConfigurationFlags";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					// All three parameters are integers, so no trimming happens for this table.
					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "SubsidiaryEDIConfigurationID", intSubsidiaryEDIConfigurationID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIFlagID", intEDIFlagID, 0)
					});

					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				this.CloseDBConnection(cn);


				// SubsidiaryRegions

				if (ApplicationSettings.appSettings().LogEvents && payerManagementDataSet.Tables["SubsidiaryRegions"] != null)
				{
					if (payerManagementDataSet.Tables["SubsidiaryRegions"].Rows.Count > 0)
					{
						BelriBexLogging.WriteEventLogFile("Updating SubsidiaryRegions table. Number of rows to update: " + payerManagementDataSet.Tables["SubsidiaryRegions"].Rows.Count);
					}
				}
				
				this.UpdateStatus("Updating SubsidiaryRegions table");
                cn = DataAccessTasks.CreateDbConnection(connectionString, dbProvider);
                
                // SubsidiaryRegions is the last table written, after both Subsidiaries and
                // Regions, whose IDs its rows carry.
                dt = payerManagementDataSet.Tables["SubsidiaryRegions"];
				int intRegionID;
				foreach (global::System.Data.DataRow row in dt.Rows)
				{
					dr = row;
					intID = this.GetNullableInteger(dr, "ID");
					
					intSubsidiaryID = this.GetNullableInteger(dr, "SubsidiaryID");
					intRegionID = this.GetNullableInteger(dr, "RegionID");

					strSQL = "spUpdateSubsidiaryRegions";
					cmd = DataAccessTasks.CreateDbCommand(strSQL, cn);
					command = new NonQueryCommand(cmd);
					command.CommandType = CommandType.StoredProcedure;

					command.AddParameters(new IDbDataParameter[]
					{
						command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", intID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "SubsidiaryID", intSubsidiaryID, 0)
						, command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "RegionID", intRegionID, 0)
					});

					command.Execute();
					this.UpdateConnectionQueryCount(cn);
				}
				// After this close, a normal run reaches the finally block with cn already closed.
				this.CloseDBConnection(cn);
            }
            finally
            {
                if (cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                }
            }
        }
    }
}
