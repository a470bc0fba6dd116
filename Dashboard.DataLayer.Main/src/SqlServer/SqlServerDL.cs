/*
 * Reads and writes the Dashboard data on SQL Server through ADO.NET. Each public method builds SQL
 * text with @p0, @p1 ... markers and passes it with its values to Execute, Scalar, Fill or Read.
 * Those helpers open a fresh connection per call, bind the values in Command and wrap any
 * SqlException in a DashboardDBException. Two kinds of connection string are kept: `shared`, set
 * by SetSharedDataConnectionString, and one per practice window mapping in practiceConnStrings,
 * set by SetPracticeConnectionString; both setters must run before the queries that use them. The
 * total, trend and warning methods read their configuration from the shared catalog, then run the
 * named stored procedure in the practice catalog and map its columns into typed DataSet rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;

namespace Dashboard.DataLayer.SqlServer
{
    /// <summary>
    /// The Dashboard data layer on SQL Server, as AdvantageDL is on Advantage: the shared Dashboard
    /// tables (DashboardTables.sql) in the shared catalog that LogOnInfo.Catalog names, the
    /// practice list and its logged-in users in the Welnenix Practice List catalog, and each
    /// practice's own catalog on the shared server. The practices' tables come with the practice
    /// databases; RunPracticeScripts makes the Dashboard procedures in them (PracticeProcedures.sql).
    /// Values go to the SQL as @p0, @p1 ...
    /// </summary>
    public class SqlServerDL : Component, IDashboardData, IDashboardTables, IDashboardProfiles, IDashboardSettings, IDashboardWizard,
        IDashboardDateOptions, IPractice
    {
        /// <summary>
        /// Prefix that qualifies table names with the practice list catalog and its dbo schema, so
        /// those tables are read over the shared connection without switching catalog; PracticeList
        /// + "[Practice List]" gives a three-part name.
        /// </summary>
        private const string PracticeList = "[Welnenix Practice List].[dbo].";
        /// <summary>
        /// Version that UpdateDatabase records and DatabaseUpToDate looks for in DashboardVersions;
        /// raising it makes DatabaseUpToDate false until UpdateDatabase inserts a row for the new
        /// number.
        /// </summary>
        private static readonly Version SchemaVersion = new Version(1, 0, 0, 0);
        /// <summary>
        /// Tables DropTables removes, in this order; each is dropped only when TableExists finds
        /// it, so a partly created schema can still be dropped.
        /// </summary>
        private static readonly string[] DashboardTableNames = { "DashboardVersions", "DashboardUserOptions",
            "DashboardProfiles", "DashboardPracticeWindowMapping", "DashboardDateOptions",
            "DashboardAvailableTrendsAndTotals", "DashboardSelectedTotals", "DashboardSelectedTrends",
            "DashboardTotalsToAvailableTrendsAndTotals", "DashboardTrendsToAvailableTrendsAndTotals",
            "DashboardSelectedWarnings" };

        /// <summary>
        /// Empty until SetSharedDataConnectionString runs; every shared-catalog query in this class
        /// connects with it.
        /// </summary>
        private string shared = string.Empty;

        /// <summary>
        /// The practice connection string of each practice window mapping.
        /// </summary>
        private readonly Dictionary<Guid, string> practiceConnStrings = new Dictionary<Guid, string>();

        #region Connections

        /// <summary>
        /// Only builds and stores the string from the LogOnInfo server, catalog, user and password;
        /// no connection is opened here, so TestSharedConnection is the check.
        /// </summary>
        public void SetSharedDataConnectionString(LogOnInfo info)
        {
            shared = ConnectionString(info.SharedServer, info.Catalog, info.SharedUser, info.SharedPassword);
        }

        /// <summary>
        /// Tests the string stored by SetSharedDataConnectionString; the info argument is not read,
        /// so the setter must run first.
        /// </summary>
        public bool TestSharedConnection(LogOnInfo info)
        {
            return TestConnection(shared);
        }

        /// <summary>
        /// The practice's catalog (the Initial Catalog of the practice list's UDL) on the shared
        /// server, logged onto with the user and password the mapping keeps.
        /// </summary>
        public void SetPracticeConnectionString(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            // Overwrites any earlier string for the same mapping id. Building it reads the mapping
            // row from the shared catalog, so the shared connection string must already be set.
            practiceConnStrings[mappingId] = PracticeConnectionString(mappingId, info, selectedPractice);
        }

        /// <summary>
        /// Builds the same string SetPracticeConnectionString would, but only opens it;
        /// practiceConnStrings is left unchanged.
        /// </summary>
        public bool TestPracticeConnection(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            return TestConnection(PracticeConnectionString(mappingId, info, selectedPractice));
        }

        /// <summary>
        /// Logs onto the practice's catalog on the shared server as the given user.
        /// </summary>
        public bool LogOntoPractice(LogOnInfo info, string practice, string practiceUserName, string practicePassword)
        {
            // The practice argument is used directly as the catalog name on the shared server;
            // true only when the connection opens.
            return TestConnection(ConnectionString(info.SharedServer, practice, practiceUserName, practicePassword));
        }

        private string PracticeConnectionString(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            // Data_Path holds key=value connection text, which DbConnectionStringBuilder parses so
            // that only its Initial Catalog is used; the server comes from the LogOnInfo and the
            // credentials from the mapping row. For Data_Path "Data Source=X;Initial
            // Catalog=Clinic1", the result targets Clinic1 on info.SharedServer, not on X.
            DbConnectionStringBuilder udl = new DbConnectionStringBuilder();
            udl.ConnectionString = selectedPractice.Data_Path;
            DashboardPracticeWindowMappingRow mapping = GetPracticeMappingForMappingId(mappingId);
            return ConnectionString(info.SharedServer, Convert.ToString(udl["Initial Catalog"]), mapping.PracticeUserName, mapping.PracticePassword);
        }

        private static string ConnectionString(string server, string catalog, string user, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Null parts are replaced by empty strings before being set; the builder quotes values
            // as needed, so a password containing ';' stays one value.
            builder.DataSource = server ?? string.Empty;
            builder.InitialCatalog = catalog ?? string.Empty;
            builder.UserID = user ?? string.Empty;
            builder.Password = password ?? string.Empty;
            return builder.ConnectionString;
        }

        private static bool TestConnection(string connectionString)
        {
            try
            {
                // Opening and disposing a connection is the whole test. Only SqlException is
                // caught, logged with its error number and turned into false; any other exception
                // reaches the caller.
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                }
                return true;
            }
            catch (SqlException e)
            {
                BelriBexLogging.WriteErrorLogFile("Error " + e.Number + " connecting to the Dashboard database: " + e.Message);
                return false;
            }
        }

        private string Practice(Guid mappingId)
        {
            string connectionString;
            // A mapping that SetPracticeConnectionString never stored gives an empty string rather
            // than an exception.
            return practiceConnStrings.TryGetValue(mappingId, out connectionString) ? connectionString : string.Empty;
        }

        #endregion

        #region IDashboardTables

        public void CreateSharedDashboardTables()
        {
            // The embedded DashboardTables.sql is sent as one command through Execute, which does
            // not split on GO lines as RunPracticeScripts does.
            Execute(shared, Utils.GetEmbeddedResourceString("Dashboard.DataLayer.SqlServer.DashboardTables.sql", Assembly.GetExecutingAssembly()));
        }

        public void UpdateDatabase()
        {
            // A row is inserted only when none exists for SchemaVersion, so repeated calls add at
            // most one row per version; @p5 is bound once and fills the install, created and
            // modified dates with the same timestamp.
            if (!DatabaseUpToDate())
            {
                Execute(shared, "INSERT INTO [DashboardVersions] ([ID], [MajorVersion], [MinorVersion], [BuildVersion], [RevisionVersion], [InstallDate], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p5, @p5)",
                    Guid.NewGuid(), SchemaVersion.Major, SchemaVersion.Minor, SchemaVersion.Build, SchemaVersion.Revision, DateTime.Now);
            }
        }

        public bool DatabaseUpToDate()
        {
            // The && stops at a missing DashboardVersions table, so a catalog without it gives
            // false before the SELECT against that table is sent.
            return TableExists("DashboardVersions")
                && Convert.ToInt32(Scalar(shared, "SELECT COUNT(*) FROM [DashboardVersions] WHERE [MajorVersion] = @p0 AND [MinorVersion] = @p1 AND [BuildVersion] = @p2 AND [RevisionVersion] = @p3",
                    SchemaVersion.Major, SchemaVersion.Minor, SchemaVersion.Build, SchemaVersion.Revision)) > 0;
        }

        public bool TableExists(string tableName)
        {
            // Matches on the table name alone, in any schema the catalog's INFORMATION_SCHEMA
            // lists.
            return Convert.ToInt32(Scalar(shared, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @p0", tableName)) > 0;
        }

        public void DropTables()
        {
            foreach (string table in DashboardTableNames)
            {
                if (TableExists(table))
                {
                    // The name is spliced into the text because DROP TABLE cannot take a table
                    // name as a parameter.
                    Execute(shared, "DROP TABLE [" + table + "]");
                }
            }
        }

        #endregion

        #region IDashboardProfiles

        public DashboardProfilesDataTable GetProfiles()
        {
            return Fill(new DashboardProfilesDataTable(), shared, "SELECT * FROM [DashboardProfiles] ORDER BY [ProfileName]");
        }

        public bool LogOntoProfile(string profile, string password)
        {
            // The profile argument is compared as text with the ID converted to a 36-character
            // string, so it must be the GUID in its hyphenated form; the password is compared
            // directly with ProfilePassword.
            return Convert.ToInt32(Scalar(shared, "SELECT COUNT(*) FROM [DashboardProfiles] WHERE CONVERT(NVARCHAR(36), [ID]) = @p0 AND [ProfilePassword] = @p1", profile, password)) > 0;
        }

        public DashboardProfilesRow GetProfileByProfileId(Guid profileId)
        {
            DashboardProfilesDataTable profiles = GetProfileTableByProfileId(profileId);
            // null when no profile has that id.
            return profiles.Count > 0 ? profiles[0] : null;
        }

        public DashboardProfileListDataTable GetProfileList()
        {
            // The join in the WHERE clause gives one row per practice window mapping: a profile
            // with no mapping is left out, and a profile with three mappings appears three times.
            return Fill(new DashboardProfileListDataTable(), shared, "SELECT m.[ID], p.[ProfileName], m.[PracticeName], p.[ID] AS [DashboardProfilesId], m.[ID] AS [DashboardPracticeWindowMappingId] "
                + "FROM [DashboardProfiles] p, [DashboardPracticeWindowMapping] m WHERE m.[ProfilesID] = p.[ID] ORDER BY p.[ProfileName], m.[PracticeName]");
        }

        public DashboardProfilesDataTable GetProfileTableByProfileId(Guid profileId)
        {
            return Fill(new DashboardProfilesDataTable(), shared, "SELECT * FROM [DashboardProfiles] WHERE [ID] = @p0", profileId);
        }

        public DashboardPracticeWindowMappingDataTable GetPracticeWindowMappingForProfileId(Guid profileId)
        {
            return Fill(new DashboardPracticeWindowMappingDataTable(), shared, "SELECT * FROM [DashboardPracticeWindowMapping] WHERE [ProfilesID] = @p0 ORDER BY [PracticeName]", profileId);
        }

        public DashboardPracticeWindowMappingRow GetPracticeMappingForMappingId(Guid mappingId)
        {
            DashboardPracticeWindowMappingDataTable mappings = Fill(new DashboardPracticeWindowMappingDataTable(), shared, "SELECT * FROM [DashboardPracticeWindowMapping] WHERE [ID] = @p0", mappingId);
            // null when no mapping has that id.
            return mappings.Count > 0 ? mappings[0] : null;
        }

        public DashboardSelectedTotalsDataTable GetSelectedTotalsForProfileId(Guid profileId)
        {
            return Fill(new DashboardSelectedTotalsDataTable(), shared, "SELECT * FROM [DashboardSelectedTotals] WHERE [ProfilesID] = @p0", profileId);
        }

        public DashboardSelectedTrendsDataTable GetSelectedTrendsForProfileId(Guid profileId)
        {
            return Fill(new DashboardSelectedTrendsDataTable(), shared, "SELECT * FROM [DashboardSelectedTrends] WHERE [ProfilesId] = @p0", profileId);
        }

        public DashboardSelectedWarningsDataTable GetSelectedWarningsForProfileId(Guid profileId)
        {
            return Fill(new DashboardSelectedWarningsDataTable(), shared, "SELECT * FROM [DashboardSelectedWarnings] WHERE [ProfilesID] = @p0", profileId);
        }

        public DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailable(Guid profileId)
        {
            return Fill(new DashboardTotalsToAvailableTrendsAndTotalsDataTable(), shared, "SELECT * FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [ProfileID] = @p0", profileId);
        }

        public DashboardTrendsToAvailableTrendsAndTotalsDataTable GetSelectedTrendsFromAvailable(Guid profileId)
        {
            return Fill(new DashboardTrendsToAvailableTrendsAndTotalsDataTable(), shared, "SELECT * FROM [DashboardTrendsToAvailableTrendsAndTotals] WHERE [ProfileID] = @p0", profileId);
        }

        public DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailableForTotalId(Guid totalId)
        {
            return Fill(new DashboardTotalsToAvailableTrendsAndTotalsDataTable(), shared, "SELECT * FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [SelectedTotalsID] = @p0", totalId);
        }

        public void DeleteProfile(Guid profileId)
        {
            // One batch removes the profile and its rows in the six child tables, every statement
            // bound to the same @p0; UpdateWizard relies on it to clear a profile before
            // re-inserting it.
            Execute(shared, "DELETE FROM [DashboardProfiles] WHERE [ID] = @p0; "
                + "DELETE FROM [DashboardPracticeWindowMapping] WHERE [ProfilesID] = @p0; "
                + "DELETE FROM [DashboardSelectedTotals] WHERE [ProfilesID] = @p0; "
                + "DELETE FROM [DashboardSelectedTrends] WHERE [ProfilesId] = @p0; "
                + "DELETE FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [ProfileID] = @p0; "
                + "DELETE FROM [DashboardTrendsToAvailableTrendsAndTotals] WHERE [ProfileID] = @p0; "
                + "DELETE FROM [DashboardSelectedWarnings] WHERE [ProfilesID] = @p0", profileId);
        }

        #endregion

        #region IDashboardWizard

        public void SaveWizard(DashboardProfilesDataTable profile, DashboardPracticeWindowMappingDataTable practiceMapping,
            DashboardSelectedTotalsDataTable selectedTotals, DashboardSelectedTrendsDataTable selectedTrends,
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals,
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,
            DashboardSelectedWarningsDataTable selectedWarnings)
        {
            // Saving a new profile and updating one follow the same delete-then-insert path.
            UpdateWizard(profile, practiceMapping, selectedTotals, selectedTrends, totalsToAvailableTrendsAndTotals, trendsToAvailableTrendsAndTotals, selectedWarnings);
        }

        /// <summary>
        /// Replaces what the shared catalog holds for the profile with the wizard's tables.
        /// </summary>
        public void UpdateWizard(DashboardProfilesDataTable profile, DashboardPracticeWindowMappingDataTable practiceMapping,
            DashboardSelectedTotalsDataTable selectedTotals, DashboardSelectedTrendsDataTable selectedTrends,
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals,
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,
            DashboardSelectedWarningsDataTable selectedWarnings)
        {
            // profile must hold at least one row; its first row's ID clears everything stored for
            // that profile, so rows dropped from the wizard tables also disappear from the
            // catalog.
            DeleteProfile(profile[0].ID);
            // The profile table is written first and its child tables after it.
            foreach (DataTable table in new DataTable[] { profile, practiceMapping, selectedTotals, selectedTrends, totalsToAvailableTrendsAndTotals, trendsToAvailableTrendsAndTotals, selectedWarnings })
            {
                foreach (DataRow row in table.Rows)
                {
                    // Every DataTable column is inserted, so column names must match the SQL
                    // table's and TableName supplies the SQL table name. Values bind by position:
                    // columns ID and Name give "INSERT INTO [T] ([ID], [Name]) VALUES (@p0, @p1)"
                    // with ItemArray[0] and ItemArray[1]. Each row is its own Execute call.
                    string[] columns = new string[table.Columns.Count];
                    string[] markers = new string[table.Columns.Count];
                    for (int i = 0; i < columns.Length; i++)
                    {
                        columns[i] = "[" + table.Columns[i].ColumnName + "]";
                        markers[i] = "@p" + i;
                    }
                    Execute(shared, "INSERT INTO [" + table.TableName + "] (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", markers) + ")", row.ItemArray);
                }
            }
        }

        /// <summary>
        /// The practices of the practice list; Data_Path holds each one's UDL connection text.
        /// </summary>
        public DashboardAvailablePracticesDataTable GetAvailablePractices()
        {
            // The practice list columns are renamed to the DataTable's column names so Fill can
            // map them by name; Unique ID is converted to text for GL_Practice_ID.
            return Fill(new DashboardAvailablePracticesDataTable(), shared, "SELECT [Practice Name] AS [DataSet_Name], [UDL] AS [Data_Path], CONVERT(NVARCHAR(50), [Unique ID]) AS [GL_Practice_ID] FROM " + PracticeList + "[Practice List]");
        }

        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals()
        {
            return Fill(new DashboardAvailableTrendsAndTotalsDataTable(), shared, "SELECT * FROM [DashboardAvailableTrendsAndTotals] ORDER BY [Name]");
        }

        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals(bool numeric)
        {
            // Only rows whose Numeric column equals the flag are returned, ordered by name.
            return Fill(new DashboardAvailableTrendsAndTotalsDataTable(), shared, "SELECT * FROM [DashboardAvailableTrendsAndTotals] WHERE [Numeric] = @p0 ORDER BY [Name]", numeric);
        }

        public DashboardDateOptionsDataTable GetDateOptions()
        {
            return Fill(new DashboardDateOptionsDataTable(), shared, "SELECT * FROM [DashboardDateOptions]");
        }

        public DashboardAvailableTrendsAndTotalsRow GetAvailableTrendForId(Guid availableTrendsAndTotalsId)
        {
            DashboardAvailableTrendsAndTotalsDataTable available = Fill(new DashboardAvailableTrendsAndTotalsDataTable(), shared, "SELECT * FROM [DashboardAvailableTrendsAndTotals] WHERE [ID] = @p0", availableTrendsAndTotalsId);
            return available.Count > 0 ? available[0] : null;
        }

        #endregion

        #region IDashboardSettings and IDashboardDateOptions

        public DashboardUserOptionsDataTable GetSettings()
        {
            return Fill(new DashboardUserOptionsDataTable(), shared, "SELECT * FROM [DashboardUserOptions]");
        }

        /// <summary>
        /// Writes the one row of user options, each pair of flags picking its column's value as
        /// AdvantageDL.SetSettings does.
        /// </summary>
        public void SetSettings(int refreshRate, bool calendarYear, bool fiscalYear, DateTime fiscalDate,
            bool groupByPractice, bool groupByWindow, bool dateFrom, bool dateTo)
        {
            // Each pair of flags picks one enum value: the first flag wins when both are set, None
            // when neither is. calendarYear false with fiscalYear true gives Fiscal; dateTo maps
            // to EDateFilter.DateCreated.
            ECalendar calendar = calendarYear ? ECalendar.Calendar : fiscalYear ? ECalendar.Fiscal : ECalendar.None;
            EGroupBy groupBy = groupByPractice ? EGroupBy.Practice : groupByWindow ? EGroupBy.Window : EGroupBy.None;
            EDateFilter filter = dateFrom ? EDateFilter.DateFrom : dateTo ? EDateFilter.DateCreated : EDateFilter.None;
            // One batch updates every existing row, or inserts a single row with the new ID bound
            // as @p6 when the table is empty; DateCreated is only set on insert.
            Execute(shared, "IF EXISTS (SELECT 1 FROM [DashboardUserOptions]) "
                + "UPDATE [DashboardUserOptions] SET [RefreshRate] = @p0, [GroupBy] = @p1, [CalendarSettings] = @p2, [FiscalStart] = @p3, [DateFilter] = @p4, [DateModified] = @p5 "
                + "ELSE INSERT INTO [DashboardUserOptions] ([ID], [RefreshRate], [GroupBy], [CalendarSettings], [FiscalStart], [DateFilter], [DateCreated], [DateModified]) VALUES (@p6, @p0, @p1, @p2, @p3, @p4, @p5, @p5)",
                refreshRate, (int)groupBy, (int)calendar, fiscalDate, (int)filter, DateTime.Now, Guid.NewGuid());
        }

        public string GetOptionForId(Guid dateOptionId)
        {
            object name = Scalar(shared, "SELECT [Name] FROM [DashboardDateOptions] WHERE [ID] = @p0", dateOptionId);
            // A missing row gives null and a NULL name gives DBNull; both become an empty string,
            // which Run treats as no date option.
            return name == null || name is DBNull ? string.Empty : name.ToString().Trim();
        }

        #endregion

        #region IPractice

        /// <summary>
        /// Installs the Dashboard procedures in the mapping's practice catalog, one batch (between
        /// GO lines) at a time; false (the error logged) when that fails.
        /// </summary>
        public bool RunPracticeScripts(Guid mappingId)
        {
            try
            {
                // With Multiline, ^ and $ match at each line, so only a line holding GO and
                // trailing whitespace splits the script; lowercase "go" or GO inside another line
                // does not. Each batch runs on its own connection, so batches before a failing one
                // stay applied.
                foreach (string batch in Regex.Split(Utils.GetEmbeddedResourceString("Dashboard.DataLayer.SqlServer.PracticeProcedures.sql", Assembly.GetExecutingAssembly()), @"^GO\s*$", RegexOptions.Multiline))
                {
                    Execute(Practice(mappingId), batch);
                }
                return true;
            }
            catch (DashboardDBException e)
            {
                // Execute raises DashboardDBException for a SqlException, so the inner exception
                // here is that SqlException; exceptions of other types are not caught.
                BelriBexLogging.WriteErrorLogFile("Error running the practice scripts for mapping " + mappingId + ": " + e.InnerException.Message);
                return false;
            }
        }

        /// <summary>
        /// The users the practice list records as logged onto the practice's catalog.
        /// </summary>
        public LoggedInUsersDataTable GetLoggedInUsersForPractice(Guid mappingId, LogOnInfo info)
        {
            // The catalog of the stored practice connection string is the value the practice
            // list's Logged In User rows are filtered by; the info argument is not read.
            SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Practice(mappingId));
            // Each "source:target" entry maps a practice list column into the DataTable column
            // after the colon.
            LoggedInUsersDataTable users = Read(new LoggedInUsersDataTable(), shared, "SELECT [User Code], [Machine], [Login Time] FROM " + PracticeList + "[Logged In User] WHERE [Database Name] = @p0",
                new object[] { practice.InitialCatalog }, new string[] { "User Code:DictionaryUser", "Machine:ComputerName", "Login Time:LoginTime" });
            foreach (LoggedInUsersRow user in users)
            {
                // Id, TableName and NameAndAddress are not in the query, so they are filled here;
                // AcceptChanges afterwards leaves the rows unchanged rather than modified.
                user.Id = Guid.NewGuid();
                user.TableName = "Logged In User";
                user.NameAndAddress = user.ComputerName.Trim();
            }
            users.AcceptChanges();
            return users;
        }

        public int GetNumberOfLoggedInUsers(Guid mappingId, LogOnInfo info)
        {
            // Runs the full logged-in users query and counts its rows.
            return GetLoggedInUsersForPractice(mappingId, info).Count;
        }

        public double GetTotalForPractice(Guid mappingId, Guid profileId, Guid selectedTotalId, Guid totalCategoryId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            // The selected total is matched on both id and profile, and the first match is used,
            // so it must exist. Its stored date option and dates are used, the procedure comes
            // from totalCategoryId, there is no provider, user or chart filter, and the filter
            // argument is not read.
            DashboardSelectedTotalsRow total = Fill(new DashboardSelectedTotalsDataTable(), shared, "SELECT * FROM [DashboardSelectedTotals] WHERE [ID] = @p0 AND [ProfilesID] = @p1", selectedTotalId, profileId)[0];
            return Total(mappingId, total.DateOptionsID, total.DateFrom, total.DateTo, GetAvailableTrendForId(totalCategoryId).SPToExecute.Trim(), null, null, null, calendarFilter, fiscalStart);
        }

        /// <summary>
        /// One display row for each total linked to the selected total of the profile.
        /// </summary>
        public TotalDisplayDataTable GetAllTotalsForPractice(QueryParameters parameters)
        {
            QueryParameterSettings settings = parameters.Settings;
            TotalDisplayDataTable totals = new TotalDisplayDataTable();
            // Each link row names one available total; links whose available row no longer exists
            // are skipped.
            foreach (DashboardTotalsToAvailableTrendsAndTotalsRow link in Fill(new DashboardTotalsToAvailableTrendsAndTotalsDataTable(), shared,
                "SELECT * FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [ProfileID] = @p0 AND [SelectedTotalsID] = @p1", settings.ProfileId, settings.SelectedTotalId))
            {
                DashboardAvailableTrendsAndTotalsRow available = GetAvailableTrendForId(link.AvailableTrendsAndTotalsID);
                if (available != null)
                {
                    TotalDisplayRow row = totals.NewTotalDisplayRow();
                    row.Id = Guid.NewGuid();
                    row.Name = available.Name.Trim();
                    // Uses the date option, dates and filters from the query settings, not those
                    // stored with the selected total as GetTotalForPractice does.
                    row.Value = Total(settings.MappingId, settings.DateOptionId, settings.DateFrom, settings.DateTo, available.SPToExecute.Trim(),
                        settings.Provider, settings.User, settings.ChartNumber, settings.CalendarFilter, settings.FiscalStart);
                    totals.AddTotalDisplayRow(row);
                }
            }
            return totals;
        }

        /// <summary>
        /// The dated points of every trend linked to the selected trend, each tagged with its
        /// trend's id and name.
        /// </summary>
        public TotalTrendResultDataTable GetTotalTrendResultsForPractice(QueryParameters parameters)
        {
            QueryParameterSettings settings = parameters.Settings;
            TotalTrendResultDataTable results = new TotalTrendResultDataTable();
            // Links are matched on the selected trend id alone.
            foreach (DashboardTrendsToAvailableTrendsAndTotalsRow link in Fill(new DashboardTrendsToAvailableTrendsAndTotalsDataTable(), shared,
                "SELECT * FROM [DashboardTrendsToAvailableTrendsAndTotals] WHERE [SelectedTrendsID] = @p0", settings.SelectedTrendId))
            {
                DashboardAvailableTrendsAndTotalsRow available = GetAvailableTrendForId(link.AvailableTrendsAndTotalsID);
                if (available != null)
                {
                    // series set to true asks the procedure for the dated points rather than a
                    // single total.
                    foreach (TotalTrendResultRow point in Run(settings.MappingId, settings.DateOptionId, settings.DateFrom, settings.DateTo, available.SPToExecute.Trim(),
                        settings.Provider, settings.User, settings.ChartNumber, settings.CalendarFilter, settings.FiscalStart, true))
                    {
                        TotalTrendResultRow row = results.NewTotalTrendResultRow();
                        // Both rows belong to TotalTrendResultDataTable, so the copied values line
                        // up column for column before the trend id and name are set over them.
                        row.ItemArray = point.ItemArray;
                        row.TotalTrendId = available.ID;
                        row.TrendCategoryName = available.Name.Trim();
                        results.AddTotalTrendResultRow(row);
                    }
                }
            }
            results.AcceptChanges();
            return results;
        }

        public ProvidersDataTable GetProviders(Guid mappingId)
        {
            // A column entry without ':' reads and writes the same name. A null sort keeps the
            // rows in the order the query returns them, while GetUsers sorts by Name and
            // GetChartNumbers by ChartNumber.
            return Named(Read(new ProvidersDataTable(), Practice(mappingId), "SELECT [Code], [Last Name], [First Name], [Middle Initial], [Credentials] FROM [mwphy]", null,
                new string[] { "Code", "Last Name:LastName", "First Name:FirstName", "Middle Initial:MiddleInitial", "Credentials" }), null);
        }

        public UsersDataTable GetUsers(Guid mappingId)
        {
            return Named(Read(new UsersDataTable(), Practice(mappingId), "SELECT [Code], [Name] FROM [mwsec]", null, new string[] { "Code", "Name" }), "Name");
        }

        public ChartNumbersDataTable GetChartNumbers(Guid mappingId)
        {
            return Named(Read(new ChartNumbersDataTable(), Practice(mappingId), "SELECT [Chart Number], [Last Name], [First Name], [Middle Initial], [Birth Date] FROM [mwpat]", null,
                new string[] { "Chart Number:ChartNumber", "Last Name:LastName", "First Name:FirstName", "Middle Initial:MiddleName", "Birth Date:DOB" }), "ChartNumber");
        }

        /// <summary>
        /// A warning for each selected warning of the profile whose total meets its threshold;
        /// null when the profile has none.
        /// </summary>
        public WarningsDataTable GetWarnings(Guid profileId, Guid mappingId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            DashboardSelectedWarningsDataTable selected = GetSelectedWarningsForProfileId(profileId);
            // null rather than an empty table when the profile has no selected warnings; an empty
            // table when some are selected but none is active, so callers must handle both.
            if (selected.Count == 0)
            {
                return null;
            }
            WarningsDataTable warnings = new WarningsDataTable();
            foreach (DashboardSelectedWarningsRow row in selected)
            {
                DashboardAvailableTrendsAndTotalsRow available = GetAvailableTrendForId(row.AvailableTrendsAndTotalsID);
                if (available == null)
                {
                    continue;
                }
                double total = Total(mappingId, row.DateOptionsID, row.DateFrom, row.DateTo, available.SPToExecute.Trim(), null, null, null, calendarFilter, fiscalStart);
                string comparison = row.Comparison.Trim();
                // The total is cast to decimal so it can be compared with the stored threshold.
                decimal value = (decimal)total;
                // The trimmed comparison text is matched against the EComparisonValues constants
                // in turn. Text matching none of them reaches the last test and gives false, so
                // that warning is never active. GREATER_EQUAL with a total of 120 and a threshold
                // of 100 is active.
                bool active = comparison == EComparisonValues.EQUAL ? value == row.Value
                    : comparison == EComparisonValues.GREATER ? value > row.Value
                    : comparison == EComparisonValues.GREATER_EQUAL ? value >= row.Value
                    : comparison == EComparisonValues.LESS_EQUAL ? value <= row.Value
                    : comparison == EComparisonValues.LESS_THAN && value < row.Value;
                if (active)
                {
                    string option = GetOptionForId(row.DateOptionsID);
                    // A custom date option reports the stored dates; any other reports the
                    // option's name.
                    string dates = option == EDateOptions.CUSTOM ? "dates: '" + row.DateFrom + "' to '" + row.DateTo + "'" : "date range: '" + option + "'";
                    warnings.AddWarningsRow(Guid.NewGuid(), "The warning '" + row.WarningName.Trim() + "' for " + dates + " is active. The " + available.Name.Trim()
                        + " is: '" + total + "' and your threshold is: '" + comparison + " " + row.Value + "'.");
                }
            }
            return warnings;
        }

        /// <summary>
        /// The first total the procedure gives for the date option's days; 0 when it gives none.
        /// </summary>
        private double Total(Guid mappingId, Guid dateOptionId, DateTime from, DateTime to, string sp, string provider, string user, string chartNumber, ECalendar calendarFilter, DateTime fiscalStart)
        {
            // series is false, so the first row's Total is the result; a procedure that returns no
            // rows yields 0.0, the same as a real total of zero.
            TotalTrendResultDataTable result = Run(mappingId, dateOptionId, from, to, sp, provider, user, chartNumber, calendarFilter, fiscalStart, false);
            return result.Count > 0 ? result[0].Total : 0.0;
        }

        /// <summary>
        /// Runs the Dashboard procedure in the practice's catalog with the arguments AdvantageDL
        /// gives it (provider, chart number, user, from, to, series flag, 1, interval type, null); a
        /// null or "null" filter is no filter.
        /// </summary>
        private TotalTrendResultDataTable Run(Guid mappingId, Guid dateOptionId, DateTime from, DateTime to, string sp, string provider, string user, string chartNumber,
            ECalendar calendarFilter, DateTime fiscalStart, bool series)
        {
            // A named, non-custom option replaces from and to through DateRanges.GetDates with the
            // calendar or fiscal setting; an unknown id (empty name) or a custom option keeps the
            // dates passed in.
            string option = GetOptionForId(dateOptionId);
            if (option != string.Empty && option != EDateOptions.CUSTOM)
            {
                DateRanges.GetDates(option, ref from, ref to, calendarFilter, fiscalStart);
            }
            // The procedure name has to be spliced into the EXEC text; its nine arguments bind
            // positionally. The interval type is computed after the dates are adjusted, so it sees
            // the final range. The trailing null reaches SQL as NULL through Command, and DateEND
            // is read into DateEnd.
            TotalTrendResultDataTable result = Read(new TotalTrendResultDataTable(), Practice(mappingId), "EXEC [" + sp + "] @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8",
                new object[] { NoFilter(provider), NoFilter(chartNumber), NoFilter(user), from, to, series ? 1 : 0, 1, Utils.GetIntervalType(option, from, to).ToString(), null },
                new string[] { "DateStart", "DateEND:DateEnd", "Total" });
            foreach (TotalTrendResultRow row in result)
            {
                // The procedure returns no ids, so each row gets a new one.
                row.Id = Guid.NewGuid();
            }
            return result;
        }

        private static object NoFilter(string value)
        {
            // The literal text "null" counts as no filter; either way the result is null, which
            // Command binds as DBNull.
            return value == null || value == "null" ? null : value;
        }

        /// <summary>
        /// Gives each row a new id and, when a column is named, sorts the rows by it.
        /// </summary>
        private static T Named<T>(T table, string sort) where T : DataTable
        {
            foreach (DataRow row in table.Rows)
            {
                // The table must have an "Id" column; AcceptChanges afterwards keeps the new ids
                // from showing as pending changes.
                row["Id"] = Guid.NewGuid();
            }
            table.AcceptChanges();
            if (sort == null)
            {
                return table;
            }
            // The sort names a DataTable column after mapping, such as "ChartNumber";
            // Utils.CreateTable builds the sorted table from the view and it is cast back to the
            // caller's table type.
            table.DefaultView.Sort = sort;
            return (T)Utils.CreateTable(table.DefaultView);
        }

        #endregion

        #region Commands

        private static SqlCommand Command(string query, SqlConnection connection, object[] values)
        {
            SqlCommand command = new SqlCommand(query, connection);
            // The configured timeout is multiplied by 60 because CommandTimeout is in seconds; a
            // setting of 2 gives 120 seconds.
            command.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
            for (int i = 0; values != null && i < values.Length; i++)
            {
                // Parameter names follow array position, so values[2] binds @p2; null values
                // become DBNull.Value so they reach SQL as NULL, and the SQL type is inferred from
                // each value's .NET type.
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        private static void Execute(string connectionString, string query, params object[] values)
        {
            try
            {
                // A new connection per call, disposed by the using block even when the command
                // fails; the query text goes into the wrapped exception's message.
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    Command(query, connection, values).ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                throw new DashboardDBException("Error running: " + query, e);
            }
        }

        private static object Scalar(string connectionString, string query, params object[] values)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // Returns the first column of the first row, or null when the query returns no
                    // rows.
                    return Command(query, connection, values).ExecuteScalar();
                }
            }
            catch (SqlException e)
            {
                throw new DashboardDBException("Error running: " + query, e);
            }
        }

        private static T Fill<T>(T table, string connectionString, string query, params object[] values) where T : DataTable
        {
            // Maps by the DataTable's own column names, so the query must return a column under
            // each of them; SELECT * works when the DataTable mirrors the SQL table.
            return Read(table, connectionString, query, values, null);
        }

        /// <summary>
        /// Adds a row to the table for each row the query reads, its values taken into the
        /// table's columns of the same names or, where columns are given, into those named after a
        /// ':' ("Last Name:LastName"), each turned into its column's type.
        /// </summary>
        private static T Read<T>(T table, string connectionString, string query, object[] values, string[] columns) where T : DataTable
        {
            if (columns == null)
            {
                // With no column list, every DataTable column is read from the reader column of
                // the same name.
                columns = new string[table.Columns.Count];
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i] = table.Columns[i].ColumnName;
                }
            }
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlDataReader reader = Command(query, connection, values).ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DataRow row = table.NewRow();
                            foreach (string column in columns)
                            {
                                // The part before ':' names the reader column and the last part
                                // the DataTable column; without ':' they are the same, and "Birth
                                // Date:DOB" reads "Birth Date" into DOB.
                                string[] names = column.Split(':');
                                DataColumn target = table.Columns[names[names.Length - 1]];
                                object value = reader[names[0]];
                                // DBNull is stored as is. Guid columns are built from the value's
                                // text because Convert.ChangeType does not convert to Guid, and
                                // every other value is converted to the column's type with the
                                // invariant culture, so an int is stored in a double column as a
                                // double.
                                row[target] = value is DBNull ? value
                                    : target.DataType == typeof(Guid) ? new Guid(value.ToString())
                                    : Convert.ChangeType(value, target.DataType, CultureInfo.InvariantCulture);
                            }
                            table.Rows.Add(row);
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                throw new DashboardDBException("Error running: " + query, e);
            }
            // Rows were added in the Added state; AcceptChanges leaves them unchanged, so the
            // table comes back with no pending changes.
            table.AcceptChanges();
            return table;
        }

        #endregion
    }
}
