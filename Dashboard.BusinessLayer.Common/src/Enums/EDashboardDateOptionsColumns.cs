/*
 * Holds five column name strings for the date options table: identity, name, description, and
 * creation and modification dates.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardDateOptionsColumns
    {
        public const string ID = "ID";
        public const string NAME = "Name";
        public const string DESCRIPTION = "Description";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
