/*
 * Keeps per-component last-update records in the shared database through stored procedures, checks
 * that a fixed list of shared tables each hold rows, and loads the EDI payer template tables into
 * one DataSet. UpdateBelriBexData runs a staged refresh from an incoming DataSet in four stages.
 * Each stage picks a V3 or V1 routine by database version. Progress is shared state: a caller may
 * seed PercentComplete and must assign UpdateStatusDelegate, UpdateBelriBexData derives the step
 * size from both, and UpdateStatus advances the percentage and reports it through the delegate.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.Forms;
using BelriBex.PayerManagement.DataSets;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

namespace BelriBex.System
{
    [ComVisible(false)]
    public partial class SystemDataAccess : BelriBexDataAccess
    {
        /// <summary>
        /// Callback that receives a status text and the current percentage; UpdateStatus invokes it
        /// directly, so it must be assigned before any progress is reported.
        /// </summary>
        private UpdateStatus _updateStatusDelegate;
        /// <summary>
        /// Running progress value; UpdateStatus keeps it at or below 97 once it has run.
        /// </summary>
        private int _percentComplete;
        /// <summary>
        /// Amount added per status report, computed once per UpdateBelriBexData call from whatever
        /// percentage remains at that moment.
        /// </summary>
        private int _percentIncrement;
        private int _queryCountOnCurrentConnection;

        /// <summary>
        /// Write-only, so only the caller that supplies the callback keeps a reference to it.
        /// </summary>
        public UpdateStatus UpdateStatusDelegate
        {
            set
            {
                _updateStatusDelegate = value;
            }
        }

        /// <summary>
        /// Setting this before UpdateBelriBexData makes the remaining steps share only what is left
        /// of 100 instead of the whole range.
        /// </summary>
        public int PercentComplete
        {
            get
            {
                return _percentComplete;
            }

            set
            {
                _percentComplete = value;
            }
        }

        public SystemDataAccess()
        {
            _queryCountOnCurrentConnection = 0;
        }

        /// <summary>
        /// The initializer goes to the base class, and every method below reads its connection
        /// string and provider from _dataAccessInitializer.
        /// </summary>
        public SystemDataAccess(DataAccessInitializer dbInitializer)
            : base(dbInitializer)
        {
            _queryCountOnCurrentConnection = 0;
        }

        /// <summary>
        /// Returns a <see cref="DateTime"/> value representing the last time data updates were read in.
        /// </summary>
        public DateTime GetLastDataUpdate(string componentName)
        {
            // The lookup goes to the shared database, not a per-client one.
            string connString = _dataAccessInitializer.SharedDBConnectionString;
            DatabaseProvider dbProvider = _dataAccessInitializer.DatabaseProvider;

            string whichSP = "spSelectLastDataUpdate";

            IDbCommand cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            DataReaderCommand dlrCmd = new DataReaderCommand(cmd);


            // The component name is the only key, sent as an input parameter of up to 255
            // characters.
            dlrCmd.AddParameters(new IDbDataParameter[1] 
				{ 
                    dlrCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Default, "ComponentName", componentName, 255)
				});

            //Execute the command
            dlrCmd.CommandType = CommandType.StoredProcedure;
            dlrCmd.Execute();

            // Only the first row is consulted; any further rows for the same component are
            // ignored.
            NullableDataReader reader = new NullableDataReader(dlrCmd.DataReader);
            // This fallback date is returned unchanged when the procedure yields no row for the
            // component.
            DateTime lastUpdate = new DateTime(2007, 1, 1);
            if (reader.Read())
            {
                lastUpdate = reader.GetDateTime("LastDataUpdate");
            }
            
            return lastUpdate;
        }


        /// <summary>
        /// Uses the same procedure as GetLastDataUpdate but returns the delay column too, so
        /// callers can wait that many minutes past the last update.
        /// </summary>
        public void GetLastDataUpdateConfiguration(string componentName, out DateTime lastUpdateDate, out int dataUpdateDelay)
        {
            string connString = _dataAccessInitializer.SharedDBConnectionString;
            DatabaseProvider dbProvider = _dataAccessInitializer.DatabaseProvider;

            string whichSP = "spSelectLastDataUpdate";

            IDbCommand cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            DataReaderCommand dlrCmd = new DataReaderCommand(cmd);


            dlrCmd.AddParameters(new IDbDataParameter[1] 
				{ 
                    dlrCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Default, "ComponentName", componentName, 255)
				});

            //Execute the command
            dlrCmd.CommandType = CommandType.StoredProcedure;
            dlrCmd.Execute();

            NullableDataReader reader = new NullableDataReader(dlrCmd.DataReader);
            // When no row comes back for the component, the caller gets this fallback date and a
            // delay of zero.
            lastUpdateDate = new DateTime(2007, 1, 1);
            dataUpdateDelay = 0;
            if (reader.Read())
            {
                lastUpdateDate = reader.GetDateTime("LastDataUpdate");
                // The delay is read as a 32-bit integer and is logged below as minutes.
                dataUpdateDelay = reader.GetInt32("DataUpdateDelay");
            }
            // Both values are written to the event log only when event logging is switched on in
            // the application settings.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Retrieved last updated time: " + lastUpdateDate);
                BelriBexLogging.WriteEventLogFile("Update Delay in minutes: " + dataUpdateDelay);
            }
        }

        /// <summary>
        /// Makes sure each table in the shared db has records.
        /// Without records, migration will fail.
        /// </summary>
        public bool VerifySharedTablesHaveData()
        {
            try
            {
                // The list order decides which table is checked first, and so which empty table
                // ends the check.
                List<string> tableNames = new List<string>();
                AddTableNames(tableNames);

                string connString = _dataAccessInitializer.SharedDBConnectionString;
                DatabaseProvider dbProvider = _dataAccessInitializer.DatabaseProvider;

                // Each table name is wrapped in double quotes, e.g. Regions yields SELECT COUNT(*)
                // FROM "Regions", so the names are passed through exactly as spelled in
                // AddTableNames.
                string sql = "SELECT COUNT(*) FROM \"";
                foreach (string currentTable in tableNames)
                {
                    sql += currentTable + "\"";

                    // A new command is created per table, so each count runs on its own command
                    // against the shared connection string.
                    IDbCommand cmd = DataAccessTasks.CreateDbCommand(sql, connString, dbProvider);
                    ScalarCommand scalarCmd = new ScalarCommand(cmd);
                    scalarCmd.Execute();

                    // The scalar result is unboxed straight to int, so the provider must return
                    // the count as a 32-bit integer for this cast to succeed.
                    int rowCount = (int)scalarCmd.Scalar;

                    // The first empty table ends the check with false and the remaining tables are
                    // never counted; the log line does not say which table it was.
                    if (rowCount <= 0)
                    {
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("There is a table in the shared db that is empty.");
                        }

                        return false;
                    }

                    //prepare for next iteration
                    sql = "SELECT COUNT(*) FROM \"";
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Verified shared db does have all its tables created and populated.");
                }

                return true;
            }

            catch (Exception)
            {
                // Any exception from building or running a count reaches the caller with its
                // original stack trace, so a missing table surfaces as an exception rather than as
                // false.
                throw;
            }
        }

        /// <summary>
        /// Fills the caller's list with sixteen fixed shared table names; the list is appended to,
        /// so a reused list would gain duplicates and check those tables twice.
        /// </summary>
        private void AddTableNames(List<string> tableNames)
        {
            tableNames.Add("EDICodeDescriptions");
            tableNames.Add("EDIFlags");
            tableNames.Add("EDIMessageDataMappings");
            tableNames.Add("EDIMessageFieldMappings");
            tableNames.Add("EDIMessagePayerTemplates");
            tableNames.Add("EDIMessageTemplates");
            tableNames.Add("EDIMessageTemplateTypes");
            tableNames.Add("EDIReceivers");
            tableNames.Add("EDIServices");
            tableNames.Add("PayerTypes");
            tableNames.Add("Regions");
            tableNames.Add("Subsidiaries");
            tableNames.Add("SubsidiaryEDIConfigurationFlags");
            tableNames.Add("SubsidiaryEDIConfigurations");
            tableNames.Add("SubsidiaryRegions");
            tableNames.Add("TaxonomyCodes");
        }

        /// <summary>
        /// Records the time data updates were last read in for a component.
        /// </summary>
        public void UpdateLastDataUpdate(string componentName, string updateDate)
        {
            // Writes to the same shared database that GetLastDataUpdate reads, so a later read for
            // this component sees the new value.
            string connString = _dataAccessInitializer.SharedDBConnectionString;
            DatabaseProvider dbProvider = _dataAccessInitializer.DatabaseProvider;

            string whichSP = "spUpdateLastDataUpdate";

            IDbCommand cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            NonQueryCommand nonQueryCmd = new NonQueryCommand(cmd);

            // The update date is sent as a string of up to 255 characters, not as a DateTime, so
            // its format is whatever the caller passes in.
            nonQueryCmd.AddParameters(new IDbDataParameter[2] 
				{ 
                    nonQueryCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Default, "ComponentName", componentName, 255),
                    nonQueryCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Default, "LastDataUpdate", updateDate, 255)
				});

            //Execute the command
            nonQueryCmd.CommandType = CommandType.StoredProcedure;
            nonQueryCmd.Execute();
        }

        /// <summary>
        /// Chooses the payer data set by the _databaseProvider field rather than by the
        /// initializer's provider, which the other methods here use.
        /// </summary>
        public IPayersDataSet GetPayersDataSet()
        {
            // Only the Quadero provider builds a data set; for SqlServer or any other provider
            // this stays null and is returned as null.
            IPayersDataSet currPayersDataSet = null;
            // Only the Quadero provider builds a payer data set. SqlServer and any other provider
            // return null, so callers must handle a null result.
            switch (_databaseProvider)
            {
                case DatabaseProvider.Quadero:
                    currPayersDataSet = new QuaderoPayersDataSet();
                    break;
                case DatabaseProvider.SqlServer:
                    break;
            }
            if (currPayersDataSet != null)
            {
                // The table adapters are wired to the same initializer before the data set is
                // handed out, so the caller receives it ready to use.
                currPayersDataSet.InitializeTableAdapters(_dataAccessInitializer);
            }
            return currPayersDataSet;
        }

        /// <summary>
        /// Called once per finished task; each call adds one increment and pushes the new total to
        /// the callback.
        /// </summary>
        private void UpdateStatus(string status)
        {
            // Each call advances progress by the increment set in UpdateBelriBexData. If that
            // method has not run yet, the increment is zero and the bar stays where it is.
            _percentComplete += _percentIncrement;
            // Capping at 97 keeps the bar short of complete while updating, even when rounding or
            // a seeded start would push the total higher.
            if (_percentComplete > 97)
            {
                _percentComplete = 97;
            }
            _updateStatusDelegate.Invoke(status, _percentComplete);
        }

        /// <summary>
        /// Stages run in a fixed order: configuration, service enrollment, EDI payer templates,
        /// then payer management. The return value is always 0, and results from the stage methods
        /// are discarded.
        /// </summary>
        public int UpdateBelriBexData(DataSet metroDataSet, int dbVersion)
        {
            int totalTasks = 21;
            // Integer division of the remaining range over 21 tasks: from 0 the step is 100 / 21 =
            // 4, so 21 reports reach 84; from a seeded 16 it is 84 / 21 = 4 as well.
            _percentIncrement = (100 - _percentComplete) / totalTasks;

            // Configuration.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Begin Updating Configuration tables.");
            }
            UpdateConfigurationDataSet(metroDataSet, dbVersion);
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Finished Updating Configuration tables.");
                BelriBexLogging.WriteEventLogFile("Begin Updating Service Enrollment tables.");
            }

            // Service Enrollments/Billing Methods.
            UpdateServiceEnrollmentDataSet(metroDataSet, dbVersion);
            if (ApplicationSettings.appSettings().LogEvents)
            { 
                BelriBexLogging.WriteEventLogFile("Finished Updating Service Enrollment tables."); 
                BelriBexLogging.WriteEventLogFile("Begin Updating All Edi Payer Template tables.");
            }

            // EDI Payer Templates.
            UpdateAllEDIPayerTemplateData(metroDataSet, dbVersion);
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Finished Updating All EDI Payer Template tables.");
                BelriBexLogging.WriteEventLogFile("Begin Updating Payer Management tables.");
            }

            // Payer Managment.
            UpdatePayerManagementDataSet(metroDataSet, dbVersion);
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Finished Updating Payer Management tables.");
                BelriBexLogging.WriteEventLogFile("All table updates complete.");
            }

            return 0;
        }

        public int UpdateConfigurationDataSet(DataSet configurationDataSet, int dbVersion)
        {
            int result = 0;
            // Version 3 and above take the V3 routine; every lower version, including zero or
            // negative values, falls back to V1.
            if (dbVersion >= 3)
            {
                result = UpdateConfigurationDataSetV3(configurationDataSet);
            }
            else
            {
                result = UpdateConfigurationDataSetV1(configurationDataSet);
            }
            return result;
        }

        public int UpdateServiceEnrollmentDataSet(DataSet serviceEnrollmentDataSet, int dbVersion)
        {
            int result = 0;

            // Service enrollment has no branch below version 3: older databases skip this stage
            // and get 0.
            if (dbVersion >= 3)
            {
                result = UpdateServiceEnrollmentDataSetV3(serviceEnrollmentDataSet);
            }

            return result;
        }

        public int UpdatePayerManagementDataSet(DataSet payerManagementDataSet, int dbVersion)
        {
            int result = 0;

            if (dbVersion >= 3)
            {
                result = UpdatePayerManagementDataSetV3(payerManagementDataSet);
            }
            else
            {
                result = UpdatePayerManagementDataSetV1(payerManagementDataSet);
            }

            return result;
        }

        public int UpdateAllEDIPayerTemplateData(DataSet payerTemplateData, int dbVersion)
        {
            int result = 0;

            if (dbVersion >= 3)
            {
                result = UpdateAllEDIPayerTemplateDataV3(payerTemplateData);
            }
            else
            {
                result = UpdateAllEDIPayerTemplateDataV1(payerTemplateData);
            }

            return result;
        }

        /// <summary>
        /// A database null becomes 0; use the three-argument overload when 0 is a meaningful value.
        /// </summary>
        private int GetNullableInteger(DataRow row, string field)
        {
            return GetNullableInteger(row, field, 0);
        }

        private int GetNullableInteger(DataRow row, string field, int defaultValue)
        {
            int result = defaultValue;
            // A non-null value is cast straight to int, so the column must hold a boxed Int32 or
            // the cast throws.
            if (row[field] != DBNull.Value)
            {
                result = (int)row[field];
            }
            return result;
        }

        /// <summary>
        /// A database null becomes an empty string, not null, so callers never need to null-check
        /// the result.
        /// </summary>
        private string GetNullableString(DataRow row, string field)
        {
            return GetNullableString(row, field, string.Empty);
        }

        private string GetNullableString(DataRow row, string field, string defaultValue)
        {
            string result = defaultValue;
            if (row[field] != DBNull.Value)
            {
                result = (string)row[field];
            }
            return result;
        }

        /// <summary>
        /// Builds a DataSet of seven tables. Each table comes from its own stored procedure, is
        /// renamed to match its table, and is keyed on its ID column. The procedures run in
        /// sequence with no transaction, so the tables reflect separate reads.
        /// </summary>
        public DataSet GetAllEDIPayerTemplateData()
        {
            string connString = _dataAccessInitializer.SharedDBConnectionString;
            DatabaseProvider dbProvider = _dataAccessInitializer.DatabaseProvider;

            string whichSP = string.Empty;
            IDbCommand cmd = null;
            DataTableCommand dtCmd = null;
            DataTableRequest dtRequest = null;
            DataTable dtEvents = null;

            // The DataSet name is fixed, so anything that looks tables up by this set's name
            // depends on it.
            DataSet dsTemplates = new DataSet("EDIPayerTemplates");

            // EDIMessageDataMappings
            whichSP = "spSelectAllEDIMessageDataMappings";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            // Both accept-changes flags are turned off for every table; with ADO.NET adapters this
            // leaves filled rows in the Added state instead of Unchanged.
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            dtEvents.TableName = "EDIMessageDataMappings";
            // Keying on ID lets callers find rows by ID and merge by key; ADO.NET rejects the key
            // if the fetched rows contain duplicate IDs.
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // EDIMessageFieldMappings
            whichSP = "spSelectAllEDIMessageFieldMappings";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            dtEvents.TableName = "EDIMessageFieldMappings";
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // EDIMessagePayerDataMappings
            whichSP = "spSelectAllEDIMessagePayerDataMappings";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            // This table is loaded here but is not among the names that VerifySharedTablesHaveData
            // checks for rows.
            dtEvents.TableName = "EDIMessagePayerDataMappings";
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // EDIMessagePayerTemplates
            whichSP = "spSelectAllEDIMessagePayerTemplates";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            dtEvents.TableName = "EDIMessagePayerTemplates";
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // EDIMessageTemplates
            whichSP = "spSelectAllEDIMessageTemplates";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            dtEvents.TableName = "EDIMessageTemplates";
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // EDIMessageTemplateTypes
            whichSP = "spSelectAllEDIMessageTemplateTypes";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            dtEvents.TableName = "EDIMessageTemplateTypes";
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // EDIMessageTypes
            whichSP = "spSelectAllEDIMessageTypes";
            cmd = DataAccessTasks.CreateDbCommand(whichSP, connString, dbProvider);
            dtRequest = new DataTableRequest();
            dtRequest.AcceptChangesDuringFill = false;
            dtRequest.AcceptChangesDuringUpdate = false;
            dtCmd = new DataTableCommand(cmd, dtRequest);
            dtCmd.CommandType = CommandType.StoredProcedure;
            dtCmd.Execute();
            dtEvents = dtCmd.DataTable;
            // The message types table is likewise absent from the emptiness check, so an empty
            // result here goes unnoticed by it.
            dtEvents.TableName = "EDIMessageTypes";
            dtEvents.PrimaryKey = new DataColumn[1] 
            { 
                dtEvents.Columns["ID"]
            };
            dsTemplates.Tables.Add(dtEvents);

            // The caller owns the returned DataSet; each call runs all seven procedures again and
            // builds new tables.
            return dsTemplates;
        }
    }
}
