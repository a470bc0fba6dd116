using System;

using Dashboard.DataLayer.Advantage;
using Dashboard.DataLayer.SqlServer;

using BelriBex.Common;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;

namespace Dashboard.DataLayer.Main
{
    /// <summary>
    /// This will allow for both Sql Server and Advantage implementations for the dashboard.
    /// </summary>
    public class DLMain : IDashboardData, IDashboardTables, IDashboardProfiles, IDashboardSettings, IDashboardWizard,
        IDashboardDateOptions, IPractice
    {
        /// <summary>
        /// Stores the database type chosen
        /// </summary>
        static DatabaseProvider dbType = DatabaseProvider.none;

        /// <summary>
        /// Actual database instance used
        /// </summary>
        static IDashboardData DbInstance = null;

        /// <summary>
        /// Instance of this class
        /// </summary>
        static DLMain Instance = null;

        /// <summary>
        /// Private constructor.  Implements singleton pattern.
        /// </summary>
        private DLMain() { }

        /// <summary>
        /// Returns an instance of this class (singleton) casted as
        /// IDashboardData.
        /// </summary>
        /// <returns>DLMain instance</returns>
        public static IDashboardData GetDB()
        {
            // Exception if the type has not been chosen
            if (DbInstance == null)
                throw new ArgumentException(Properties.Resources.DBTypeNotSet);

            // Create the singleton, if necessary
            if (Instance == null)
                Instance = new DLMain();

            // Return this class as IDashboardData
            return Instance;
        }

        /// <summary>
        /// Sets the current database type for the dashboard.
        /// </summary>
        public static void SetDB(DatabaseProvider type)
        {
            // Check if the type is something we support
            if (type == DatabaseProvider.none)
                throw new ArgumentException(Properties.Resources.InvalidDBType);

            // Recorded before the back end is created, so dbType changes even when DbInstance does
            // not.
            dbType = type;

            // Only SqlServer and Advantage create a back end. Any other non-none value leaves
            // DbInstance as it was, so a back end chosen by an earlier call stays in use.
            if (type == DatabaseProvider.SqlServer)
                DbInstance = new Dashboard.DataLayer.SqlServer.SqlServerDL();
            else if (type == DatabaseProvider.Advantage)
                DbInstance = new Dashboard.DataLayer.Advantage.AdvantageDL();
        }

        #region IDashboardData Members

        /// <summary>
        /// Sets the shared data connection string.
        /// </summary>
        public void SetSharedDataConnectionString(LogOnInfo info)
        {
            // DLMain can only be obtained through GetDB, which throws until SetDB has created a
            // back end, so DbInstance is never null in these pass-through members. Every member
            // reads the static DbInstance on each call, so calling SetDB again switches all
            // existing callers to the new back end at once.
            DbInstance.SetSharedDataConnectionString(info);
        }

        /// <summary>
        /// Tests the current setting of the shared data connection
        /// </summary>
        public bool TestSharedConnection(LogOnInfo info)
        {
            // The result comes straight from the back end; this class adds no caching or retry.
            return DbInstance.TestSharedConnection(info);
        }

        /// <summary>
        /// Sets the practice connection string.
        /// </summary>
        public void SetPracticeConnectionString(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            // The mapping id, log-on info and selected practice go to the back end unchanged.
            // Checking that they belong together is left to the back end.
            DbInstance.SetPracticeConnectionString(mappingId, info, selectedPractice);
        }

        /// <summary>
        /// Tests the current setting of the practice connection
        /// </summary>
        public bool TestPracticeConnection(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice)
        {
            // Same arguments as SetPracticeConnectionString, so a test can be run with exactly the
            // values that would be stored.
            return DbInstance.TestPracticeConnection(mappingId, info, selectedPractice);
        }

        /// <summary>
        /// Drops all the Dashboard Tables.
        /// </summary>
        public void DropTables()
        {
            // This only forwards the call. It holds no lock, so a concurrent SetDB may swap the
            // back end between calls.
            DbInstance.DropTables();
        }

        #endregion

        #region IDashboardTables Members

        /// <summary>
        /// Creates the Shared Dashboard tables
        /// </summary>
        public void CreateSharedDashboardTables()
        {
            (DbInstance as IDashboardTables).CreateSharedDashboardTables();
        }

        #endregion

        #region IDashboardProfiles Members

        /// <summary>
        /// Gets the list of profiles
        /// </summary>
        public DashboardProfilesDataTable GetProfiles()
        {
            // The "as" cast gives null when the back end lacks IDashboardProfiles, and the call
            // then throws NullReferenceException rather than InvalidCastException. The same holds
            // for every "as" cast below.
            return (DbInstance as IDashboardProfiles).GetProfiles();
        }

        /// <summary>
        /// Logs onto the profile manager
        /// </summary>
        public bool LogOntoProfile(string profile, string password)
        {
            return (DbInstance as IDashboardProfiles).LogOntoProfile(profile, password);
        }

        #endregion

        #region IDashboardTables Members


        /// <summary>
        /// Forwarded through IDashboardTables. The back end must implement it as well as
        /// IDashboardData.
        /// </summary>
        public void UpdateDatabase()
        {
            (DbInstance as IDashboardTables).UpdateDatabase();
        }

        /// <summary>
        /// Answered by the back end. Nothing here ties it to UpdateDatabase, so callers decide the
        /// order.
        /// </summary>
        public bool DatabaseUpToDate()
        {
            return (DbInstance as IDashboardTables).DatabaseUpToDate();
        }

        /// <summary>
        /// The table name goes to the back end unchanged, so case handling and quoting depend on
        /// the chosen database.
        /// </summary>
        public bool TableExists(string tableName)
        {
            return (DbInstance as IDashboardTables).TableExists(tableName);
        }

        #endregion

        #region IDashboardSettings Members

        public DashboardUserOptionsDataTable GetSettings()
        {
            // Returns whatever table the back end builds. An empty table is passed through as is.
            return (DbInstance as IDashboardSettings).GetSettings();
        }

        /// <summary>
        /// The eight values go to the back end in the same order. The bool parameters sit next to
        /// each other, so swapping two of them would still compile.
        /// </summary>
        public void SetSettings(int refreshRate, bool calendarYear, bool fiscalYear, DateTime fiscalDate,
            bool groupByPractice, bool groupByWindow, bool dateFrom, bool dateTo)
        {
            (DbInstance as IDashboardSettings).SetSettings(
                refreshRate, calendarYear, fiscalYear, fiscalDate,
                groupByPractice, groupByWindow, dateFrom, dateTo
                );
        }

        #endregion

        #region IDashboardProfiles Members


        public DashboardProfilesRow GetProfileByProfileId(Guid profileId)
        {
            // Returns a single row. What comes back for an unknown id is decided by the back end.
            return (DbInstance as IDashboardProfiles).GetProfileByProfileId(profileId);
        }

        #endregion

        #region IDashboardWizard Members

        /// <summary>
        /// Gets a list of available/accessible practices
        /// </summary>
        public DashboardAvailablePracticesDataTable GetAvailablePractices()
        {
            // Requires the back end to implement IDashboardWizard.
            return (DbInstance as IDashboardWizard).GetAvailablePractices();
        }

        /// <summary>
        /// Logs onto the practice based on criteria
        /// </summary>
        public bool LogOntoPractice(LogOnInfo info, string practice, string practiceUserName, string practicePassword)
        {
            // Credentials pass through untouched. Only the bool result of the back end comes back.
            return (DbInstance as IDashboardWizard).LogOntoPractice(info, practice, practiceUserName, practicePassword);
        }

        /// <summary>
        /// Returns A list of available totals
        /// </summary>
        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals()
        {
            // The overload without a flag is forwarded separately, so the back end decides its
            // default rather than this class.
            return (DbInstance as IDashboardWizard).GetAvailableTrendsAndTotals();
        }

        /// <summary>
        /// Returns the list of Date Options
        /// </summary>
        public DashboardDateOptionsDataTable GetDateOptions()
        {
            // Reached through IDashboardWizard here, while GetOptionForId goes through
            // IDashboardDateOptions. Both are served by the same back end.
            return (DbInstance as IDashboardWizard).GetDateOptions();
        }

        /// <summary>
        /// Returns a list of available totals, depending on the bool flag
        /// </summary>
        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals(bool numeric)
        {
            // The numeric flag is handed on unchanged.
            return (DbInstance as IDashboardWizard).GetAvailableTrendsAndTotals(numeric);
        }

        #endregion

        #region IDashboardDateOptions Members

        /// <summary>
        /// Looks up one date option by id through IDashboardDateOptions.
        /// </summary>
        public string GetOptionForId(Guid dateOptionId)
        {
            return (DbInstance as IDashboardDateOptions).GetOptionForId(dateOptionId);
        }

        #endregion

        #region IDashboardWizard Members

        public DashboardAvailableTrendsAndTotalsRow 
            GetAvailableTrendForId(Guid availableTrendsAndTotalsId)
        {
            // Single-row lookup through IDashboardWizard.
            return (DbInstance as IDashboardWizard).GetAvailableTrendForId(availableTrendsAndTotalsId);
        }

        /// <summary>
        /// All seven tables are handed on together in the same order, so the back end can save them
        /// as one unit.
        /// </summary>
        public void SaveWizard(
            DashboardProfilesDataTable profile,	// profile settings	
            DashboardPracticeWindowMappingDataTable practiceMapping, // practice/window mapping
            DashboardSelectedTotalsDataTable selectedTotals,	// user selected totals
            DashboardSelectedTrendsDataTable selectedTrends,	// user selected trends
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals, // relationships of selected totals and trends and totals
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,  // relationships of selected trends and totals
            DashboardSelectedWarningsDataTable selectedWarnings)
        {
            (DbInstance as IDashboardWizard).SaveWizard(profile, practiceMapping, selectedTotals,
                selectedTrends, totalsToAvailableTrendsAndTotals, trendsToAvailableTrendsAndTotals,
                selectedWarnings);
        }

        /// <summary>
        /// The same seven-table order as SaveWizard. Keep the two signatures in step, because the
        /// arguments are matched by position.
        /// </summary>
        public void UpdateWizard(
            DashboardProfilesDataTable profile,	// profile settings	
            DashboardPracticeWindowMappingDataTable practiceMapping, // practice/window mapping
            DashboardSelectedTotalsDataTable selectedTotals,	// user selected totals
            DashboardSelectedTrendsDataTable selectedTrends,	// user selected trends
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals, // relationships of selected totals and trends and totals
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,  // relationships of selected trends and totals
            DashboardSelectedWarningsDataTable selectedWarnings)
        {
            (DbInstance as IDashboardWizard).UpdateWizard(profile, practiceMapping, selectedTotals,
                selectedTrends, totalsToAvailableTrendsAndTotals, trendsToAvailableTrendsAndTotals,
                selectedWarnings);
        }

        #endregion

        #region IDashboardProfiles Members

        /// <summary>
        /// Returns a list of profile names
        /// </summary>
        public DashboardProfileListDataTable GetProfileList()
        {
            // Through IDashboardProfiles, like the other profile reads below.
            return (DbInstance as IDashboardProfiles).GetProfileList();
        }

        /// <summary>
        /// Returns the profile contents for a specified profile
        /// </summary>
        public DashboardProfilesDataTable GetProfileTableByProfileId(Guid profileId)
        {
            // Returns a table for one profile id, unlike GetProfileByProfileId, which returns a
            // single row.
            return (DbInstance as IDashboardProfiles).GetProfileTableByProfileId(profileId);
        }

        /// <summary>
        /// Returns the practice/window mapping for a specified profile
        /// </summary>
        public DashboardPracticeWindowMappingDataTable GetPracticeWindowMappingForProfileId(Guid profileId)
        {
            // Mappings are keyed by profile id. GetPracticeMappingForMappingId reads a single
            // mapping.
            return (DbInstance as IDashboardProfiles).GetPracticeWindowMappingForProfileId(profileId);
        }

        public DashboardPracticeWindowMappingRow GetPracticeMappingForMappingId(Guid mappingId)
        {
            // Single row looked up by mapping id.
            return (DbInstance as IDashboardProfiles).GetPracticeMappingForMappingId(mappingId);
        }

        /// <summary>
        /// Returns the selected totals for a given profile
        /// </summary>
        public DashboardSelectedTotalsDataTable GetSelectedTotalsForProfileId(Guid profileId)
        {
            // Selected totals for the profile.
            return (DbInstance as IDashboardProfiles).GetSelectedTotalsForProfileId(profileId);
        }

        /// <summary>
        /// Returns the selected trends for a given profile
        /// </summary>
        public DashboardSelectedTrendsDataTable GetSelectedTrendsForProfileId(Guid profileId)
        {
            // Selected trends for the profile.
            return (DbInstance as IDashboardProfiles).GetSelectedTrendsForProfileId(profileId);
        }

        /// <summary>
        /// Returns the selected warnings for a given profile
        /// </summary>
        public DashboardSelectedWarningsDataTable GetSelectedWarningsForProfileId(Guid profileId)
        {
            // Selected warnings for the profile.
            return (DbInstance as IDashboardProfiles).GetSelectedWarningsForProfileId(profileId);
        }

        /// <summary>
        /// Returns the mappings between totals and columns in the table in their 
        /// respective dbs.
        /// </summary>
        public DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailable(Guid profileId)
        {
            // Keyed by profile id. The overload ending in ForTotalId filters by total id instead.
            return (DbInstance as IDashboardProfiles).GetSelectedTotalsFromAvailable(profileId);
        }

        /// <summary>
        /// Returns the mappings between trends and columns in the table in their 
        /// respective dbs.
        /// </summary>
        public DashboardTrendsToAvailableTrendsAndTotalsDataTable GetSelectedTrendsFromAvailable(Guid profileId)
        {
            // The trend counterpart of GetSelectedTotalsFromAvailable.
            return (DbInstance as IDashboardProfiles).GetSelectedTrendsFromAvailable(profileId);
        }
        
        /// <summary>
        /// Deletes a profile
        /// </summary>
        public void DeleteProfile(Guid profileId)
        {
            (DbInstance as IDashboardProfiles).DeleteProfile(profileId);
        }

        public DashboardTotalsToAvailableTrendsAndTotalsDataTable
            GetSelectedTotalsFromAvailableForTotalId(Guid totalId)
        {
            // Filters by total id rather than profile id.
            return (DbInstance as IDashboardProfiles).GetSelectedTotalsFromAvailableForTotalId(totalId);
        }
        #endregion

        #region IPractice Members

        public bool RunPracticeScripts(Guid mappingId)
        {
            // Returns the bool from the back end for the given mapping.
            return (DbInstance as IPractice).RunPracticeScripts(mappingId);
        }

        public LoggedInUsersDataTable GetLoggedInUsersForPractice(Guid mappingId, LogOnInfo info)
        {
			// Both the mapping id and the log-on info are passed, so the back end can reach the
			// practice database.
			return (DbInstance as IPractice).GetLoggedInUsersForPractice(mappingId, info);
        }

        public int GetNumberOfLoggedInUsers(Guid mappingId, LogOnInfo info)
        {
			// A separate count call, so the back end can answer without building the full user
			// table.
			return (DbInstance as IPractice).GetNumberOfLoggedInUsers(mappingId, info);
        }

        public double GetTotalForPractice(Guid mappingId, Guid profileId, Guid selectedTotalId, Guid totalCategoryId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            // The seven arguments are forwarded in order. Three of them are Guids, so a mix-up
            // between them still compiles.
            return (DbInstance as IPractice).GetTotalForPractice(mappingId, profileId, selectedTotalId, totalCategoryId, filter, calendarFilter, fiscalStart);
        }

        public TotalDisplayDataTable GetAllTotalsForPractice(QueryParameters parameters)
        {
            // All query options travel in one QueryParameters object.
            return (DbInstance as IPractice).GetAllTotalsForPractice(parameters);
        }

        public TotalTrendResultDataTable GetTotalTrendResultsForPractice(QueryParameters parameters)
        {
            // Same QueryParameters shape as GetAllTotalsForPractice.
            return (DbInstance as IPractice).GetTotalTrendResultsForPractice(parameters);
        }

        public ProvidersDataTable GetProviders(Guid mappingId)
        {
            // Providers for one mapping.
            return (DbInstance as IPractice).GetProviders(mappingId);
        }

        public WarningsDataTable GetWarnings(Guid profileId, Guid mappingId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            // Takes the same date filter, calendar and fiscal start arguments as
            // GetTotalForPractice.
            return (DbInstance as IPractice).GetWarnings(profileId, mappingId, filter, calendarFilter, fiscalStart);
        }

        public UsersDataTable GetUsers(Guid mappingId)
        {
            // Users for one mapping.
            return (DbInstance as IPractice).GetUsers(mappingId);
        }

        #endregion

        public ChartNumbersDataTable GetChartNumbers(Guid mappingId)
        {
            // A direct cast, unlike the "as" casts above. A back end without IPractice throws
            // InvalidCastException here rather than NullReferenceException.
            return ((IPractice)DbInstance).GetChartNumbers(mappingId);
        }
    }
}
