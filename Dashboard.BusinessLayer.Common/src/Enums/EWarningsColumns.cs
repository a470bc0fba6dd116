namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column values returned from the Warnings Query result
    /// </summary>
    public struct EWarningsColumns
    {
        /// <summary>
        /// Mixed-case "Id", as in the other query result column sets.
        /// </summary>
        public const string ID = "Id";
        public const string WARNING = "Warning";
    }
}
