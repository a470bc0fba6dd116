/*
 * Copies EDI payer template data from a DataSet into the shared database by making one
 * stored-procedure call for each row. V1 walks seven named tables in a fixed order: data mappings,
 * field mappings, payer data mappings, payer templates, templates, template types and message
 * types. For each row it reads the columns through GetNullableInteger and GetNullableString, trims
 * the strings and passes the values as typed, sized input parameters. V3 builds the connection the
 * same way, takes the EDIMessageDataMappings table and hands the work to a routine chosen by the
 * configured DatabaseProvider. Both methods have no catch block, so any exception reaches the
 * caller, and both close the connection in a finally block and return 0.
 */
using System;
using System.Data;
using BelriBex.Shared.DataAccess;
using BelriBex.Common;

namespace BelriBex.System
{
	public partial class SystemDataAccess : BelriBexDataAccess
	{
        /// <summary>
        /// EDI Payer Template Database Update V1 is called from UpdateAllEDIPayerTemplateData
        /// </summary>
        /// <remarks>
        /// This code works against the original EDI Payer Template Database.
        /// </remarks>
        /// <param name="payerTemplateData">Dataset of EDI Payer Template Data to be updated</param>
        private int UpdateAllEDIPayerTemplateDataV1(DataSet payerTemplateData)
        {
            // Declared outside the try so the finally block can reach it. It stays null if
            // building the connection throws, and the finally block then skips Close.
            IDbConnection sqlConn = null;

            try
            {
                // Setup Database Access
                //
                string            connString  = _dataAccessInitializer.SharedDBConnectionString;
                DatabaseProvider  dbProvider = _dataAccessInitializer.DatabaseProvider;

                // Every command built below for all seven tables shares this single connection.
                sqlConn = DataAccessTasks.CreateDbConnection(connString, dbProvider);

                // EDIMessageDataMappings Table
                //
                UpdateStatus("Updating EDIMessageDataMappings table");

                // These locals are reused by every table loop below, and each loop overwrites them
                // before use.
                string               storedProc;
                IDbCommand           sql;
                NonQueryCommand      execCmd;

                // The DataSet must hold a table with exactly this name. The string indexer returns
                // null for an unknown name, so table.Rows would throw, and the method would stop
                // before this table is written.
                DataTable            table = payerTemplateData.Tables["EDIMessageDataMappings"];
                DataRow              row;
                int                  iID, iEDIMessageTypeID;
				string               sName, sDescription;
                       
                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    // Copying the loop variable into the outer row local lets every table loop
                    // share one variable.
                    row = tempLoopVar_row;

                    // The column values are copied into locals first, so the parameter array below
                    // reads only plain values and not the row.
                    iID                 = GetNullableInteger(row, "ID");
                    iEDIMessageTypeID   = GetNullableInteger(row, "EDIMessageTypeID");
                    sName               = GetNullableString(row, "Name");
                    sDescription        = GetNullableString(row, "Description");
                    
                    // The same procedure name is used for every row of this table, and each row
                    // gets its own call.
                    storedProc = "spUpdateEDIMessageDataMappings";

                    // A new command is built for each row, so no parameters from the previous row
                    // carry over into this call.
                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // Integer parameters get a size of 0, while VarChar sizes are 50 for Name and
                    // 255 for Description. Trim is called on each string, so GetNullableString
                    // must return a non-null value here or the call throws before anything is
                    // sent.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIMessageTypeID", iEDIMessageTypeID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Name", sName.Trim(), 50),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Description", sDescription.Trim(), 255)
                    });
                    

                    // Each row costs one round trip. If a call throws, the remaining rows and
                    // tables are skipped, and the calls already made have still been sent.
                    execCmd.Execute(CommandBehavior.Default);
                }

                // EDIMessageFieldMappings Table
                //
                UpdateStatus("Updating EDIMessageFieldMappings table");
                
                // The table variable is reused for the next table. The same rule about a missing
                // table name applies to this lookup and to each one below.
                table = payerTemplateData.Tables["EDIMessageFieldMappings"];
                int iEDIMessageDataMappingID;
                string sTemplateField, sDataSource, sDataField;

                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    row = tempLoopVar_row;

                    // iID is reused from the first loop. Here the row supplies a data mapping ID
                    // in place of a message type ID.
                    iID                     = GetNullableInteger(row, "ID");
                    iEDIMessageDataMappingID = GetNullableInteger(row, "EDIMessageDataMappingID");
                    sTemplateField          = GetNullableString(row, "TemplateField");
                    sDataSource             = GetNullableString(row, "DataSource");
                    sDataField              = GetNullableString(row, "DataField");

                    storedProc = "spUpdateEDIMessageFieldMappings";

                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // All three string columns are trimmed and sent as VarChar with a size of 50.
                    // The parameter names are the ones the stored procedure receives, whatever the
                    // DataSet column names are.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EdiMessageDataMappingID", iEDIMessageDataMappingID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "TemplateField", sTemplateField.Trim(), 50),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "DataSource", sDataSource.Trim(), 50),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "DataField", sDataField.Trim(), 50)
                    });
                 
                    // This runs once for each field mapping row, on the same connection as the
                    // loop above.
                    execCmd.Execute(CommandBehavior.Default);
                }

                // EDIMessagePayerDataMappings Table
                //
                UpdateStatus("Updating EDIMessagePayerDataMappings table");

                // Payer data mappings link a PayerID string to a data mapping ID.
                table = payerTemplateData.Tables["EDIMessagePayerDataMappings"];
                // sPayerID is declared here and reused by the payer templates loop below.
                string sPayerID;

                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    row = tempLoopVar_row;

                    iID             = GetNullableInteger(row, "ID");
                    sPayerID        = GetNullableString(row, "PayerID");
                    iEDIMessageDataMappingID = GetNullableInteger(row, "EDIMessageDataMappingID");

                    storedProc = "spUpdateEDIMessagePayerDataMappings";

                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // PayerID is the only string sent for this table and is limited to 20
                    // characters. The parameters are passed in the same order the locals were
                    // read.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "PayerID", sPayerID.Trim(), 20),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIMessageDataMappingID", iEDIMessageDataMappingID, 0)
                    });
                    
                    // One call is made for each payer data mapping row.
                    execCmd.Execute(CommandBehavior.Default);
                }

                // EDIMessagePayerTemplates Table
                //
                UpdateStatus("Updating EDIMessagePayerTemplates table");
                
                // Payer template rows have the same shape as the previous table. The third value
                // is a template ID, not a data mapping ID.
                table = payerTemplateData.Tables["EDIMessagePayerTemplates"];
                int iEDIMessageTemplateID;

                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    row = tempLoopVar_row;

                    // iID and sPayerID are overwritten from this row, so nothing left over from
                    // the previous table reaches this call.
                    iID             = GetNullableInteger(row, "ID");
                    sPayerID        = GetNullableString(row, "PayerID");
                    iEDIMessageTemplateID = GetNullableInteger(row, "EDIMessageTemplateID");

                    storedProc = "spUpdateEDIMessagePayerTemplates";

                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // This is the same parameter layout as the payer data mappings call, with
                    // PayerID again sized 20.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "PayerID", sPayerID.Trim(), 20),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIMessageTemplateID", iEDIMessageTemplateID, 0)
                    });
                    
                    execCmd.Execute(CommandBehavior.Default);
                }

                // EDIMessageTemplates Table
                //
                UpdateStatus("Updating EDIMessageTemplates table");

                // Template rows carry the XML template body as well as message type and template
                // type IDs.
                table = payerTemplateData.Tables["EDIMessageTemplates"];
                int iEDITemplateTypeID;
                string sXmlTemplate;

                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    row = tempLoopVar_row;

                    iID                 = GetNullableInteger(row, "ID");
                    iEDIMessageTypeID   = GetNullableInteger(row, "EDIMessageTypeID");
                    iEDITemplateTypeID  = GetNullableInteger(row, "EDITemplateTypeID");
                    // XmlTemplate is read as a string like the shorter columns, so it goes through
                    // the same non-null requirement for Trim.
                    sXmlTemplate        = GetNullableString(row, "XmlTemplate");
                    sDescription        = GetNullableString(row, "Description");

                    storedProc = "spUpdateEDIMessageTemplates";

                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // XmlTemplate is passed as NText through the overload that takes no size
                    // argument. Every other string here has an explicit size, such as 255 for
                    // Description.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EdiMessageTypeID", iEDIMessageTypeID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EdiTemplateTypeID", iEDITemplateTypeID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.NText, "XmlTemplate", sXmlTemplate.Trim()),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Description", sDescription.Trim(), 255)
                    });
                    
                    // One call is made for each template row, after the payer templates loop has
                    // finished.
                    execCmd.Execute(CommandBehavior.Default);
                }

                // EDIMessageTemplateTypes Table
                //
                UpdateStatus("Updating EDIMessageTemplateTypes table");

                // Template types are written after the templates that refer to them by
                // EDITemplateTypeID, which follows from the order of the loops.
                table = payerTemplateData.Tables["EDIMessageTemplateTypes"];
                string sTemplateType;
                
                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    row = tempLoopVar_row;

                    // sDescription is reused from the templates loop and overwritten here.
                    iID                     = GetNullableInteger(row, "ID");
                    sTemplateType           = GetNullableString(row, "TemplateType");
                    sDescription            = GetNullableString(row, "Description");
                    
                    storedProc = "spUpdateEDIMessageTemplateTypes";

                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // TemplateType is sent with a size of 50 and Description with 255, the same
                    // sizes used for the earlier tables.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "TemplateType", sTemplateType.Trim(), 50),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Description", sDescription.Trim(), 255)
                    });
                    
                    execCmd.Execute(CommandBehavior.Default);
                }

                // EDIMessageTypes Table
                //
                UpdateStatus("Updating EDIMessageTypes table");

                // Message types are the last of the seven tables written in this method.
                table = payerTemplateData.Tables["EDIMessageTypes"];
                string sMessageType;

                // Loop through the rows, setting, updating params and issuing db calls
                //
                foreach (DataRow tempLoopVar_row in table.Rows)
                {
                    row = tempLoopVar_row;

                    // This is the same three-column shape as the template types loop, with
                    // MessageType in place of TemplateType.
                    iID                 = GetNullableInteger(row, "ID");
                    sMessageType        = GetNullableString(row, "MessageType");
                    sDescription        = GetNullableString(row, "Description");

                    storedProc = "spUpdateEDIMessageTypes";

                    sql = DataAccessTasks.CreateDbCommand(storedProc, sqlConn);
                    execCmd = new NonQueryCommand(sql);
                    execCmd.CommandType = CommandType.StoredProcedure;

                    // MessageType is sized 50 and Description 255, both trimmed.
                    execCmd.AddParameters(new IDbDataParameter[] {
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "MessageType", sMessageType.Trim(), 50),
                        execCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Description", sDescription.Trim(), 255)
                    });
                    
                    // After this loop ends, control drops to the finally block and then to the
                    // return.
                    execCmd.Execute(CommandBehavior.Default);
                }
            }
            finally
            {
                // Close connection
                //
                if (sqlConn != null)
                {
                    // Close runs whether all seven loops completed or one of them threw.
                    if (sqlConn != null) sqlConn.Close();
                }
            }
            
            // The result is always 0 once the method returns normally. No count of rows or calls
            // is reported.
            return 0;
        }

        /// <summary>
        /// EDI Payer Template Database Update V3 is called from
        /// UpdateAllEDIPayerTemplateData.
        /// The update is handed to the routine for the configured database provider.
        /// </summary>
        /// <param name="payerTemplateData">
        /// DataSet with the EDI Payer Template data to update with.
        /// </param>
        private int UpdateAllEDIPayerTemplateDataV3(DataSet payerTemplateData)
        {
            // This is kept outside the try for the same reason as in V1, so the finally block can
            // close it.
            IDbConnection conn = null;

            try
            {
                // Setup Database Access
                string connString = _dataAccessInitializer.SharedDBConnectionString;
                DatabaseProvider dbProvider = _dataAccessInitializer.DatabaseProvider;
                // The connection is built before the provider is checked in the switch, so it
                // exists even when the provider turns out to be None.
                conn = DataAccessTasks.CreateDbConnection(connString, dbProvider);

                // EDIMessageDataMappings Table
                UpdateStatus("Updating EDIMessageDataMappings table");
                // Only this one table is named here. The provider routine receives it together
                // with the full DataSet and the open connection.
                var table = payerTemplateData.Tables["EDIMessageDataMappings"];

                // The switch reads the same DatabaseProvider property used to build the
                // connection. Any value other than the three listed matches no case, so nothing is
                // written and 0 is still returned.
                switch (_dataAccessInitializer.DatabaseProvider)
                {
                    case DatabaseProvider.None:
                        // Throwing here still runs the finally block, which closes the connection
                        // built above if one was returned.
                        throw new ApplicationException("Error: No Database provider was specified in _dataAccessInitializer.DatabaseProvider.");

                    case DatabaseProvider.Sql:
                        // The Sql case hands all the work to the SQL-specific routine.
                        RunSqlUpdateAllEDIPayerTemplateDataV3(payerTemplateData, table, conn);
                        break;

                    case DatabaseProvider.Ads:
                        // The Ads case hands the same arguments to its own routine.
                        RunAdsUpdateAllEDIPayerTemplateDataV3(payerTemplateData, table, conn);
                        break;
                }
            }
            finally
			{
                // Close Connection
                if (conn != null)
                {
                    // Closing here covers a normal return, the None exception and any exception
                    // thrown inside either routine.
                    if (conn != null) conn.Close();
                }
			}
            // As in V1, a normal return always yields 0, whichever provider branch ran.
            return 0;
        }
    }
}
