/*
 * Holds the five comparison labels, operator first; each string equals its counterpart in
 * EComparisonValues, although constant names differ, such as GREATER_THAN against GREATER.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardWarningsComparisons
    {
        public const string LESS_THAN = "< (Less Than)";
        public const string LESS_THAN_EQUAL = "<= (Less Than, Equal To)";
        public const string EQUAL = "= (Equal)";
        public const string GREATER_THAN_EQUAL = ">= (Greater Than, Equal To)";
        public const string GREATER_THAN = "> (Greater Than)";
    }
}
