CREATE TABLE IF NOT EXISTS [DashboardVersions] (
	[ID] CHAR(36),
	[MajorVersion] INTEGER,
	[MinorVersion] INTEGER,
	[BuildVersion] INTEGER,
	[RevisionVersion] INTEGER,
	[InstallDate] TIMESTAMP,
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardUserOptions] (
	[ID] CHAR(36),
	[RefreshRate] INTEGER,
	[GroupBy] INTEGER,
	[CalendarSettings] INTEGER,
	[FiscalStart] TIMESTAMP,
	[DateFilter] INTEGER,
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardProfiles] (
	[ID] CHAR(36),
	[ProfileName] CHAR(50),
	[ProfilePassword] CHAR(50),
	[DisplayOrder] CHAR(255),
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardPracticeWindowMapping] (
	[ID] CHAR(36),
	[PracticeName] CHAR(100),
	[ProfilesID] CHAR(36),
	[LoggedInUsers] LOGICAL,
	[Totals] LOGICAL,
	[Trends] LOGICAL,
	[Warnings] LOGICAL,
	[PracticeUserName] CHAR(50),
	[PracticePassword] CHAR(50),
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardDateOptions] (
	[ID] CHAR(36),
	[Name] CHAR(50),
	[Description] CHAR(100),
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardAvailableTrendsAndTotals] (
	[ID] CHAR(36),
	[Name] CHAR(100),
	[Description] CHAR(255),
	[SPToExecute] CHAR(100),
	[Currency] LOGICAL,
	[Numeric] LOGICAL,
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardSelectedTotals] (
	[ID] CHAR(36),
	[Name] CHAR(100),
	[ProfilesID] CHAR(36),
	[DateFrom] TIMESTAMP,
	[DateTo] TIMESTAMP,
	[DateOptionsID] CHAR(36),
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardSelectedTrends] (
	[ID] CHAR(36),
	[TrendReportName] CHAR(100),
	[Numeric] LOGICAL,
	[Currency] LOGICAL,
	[ProfilesId] CHAR(36),
	[DateFrom] TIMESTAMP,
	[DateTo] TIMESTAMP,
	[DateOptionsId] CHAR(36),
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
CREATE TABLE IF NOT EXISTS [DashboardTotalsToAvailableTrendsAndTotals] (
	[ID] CHAR(36),
	[SelectedTotalsID] CHAR(36),
	[AvailableTrendsAndTotalsID] CHAR(36),
	[ProfileID] CHAR(36)
);
CREATE TABLE IF NOT EXISTS [DashboardTrendsToAvailableTrendsAndTotals] (
	[ID] CHAR(36),
	[SelectedTrendsID] CHAR(36),
	[AvailableTrendsAndTotalsID] CHAR(36),
	[ProfileID] CHAR(36)
);
CREATE TABLE IF NOT EXISTS [DashboardSelectedWarnings] (
	[ID] CHAR(36),
	[WarningName] CHAR(100),
	[Comparison] CHAR(50),
	[Value] NUMERIC(16,2),
	[AvailableTrendsAndTotalsID] CHAR(36),
	[ProfilesID] CHAR(36),
	[DateFrom] TIMESTAMP,
	[DateTo] TIMESTAMP,
	[DateOptionsID] CHAR(36),
	[DateCreated] TIMESTAMP,
	[DateModified] TIMESTAMP
);
INSERT INTO [DashboardDateOptions] ([ID], [Name], [Description], [DateCreated], [DateModified])
	SELECT [ID], [Name], [Name], NOW(), NOW() FROM (
		SELECT 'da7e0000-0000-0000-0000-000000000001' AS [ID], 'All' AS [Name] UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000002', 'Today' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000003', 'Yesterday' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000004', 'Tomorrow' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000005', 'Current Week' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000006', 'Last Week' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000007', 'Next Week' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000008', 'Current Month' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000009', 'Last Month' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000010', 'Next Month' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000011', 'Current Quarter' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000012', 'Last Quarter' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000013', 'Next Quarter' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000014', 'Last 3 Months' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000015', 'Last 6 Months' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000016', 'Last 12 Months' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000017', 'Last Year' UNION ALL
		SELECT 'da7e0000-0000-0000-0000-000000000018', 'Custom'
	) WHERE NOT EXISTS (SELECT 1 FROM [DashboardDateOptions]);
INSERT INTO [DashboardAvailableTrendsAndTotals] ([ID], [Name], [Description], [SPToExecute], [Currency], [Numeric], [DateCreated], [DateModified])
	SELECT 'a7a10000-0000-0000-0000-000000000001', 'Number of Appointments', 'The appointments in the date range', 'sp_mcpCountAppointments', FALSE, TRUE, NOW(), NOW()
	WHERE NOT EXISTS (SELECT 1 FROM [DashboardAvailableTrendsAndTotals] WHERE [SPToExecute] = 'sp_mcpCountAppointments')
