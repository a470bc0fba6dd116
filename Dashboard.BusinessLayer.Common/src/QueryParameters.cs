/*
 * Carries the filter choices for a dashboard query as value types. QueryParameterSettings bundles
 * profile, total, mapping, trend, category and date-option ids, a date range with its filter and
 * calendar mode, a fiscal start, and provider, user and chart-number text. QueryParameters wraps
 * one settings value and exposes it read-only, and its two Create methods either leave every
 * setting at its default or copy a given one in. Because both are structs, each hand-off copies
 * the settings, so edits to a copy never reach the original.
 */
using Dashboard.BusinessLayer.Common.Enums;
using System;

namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// Unset members stay at Guid.Empty, DateTime.MinValue, the enums' zero value and null strings;
    /// setters store values exactly as given.
    /// </summary>
    public struct QueryParameterSettings
    {
        private Guid profileId;
        private Guid selectedTotalId;
        private Guid mappingId;
        private Guid dateOptionId;
        private Guid totalCategoryId;
        private Guid selectedTrendId;

        private DateTime dateFrom;
        private DateTime dateTo;

        private EDateFilter dateFilter;

        private String provider;
        private String user;
        private String chartNumber;

        private ECalendar calendarFilter;
        private DateTime fiscalStart;

        public Guid SelectedTrendId
        {
            get { return selectedTrendId; }

            set { selectedTrendId = value; }
        }

        public Guid TotalCategoryId
        {
            get { return totalCategoryId; }

            set { totalCategoryId = value; }
        }

        public DateTime FiscalStart
        {
            get { return fiscalStart; }

            set { fiscalStart = value; }
        }

        public ECalendar CalendarFilter
        {
            get { return calendarFilter; }

            set { calendarFilter = value; }
        }

        public String ChartNumber
        {
            get { return chartNumber; }

            set { chartNumber = value; }
        }

        public String User
        {
            get { return user; }

            set { user = value; }
        }

        public String Provider
        {
            get { return provider; }

            set { provider = value; }
        }

        public EDateFilter DateFilter
        {
            get { return dateFilter; }

            set { dateFilter = value; }
        }

        public DateTime DateTo
        {
            get { return dateTo; }

            set { dateTo = value; }
        }

        public DateTime DateFrom
        {
            get { return dateFrom; }

            set { dateFrom = value; }
        }

        public Guid DateOptionId
        {
            get { return dateOptionId; }

            set { dateOptionId = value; }
        }

        public Guid MappingId
        {
            get { return mappingId; }

            set { mappingId = value; }
        }

        public Guid SelectedTotalId
        {
            get { return selectedTotalId; }

            set { selectedTotalId = value; }
        }

        public Guid ProfileId
        {
            get { return profileId; }

            set { profileId = value; }
        }
    }

    public struct QueryParameters
    {
        private QueryParameterSettings paramSettings;

        /// <summary>
        /// The getter returns a copy, so a statement such as query.Settings.ProfileId = id does not
        /// compile; fill a QueryParameterSettings value first and pass it to Create.
        /// </summary>
        public QueryParameterSettings Settings
        {
            get { return paramSettings; }
        }

        /// <summary>
        /// Same result as new QueryParameters(): every setting is at its default.
        /// </summary>
        public static QueryParameters Create()
        {
            QueryParameters param = new QueryParameters();

            return param;
        }

        public static QueryParameters Create(QueryParameterSettings settings)
        {
            QueryParameters param = new QueryParameters();
            // The struct is copied here, so later changes to the caller's settings variable are
            // not seen by the returned value.
            param.paramSettings = settings;

            return param;
        }
    }
}
