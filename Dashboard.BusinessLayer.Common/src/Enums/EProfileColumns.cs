/*
 * Holds column name strings for profile rows, including ProfilePassword, a DisplayOrder column,
 * and the DateCreated and DateModified pair.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EProfileColumns
    {
        public const string ID = "ID";
        public const string PROFILE_NAME = "ProfileName";
        public const string PROFILE_PASSWORD = "ProfilePassword";
        public const string DISPLAY_ORDER = "DisplayOrder";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
