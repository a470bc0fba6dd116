/*
 * Holds column name strings for logged-in user rows; ID is spelled Id here, and the Query-prefixed
 * group uses short headings such as Date, Time and User.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column names for Logged In Users
    /// </summary>
    public struct EDashboardLoggedInUsersColumns
    {
        public const string ID = "Id";
        public const string DICTIONARY_USER = "DictionaryUser";
        public const string OSUSER_LOGIN_NAME = "OSUserLoginName";
        public const string OSUSER = "OSUser";
        public const string COMPUTER_NAME = "ComputerName";
        /// <summary>
        /// The constant is named ADDRESS but its value is IPAddress, which is distinct from
        /// QUERY_ADDRESS, whose value is Address.
        /// </summary>
        public const string ADDRESS = "IPAddress";
        public const string NAME_AND_ADDRESS = "NameAndAddress";
        public const string LOGIN_TIME = "LoginTime";
        public const string QUERY_DATE = "Date";
        public const string QUERY_TIME = "Time";
        public const string QUERY_USER = "User";
        public const string TABLE_NAME = "TableName";
        public const string QUERY_USERNAME = "UserName";
        public const string QUERY_ADDRESS = "Address";
    }
}
