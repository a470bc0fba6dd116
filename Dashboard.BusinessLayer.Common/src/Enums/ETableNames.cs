/*
 * Holds twenty table name strings; thirteen start with Dashboard, while the lower-case mw names,
 * two of which carry file extensions, and Login History, which contains a space, follow other
 * spellings.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct ETableNames
    {
        public const string USER_OPTIONS = "DashboardUserOptions";
        public const string VERSIONS = "DashboardVersions";
        public const string PROFILES = "DashboardProfiles";
        public const string PRACTICE_WINDOW_MAPPING = "DashboardPracticeWindowMapping";
        public const string SELECTED_WARNINGS = "DashboardSelectedWarnings";
        public const string SELECTED_TOTALS = "DashboardSelectedTotals";
        public const string DATE_OPTIONS = "DashboardDateOptions";
        public const string SELECTED_TRENDS = "DashboardSelectedTrends";
        public const string SAVED_TRENDS = "DashboardSavedTrends";
        public const string AVAILABLE_TRENDS_AND_TOTALS = "DashboardAvailableTrendsAndTotals";
        public const string TOTALS_TO_AVAILABLE_TRENDS_AND_TOTALS = "DashboardTotalsToAvailableTrendsAndTotals";
        public const string TRENDS_TO_AVAILABLE_TRENDS_AND_TOTALS = "DashboardTrendsToAvailableTrendsAndTotals";
        public const string PROFILE_LIST = "DashboardProfileList";
        public const string MWPWD = "mwpwd";
        /// <summary>
        /// LoggedInUsers differs from ESqlPracticeListTables.LOGGED_IN_USERS, whose value is Logged
        /// In User.
        /// </summary>
        public const string LOGGED_IN_USERS = "LoggedInUsers";
        public const string MWLIO = "mwlio.adt";
        public const string MWDDF_ADD = "mwddf.add";
        /// <summary>
        /// TotalTrendResult and TotalDisplay match the names of the TotalTrendResultDataTable and
        /// TotalDisplayDataTable types that IPractice returns.
        /// </summary>
        public const string TOTAL_TREND_RESULT = "TotalTrendResult";
        public const string TOTAL_DISPLAY = "TotalDisplay";
        public const string LOGIN_HISTORY = "Login History";
    }
}
