namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Table names found in SQLSERVER Practice Lists
    /// </summary>
    public struct ESqlPracticeListTables
    {
        /// <summary>
        /// Table names contain spaces, so they need quoting in SQL text.
        /// </summary>
        public const string PRACTICE_LIST = "Practice List";
        public const string PRACTICE_SETTINGS = "Practice Lst Setting";
        public const string LOGGED_IN_USERS = "Logged In User";
    }
}
