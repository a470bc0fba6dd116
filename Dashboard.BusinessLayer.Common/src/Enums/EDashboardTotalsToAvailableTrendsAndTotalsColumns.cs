/*
 * Holds four column names for rows linking a selected total, an available trend or total, and a
 * profile.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardTotalsToAvailableTrendsAndTotalsColumns
    {
        public const string ID = "ID";
        public const string SELECTED_TOTALS_ID = "SelectedTotalsID";
        public const string AVAILABLE_TRENDS_AND_TOTALS_ID = "AvailableTrendsAndTotalsID";
        public const string PROFILE_ID = "ProfileID";
    }
}
