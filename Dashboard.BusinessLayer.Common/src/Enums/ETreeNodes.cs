/*
 * Holds six tree node captions, a new-item entry and a saved-list entry for each of totals, trends
 * and warnings; the warning captions omit Create and View.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct ETreeNodes
    {
        public const string NEW_TOTAL = "Create New Total";
        public const string TOTALS_LIST = "View Saved Totals";
        public const string NEW_TREND = "Create New Trend";
        public const string TRENDS_LIST = "View Saved Trends";
        public const string NEW_WARNING = "New Warning";
        public const string WARNINGS_LIST = "Saved Warnings";
    }
}
