/*
 * Holds column names for user option rows, such as RefreshRate, GroupBy, FiscalStart and
 * DateFilter; the constant CALENDAR_SETTING holds the plural CalendarSettings.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EUserOptionsColumns
    {
        public const string ID = "ID";
        public const string REFRESH_RATE = "RefreshRate";
        public const string GROUP_BY = "GroupBy";
        public const string CALENDAR_SETTING = "CalendarSettings";
        public const string FISCAL_START = "FiscalStart";
        public const string DATE_FILTER = "DateFilter";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
