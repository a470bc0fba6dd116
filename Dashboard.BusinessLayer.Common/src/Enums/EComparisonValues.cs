/*
 * Holds five comparison labels as strings, each an operator followed by its wording; the same text
 * appears in EDashboardWarningsComparisons.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EComparisonValues
    {
        public const string LESS_THAN = "< (Less Than)";
        public const string LESS_EQUAL = "<= (Less Than, Equal To)";
        public const string EQUAL = "= (Equal)";
        public const string GREATER_EQUAL = ">= (Greater Than, Equal To)";
        public const string GREATER = "> (Greater Than)";
    }
}
