/*
 * Holds column name strings for the available trends and totals table, including the Currency and
 * Numeric columns and the DateCreated and DateModified pair.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardAvailableTrendsAndTotalsColumns
    {
        public const string ID = "ID";
        public const string NAME = "Name";
        public const string DESCRIPTION = "Description";
        public const string SP_TO_EXECUTE = "SPToExecute";
        public const string CURRENCY = "Currency";
        public const string NUMERIC = "Numeric";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
