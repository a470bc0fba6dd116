/*
 * Declares the operations behind a profile wizard: saving or updating a profile with its practice
 * mappings, selected totals, trends and warnings and their link rows, and reading the lists a
 * wizard offers. Every table type comes from the DashboardTables typed dataset through the static
 * using.
 */
using System;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
namespace Dashboard.BusinessLayer.Common
{
    public interface IDashboardWizard
    {
        void SaveWizard(DashboardProfilesDataTable profile,
            DashboardPracticeWindowMappingDataTable practiceMapping,
            DashboardSelectedTotalsDataTable selectedTotals,
            DashboardSelectedTrendsDataTable selectedTrends,
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals,
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,
            DashboardSelectedWarningsDataTable selectedWarnings);
        /// <summary>
        /// UpdateWizard takes the same seven tables in the same order as SaveWizard, so callers can
        /// pass one prepared set to either.
        /// </summary>
        void UpdateWizard(DashboardProfilesDataTable profile,
            DashboardPracticeWindowMappingDataTable practiceMapping,
            DashboardSelectedTotalsDataTable selectedTotals,
            DashboardSelectedTrendsDataTable selectedTrends,
            DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals,
            DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals,
            DashboardSelectedWarningsDataTable selectedWarnings);
        DashboardAvailablePracticesDataTable GetAvailablePractices();
        bool LogOntoPractice(LogOnInfo info, string practice, string practiceUserName, string practicePassword);
        DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals();
        /// <summary>
        /// This overload returns the same table type as the parameterless one; what the numeric
        /// flag selects is left to implementers.
        /// </summary>
        DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrendsAndTotals(bool numeric);
        DashboardDateOptionsDataTable GetDateOptions();
        DashboardAvailableTrendsAndTotalsRow GetAvailableTrendForId(Guid availableTrendsAndTotalsId);
    }
}
