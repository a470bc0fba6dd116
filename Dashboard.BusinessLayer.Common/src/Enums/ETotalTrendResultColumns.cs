/*
 * Holds column names for a trend result row: a DateStart and DateEND range, its Total, and
 * TrendCategoryName held under CATEGORY_NAME.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct ETotalTrendResultColumns
    {
        public const string ID = "Id";
        public const string TOTAL_TREND_ID = "TotalTrendId";
        public const string DATE_START = "DateStart";
        public const string DATE_END = "DateEND";
        public const string TOTAL = "Total";
        public const string CATEGORY_NAME = "TrendCategoryName";
    }
}
