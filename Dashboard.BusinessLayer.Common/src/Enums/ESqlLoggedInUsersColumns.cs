namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column names for Logged In Users Query execution
    /// </summary>
    public struct ESqlLoggedInUsersColumns
    {
        /// <summary>
        /// Names contain spaces and must match the query's result columns exactly.
        /// </summary>
        public const string USERCODE = "User Code";
        public const string SERVER = "Server";
        public const string DATABASE_NAME = "Database Name";
        public const string LOGIN_TIME = "Login Time";
        public const string MACHINE = "Machine";
    }
}
