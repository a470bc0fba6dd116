/*
 * Holds eighteen date range labels as display strings in no fixed order: yesterday, today and
 * tomorrow; last, current and next for weeks, months and quarters; last 3, 6 and 12 months; last
 * year; plus All and Custom.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Contains names associated with DashboardDateOptions
    /// </summary>
    public struct EDateOptions
    {
        public const string ALL = "All";
        public const string LAST_WEEK = "Last Week";
        public const string CURRENT_WEEK = "Current Week";
        public const string NEXT_QUARTER = "Next Quarter";
        public const string LAST_YEAR = "Last Year";
        public const string TOMORROW = "Tomorrow";
        public const string LAST_MONTH = "Last Month";
        public const string CUSTOM = "Custom";
        public const string TODAY = "Today";
        public const string LAST_6_MONTHS = "Last 6 Months";
        public const string NEXT_MONTH = "Next Month";
        public const string CURRENT_MONTH = "Current Month";
        public const string LAST_3_MONTHS = "Last 3 Months";
        public const string NEXT_WEEK = "Next Week";
        public const string YESTERDAY = "Yesterday";
        /// <summary>
        /// The month count is part of the string text, so Last 12 Months and Last Year are separate
        /// labels.
        /// </summary>
        public const string LAST_12_MONTHS = "Last 12 Months";
        public const string CURRENT_QUARTER = "Current Quarter";
        public const string LAST_QUARTER = "Last Quarter";
    }
}
