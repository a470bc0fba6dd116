/*
 * Copies payer template and EDI mapping rows from a DataSet into an Advantage database by calling
 * one update stored procedure for each row. The single method walks eight tables in a fixed
 * sequence: first the table passed in, then seven tables looked up by name in the DataSet. Every
 * row gets its own AdsCommand with typed input parameters, and the shared connection is opened and
 * closed around each call. Row counts go to the event log when logging is enabled, and
 * UpdateStatus reports progress before each named table. The connection is handed to
 * CloseDBConnection once the last table is done.
 */
#region "Usings"

using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Windows;  

using Advantage.Data.Provider;

using BelriBex.Common.Logging;
using BelriBex.Shared.DataAccess; 
using BelriBex.Shared.Forms;
using BelriBex.Common.Utilities;

#endregion
namespace BelriBex.System
{
#region SystemDataAccess class

    public partial class SystemDataAccess : BelriBexDataAccess
    {
        /// <summary>
        /// The first rows come from table, which the log message treats as EDIMessageDataMappings,
        /// and every later table is read by name from payerTemplateData. cn is cast to
        /// AdsConnection for each command, so a connection of another type throws
        /// InvalidCastException at the first row. Nothing is returned; progress is visible only
        /// through UpdateStatus and the event log.
        /// </summary>
        private void RunAdsUpdateAllEDIPayerTemplateDataV3(DataSet payerTemplateData, DataTable table, IDbConnection cn)
        {
            // The row count is logged only when LogEvents is on and the table exists and has rows.
            // For example, a three-row table writes "Number of rows to update: 3", while an empty
            // table writes nothing.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDIMessageDataMappings table. Number of rows to update: " + table.Rows.Count);
                    }
                }
            }

            // Id and SqlStatement are declared once and reused by all eight loops, being
            // overwritten on every row. Other per-row values are declared inside each loop body.
            int Id = 0;
            string SqlStatement = string.Empty;

            // Each row of the caller's table becomes one call to spUpdateEDIMessageDataMappings,
            // in the same order as the rows appear in the DataTable.
            foreach (DataRow dr in table.Rows)
            {
                // Column values are read through GetNullableInteger and GetNullableString. The
                // string results are trimmed further down before they are bound to parameters.
                Id = GetNullableInteger(dr,"ID");
                int EDIMessageTypeID = GetNullableInteger(dr,"EDIMessageTypeID");
                string Name = GetNullableString(dr, "Name");
                string Description = GetNullableString(dr, "Description");

                SqlStatement = "spUpdateEDIMessageDataMappings";
                // A new command is built for every row, so parameters never carry over from one
                // row to the next. Setting CommandText again afterward gives it the same procedure
                // name the constructor already received.
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                // Int32 parameters use Size 0 because a fixed-size integer type needs no declared
                // length.
                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.Int32;
                parameter_2.ParameterName = "EDIMessageTypeID";
                parameter_2.Size = 0;
                parameter_2.Value = EDIMessageTypeID;

                // Text goes out as AnsiString with a declared length of 50. Leading and trailing
                // spaces are trimmed first, so " Claim " is sent as "Claim".
                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.AnsiString;
                parameter_3.ParameterName = "Name";
                parameter_3.Size = 50;
                parameter_3.Value = Name.Trim();

                AdsParameter parameter_4 = new AdsParameter();
                parameter_4.Direction = ParameterDirection.Input;
                parameter_4.DbType = DbType.AnsiString;
                parameter_4.ParameterName = "Description";
                parameter_4.Size = 255;
                parameter_4.Value = Description.Trim();

                // Parameters are added in the order ID, EDIMessageTypeID, Name, Description. Any
                // change to the procedure's signature has to be matched here.
                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cmd.Parameters.Add(parameter_4);
                // The connection is opened only for the single ExecuteNonQuery and closed again
                // right after, so it is left closed between rows. If ExecuteNonQuery throws, Close
                // is not reached and the exception leaves the method, which skips the remaining
                // rows and tables.
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            // From here on, logging checks the named table in payerTemplateData rather than the
            // table argument.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDIMessageFieldMappings"] != null)
                {
                    if (payerTemplateData.Tables["EDIMessageFieldMappings"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EdiMessageFieldMappings table. Number of rows to update: " + payerTemplateData.Tables["EDIMessageFieldMappings"].Rows.Count);
                    }
                }
            }            
            // The status line is shown before the loop starts, so the user sees which table is
            // being written while its rows run.
            UpdateStatus("Updating EDIMessageFieldMappings table");

            
            // The parameter variable is reused to hold each named table in turn. The foreach that
            // follows walks whatever DataTable the name lookup returns.
            table = payerTemplateData.Tables["EDIMessageFieldMappings"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                int EDIMessageDataMappingID = GetNullableInteger(dr,"EDIMessageDataMappingID");                
                string TemplateField = GetNullableString(dr, "TemplateField");
                string DataSource = GetNullableString(dr, "DataSource");
                string DataField = GetNullableString(dr, "DataField");                

                SqlStatement = "spUpdateEDIMessageFieldMappings";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.Int32;
                // The procedure parameter is spelled EdiMessageDataMappingID, with a different
                // case from the DataRow column name EDIMessageDataMappingID read above.
                parameter_2.ParameterName = "EdiMessageDataMappingID";
                parameter_2.Size = 0;
                parameter_2.Value = EDIMessageDataMappingID;

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.AnsiString;
                parameter_3.ParameterName = "TemplateField";
                parameter_3.Size = 50;
                parameter_3.Value = TemplateField.Trim();

                AdsParameter parameter_4 = new AdsParameter();
                parameter_4.Direction = ParameterDirection.Input;
                parameter_4.DbType = DbType.AnsiString;
                parameter_4.ParameterName = "DataSource";
                parameter_4.Size = 50;
                // DataSource is bound without Trim, unlike TemplateField and DataField in this
                // loop, so any surrounding spaces in the row value are sent as they are.
                parameter_4.Value = DataSource;

                AdsParameter parameter_5 = new AdsParameter();
                parameter_5.Direction = ParameterDirection.Input;
                parameter_5.DbType = DbType.AnsiString;
                parameter_5.ParameterName = "DataField";
                parameter_5.Size = 50;
                parameter_5.Value = DataField.Trim();

                // The five parameters go in the order ID, EdiMessageDataMappingID, TemplateField,
                // DataSource, DataField.
                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cmd.Parameters.Add(parameter_4);
                cmd.Parameters.Add(parameter_5);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDIMessagePayerDataMappings"] != null)
                {
                    if (payerTemplateData.Tables["EDIMessagePayerDataMappings"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDIMessagePayerDataMappings table. Number of rows to update: " + payerTemplateData.Tables["EDIMessagePayerDataMappings"].Rows.Count);
                    }
                }
            }      
            UpdateStatus("Updating EDIMessagePayerDataMappings table");

            
            // Rows here link a payer identifier to a data mapping ID through
            // spUpdateEDIMessagePayerDataMappings.
            table = payerTemplateData.Tables["EDIMessagePayerDataMappings"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                string PayerID = GetNullableString(dr, "PayerID");
                int EDIMessageDataMappingID = GetNullableInteger(dr,"EDIMessageDataMappingID");                

                SqlStatement = "spUpdateEDIMessagePayerDataMappings";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                // PayerID is the only text value in this loop. It is trimmed and declared with a
                // length of 20.
                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.AnsiString;
                parameter_2.ParameterName = "PayerID";
                parameter_2.Size = 20;
                parameter_2.Value = PayerID.Trim();

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.Int32;
                parameter_3.ParameterName = "EDIMessageDataMappingID";
                parameter_3.Size = 0;
                parameter_3.Value = EDIMessageDataMappingID;

                // Order of parameters: ID, PayerID, EDIMessageDataMappingID.
                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDIMessagePayerTemplates"] != null)
                {
                    if (payerTemplateData.Tables["EDIMessagePayerTemplates"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDIMessagePayerTemplates table. Number of rows to update: " + payerTemplateData.Tables["EDIMessagePayerTemplates"].Rows.Count);
                    }
                }
            }      
            UpdateStatus("Updating EDIMessagePayerTemplates table");

            
            // This table pairs a PayerID with an EDIMessageTemplateID. It is written through
            // spUpdateEDIMessagePayerTemplates using the same three-parameter pattern as the
            // previous loop.
            table = payerTemplateData.Tables["EDIMessagePayerTemplates"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                string PayerID = GetNullableString(dr, "PayerID");
                int EDIMessageTemplateID = GetNullableInteger(dr,"EDIMessageTemplateID");                

                SqlStatement = "spUpdateEDIMessagePayerTemplates";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.AnsiString;
                parameter_2.ParameterName = "PayerID";
                parameter_2.Size = 20;
                parameter_2.Value = PayerID.Trim();

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.Int32;
                parameter_3.ParameterName = "EDIMessageTemplateID";
                parameter_3.Size = 0;
                parameter_3.Value = EDIMessageTemplateID;

                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDIMessageTemplates"] != null)
                {
                    if (payerTemplateData.Tables["EDIMessageTemplates"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDIMessageTemplates table. Number of rows to update: " + payerTemplateData.Tables["EDIMessageTemplates"].Rows.Count);
                    }
                }
            }      
            UpdateStatus("Updating EDIMessageTemplates table");

            
            // Each template row carries two integer foreign keys, the XML template text and a
            // description. All five are sent to spUpdateEDIMessageTemplates.
            table = payerTemplateData.Tables["EDIMessageTemplates"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                int EDIMessageTypeID = GetNullableInteger(dr,"EDIMessageTypeID");
                int EDITemplateTypeID = GetNullableInteger(dr, "EDITemplateTypeID");
                // XmlTemplate is trimmed like the other strings, so only whitespace at the two
                // ends is removed. Whitespace inside the XML is kept.
                string XmlTemplate = GetNullableString(dr, "XmlTemplate");
                string Description = GetNullableString(dr, "Description");

                SqlStatement = "spUpdateEDIMessageTemplates";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.Int32;
                parameter_2.ParameterName = "EdiMessageTypeID";
                parameter_2.Size = 0;
                parameter_2.Value = EDIMessageTypeID;

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.Int32;
                parameter_3.ParameterName = "EdiTemplateTypeID";
                parameter_3.Size = 0;
                parameter_3.Value = EDITemplateTypeID;

                // Unlike the other text parameters, XmlTemplate has neither DbType nor Size set
                // here. Its type is left to the provider's handling of the string value, and no
                // length limit is declared in this code.
                AdsParameter parameter_4 = new AdsParameter();
                parameter_4.Direction = ParameterDirection.Input;
                parameter_4.ParameterName = "XmlTemplate";
                parameter_4.Value = XmlTemplate.Trim();

                AdsParameter parameter_5 = new AdsParameter();
                parameter_5.Direction = ParameterDirection.Input;
                parameter_5.DbType = DbType.AnsiString;
                parameter_5.ParameterName = "Description";
                parameter_5.Size = 255;
                parameter_5.Value = Description.Trim();

                // Order of parameters: ID, EdiMessageTypeID, EdiTemplateTypeID, XmlTemplate,
                // Description. The names use the Edi casing, while the columns read from the row
                // use EDI.
                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cmd.Parameters.Add(parameter_4);
                cmd.Parameters.Add(parameter_5);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDIMessageTemplateTypes"] != null)
                {
                    if (payerTemplateData.Tables["EDIMessageTemplateTypes"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDIMessageTemplateTypes table. Number of rows to update: " + payerTemplateData.Tables["EDIMessageTemplateTypes"].Rows.Count);
                    }
                }
            }      
            UpdateStatus("Updating EDIMessageTemplateTypes table");

            
            // Template type rows hold an ID, a 50-length TemplateType string and a 255-length
            // Description. They are written through spUpdateEDIMessageTemplateTypes.
            table = payerTemplateData.Tables["EDIMessageTemplateTypes"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                string TemplateType = GetNullableString(dr, "TemplateType");
                string Description = GetNullableString(dr, "Description");

                SqlStatement = "spUpdateEDIMessageTemplateTypes";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.AnsiString;
                parameter_2.ParameterName = "TemplateType";
                parameter_2.Size = 50;
                parameter_2.Value = TemplateType.Trim();

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.AnsiString;
                parameter_3.ParameterName = "Description";
                parameter_3.Size = 255;
                parameter_3.Value = Description.Trim();

                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDIMessageTypes"] != null)
                {
                    if (payerTemplateData.Tables["EDIMessageTypes"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDIMessageTypes table. Number of rows to update: " + payerTemplateData.Tables["EDIMessageTypes"].Rows.Count);
                    }
                }
            }      
            UpdateStatus("Updating EDIMessageTypes table");

            
            // Message type rows follow the same ID, name and description pattern as template
            // types, with MessageType in place of TemplateType. They are written through
            // spUpdateEDIMessageTypes.
            table = payerTemplateData.Tables["EDIMessageTypes"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                string MessageType = GetNullableString(dr, "MessageType");
                string Description = GetNullableString(dr, "Description");

                SqlStatement = "spUpdateEDIMessageTypes";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.AnsiString;
                parameter_2.ParameterName = "MessageType";
                parameter_2.Size = 50;
                parameter_2.Value = MessageType.Trim();

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.AnsiString;
                parameter_3.ParameterName = "Description";
                parameter_3.Size = 255;
                parameter_3.Value = Description.Trim();

                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();

            }

            //EDICodeDescriptions
            if (ApplicationSettings.appSettings().LogEvents)
            {
                if (payerTemplateData.Tables["EDICodeDescriptions"] != null)
                {
                    if (payerTemplateData.Tables["EDICodeDescriptions"].Rows.Count > 0)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating EDICodeDescriptions table. Number of rows to update: " + payerTemplateData.Tables["EDICodeDescriptions"].Rows.Count);
                    }
                }
            }
            UpdateStatus("Updating EDICodeDescriptions table");

            
            // Code description rows are the last table written. Each one combines an integer
            // CodeListID with a Code string.
            table = payerTemplateData.Tables["EDICodeDescriptions"];

            foreach (DataRow dr in table.Rows)
            {
                Id = GetNullableInteger(dr,"ID");
                int CodeListID = GetNullableInteger(dr, "CodeListID");
                string Code = GetNullableString(dr, "Code");
                string Description = GetNullableString(dr, "Description");

                SqlStatement = "spUpdateEDICodeDescriptions";
                AdsCommand cmd = new AdsCommand(SqlStatement, (AdsConnection)cn);
                cmd.CommandText = SqlStatement;
                cmd.CommandType = CommandType.StoredProcedure;

                AdsParameter parameter_1 = new AdsParameter();
                parameter_1.Direction = ParameterDirection.Input;
                parameter_1.DbType = DbType.Int32;
                parameter_1.ParameterName = "ID";
                parameter_1.Size = 0;
                parameter_1.Value = Id;

                AdsParameter parameter_2 = new AdsParameter();
                parameter_2.Direction = ParameterDirection.Input;
                parameter_2.DbType = DbType.Int32;
                parameter_2.ParameterName = "CodeListID";
                parameter_2.Size = 0;
                parameter_2.Value = CodeListID;

                AdsParameter parameter_3 = new AdsParameter();
                parameter_3.Direction = ParameterDirection.Input;
                parameter_3.DbType = DbType.AnsiString;
                parameter_3.ParameterName = "Code";
                // Code has the shortest declared length in this method, at 10. It is trimmed, so "
                // A1 " is sent as "A1".
                parameter_3.Size = 10;
                parameter_3.Value = Code.Trim();

                AdsParameter parameter_4 = new AdsParameter();
                parameter_4.Direction = ParameterDirection.Input;
                parameter_4.DbType = DbType.AnsiString;
                parameter_4.ParameterName = "Description";
                parameter_4.Size = 255;
                parameter_4.Value = Description.Trim();

                cmd.Parameters.Add(parameter_1);
                cmd.Parameters.Add(parameter_2);
                cmd.Parameters.Add(parameter_3);
                cmd.Parameters.Add(parameter_4);
                // This assigns to the command the same connection that was already passed to its
                // constructor.
                cmd.Connection = (AdsConnection)cn;
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
            }
            // This runs only after all eight tables complete without an exception, because no try
            // or finally block surrounds the loops. The connection is handed over after the last
            // per-row Close.
            CloseDBConnection(cn);
        }
    } //end SystemDataAccess class
#endregion
}
