/*
 * Holds column name strings for a practice mapping row; its Totals, Trends and Warnings values
 * match the EConstants strings, while LoggedInUsers differs from the spaced Logged In Users.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EPracticeWindowMappingColumns
    {
        public const string ID = "ID";
        public const string PRACTICE_NAME = "PracticeName";
        public const string PROFILES_ID = "ProfilesID";
        public const string LOGGED_IN_USERS = "LoggedInUsers";
        public const string TOTALS = "Totals";
        public const string TRENDS = "Trends";
        public const string WARNINGS = "Warnings";
        /// <summary>
        /// These two entries are the column names for the practice credentials kept with each
        /// mapping row.
        /// </summary>
        public const string PRACTICE_USERNAME = "PracticeUserName";
        public const string PRACTICE_PASSWORD = "PracticePassword";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
