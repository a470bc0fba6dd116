/*
 * Uses Id rather than ID and spaced names such as Last Name, so these differ from the spelling in
 * the dashboard table structs.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column names for the Providers Query execution
    /// </summary>
    public struct EProvidersColumns
    {
        public const string ID = "Id";
        public const string CODE = "Code";
        public const string LAST_NAME = "Last Name";
        public const string FIRST_NAME = "First Name";
        public const string MIDDLE_INITIAL = "Middle Initial";
        public const string CREDENTIALS = "Credentials";
    }
}
