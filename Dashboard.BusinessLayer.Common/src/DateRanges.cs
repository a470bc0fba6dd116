using System;
using Dashboard.BusinessLayer.Common.Enums;

namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// The days each named date option (EDateOptions) stands for, as the data layers query them.
    /// </summary>
    public static class DateRanges
    {
        /// <summary>
        /// Replaces from and to with the days of the option, counted from today: from the start of
        /// the first day to the end of the last. Years and quarters start on the first of January
        /// or, on a Fiscal calendar, on the first of the fiscal start's month. "All" starts at the
        /// earliest date the database takes. Another option (Custom) leaves both as they are.
        /// </summary>
        public static void GetDates(string option, ref DateTime from, ref DateTime to, ECalendar calendarFilter, DateTime fiscalStart)
        {
            DateTime today = DateTime.Today;
            DateTime week = today.AddDays(-(int)today.DayOfWeek);
            DateTime month = today.AddDays(1 - today.Day);
            int startMonth = calendarFilter == ECalendar.Fiscal ? fiscalStart.Month : 1;
            DateTime quarter = month.AddMonths(-(((today.Month - startMonth) % 3 + 3) % 3));
            DateTime year = new DateTime(today.Year, startMonth, 1);
            if (year > today)
            {
                year = year.AddYears(-1);
            }
            DateTime first, last;
            switch (option.Trim())
            {
                case EDateOptions.ALL: first = Enumerations.SQL_MIN_DATE.Date; last = today; break;
                case EDateOptions.TODAY: first = today; last = today; break;
                case EDateOptions.YESTERDAY: first = today.AddDays(-1); last = first; break;
                case EDateOptions.TOMORROW: first = today.AddDays(1); last = first; break;
                case EDateOptions.CURRENT_WEEK: first = week; last = week.AddDays(6); break;
                case EDateOptions.LAST_WEEK: first = week.AddDays(-7); last = week.AddDays(-1); break;
                case EDateOptions.NEXT_WEEK: first = week.AddDays(7); last = week.AddDays(13); break;
                case EDateOptions.CURRENT_MONTH: first = month; last = month.AddMonths(1).AddDays(-1); break;
                case EDateOptions.LAST_MONTH: first = month.AddMonths(-1); last = month.AddDays(-1); break;
                case EDateOptions.NEXT_MONTH: first = month.AddMonths(1); last = month.AddMonths(2).AddDays(-1); break;
                case EDateOptions.CURRENT_QUARTER: first = quarter; last = quarter.AddMonths(3).AddDays(-1); break;
                case EDateOptions.LAST_QUARTER: first = quarter.AddMonths(-3); last = quarter.AddDays(-1); break;
                case EDateOptions.NEXT_QUARTER: first = quarter.AddMonths(3); last = quarter.AddMonths(6).AddDays(-1); break;
                case EDateOptions.LAST_3_MONTHS: first = today.AddMonths(-3); last = today; break;
                case EDateOptions.LAST_6_MONTHS: first = today.AddMonths(-6); last = today; break;
                case EDateOptions.LAST_12_MONTHS: first = today.AddMonths(-12); last = today; break;
                case EDateOptions.LAST_YEAR: first = year.AddYears(-1); last = year.AddDays(-1); break;
                default: return;
            }
            from = first;
            to = last.AddDays(1).AddSeconds(-1);
        }
    }
}
