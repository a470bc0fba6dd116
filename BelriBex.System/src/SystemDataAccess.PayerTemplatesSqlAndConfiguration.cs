/*
 * Writes rows held in DataSet tables to the database with one stored-procedure call per row,
 * binding each column as a typed, sized input parameter. The EDI routine walks eight tables in a
 * fixed order on a connection it receives: first the table passed in, then seven more looked up by
 * name in the data set. It hands that connection to CloseDBConnection once every loop has
 * finished. The configuration routines open their own connection from _dataAccessInitializer and
 * close it in a finally block. V1 writes the configuration rows and then the configuration-type
 * rows itself, while V3 picks an SQL or ADS routine from the provider setting. Every section logs
 * only when LogEvents is on, and each EDI and configuration section reports progress through
 * UpdateStatus before writing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using BelriBex.Shared.DataAccess;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

namespace BelriBex.System
{
	public partial class SystemDataAccess : BelriBexDataAccess
	{
		/// <summary>
		/// Sends the rows of eight EDI tables to the database in this order: the table argument,
		/// then field mappings, payer data mappings, payer templates, templates, template types,
		/// message types and code descriptions. The first loop reads the table argument, and its
		/// rows go to spUpdateEDIMessageDataMappings. The other seven tables are fetched from
		/// payerTemplateData by name just before their loops. If any Execute throws, the remaining
		/// tables are not written and CloseDBConnection is not reached.
		/// </summary>
		private void RunSqlUpdateAllEDIPayerTemplateDataV3(DataSet payerTemplateData, DataTable table, IDbConnection cn)
		{
			// The settings object is read again for each section, and the row count logged is that
			// of the table the next loop writes.
			if(ApplicationSettings.appSettings().LogEvents)
			{
				// Both checks must pass before anything is logged, so a table with zero rows
				// produces no log line.
				if(table != null)
					if(table.Rows.Count > 0)
						BelriBexLogging.WriteEventLogFile("Updating EDIMessageDataMappings table. Number of Rows to update: " + table.Rows.Count);
			}

			// These three locals are reassigned for every row of every loop, so no command or
			// parameter from one row carries over to the next. Only cn is shared.
			string sql;
			IDbCommand command;
			NonQueryCommand nonQueryCommand;
			

			// EDIMessageDataMappings, EDIMessageFieldMappings, EDIMessageLookupMappings, EDIMessagePayerDataMappings, EDIMessagePayerTemplates, EDIMessageTemplates, EDIMessageTemplateTypes, EDIMessageTypes, EDICodeDescriptions
			foreach (DataRow row in table.Rows)
			{
				// Columns are read by name for each row, so the DataTable must hold columns with
				// exactly these names.
				int iD = GetNullableInteger(row,"ID");
				int editypeID = GetNullableInteger(row,"EDIMessageTypeID");
				string name = GetNullableString(row,"Name");
				string description = GetNullableString(row,"Description");

				//update spUpdateEDIMessageDataMappings t-sql
				sql = "spUpdateEDIMessageDataMappings";
				// A new command is built against cn for every row. A table of 3 rows therefore
				// produces 3 separate stored-procedure executions.
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				// Strings are trimmed before binding, and the last argument sets the parameter
				// length: 50 for Name, 255 for Description. For example, a Name of "  Claim  " is
				// sent as "Claim".
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "EDIMessageTypeID", editypeID),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Name", name.Trim(), 50),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", description.Trim(), 255)
																	 });
								 
				// No result is read back from Execute, so the loop moves straight to the next row.
				nonQueryCommand.Execute(CommandBehavior.Default);
				// Called once after each executed row in all eight loops. For example, 3
				// data-mapping rows followed by 2 field-mapping rows give 5 calls in total.
				UpdateConnectionQueryCount(cn);
	
			}



			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				// The same table name is used for the log check, the status text and the
				// reassignment of table below. Renaming a table means changing it in all of these
				// places.
				if(payerTemplateData.Tables["EDIMessageFieldMappings"] != null)
					if(payerTemplateData.Tables["EDIMessageFieldMappings"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating EdiMessageFieldMappings table. Number of Rows to update: " + payerTemplateData.Tables["EDIMessageFieldMappings"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDIMessageFieldMappings table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDIMessageFieldMappings"];

			// Runs only after every row of the first table has been sent.
			foreach(DataRow row in table.Rows)
			{
				// EDIMessageDataMappingID is read under this exact column name but is bound below
				// under the parameter name EdiMessageDataMappingID.
				int iD = GetNullableInteger(row,"ID");
				int ediMessageDataMappingID = GetNullableInteger(row,"EDIMessageDataMappingID");
				string templateField = GetNullableString(row,"TemplateField");
				string dataSource = GetNullableString(row,"DataSource");
				string dataField = GetNullableString(row,"DataField");

				//update spUpdateEDIMessageFieldMappings t-sql
				sql = "spUpdateEDIMessageFieldMappings";
				// Same per-row pattern as the first loop, now calling
				// spUpdateEDIMessageFieldMappings.
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				// TemplateField, DataSource and DataField are each trimmed and bound with a length
				// of 50.
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "EdiMessageDataMappingID", ediMessageDataMappingID),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "TemplateField", templateField.Trim(), 50),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "DataSource", dataSource.Trim(), 50),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "DataField", dataField.Trim(), 50)
																	 });
                                                                
			 	// Each field-mapping row is executed and counted before the next row is read.
			 	nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				
			
			}


			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				if(payerTemplateData.Tables["EDIMessagePayerDataMappings"] != null)
					if(payerTemplateData.Tables["EDIMessagePayerDataMappings"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating Edi MessagePayerDataMappings table. Number of Rows to update: " + payerTemplateData.Tables["EDIMessagePayerDataMappings"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDIMessagePayerDataMappings table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDIMessagePayerDataMappings"];

			// Payer data mapping rows pair a PayerID string with an EDIMessageDataMappingID.
			foreach(DataRow row in table.Rows)
			{
				int iD = GetNullableInteger(row,"ID");
				// PayerID is read as a string and later trimmed, not parsed as a number.
				string payerID = GetNullableString(row,"PayerID");
				int ediMessageDataMappingID = GetNullableInteger(row,"EDIMessageDataMappingID");

				//update spUpdateEDIMessagePayerDataMappings t-sql
				sql = "spUpdateEDIMessagePayerDataMappings";
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
                nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				// PayerID is bound with a length of 20, shorter than the 50 used for the other
				// text fields of this routine.
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "PayerID", payerID.Trim(), 20),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "EDIMessageDataMappingID", ediMessageDataMappingID)
																	 });
				

				// Execute and count, as in the loops above.
				nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				                                                             
	
			}





			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				if(payerTemplateData.Tables["EDIMessagePayerTemplates"] != null)
					if(payerTemplateData.Tables["EDIMessagePayerTemplates"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating EdiMessagePayerTemplates table. Number of Rows to update: " + payerTemplateData.Tables["EDIMessagePayerTemplates"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDIMessagePayerTemplates table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDIMessagePayerTemplates"];

			// Payer template rows pair a PayerID with an EDIMessageTemplateID, bound with the same
			// types and lengths as the payer data mapping loop.
			foreach(DataRow row in table.Rows)
			{
				int iD = GetNullableInteger(row,"ID");
				string payerID = GetNullableString(row,"PayerID");
				int editemplateid = GetNullableInteger(row,"EDIMessageTemplateID");

				//update spUpdateEDIMessagePayerTemplates t-sql
				sql = "spUpdateEDIMessagePayerTemplates";
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				// The PayerID length of 20 matches the payer data mapping loop above.
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "PayerID", payerID.Trim(), 20),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "EDIMessageTemplateID", editemplateid)
																	 });
				

				// Execute and count each payer template row.
				nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				                                                             
	
			}

			

			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				if(payerTemplateData.Tables["EDIMessageTemplates"] != null)
					if(payerTemplateData.Tables["EDIMessageTemplates"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating EdiMessageTemplates table. Number of Rows to update: " + payerTemplateData.Tables["EDIMessageTemplates"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDIMessageTemplates table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDIMessageTemplates"];

			// Template rows carry two integer keys, the XmlTemplate text and a Description.
			foreach(DataRow row in table.Rows)
			{
				int iD = GetNullableInteger(row,"ID");
				int editypeID = GetNullableInteger(row,"EDIMessageTypeID");
				int ediTemplateTypeID = GetNullableInteger(row,"EDITemplateTypeID");
				// XmlTemplate is read with the same string helper as the other text columns before
				// it is bound as Binary below.
				string xmlTemplate = GetNullableString(row,"XmlTemplate");
				string description = GetNullableString(row,"Description");

				//update spUpdateEDIMessageTemplates t-sql
				sql = "spUpdateEDIMessageTemplates";
				// A new command for spUpdateEDIMessageTemplates is built for every row.
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				// XmlTemplate is sent with BelriBexDbType.Binary and no length argument,
				// unlike the other text fields, which go as String with a size.
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "EdiMessageTypeID", editypeID),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "EdiTemplateTypeID", ediTemplateTypeID),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Binary, "XmlTemplate", xmlTemplate.Trim()),
											 							 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", description.Trim(), 255)
																	 });
				

				// Execute and count each template row.
				nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				                                                             
	
			}





			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				if(payerTemplateData.Tables["EDIMessageTemplateTypes"] != null)
					if(payerTemplateData.Tables["EDIMessageTemplateTypes"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating EDIMessageTemplateTypes table. Number of Rows to update: " + payerTemplateData.Tables["EDIMessageTemplateTypes"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDIMessageTemplateTypes table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDIMessageTemplateTypes"];

			// Template type rows have one integer ID and two trimmed strings, TemplateType (50)
			// and Description (255).
			foreach(DataRow row in table.Rows)
			{
				int iD = GetNullableInteger(row,"ID");
				string templateType = GetNullableString(row,"TemplateType");
				string description = GetNullableString(row,"Description");

				//update spUpdateEDIMessageTemplateTypes t-sql
				sql = "spUpdateEDIMessageTemplateTypes";
				// A new command for spUpdateEDIMessageTemplateTypes is built for every row.
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "TemplateType", templateType.Trim(), 50),
											 							 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", description.Trim(), 255)
																	 });
				                                                    
				// Execute and count each template type row.
				nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				
			
			}





			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				if(payerTemplateData.Tables["EDIMessageTypes"] != null)
					if(payerTemplateData.Tables["EDIMessageTypes"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating EDIMessageTypes table. Number of Rows to update: " + payerTemplateData.Tables["EDIMessageTypes"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDIMessageTypes table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDIMessageTypes"];

			// Message type rows mirror the template type loop, with MessageType in place of
			// TemplateType.
			foreach(DataRow row in table.Rows)
			{
				int iD = GetNullableInteger(row,"ID");
				string messageType = GetNullableString(row,"MessageType");
				string description = GetNullableString(row,"Description");

				//update spUpdateEDIMessageTypes t-sql
				sql = "spUpdateEDIMessageTypes";
				// A new command for spUpdateEDIMessageTypes is built for every row.
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "MessageType", messageType.Trim(), 50),
											 							 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", description.Trim(), 255)
																	 });
				
				
				// Execute and count each message type row.
				nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				
	
			}

			// LogFile
			if(ApplicationSettings.appSettings().LogEvents)
			{
				if(payerTemplateData.Tables["EDICodeDescriptions"] != null)
					if(payerTemplateData.Tables["EDICodeDescriptions"].Rows.Count > 0)
					BelriBexLogging.WriteEventLogFile("Updating EdiCodeDescriptions table. Number of Rows to update: " + payerTemplateData.Tables["EDICodeDescriptions"].Rows.Count);
			}

			// Update Status
			UpdateStatus("Updating EDICodeDescriptions table");

			// Load Table Reference
			table = payerTemplateData.Tables["EDICodeDescriptions"];

			// Code description rows are the last table written before the connection is handed
			// off.
			foreach(DataRow row in table.Rows)
			{
				// CodeListID is bound as an integer, alongside the row's own ID.
				int iD = GetNullableInteger(row,"ID");
				int codelistID = GetNullableInteger(row,"CodeListID");
				string code = GetNullableString(row,"Code");
				string description = GetNullableString(row,"Description");

				//update spUpdateEDICodeDescriptions t-sql
				sql = "spUpdateEDICodeDescriptions";
				command = BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbCommand(sql, cn);
				nonQueryCommand = new NonQueryCommand(command);
				nonQueryCommand.CommandType = CommandType.StoredProcedure;
				// Code is bound with a length of 10, the shortest text parameter in this routine.
				// Description keeps 255.
				nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", iD), 
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CodeListID", codelistID),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Code", code.Trim(), 10),
																		 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", description.Trim(), 255)
																	 });
				

				// Execute and count each code description row.
				nonQueryCommand.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
				                                                             
				
			}

			// Reached only when all eight loops complete. cn was supplied by the caller, yet it is
			// passed to CloseDBConnection here.
			CloseDBConnection(cn);
		}

		/// <summary>
		/// Updates the data set in to the database
		/// </summary>
		private int UpdateConfigurationDataSetV1(DataSet configurationDataSet)
		{
			// cn starts as null so the finally block can tell whether a connection was created. If
			// CreateDbConnection throws, Close is skipped.
			IDbConnection cn = null;
			try
			{
				// Both the connection string and the provider come from _dataAccessInitializer and
				// are used only to create this connection.
				string connectString = _dataAccessInitializer.SharedDBConnectionString;
				DatabaseProvider connectionType = _dataAccessInitializer.DatabaseProvider;

				// Every command in both loops below runs on this one connection.
				cn = DataAccessTasks.CreateDbConnection(connectString, connectionType);

				// LogFile
				if(ApplicationSettings.appSettings().LogEvents)
				{
					// Unlike the EDI routine, this message carries no row count and is written
					// even when the table is empty.
					BelriBexLogging.WriteEventLogFile("Updating BelriBexConfiguration table.");
				}

				// Update Status
				UpdateStatus("Updating BelriBexConfiguration table");

				// Load Table Reference
				DataTable belriBexConfigurationTable = configurationDataSet.Tables["BelriBexConfiguration"];

				// Writes the BelriBexConfiguration rows before the
				// BelriBexConfigurationTypes rows, one spUpdateBelriBexConfiguration call
				// per row.
				foreach (DataRow row in belriBexConfigurationTable.Rows)
				{
					// ConfigurationID is read from the row but bound under the parameter name
					// "ID".
					int  configurationID =	GetNullableInteger(row,"ConfigurationID");
					int configurationTypeID =     GetNullableInteger(row,"ConfigurationTypeID");
					string configurationKey =      GetNullableString(row,"ConfigurationKey");
					string configurationValue =      GetNullableString(row,"ConfigurationValue");

					// Each row gets its own freshly built command for
					// spUpdateBelriBexConfiguration.
					string sql = "spUpdateBelriBexConfiguration";
					IDbCommand command = DataAccessTasks.CreateDbCommand(sql, cn);
					NonQueryCommand nonQueryCommand = new NonQueryCommand(command);
					nonQueryCommand.CommandType = CommandType.StoredProcedure;


					// ConfigurationKey is trimmed and limited to 50, and ConfigurationValue is
					// trimmed and limited to 255.
					nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", configurationID), 
																			 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ConfigurationTypeID", configurationTypeID),
																			 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "ConfigurationKey", configurationKey.Trim(), 50),
																			 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "ConfigurationValue", configurationValue.Trim(), 255)
																		 });
				
					// Each configuration row is executed before the next one is read. An exception
					// here skips the types table and goes straight to the finally block.
					nonQueryCommand.Execute(CommandBehavior.Default);
	
				}

				// LogFile
				if(ApplicationSettings.appSettings().LogEvents)
				{
					// Logged only after every configuration row has been sent.
					BelriBexLogging.WriteEventLogFile("Updating BelriBexConfigurationTypes table.");
				}

				// Update Status
				UpdateStatus("Updating BelriBexConfigurationTypes table");

				// Load Table Reference
				DataTable belriBexConfigurationTypesTable = configurationDataSet.Tables["BelriBexConfigurationTypes"];

				// Configuration-type rows are sent only after all configuration rows. Each row
				// binds ConfigurationTypeID as "ID", Type (50) and Description (255).
				foreach (DataRow row in belriBexConfigurationTypesTable.Rows)
				{
					int configurationTypesId =   GetNullableInteger(row,"ConfigurationTypeID");
					string type = GetNullableString(row,"Type");
					string description = GetNullableString(row,"Description");

                    // A new command for spUpdateBelriBexConfigurationTypes is built for every row.
                    string sql = "spUpdateBelriBexConfigurationTypes";
					IDbCommand command = DataAccessTasks.CreateDbCommand(sql, cn);
					NonQueryCommand nonQueryCommand = new NonQueryCommand(command);
					nonQueryCommand.CommandType = CommandType.StoredProcedure;

					nonQueryCommand.AddParameters(new IDbDataParameter[] {nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ID", configurationTypesId), 
																			 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Type", type.Trim(), 50),
																			 nonQueryCommand.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", description.Trim(), 255)
					                                                    });
				
					// Execute each type row in turn.
					nonQueryCommand.Execute(CommandBehavior.Default);
	
				}
			}
			finally
			{
				// Runs on success and on any exception after the connection exists. The exception
				// still propagates to the caller after the close.
				if (cn != null) cn.Close();
			}

			// The method returns 0 whenever both loops finish; failures reach the caller as
			// exceptions, not as other return values.
			return 0;
		}

		/// <summary>
		/// Updates the data set in to the database
		/// </summary>
		private int UpdateConfigurationDataSetV3(DataSet configurationDataSet)
		{
			// Same lifetime pattern as V1: the connection is null until created and is closed in
			// finally.
			IDbConnection cn = null;
			try
			{
				// The provider read here also drives the switch below.
				string connectString = _dataAccessInitializer.SharedDBConnectionString;
				DatabaseProvider connectionType = _dataAccessInitializer.DatabaseProvider;

				// The connection is opened here and passed to whichever provider routine runs.
				cn = DataAccessTasks.CreateDbConnection(connectString, connectionType);
							
				// Update Status
				UpdateStatus("Updating BelriBexConfigurations table");

				// Load Table Reference
				DataTable customAddressTable = configurationDataSet.Tables["BelriBexConfiguration"];
			

				// Chooses the routine by provider. A provider value not listed in this switch
				// writes nothing, and the method still returns 0.
				switch (connectionType)
				{
					// DatabaseProvider.None is treated as a configuration error rather than
					// silently skipped.
					case DatabaseProvider.None:
						// The throw happens after the connection was created, so the finally block
						// still closes cn.
						throw new ApplicationException("Error: No Database provider was specified in _dataAccessInitializer.DatabaseProvider.");
				
					// The MicrosoftSql provider goes to the SQL routine.
					case DatabaseProvider.MicrosoftSql:
						// Both routines receive the whole data set, the BelriBexConfiguration
						// table and the open connection. The table reference may be null if the
						// data set has no table by that name.
						RunSqlUpdateConfigurationDataSetV3(configurationDataSet, customAddressTable, cn);
						// After either routine returns, control passes to finally, which closes
						// cn.
						break;
				
					// AdsNet uses its own routine with the same three arguments as the SQL case.
					case DatabaseProvider.AdsNet:
						// The ADS routine receives the same data set, the same table reference and
						// the same connection as the SQL routine would.
						RunAdsUpdateConfigurationDataSetV3(configurationDataSet, customAddressTable, cn);
						// Leaves the switch so that the finally block can close the connection.
						break;
				}
			}
			finally
			{
				// Closes the connection whichever case ran, including the None case that throws.
				if (cn != null) cn.Close();
			}
			// A result of 0 comes back for both provider paths and for any provider value not
			// listed in the switch.
			return 0;
		}
	}
}
