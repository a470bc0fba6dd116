/*
 * Writes payer-management reference data from a DataSet back to the shared database through stored
 * procedures. One routine builds a connection from the initializer's connection string and
 * provider. It then walks ten named tables in a fixed order, building and executing one
 * stored-procedure command per row from that row's columns. A second routine chooses a
 * provider-specific runner by database provider and hands it the DataSet and the same kind of
 * connection. Both routines close the connection in a finally block and return 0 when they
 * complete. Two small helpers keep a shared per-connection query counter that closes the
 * connection once a configured limit is reached.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BelriBex.Shared.DataAccess;
using BelriBex.Common;


namespace BelriBex.System
{
	/// <summary>
	/// Functionality for BelriBex System
	/// </summary>
	public partial class SystemDataAccess : BelriBexDataAccess
	{
		#region Public Function Definitions
		/// <summary>
		/// Sends every row of ten named tables to the database as one stored-procedure call per
		/// row, all on the single connection created below. Each of the ten tables must exist in
		/// the DataSet, because the DataTableCollection indexer gives null for an unknown name and
		/// reading Rows from null throws. An empty table just adds no calls. If any call throws,
		/// the remaining rows and tables are skipped and the finally block still closes the
		/// connection.
		/// </summary>
		private int UpdatePayerManagementDataSetV1(DataSet payerManagementDataSet)
		{
			// Open db connection
			string connectionString = _dataAccessInitializer.SharedDBConnectionString;
			DatabaseProvider databaseProvider = _dataAccessInitializer.DatabaseProvider;
			// All commands in the loops below are created against this one connection, so it
			// carries every row update until the finally block closes it.
			IDbConnection cn = DataAccessTasks.CreateDbConnection(connectionString,databaseProvider);
			try
			{
				string storedProcedure;
				IDbCommand command;
				NonQueryCommand nonQueryCommand;
				
				// EDIFlags
				DataTable dataTable = payerManagementDataSet.Tables["EDIFlags"];
				// Every row in the table is sent, whatever its RowState, and each row gets its own
				// freshly built command and parameter array.
				foreach(DataRow row in dataTable.Rows)
				{
					int? flagID = GetNullableInteger(row, "FlagID");
					string description = GetNullableString(row, "Description");

					storedProcedure = "spUpdateEDIFlags";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// Parameter names must match those declared by spUpdateEDIFlags. Description
					// is trimmed before binding, so GetNullableString must return a non-null
					// string for this column. The last argument is the declared length: 50 for the
					// VarChar, 0 for the integer.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"FlagID", flagID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Description", description.Trim(), 50)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIPayerDetails
				dataTable = payerManagementDataSet.Tables["EDIPayerDetails"];
				// The blocks run in a fixed sequence: flags, payer details, payer flags, payer
				// receivers, payer regions, Payers14, payer types, receivers, regions, services.
				// Moving a block changes the order in which the procedures reach the database.
				foreach(DataRow row in dataTable.Rows)
				{
					int? payerDetailID = GetNullableInteger(row, "PayerDetailID");
					int? payerReceiverID = GetNullableInteger(row, "PayerReceiverID");
					int? serviceID = GetNullableInteger(row, "ServiceID");
					int? payerTypeID = GetNullableInteger(row, "PayerTypeID");
					string description = GetNullableString(row, "Description");

					storedProcedure = "spUpdateEDIPayerDetails";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// Four integer keys and one description are bound here. The description is
					// trimmed and declared with length 4000, against 50 in the flags block, so the
					// two tables accept different text sizes.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerDetailID", payerDetailID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerReceiverID", payerReceiverID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"ServiceID", serviceID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerTypeID", payerTypeID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Description", description.Trim(), 4000)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIPayerFlags
				dataTable = payerManagementDataSet.Tables["EDIPayerFlags"];
				foreach(DataRow row in dataTable.Rows)
				{
					int? payerFlagID = GetNullableInteger(row, "PayerFlagID");
					int? payerDetailID = GetNullableInteger(row, "PayerDetailID");
					int? flagID = GetNullableInteger(row, "FlagID");

					storedProcedure = "spUpdateEDIPayerFlags";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// This block binds only integer keys, so there is no text column to trim. The
					// trailing comma after the last element is legal in a C# array initializer.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerFlagID", payerFlagID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerDetailID", payerDetailID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"FlagID", flagID, 0),
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIPayerReceivers
				dataTable = payerManagementDataSet.Tables["EDIPayerReceivers"];
				foreach(DataRow row in dataTable.Rows)
				{
					int? payerReceiverID = GetNullableInteger(row, "PayerReceiverID");
					string payerID = GetNullableString(row, "PayerID");
					int? receiverID = GetNullableInteger(row, "ReceiverID");

					storedProcedure = "spUpdateEDIPayerReceivers";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// PayerID is bound as read, without Trim, unlike the description columns. Any
					// leading or trailing spaces, or a null from GetNullableString, reach
					// CreateParameter unchanged. The declared length is 20.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerReceiverID", payerReceiverID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"PayerID", payerID, 20),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"ReceiverID", receiverID, 0)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIPayerRegions
				dataTable = payerManagementDataSet.Tables["EDIPayerRegions"];
				foreach(DataRow row in dataTable.Rows)
				{
					int? payerRegionID = GetNullableInteger(row, "PayerRegionID");
					string payerID = GetNullableString(row, "PayerID");
					int? regionID = GetNullableInteger(row, "RegionID");

					storedProcedure = "spUpdateEDIPayerRegions";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// This block has the same shape as the payer-receivers block, with RegionID in
					// place of ReceiverID. PayerID again goes untrimmed with length 20.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerRegionID", payerRegionID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"PayerID", payerID, 20),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"RegionID", regionID, 0)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIPayers14
				dataTable = payerManagementDataSet.Tables["EDIPayers14"];
				foreach(DataRow row in dataTable.Rows)
				{
					string payerID = GetNullableString(row, "PayerID");

					storedProcedure = "spUpdateEDIPayers14";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// The payer ID is the only parameter for this procedure, sent untrimmed as
					// VarChar of length 20.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"PayerID", payerID, 20)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIPayerTypes
				dataTable = payerManagementDataSet.Tables["EDIPayerTypes"];
				foreach(DataRow row in dataTable.Rows)
				{
					// The column and parameter name PAID is used exactly as spelled in the row and
					// the procedure.
					int? PAID = GetNullableInteger(row, "PAID");
					int? payerType = GetNullableInteger(row, "PayerType");
					string code = GetNullableString(row, "Code");
					string description = GetNullableString(row, "Description");

					storedProcedure = "spUpdateEDIPayerTypes";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// Code is bound untrimmed with a declared length of 0. Description is trimmed
					// and given length 255.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PAID", PAID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"PayerType", payerType, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Code", code, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Description", description.Trim(), 255)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIReceivers
				dataTable = payerManagementDataSet.Tables["EDIReceivers"];
				foreach(DataRow row in dataTable.Rows)
				{
					int? receiverID = GetNullableInteger(row, "ReceiverID");
					string description = GetNullableString(row, "Description");
					string serverURL = GetNullableString(row, "ServerURL");
					string certificateFile = GetNullableString(row, "CertificateFile");
					string loginUsername = GetNullableString(row, "LoginUsername");
					string loginPassword = GetNullableString(row, "LoginPassword");
					string receiverCode = GetNullableString(row, "ReceiverCode");
					// IsProduction is read with an extra argument of 0, as IsState is below; the
					// other integer columns pass no such argument.
					int? isProduction = GetNullableInteger(row, "IsProduction", 0);

					storedProcedure = "spUpdateEDIReceivers";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// All six text columns here are trimmed, so each must come back non-null from
					// GetNullableString. Declared lengths run from 50 for the login and code
					// fields up to 255 for the description and server URL.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"ReceiverID", receiverID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Description", description.Trim(), 255),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"ServerURL", serverURL.Trim(), 255),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"CertificateFile", certificateFile.Trim(), 100),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"LoginUsername", loginUsername.Trim(), 50),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"LoginPassword", loginPassword.Trim(), 50),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"ReceiverCode", receiverCode.Trim(), 50),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"IsProduction", isProduction, 0)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIRegions
				dataTable = payerManagementDataSet.Tables["EDIRegions"];
				foreach(DataRow row in dataTable.Rows)
				{
					int? regionID = GetNullableInteger(row, "RegionID");
					string description = GetNullableString(row, "Description");
					string abbreviation = GetNullableString(row, "Abbreviation");
					int? isState = GetNullableInteger(row, "IsState", 0);

					storedProcedure = "spUpdateEDIRegions";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// Abbreviation is trimmed and declared with length 5. For example, " AB " is
					// sent as "AB", a 2-character value.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"RegionID", regionID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Description", description.Trim(), 50),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Abbreviation", abbreviation.Trim(), 5),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"IsState", isState, 0)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}

				// EDIServices
				dataTable = payerManagementDataSet.Tables["EDIServices"];
				foreach(DataRow row in dataTable.Rows)
				{
					int? serviceID = GetNullableInteger(row, "ServiceID");
					string description = GetNullableString(row, "Description");
					string code = GetNullableString(row, "Code");

					storedProcedure = "spUpdateEDIServices";
					command = DataAccessTasks.CreateDbCommand(storedProcedure, cn);
					nonQueryCommand = new NonQueryCommand(command);
					// Set the command type
					nonQueryCommand.CommandType = CommandType.StoredProcedure;
					// Create/add command parameters
					IDbDataParameter[] prms=null;
					// Code is trimmed and declared with length 3, and Description with length 50.
					// Both therefore need non-null values in the row.
					prms = new IDbDataParameter[]
					{
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.Int,"ServiceID", serviceID, 0),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Description", description.Trim(), 50),
						nonQueryCommand.CreateParameter(ParameterDirection.Input,BelriBexDbType.VarChar,"Code", code.Trim(), 3)
					};
					nonQueryCommand.AddParameters(prms);
					// Execute the command
					nonQueryCommand.Execute();
				}
			}
			finally
			{
				// Close connection
				if (cn != null) 
				{
					if (cn != null) {cn.Close(); }
				}
			}

			// The method returns the constant 0 however many rows were sent, so callers get no
			// count of executed procedures.
			return 0;
		}

		/// <summary>
		/// Closes the given connection and resets the shared counter that
		/// UpdateConnectionQueryCount advances. After the reset, the count describes only the next
		/// connection used.
		/// </summary>
		private void CloseDBConnection(IDbConnection cn)
		{
			cn.Close();
			_queryCountOnCurrentConnection = 0;
		}
	
		/// <summary>
		/// Records one query on the current connection and closes the connection once the count
		/// reaches MaxQueriesPerOpenConnection. Example: with a limit of 3, the first two calls
		/// only increment the counter, and the third makes it 3, closes the connection and resets
		/// it to 0. A limit of 0 or less turns the check off, so the counter only grows.
		/// </summary>
		private void UpdateConnectionQueryCount(IDbConnection cn)
		{
			_queryCountOnCurrentConnection++;
			if(MaxQueriesPerOpenConnection>0 && _queryCountOnCurrentConnection >= MaxQueriesPerOpenConnection)
				CloseDBConnection(cn);
		}
		
		/// <summary>
		/// Perform an update on DataSet payerManagementDataSet.
		/// </summary>
		/// <param name="payerManagementDataSet">A filled DataSet containing updates to be made to Management tables.
		/// </param>
		/// <returns>An integer</returns>
		private int UpdatePayerManagementDataSetV3(DataSet payerManagementDataSet)
		{
			// Open db connection
			string connectionString = _dataAccessInitializer.SharedDBConnectionString;
			DatabaseProvider databaseProvider = _dataAccessInitializer.DatabaseProvider;
			IDbConnection cn = DataAccessTasks.CreateDbConnection(connectionString,databaseProvider);
			// A throw from the NoProvider case still runs the finally block below, so the
			// connection created above is closed on that path too.
			try
			{
				// The switch reads the provider from the initializer rather than from the local
				// copy. NoProvider throws ApplicationException before any update runs. SqlNative
				// and Ado each call their own runner with the DataSet and connection. Any other
				// value matches no case, so no runner is called and the method still returns 0.
				switch(_dataAccessInitializer.DatabaseProvider)
				{
					case DatabaseProvider.NoProvider:
						throw new ApplicationException(
							"Error: No Database provider was specified in _dataAccessInitializer.DatabaseProvider."
							);

					case DatabaseProvider.SqlNative:
					{
						// The SqlNative runner gets the connection created above and does not own
						// closing it; closing happens in the finally block here.
						RunSqlUpdatePayerManagementDataSetV3(payerManagementDataSet, cn);
						break;
					}

					case DatabaseProvider.Ado:
					{
						// The Ado case calls the runner named RunAds, with the same arguments as
						// the SqlNative case.
						RunAdsUpdatePayerManagementDataSetV3(payerManagementDataSet, cn);
						break;
					}
				}		
			}
			finally
			{
				// Close connection
				if (cn != null) 
				{
					if (cn != null) {cn.Close(); }
				}
			}
			// The method returns 0 on every path that does not throw, matching the row-by-row
			// routine's result.
			return 0;
		}
		#endregion
	}
}
