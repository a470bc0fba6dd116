namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column names for the Chart Number Query execution
    /// </summary>
    public struct EChartNumbersColumns
    {
        /// <summary>
        /// Spelled "Id", mixed case, unlike the "ID" of the dashboard table column sets.
        /// </summary>
        public const string ID = "Id";
        public const string CHART_NUMBER = "ChartNumber";
        public const string LAST_NAME = "Last Name";
        public const string FIRST_NAME = "First Name";
        public const string MIDDLE_NAME = "Middle Name";
        /// <summary>
        /// Header text contains spaces and must match the result column exactly.
        /// </summary>
        public const string DOB = "Date of Birth";
        public const string NAME = "Name";
    }
}
