namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column names for the Users Query execution
    /// </summary>
    public struct EUsersColumns
    {
        /// <summary>
        /// Mixed-case "Id", as in the other query result column sets.
        /// </summary>
        public const string ID = "Id";
        public const string CODE = "Code";
        public const string NAME = "Name";
    }
}
