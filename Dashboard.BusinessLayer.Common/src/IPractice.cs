using System;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using Dashboard.BusinessLayer.Common.Enums;
namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// Queries run against one practice; most calls pick the practice by the profile's practice
    /// window mapping id.
    /// </summary>
    public interface IPractice
    {
        LoggedInUsersDataTable GetLoggedInUsersForPractice(Guid mappingId, LogOnInfo info);
        /// <summary>
        /// Gives only the count, for callers that need no user rows.
        /// </summary>
        int GetNumberOfLoggedInUsers(Guid mappingId, LogOnInfo info);
        bool RunPracticeScripts(Guid mappingId);
        /// <summary>
        /// Gets the total for practice.
        /// </summary>
        /// <param name="mappingId">The mapping id.</param>
        /// <param name="profileId">The profile id.</param>
        /// <param name="selectedTotalId">The selected total id.</param>
        /// <param name="totalCategoryId">The total category id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="calendarFilter">The calendar filter.</param>
        /// <param name="fiscalStart">The fiscal start.</param>
        /// <returns></returns>
        double GetTotalForPractice(Guid mappingId, Guid profileId, Guid selectedTotalId, Guid totalCategoryId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart);
        /// <summary>
        /// Takes one QueryParameters object instead of the long argument list that
        /// GetTotalForPractice uses.
        /// </summary>
        TotalDisplayDataTable GetAllTotalsForPractice(QueryParameters parameters);
        TotalTrendResultDataTable GetTotalTrendResultsForPractice(QueryParameters parameters);
        ProvidersDataTable GetProviders(Guid mappingId);
        UsersDataTable GetUsers(Guid mappingId);
        ChartNumbersDataTable GetChartNumbers(Guid mappingId);
        /// <summary>
        /// Gets the warnings.
        /// </summary>
        /// <param name="profileId">The profile id.</param>
        /// <param name="mappingId">The mapping id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="calendarFilter">The calendar filter.</param>
        /// <param name="fiscalStart">The fiscal start.</param>
        /// <returns></returns>
        WarningsDataTable GetWarnings(Guid profileId, Guid mappingId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart);
    }
}
