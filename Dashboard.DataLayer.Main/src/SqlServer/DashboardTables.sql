IF OBJECT_ID('DashboardVersions') IS NULL
	CREATE TABLE [DashboardVersions] ([ID] UNIQUEIDENTIFIER, [MajorVersion] INT, [MinorVersion] INT, [BuildVersion] INT,
		[RevisionVersion] INT, [InstallDate] DATETIME, [DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardUserOptions') IS NULL
	CREATE TABLE [DashboardUserOptions] ([ID] UNIQUEIDENTIFIER, [RefreshRate] INT, [GroupBy] INT, [CalendarSettings] INT,
		[FiscalStart] DATETIME, [DateFilter] INT, [DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardProfiles') IS NULL
	CREATE TABLE [DashboardProfiles] ([ID] UNIQUEIDENTIFIER, [ProfileName] NVARCHAR(50), [ProfilePassword] NVARCHAR(50),
		[DisplayOrder] NVARCHAR(255), [DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardPracticeWindowMapping') IS NULL
	CREATE TABLE [DashboardPracticeWindowMapping] ([ID] UNIQUEIDENTIFIER, [PracticeName] NVARCHAR(100), [ProfilesID] UNIQUEIDENTIFIER,
		[LoggedInUsers] BIT, [Totals] BIT, [Trends] BIT, [Warnings] BIT, [PracticeUserName] NVARCHAR(50),
		[PracticePassword] NVARCHAR(50), [DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardDateOptions') IS NULL
	CREATE TABLE [DashboardDateOptions] ([ID] UNIQUEIDENTIFIER, [Name] NVARCHAR(50), [Description] NVARCHAR(100),
		[DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardAvailableTrendsAndTotals') IS NULL
	CREATE TABLE [DashboardAvailableTrendsAndTotals] ([ID] UNIQUEIDENTIFIER, [Name] NVARCHAR(100), [Description] NVARCHAR(255),
		[SPToExecute] NVARCHAR(100), [Currency] BIT, [Numeric] BIT, [DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardSelectedTotals') IS NULL
	CREATE TABLE [DashboardSelectedTotals] ([ID] UNIQUEIDENTIFIER, [Name] NVARCHAR(100), [ProfilesID] UNIQUEIDENTIFIER,
		[DateFrom] DATETIME, [DateTo] DATETIME, [DateOptionsID] UNIQUEIDENTIFIER, [DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardSelectedTrends') IS NULL
	CREATE TABLE [DashboardSelectedTrends] ([ID] UNIQUEIDENTIFIER, [TrendReportName] NVARCHAR(100), [Numeric] BIT, [Currency] BIT,
		[ProfilesId] UNIQUEIDENTIFIER, [DateFrom] DATETIME, [DateTo] DATETIME, [DateOptionsId] UNIQUEIDENTIFIER,
		[DateCreated] DATETIME, [DateModified] DATETIME);
IF OBJECT_ID('DashboardTotalsToAvailableTrendsAndTotals') IS NULL
	CREATE TABLE [DashboardTotalsToAvailableTrendsAndTotals] ([ID] UNIQUEIDENTIFIER, [SelectedTotalsID] UNIQUEIDENTIFIER,
		[AvailableTrendsAndTotalsID] UNIQUEIDENTIFIER, [ProfileID] UNIQUEIDENTIFIER);
IF OBJECT_ID('DashboardTrendsToAvailableTrendsAndTotals') IS NULL
	CREATE TABLE [DashboardTrendsToAvailableTrendsAndTotals] ([ID] UNIQUEIDENTIFIER, [SelectedTrendsID] UNIQUEIDENTIFIER,
		[AvailableTrendsAndTotalsID] UNIQUEIDENTIFIER, [ProfileID] UNIQUEIDENTIFIER);
IF OBJECT_ID('DashboardSelectedWarnings') IS NULL
	CREATE TABLE [DashboardSelectedWarnings] ([ID] UNIQUEIDENTIFIER, [WarningName] NVARCHAR(100), [Comparison] NVARCHAR(50),
		[Value] DECIMAL(16,2), [AvailableTrendsAndTotalsID] UNIQUEIDENTIFIER, [ProfilesID] UNIQUEIDENTIFIER, [DateFrom] DATETIME,
		[DateTo] DATETIME, [DateOptionsID] UNIQUEIDENTIFIER, [DateCreated] DATETIME, [DateModified] DATETIME);
IF NOT EXISTS (SELECT 1 FROM [DashboardDateOptions])
	INSERT INTO [DashboardDateOptions] ([ID], [Name], [Description], [DateCreated], [DateModified])
	SELECT [ID], [Name], [Name], GETDATE(), GETDATE() FROM (VALUES
		('da7e0000-0000-0000-0000-000000000001', 'All'), ('da7e0000-0000-0000-0000-000000000002', 'Today'),
		('da7e0000-0000-0000-0000-000000000003', 'Yesterday'), ('da7e0000-0000-0000-0000-000000000004', 'Tomorrow'),
		('da7e0000-0000-0000-0000-000000000005', 'Current Week'), ('da7e0000-0000-0000-0000-000000000006', 'Last Week'),
		('da7e0000-0000-0000-0000-000000000007', 'Next Week'), ('da7e0000-0000-0000-0000-000000000008', 'Current Month'),
		('da7e0000-0000-0000-0000-000000000009', 'Last Month'), ('da7e0000-0000-0000-0000-000000000010', 'Next Month'),
		('da7e0000-0000-0000-0000-000000000011', 'Current Quarter'), ('da7e0000-0000-0000-0000-000000000012', 'Last Quarter'),
		('da7e0000-0000-0000-0000-000000000013', 'Next Quarter'), ('da7e0000-0000-0000-0000-000000000014', 'Last 3 Months'),
		('da7e0000-0000-0000-0000-000000000015', 'Last 6 Months'), ('da7e0000-0000-0000-0000-000000000016', 'Last 12 Months'),
		('da7e0000-0000-0000-0000-000000000017', 'Last Year'), ('da7e0000-0000-0000-0000-000000000018', 'Custom')
	) AS [Options] ([ID], [Name]);
IF NOT EXISTS (SELECT 1 FROM [DashboardAvailableTrendsAndTotals] WHERE [SPToExecute] = 'sp_mcpCountAppointments')
	INSERT INTO [DashboardAvailableTrendsAndTotals] ([ID], [Name], [Description], [SPToExecute], [Currency], [Numeric], [DateCreated], [DateModified])
	VALUES ('a7a10000-0000-0000-0000-000000000001', 'Number of Appointments', 'The appointments in the date range', 'sp_mcpCountAppointments', 0, 1, GETDATE(), GETDATE());
