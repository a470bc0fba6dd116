using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using Advantage.Data.Provider;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;

namespace Dashboard.DataLayer.Advantage
{
    /// <summary>
    /// The parts of AdvantageDL that the other two pieces lack: the connections; the shared
    /// Dashboard tables (Scripts/DashboardTables.sql) and the profiles, wizard selections, user
    /// options and date options kept in them; the practice logons, logged-in users and the
    /// practice's procedures (Scripts/PracticeProcedures.sql); and the date ranges of the date
    /// options. Values go to the SQL as parameters :p0, :p1 ...
    /// </summary>
    public partial class AdvantageDL
    {
        /// <summary>
        /// The schema version that UpdateDatabase records and DatabaseUpToDate looks for.
        /// </summary>
        private static readonly Version SchemaVersion = new Version(1, 0, 0, 0);

        /// <summary>
        /// The tables of the shared Dashboard database, as DropTables drops them.
        /// </summary>
        private static readonly string[] DashboardTableNames = { "DashboardVersions", "DashboardUserOptions",
            "DashboardProfiles", "DashboardPracticeWindowMapping", "DashboardDateOptions",
            "DashboardAvailableTrendsAndTotals", "DashboardSelectedTotals", "DashboardSelectedTrends",
            "DashboardTotalsToAvailableTrendsAndTotals", "DashboardTrendsToAvailableTrendsAndTotals",
            "DashboardSelectedWarnings" };

        private IContainer components = null;
        private AdsConnection adsSharedConnection;
        private AdsConnection adsPracticeConnection;

        /// <summary>
        /// The practice connection string of each practice window mapping; null until the first
        /// SetPracticeConnectionString.
        /// </summary>
        private Dictionary<Guid, string> practiceConnStrings;

        public AdvantageDL()
        {
            InitializeComponent();
        }

        #region Connections

        public void SetSharedDataConnectionString(LogOnInfo info)
        {
            this.adsSharedConnection.ConnectionString = ConnectionString(info.SharedServer, info.SharedUser, info.SharedPassword, info.ServerType);
        }

        /// <summary>
        /// Opens and closes the shared connection; an error is logged and gives false.
        /// </summary>
        public bool TestSharedConnection(LogOnInfo info)
        {
            return TestConnection(this.adsSharedConnection.ConnectionString);
        }

        /// <summary>
        /// Keeps the connection string of the mapping's practice for the practice queries, and sets
        /// it on the practice connection.
        /// </summary>
        public void SetPracticeConnectionString(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            string connectionString = PracticeConnectionString(mappingId, info, selectedPractice);
            if (practiceConnStrings == null)
            {
                practiceConnStrings = new Dictionary<Guid, string>();
            }
            practiceConnStrings[mappingId] = connectionString;
            this.adsPracticeConnection.ConnectionString = connectionString;
        }

        public bool TestPracticeConnection(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            return TestConnection(PracticeConnectionString(mappingId, info, selectedPractice));
        }

        /// <summary>
        /// Logs onto the practice database (the wizard's practice folder and its mwddf.add) as the
        /// given user; false when that fails.
        /// </summary>
        public bool LogOntoPractice(LogOnInfo info, string practice, string practiceUserName, string practicePassword)
        {
            return TestConnection(ConnectionString(practice, practiceUserName, practicePassword, info.ServerType));
        }

        /// <summary>
        /// The practice's data dictionary (mwddf.add in its data path), logged onto with the user
        /// and password the mapping keeps.
        /// </summary>
        private string PracticeConnectionString(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            DashboardPracticeWindowMappingRow mapping = GetPracticeMappingForMappingId(mappingId);
            return ConnectionString(selectedPractice.Data_Path.Trim() + "\\mwddf.add", mapping.PracticeUserName, mapping.PracticePassword, info.ServerType);
        }

        private static string ConnectionString(string server, string user, string password, EServerType serverType)
        {
            return string.Format(CultureInfo.InvariantCulture, "Data Source = \"{0}\"; User ID = \"{1}\"; Password = \"{2}\"; TableType = ADT; ServerType = {3}",
                server, user, password, serverType);
        }

        private static bool TestConnection(string connectionString)
        {
            try
            {
                using (AdsConnection connection = new AdsConnection(connectionString))
                {
                    connection.Open();
                }
                return true;
            }
            catch (AdsException e)
            {
                // The data source and user only: the password never goes to the log file.
                DbConnectionStringBuilder logon = new DbConnectionStringBuilder { ConnectionString = connectionString };
                BelriBexLogging.WriteErrorLogFile("Error " + e.Number + " connecting to " + logon["Data Source"] + " as " + logon["User ID"] + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// The connection string kept for the mapping; empty when there is none.
        /// </summary>
        private string PracticeConnection(Guid mappingId)
        {
            string connectionString;
            if (practiceConnStrings == null || !practiceConnStrings.TryGetValue(mappingId, out connectionString))
            {
                return string.Empty;
            }
            return connectionString;
        }

        private string Shared
        {
            get { return this.adsSharedConnection.ConnectionString; }
        }

        #endregion

        #region IDashboardTables

        /// <summary>
        /// Makes the shared Dashboard tables that are missing and their first rows (the date
        /// options and the available totals and trends).
        /// </summary>
        public void CreateSharedDashboardTables()
        {
            Execute(Shared, Utils.GetEmbeddedResourceString("Dashboard.DataLayer.Advantage.Scripts.DashboardTables.sql", Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Records the current schema version, when it is not yet recorded.
        /// </summary>
        public void UpdateDatabase()
        {
            if (!DatabaseUpToDate())
            {
                Execute(Shared, "INSERT INTO [DashboardVersions] ([ID], [MajorVersion], [MinorVersion], [BuildVersion], [RevisionVersion], [InstallDate], [DateCreated], [DateModified]) VALUES (:p0, :p1, :p2, :p3, :p4, :p5, :p5, :p5)",
                    Guid.NewGuid(), SchemaVersion.Major, SchemaVersion.Minor, SchemaVersion.Build, SchemaVersion.Revision, DateTime.Now);
            }
        }

        /// <summary>
        /// Whether the shared database records the current schema version.
        /// </summary>
        public bool DatabaseUpToDate()
        {
            return TableExists("DashboardVersions")
                && Convert.ToInt32(Scalar(Shared, "SELECT COUNT(*) FROM [DashboardVersions] WHERE [MajorVersion] = :p0 AND [MinorVersion] = :p1 AND [BuildVersion] = :p2 AND [RevisionVersion] = :p3",
                    SchemaVersion.Major, SchemaVersion.Minor, SchemaVersion.Build, SchemaVersion.Revision)) > 0;
        }

        public bool TableExists(string tableName)
        {
            try
            {
                using (AdsConnection connection = new AdsConnection(Shared))
                {
                    connection.Open();
                    return Array.Exists(connection.GetTableNames(), name => string.Equals(name, tableName, StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (AdsException e)
            {
                throw new DashboardDBException("Error reading the tables of the shared database.", e);
            }
        }

        public void DropTables()
        {
            foreach (string table in DashboardTableNames)
            {
                if (TableExists(table))
                {
                    Execute(Shared, "DROP TABLE [" + table + "]");
                }
            }
        }

        #endregion

        #region IDashboardProfiles

        public DashboardProfilesDataTable GetProfiles()
        {
            return Fill(new DashboardProfilesDataTable(), Shared, "SELECT * FROM [DashboardProfiles] ORDER BY [ProfileName]");
        }

        /// <summary>
        /// Whether the profile (its ID as text) has the password.
        /// </summary>
        public bool LogOntoProfile(string profile, string password)
        {
            return Convert.ToInt32(Scalar(Shared, "SELECT COUNT(*) FROM [DashboardProfiles] WHERE [ID] = :p0 AND [ProfilePassword] = :p1", profile, password)) > 0;
        }

        public DashboardProfilesRow GetProfileByProfileId(Guid profileId)
        {
            DashboardProfilesDataTable profiles = GetProfileTableByProfileId(profileId);
            return profiles.Count > 0 ? profiles[0] : null;
        }

        /// <summary>
        /// One row for each practice window of each profile.
        /// </summary>
        public DashboardProfileListDataTable GetProfileList()
        {
            return Fill(new DashboardProfileListDataTable(), Shared, "SELECT m.[ID], p.[ProfileName], m.[PracticeName], p.[ID] AS [DashboardProfilesId], m.[ID] AS [DashboardPracticeWindowMappingId] "
                + "FROM [DashboardProfiles] p, [DashboardPracticeWindowMapping] m WHERE m.[ProfilesID] = p.[ID] ORDER BY p.[ProfileName], m.[PracticeName]");
        }

        public DashboardProfilesDataTable GetProfileTableByProfileId(Guid profileId)
        {
            return Fill(new DashboardProfilesDataTable(), Shared, "SELECT * FROM [DashboardProfiles] WHERE [ID] = :p0", profileId);
        }

        public DashboardPracticeWindowMappingDataTable GetPracticeWindowMappingForProfileId(Guid profileId)
        {
            return Fill(new DashboardPracticeWindowMappingDataTable(), Shared, "SELECT * FROM [DashboardPracticeWindowMapping] WHERE [ProfilesID] = :p0 ORDER BY [PracticeName]", profileId);
        }

        public DashboardPracticeWindowMappingRow GetPracticeMappingForMappingId(Guid mappingId)
        {
            DashboardPracticeWindowMappingDataTable mappings = Fill(new DashboardPracticeWindowMappingDataTable(), Shared, "SELECT * FROM [DashboardPracticeWindowMapping] WHERE [ID] = :p0", mappingId);
            return mappings.Count > 0 ? mappings[0] : null;
        }

        public DashboardSelectedTotalsDataTable GetSelectedTotalsForProfileId(Guid profileId)
        {
            return Fill(new DashboardSelectedTotalsDataTable(), Shared, "SELECT * FROM [DashboardSelectedTotals] WHERE [ProfilesID] = :p0", profileId);
        }

        public DashboardSelectedTrendsDataTable GetSelectedTrendsForProfileId(Guid profileId)
        {
            return Fill(new DashboardSelectedTrendsDataTable(), Shared, "SELECT * FROM [DashboardSelectedTrends] WHERE [ProfilesId] = :p0", profileId);
        }

        public DashboardSelectedWarningsDataTable GetSelectedWarningsForProfileId(Guid profileId)
        {
            return Fill(new DashboardSelectedWarningsDataTable(), Shared, "SELECT * FROM [DashboardSelectedWarnings] WHERE [ProfilesID] = :p0", profileId);
        }

        public DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailable(Guid profileId)
        {
            return Fill(new DashboardTotalsToAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [ProfileID] = :p0", profileId);
        }

        public DashboardTrendsToAvailableTrendsAndTotalsDataTable GetSelectedTrendsFromAvailable(Guid profileId)
        {
            return Fill(new DashboardTrendsToAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardTrendsToAvailableTrendsAndTotals] WHERE [ProfileID] = :p0", profileId);
        }

        public DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailableForTotalId(Guid totalId)
        {
            return Fill(new DashboardTotalsToAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [SelectedTotalsID] = :p0", totalId);
        }

        /// <summary>
        /// The links of the selected total of the profile, read on the given connection.
        /// </summary>
        private DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailableForTotalAndProfileId(AdsConnection connection, Guid profileId, Guid selectedTotalId)
        {
            return Fill(new DashboardTotalsToAvailableTrendsAndTotalsDataTable(), connection.ConnectionString, "SELECT * FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [ProfileID] = :p0 AND [SelectedTotalsID] = :p1", profileId, selectedTotalId);
        }

        private DashboardTrendsToAvailableTrendsAndTotalsDataTable GetSelectedTrendsFromAvailableForTrendId(Guid selectedTrendId)
        {
            return Fill(new DashboardTrendsToAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardTrendsToAvailableTrendsAndTotals] WHERE [SelectedTrendsID] = :p0", selectedTrendId);
        }

        /// <summary>
        /// Deletes the profile with its practice windows, selected totals, trends and warnings.
        /// </summary>
        public void DeleteProfile(Guid profileId)
        {
            Execute(Shared, "DELETE FROM [DashboardProfiles] WHERE [ID] = :p0; "
                + "DELETE FROM [DashboardPracticeWindowMapping] WHERE [ProfilesID] = :p0; "
                + "DELETE FROM [DashboardSelectedTotals] WHERE [ProfilesID] = :p0; "
                + "DELETE FROM [DashboardSelectedTrends] WHERE [ProfilesId] = :p0; "
                + "DELETE FROM [DashboardTotalsToAvailableTrendsAndTotals] WHERE [ProfileID] = :p0; "
                + "DELETE FROM [DashboardTrendsToAvailableTrendsAndTotals] WHERE [ProfileID] = :p0; "
                + "DELETE FROM [DashboardSelectedWarnings] WHERE [ProfilesID] = :p0", profileId);
        }

        #endregion

        #region IDashboardWizard

        /// <summary>
        /// Writes the profile of the wizard's tables with all their rows.
        /// </summary>
        public void SaveWizard(DashboardProfilesDataTable profile, DashboardPracticeWindowMappingDataTable practiceMapping,
            DashboardSelectedTotalsDataTable selectedTotals, DashboardSelectedTrendsDataTable selectedTrends,
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals,
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,
            DashboardSelectedWarningsDataTable selectedWarnings)
        {
            UpdateWizard(profile, practiceMapping, selectedTotals, selectedTrends, totalsToAvailableTrendsAndTotals, trendsToAvailableTrendsAndTotals, selectedWarnings);
        }

        /// <summary>
        /// Replaces what the shared database holds for the profile with the wizard's tables: the
        /// wizard accepts its changes as it goes, so its rows carry no row state to apply.
        /// </summary>
        public void UpdateWizard(DashboardProfilesDataTable profile, DashboardPracticeWindowMappingDataTable practiceMapping,
            DashboardSelectedTotalsDataTable selectedTotals, DashboardSelectedTrendsDataTable selectedTrends,
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals,
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,
            DashboardSelectedWarningsDataTable selectedWarnings)
        {
            DeleteProfile(profile[0].ID);
            foreach (DataTable table in new DataTable[] { profile, practiceMapping, selectedTotals, selectedTrends, totalsToAvailableTrendsAndTotals, trendsToAvailableTrendsAndTotals, selectedWarnings })
            {
                foreach (DataRow row in table.Rows)
                {
                    string[] columns = new string[table.Columns.Count];
                    string[] markers = new string[table.Columns.Count];
                    for (int i = 0; i < columns.Length; i++)
                    {
                        columns[i] = "[" + table.Columns[i].ColumnName + "]";
                        markers[i] = ":p" + i;
                    }
                    Execute(Shared, "INSERT INTO [" + table.TableName + "] (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", markers) + ")", row.ItemArray);
                }
            }
        }

        /// <summary>
        /// The practices of the practice list (MWDBLIST) in the shared database.
        /// </summary>
        public DashboardAvailablePracticesDataTable GetAvailablePractices()
        {
            return Fill(new DashboardAvailablePracticesDataTable(), Shared, "SELECT [DataSet Name] AS [DataSet_Name], [Data Path] AS [Data_Path], [GL_Practice_ID] FROM MWDBLIST");
        }

        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals()
        {
            return Fill(new DashboardAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardAvailableTrendsAndTotals] ORDER BY [Name]");
        }

        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals(bool numeric)
        {
            return Fill(new DashboardAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardAvailableTrendsAndTotals] WHERE [Numeric] = :p0 ORDER BY [Name]", numeric);
        }

        public DashboardDateOptionsDataTable GetDateOptions()
        {
            return Fill(new DashboardDateOptionsDataTable(), Shared, "SELECT * FROM [DashboardDateOptions]");
        }

        public DashboardAvailableTrendsAndTotalsRow GetAvailableTrendForId(Guid availableTrendsAndTotalsId)
        {
            DashboardAvailableTrendsAndTotalsDataTable available = Fill(new DashboardAvailableTrendsAndTotalsDataTable(), Shared, "SELECT * FROM [DashboardAvailableTrendsAndTotals] WHERE [ID] = :p0", availableTrendsAndTotalsId);
            return available.Count > 0 ? available[0] : null;
        }

        #endregion

        #region IDashboardSettings and IDashboardDateOptions

        public DashboardUserOptionsDataTable GetSettings()
        {
            return Fill(new DashboardUserOptionsDataTable(), Shared, "SELECT * FROM [DashboardUserOptions]");
        }

        /// <summary>
        /// Writes the one row of user options. Each pair of flags picks a value of its column:
        /// calendar or fiscal year (ECalendar), grouping by practice or window (EGroupBy), and the
        /// date filter on the from date or the created date (EDateFilter); neither flag gives None.
        /// </summary>
        public void SetSettings(int refreshRate, bool calendarYear, bool fiscalYear, DateTime fiscalDate,
            bool groupByPractice, bool groupByWindow, bool dateFrom, bool dateTo)
        {
            ECalendar calendar = calendarYear ? ECalendar.Calendar : fiscalYear ? ECalendar.Fiscal : ECalendar.None;
            EGroupBy groupBy = groupByPractice ? EGroupBy.Practice : groupByWindow ? EGroupBy.Window : EGroupBy.None;
            EDateFilter filter = dateFrom ? EDateFilter.DateFrom : dateTo ? EDateFilter.DateCreated : EDateFilter.None;
            object[] values = { refreshRate, (int)groupBy, (int)calendar, fiscalDate, (int)filter, DateTime.Now, Guid.NewGuid() };
            if (GetSettings().Count > 0)
            {
                Execute(Shared, "UPDATE [DashboardUserOptions] SET [RefreshRate] = :p0, [GroupBy] = :p1, [CalendarSettings] = :p2, [FiscalStart] = :p3, [DateFilter] = :p4, [DateModified] = :p5", values);
            }
            else
            {
                Execute(Shared, "INSERT INTO [DashboardUserOptions] ([ID], [RefreshRate], [GroupBy], [CalendarSettings], [FiscalStart], [DateFilter], [DateCreated], [DateModified]) VALUES (:p6, :p0, :p1, :p2, :p3, :p4, :p5, :p5)", values);
            }
        }

        /// <summary>
        /// The name of the date option; empty when there is no such option.
        /// </summary>
        public string GetOptionForId(Guid dateOptionId)
        {
            object name = Scalar(Shared, "SELECT [Name] FROM [DashboardDateOptions] WHERE [ID] = :p0", dateOptionId);
            return name == null || name is DBNull ? string.Empty : name.ToString().Trim();
        }

        /// <summary>
        /// Replaces from and to with the days of the named date option (DateRanges.GetDates); the
        /// procedure, connection and date filter do not change them.
        /// </summary>
        private void GetDates(string sp, string option, ref DateTime from, ref DateTime to, AdsConnection connection, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            DateRanges.GetDates(option, ref from, ref to, calendarFilter, fiscalStart);
        }

        #endregion

        #region IPractice

        /// <summary>
        /// Installs the Dashboard procedures in the mapping's practice database; false (the error
        /// logged) when that fails.
        /// </summary>
        public bool RunPracticeScripts(Guid mappingId)
        {
            try
            {
                Execute(PracticeConnection(mappingId), Utils.GetEmbeddedResourceString("Dashboard.DataLayer.Advantage.Scripts.PracticeProcedures.sql", Assembly.GetExecutingAssembly()));
                return true;
            }
            catch (DashboardDBException e)
            {
                BelriBexLogging.WriteErrorLogFile("Error running the practice scripts for mapping " + mappingId + ": " + e.InnerException.Message);
                return false;
            }
        }

        /// <summary>
        /// The users the server reports with the practice's login table (mwlio.adt) open.
        /// </summary>
        public LoggedInUsersDataTable GetLoggedInUsersForPractice(Guid mappingId, LogOnInfo info)
        {
            LoggedInUsersDataTable users = Read(new LoggedInUsersDataTable(), PracticeConnection(mappingId), "EXECUTE PROCEDURE sp_mgGetTableUsers('mwlio.adt')",
                null, new string[] { "DictionaryUser", "OSUserLoginName:OSUser", "UserName:ComputerName", "Address:IPAddress" });
            foreach (LoggedInUsersRow user in users)
            {
                user.Id = Guid.NewGuid();
                user.TableName = "mwlio.adt";
                user.NameAndAddress = user.ComputerName.Trim() + " (" + user.IPAddress.Trim() + ")";
            }
            users.AcceptChanges();
            return users;
        }

        public int GetNumberOfLoggedInUsers(Guid mappingId, LogOnInfo info)
        {
            return GetLoggedInUsersForPractice(mappingId, info).Count;
        }

        /// <summary>
        /// The total of one available total (totalCategoryId) over the dates of the profile's
        /// selected total.
        /// </summary>
        public double GetTotalForPractice(Guid mappingId, Guid profileId, Guid selectedTotalId, Guid totalCategoryId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            DashboardSelectedTotalsRow total = Fill(new DashboardSelectedTotalsDataTable(), Shared, "SELECT * FROM [DashboardSelectedTotals] WHERE [ID] = :p0 AND [ProfilesID] = :p1", selectedTotalId, profileId)[0];
            DashboardAvailableTrendsAndTotalsRow available = GetAvailableTrendForId(totalCategoryId);
            return GetTotalForPractice(total.DateOptionsID, mappingId, total.DateFrom, total.DateTo, available.SPToExecute.Trim(), filter, "null", "null", "null", calendarFilter, fiscalStart);
        }

        #endregion

        #region Commands

        private static AdsCommand Command(string query, AdsConnection connection, object[] values)
        {
            AdsCommand command = new AdsCommand(query, connection);
            command.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
            for (int i = 0; values != null && i < values.Length; i++)
            {
                AdsParameter parameter = new AdsParameter();
                parameter.ParameterName = "p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private static void Execute(string connectionString, string query, params object[] values)
        {
            try
            {
                using (AdsConnection connection = new AdsConnection(connectionString))
                {
                    connection.Open();
                    Command(query, connection, values).ExecuteNonQuery();
                }
            }
            catch (AdsException e)
            {
                throw new DashboardDBException("Error running: " + query, e);
            }
        }

        private static object Scalar(string connectionString, string query, params object[] values)
        {
            try
            {
                using (AdsConnection connection = new AdsConnection(connectionString))
                {
                    connection.Open();
                    return Command(query, connection, values).ExecuteScalar();
                }
            }
            catch (AdsException e)
            {
                throw new DashboardDBException("Error running: " + query, e);
            }
        }

        private static T Fill<T>(T table, string connectionString, string query, params object[] values) where T : DataTable
        {
            return Read(table, connectionString, query, values, null);
        }

        /// <summary>
        /// Adds a row to the table for each row the query reads, its values taken into the
        /// table's columns of the same names or, where columns are given, into those named after a
        /// ':' ("OSUserLoginName:OSUser"), each turned into its column's type.
        /// </summary>
        private static T Read<T>(T table, string connectionString, string query, object[] values, string[] columns) where T : DataTable
        {
            if (columns == null)
            {
                columns = new string[table.Columns.Count];
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i] = table.Columns[i].ColumnName;
                }
            }
            try
            {
                using (AdsConnection connection = new AdsConnection(connectionString))
                {
                    connection.Open();
                    using (AdsDataReader reader = Command(query, connection, values).ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DataRow row = table.NewRow();
                            foreach (string column in columns)
                            {
                                string[] names = column.Split(':');
                                DataColumn target = table.Columns[names[names.Length - 1]];
                                object value = reader[names[0]];
                                row[target] = value is DBNull ? value
                                    : target.DataType == typeof(Guid) ? new Guid(value.ToString())
                                    : Convert.ChangeType(value, target.DataType, CultureInfo.InvariantCulture);
                            }
                            table.Rows.Add(row);
                        }
                    }
                }
            }
            catch (AdsException e)
            {
                throw new DashboardDBException("Error running: " + query, e);
            }
            table.AcceptChanges();
            return table;
        }

        #endregion
    }
}
