/*
 * Holds column name strings for selected totals, with a DateFrom and DateTo range beside
 * DateOptionsID, and the ID, ProfilesID and date-stamp names shared with trends.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardSelectedTotalsColumns
    {
        public const string ID = "ID";
        public const string NAME = "Name";
        public const string PROFILES_ID = "ProfilesID";
        public const string DATE_FROM = "DateFrom";
        public const string DATE_TO = "DateTo";
        public const string DATE_OPTIONS_ID = "DateOptionsID";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
