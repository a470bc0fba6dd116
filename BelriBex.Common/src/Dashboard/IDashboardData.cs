using System;
using Dashboard.BusinessLayer.Common;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;

namespace BelriBex.Common
{
	/// <summary>
	/// The Dashboard's shared tables: made, brought up to date and checked.
	/// </summary>
	public interface IDashboardTables
	{
		void CreateSharedDashboardTables();
		void UpdateDatabase();
		bool DatabaseUpToDate();
		bool TableExists(string tableName);
	}

	/// <summary>
	/// The Dashboard profiles and what each one shows: its practice windows and its selected
	/// totals, trends and warnings.
	/// </summary>
	public interface IDashboardProfiles
	{
		DashboardProfilesDataTable GetProfiles();
		bool LogOntoProfile(string profile, string password);
		DashboardProfilesRow GetProfileByProfileId(Guid profileId);
		DashboardProfileListDataTable GetProfileList();
		DashboardProfilesDataTable GetProfileTableByProfileId(Guid profileId);
		DashboardPracticeWindowMappingDataTable GetPracticeWindowMappingForProfileId(Guid profileId);
		DashboardPracticeWindowMappingRow GetPracticeMappingForMappingId(Guid mappingId);
		DashboardSelectedTotalsDataTable GetSelectedTotalsForProfileId(Guid profileId);
		DashboardSelectedTrendsDataTable GetSelectedTrendsForProfileId(Guid profileId);
		DashboardSelectedWarningsDataTable GetSelectedWarningsForProfileId(Guid profileId);
		DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailable(Guid profileId);
		DashboardTrendsToAvailableTrendsAndTotalsDataTable GetSelectedTrendsFromAvailable(Guid profileId);
		void DeleteProfile(Guid profileId);
		DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailableForTotalId(Guid totalId);
	}

	/// <summary>
	/// The Dashboard user options (refresh rate, calendar, grouping, date filter).
	/// </summary>
	public interface IDashboardSettings
	{
		DashboardUserOptionsDataTable GetSettings();
		void SetSettings(int refreshRate, bool calendarYear, bool fiscalYear, DateTime fiscalDate,
			bool groupByPractice, bool groupByWindow, bool dateFrom, bool dateTo);
	}

	public interface IDashboardDateOptions
	{
		string GetOptionForId(Guid dateOptionId);
	}

	/// <summary>
	/// A Dashboard data layer: its connections, and every part of the Dashboard data that the
	/// processing classes reach through it.
	/// </summary>
	public interface IDashboardData : IDashboardTables, IDashboardProfiles, IDashboardSettings, IDashboardWizard,
		IDashboardDateOptions, IPractice
	{
		void SetSharedDataConnectionString(LogOnInfo info);
		bool TestSharedConnection(LogOnInfo info);
		void SetPracticeConnectionString(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice);
		bool TestPracticeConnection(Guid mappingId, LogOnInfo info, DashboardAvailablePracticesRow selectedPractice);
		void DropTables();
	}
}
