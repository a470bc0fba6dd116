namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Columns that are used in building certain sql queries
    /// </summary>
    public struct ESqlColumns
    {
        /// <summary>
        /// Names contain spaces, so they need quoting in SQL text.
        /// </summary>
        public const string APPT_CREATED = "Created Date - Auto";
        public const string APPT_DATE_FROM = "Appt Date";
    }
}
