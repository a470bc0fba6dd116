/*
 * Holds column name strings for selected trends, with Numeric and Currency columns and the same
 * date range and profile names as totals.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardSelectedTrendsColumns
    {
        public const string ID = "ID";
        /// <summary>
        /// Unlike the totals struct, the name column here is TrendReportName rather than Name.
        /// </summary>
        public const string TREND_REPORT_NAME = "TrendReportName";
        public const string NUMERIC = "Numeric";
        public const string CURRENCY = "Currency";
        public const string PROFILES_ID = "ProfilesID";
        public const string DATE_FROM = "DateFrom";
        public const string DATE_TO = "DateTo";
        public const string DATE_OPTIONS_ID = "DateOptionsID";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
