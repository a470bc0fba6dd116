/*
 * Holds column name strings for selected warnings, pairing Comparison and Value columns with the
 * date range and profile names used by totals and trends.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardSelectedWarningsColumns
    {
        public const string ID = "ID";
        public const string WARNING_NAME = "WarningName";
        public const string COMPARISON = "Comparison";
        public const string VALUE = "Value";
        /// <summary>
        /// The string AvailableTrendsAndTotalsID is identical to the one in both link structs for
        /// totals and trends.
        /// </summary>
        public const string AVAILABLE_TRENDS_AND_TOTALS_ID = "AvailableTrendsAndTotalsID";
        public const string PROFILES_ID = "ProfilesID";
        public const string DATE_FROM = "DateFrom";
        public const string DATE_TO = "DateTo";
        public const string DATE_OPTIONS_ID = "DateOptionsID";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
