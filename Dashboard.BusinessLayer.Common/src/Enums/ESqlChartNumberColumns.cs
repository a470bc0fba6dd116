/*
 * These spaced names differ from EChartNumbersColumns: Chart Number against ChartNumber, Birth
 * Date against Date of Birth, and Middle Initial against Middle Name.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Columns associated with CHART_NUMBER_SELECT_QUERY
    /// </summary>
    public struct ESqlChartNumberColumns
    {
        public const string CHART_NUM = "Chart Number";
        public const string LAST_NAME = "Last Name";
        public const string MIDDLE_INI = "Middle Initial";
        public const string FIRST_NAME = "First Name";
        public const string DOB = "Birth Date";
    }
}
