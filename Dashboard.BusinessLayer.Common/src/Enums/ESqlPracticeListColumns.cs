/*
 * Holds column names that contain spaces, such as Unique ID and Practice Name, so any SQL Server
 * statement that uses them must delimit them, for example with brackets.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Practice List Columns associated with WELNENIX_PRACTICE_LIST_QUERY
    /// </summary>
    public struct ESqlPracticeListColumns
    {
        public const string ID = "Unique ID";
        public const string NAME = "Practice Name";
        public const string LAST_OPENED = "Last Opened Date";
        public const string BACKUP_DATE = "Backup Date";
        public const string BACKUP_PASSWORD = "Backup Password";
        public const string UDL = "UDL";
        public const string CONVERT = "Convert";
    }
}
