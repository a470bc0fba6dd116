/*
 * Tests of the Dashboard's processing classes against the shared and practice databases that the
 * DashboardDatabase fixture builds once for the whole collection. The data layer and login
 * settings are process-wide, so most tests first call Start or CreateProfile, which runs the
 * start-up load again. They then work through WizardProcessing, SplashScreenProcessing,
 * DashboardFormProcessing or SettingsProcessing. Profiles made by earlier tests stay in the shared
 * database, so each test finds its own profile by ID or name rather than counting all rows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Advantage.Data.Provider;
using BelriBex.Common;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using Dashboard.BusinessLayer.UIProcessing;
using Dashboard.DataLayer.Main;
using Xunit;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;

namespace Dashboard.Tests
{
	/// <summary>
	/// The collection fixture makes xUnit create one DashboardDatabase for every test in the
	/// "Dashboard" collection and run those tests one after another.
	/// </summary>
	[CollectionDefinition("Dashboard")]
	public class DashboardCollection : ICollectionFixture<DashboardDatabase>
	{
	}

	/// <summary>
	/// The Dashboard's jobs through its processing classes, as its missing windows call them, on
	/// the Advantage data layer that DLMain picks for the settings' DatabaseType. The data layer
	/// and the login settings are process-wide, so the tests share one pair of databases.
	/// </summary>
	[Collection("Dashboard")]
	public class DashboardTests
	{
		readonly DashboardDatabase db;

		/// <summary>
		/// xUnit passes in the shared fixture; nothing here resets it between tests.
		/// </summary>
		public DashboardTests(DashboardDatabase db)
		{
			this.db = db;
		}

		[Fact]
		public void StartMakesTheSharedTablesAndFindsThemUpToDateAfterwards()
		{
			Assert.True(db.Start());
			IDashboardData data = AllUIProcessing.DataLayer;
			Assert.True(data.DatabaseUpToDate());
			Assert.True(data.TableExists("DashboardSelectedWarnings"));
			// The first Start creates the shared tables and seeds 18 date options.
			Assert.Equal(18, data.GetDateOptions().Count);
			// The stored procedure name is padded like a CHAR column, hence Trim.
			Assert.Equal("sp_mcpCountAppointments", data.GetAvailableTrendsAndTotals(true)[0].SPToExecute.Trim());
			Assert.Empty(data.GetAvailableTrendsAndTotals(false));

			// A second Start over existing tables must still succeed, mark the settings up to date
			// and not seed the date options a second time.
			Assert.True(db.Start());
			Assert.True(ApplicationSettings.appSettings().UpToDate);
			Assert.Equal(18, data.GetDateOptions().Count);
		}

		[Fact]
		public void StartFailsWhenTheSharedDatabaseCannotBeOpened()
		{
			// Works on a data layer from DLMain directly, pointed at a shared file in a folder
			// that doesn't exist.
			DLMain.SetDB(DatabaseProvider.Advantage);
			IDashboardData data = DLMain.GetDB();
			LogOnInfo missing = new LogOnInfo();
			missing.SharedServer = db.Folder + "/missing/SharedData.add";
			data.SetSharedDataConnectionString(missing);
			Assert.False(data.TestSharedConnection(missing));
			// DatabaseProvider.none is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => DLMain.SetDB(DatabaseProvider.none));
		}

		[Fact]
		public void WizardSavesTheProfileWithItsPracticeTotalsTrendsAndWarnings()
		{
			// CreateProfile runs the whole wizard; a new WizardProcessing given the profile's ID
			// then loads what was saved.
			Guid profileId = db.CreateProfile("Front desk", "pw");

			WizardProcessing wizard = new WizardProcessing(profileId);
			wizard.Init();
			Assert.Equal("Front desk", wizard.GetProfileRowById(profileId).ProfileName);
			DashboardPracticeWindowMappingRow mapping = wizard.PracticeMappings[0];
			Assert.Equal(DashboardDatabase.PracticeName, mapping.PracticeName);
			// The user name typed as clerk is stored upper-cased.
			Assert.Equal("CLERK", mapping.PracticeUserName);
			Assert.True(mapping.Totals && mapping.Trends && mapping.Warnings);
			// LoggedInUsers wasn't among the checked windows, so it stays false.
			Assert.False(mapping.LoggedInUsers);
			DashboardSelectedTotalsRow total = wizard.GetSavedTotals()[0];
			Assert.Equal("Appointments today", total.Name);
			Assert.Equal("Today", wizard.GetDateOptionForId(total.DateOptionsID));
			Assert.Single(wizard.GetSelectedTotalsForSavedTotalId(total.ID));
			Assert.Single(wizard.GetSelectedTrendsForSavedTrendId(wizard.GetSavedTrends()[0].ID));
			Assert.Equal(2, wizard.GetSavedWarnings().Count);

			// Editing a saved total and updating replaces the profile's rows; the total keeps its ID
			// and its name as typed.
			ListBox none = new ListBox();
			Guid totalId = total.ID;
			wizard.SaveExistingTotal("Dr's total", total.DateOptionsID, total.DateFrom, total.DateTo, none, totalId);
			wizard.UpdateWizard();
			DashboardSelectedTotalsRow edited = AllUIProcessing.DataLayer.GetSelectedTotalsForProfileId(profileId)[0];
			Assert.Equal("Dr's total", edited.Name);
			Assert.Equal(totalId, edited.ID);
			// The empty list box passed as the selection leaves the edited total with no selected
			// totals.
			Assert.Empty(AllUIProcessing.DataLayer.GetSelectedTotalsFromAvailable(profileId));
			// Updating replaces the mapping rather than adding a second one.
			Assert.Single(AllUIProcessing.DataLayer.GetPracticeWindowMappingForProfileId(profileId));
		}

		[Fact]
		public void WizardRefusesAPracticeItCannotOpenAndAProfileWithoutPractices()
		{
			db.Start();
			WizardProcessing wizard = new WizardProcessing(Guid.Empty);
			wizard.Init();
			// A practice folder without its mwddf.add dictionary.
			Directory.CreateDirectory(db.Folder + "/EMPTY");
			Assert.False(wizard.LoginToPractice("Empty", db.Folder + "/EMPTY", "clerk", "secret"));
			Assert.False(wizard.AlreadyLoggedIn("Empty"));
			// The failed logon leaves no dictionary file behind in the practice folder.
			Assert.False(File.Exists(db.Folder + "/EMPTY/mwddf.add"));

			DashboardProfilesRow profile = wizard.Profile.NewDashboardProfilesRow();
			profile.ID = Guid.NewGuid();
			profile.ProfileName = "Empty";
			wizard.Profile.AddDashboardProfilesRow(profile);
			ArgumentException e = Assert.Throws<ArgumentException>(() => wizard.SaveWizard());
			// Saving a profile that has no mapped practice throws with this exact message.
			Assert.Equal("The given practice window mapping is empty.", e.Message);
		}

		/// <summary>
		/// Going back to the practice step and on again maps the checked practice once; a practice
		/// logged on to but left unchecked is not mapped.
		/// </summary>
		[Fact]
		public void PracticeStepMapsEachCheckedPracticeOnce()
		{
			db.Start();
			WizardProcessing wizard = new WizardProcessing(Guid.Empty);
			wizard.Init();
			DashboardProfilesRow profile = wizard.Profile.NewDashboardProfilesRow();
			profile.ID = Guid.NewGuid();
			profile.ProfileName = "Back and forth";
			wizard.Profile.AddDashboardProfilesRow(profile);
			DashboardAvailablePracticesRow practice = wizard.GetAvailablePractices()[0];
			Assert.True(wizard.LoginToPractice(practice.DataSet_Name, practice.Data_Path, "clerk", "secret"));
			TreeView tree = new TreeView();
			TreeNode node = tree.Nodes.Add(practice.DataSet_Name);
			foreach (string window in new[] { "Totals", "Trends", "Warnings" })
				node.Nodes.Add(window).Checked = true;

			// With the practice node unchecked, nothing is mapped and the call returns false.
			Assert.False(wizard.AddSelectedPractices(tree));
			node.Checked = true;
			wizard.AddSelectedPractices(tree);
			// After the node is checked, a repeated call returns true and still leaves a single
			// mapping.
			Assert.True(wizard.AddSelectedPractices(tree));
			Assert.Single(wizard.PracticeMappings);
		}

		[Fact]
		public void ProfileLogonChecksThePasswordAndLetsTheDefaultProfileIn()
		{
			// The password holds an apostrophe, which the logon must compare as an ordinary
			// character.
			Guid profileId = db.CreateProfile("Billing office", "o'k");
			SplashScreenProcessing splash = new SplashScreenProcessing();
			DashboardProfilesDataTable profiles = splash.GetProfiles();
			Assert.Equal("Billing office", splash.GetProfileRowById(profileId).ProfileName);
			Assert.Equal("Default", splash.GetProfileRowById(Guid.Empty).ProfileName);
			// The Default profile, with the empty GUID, comes last in the list.
			Assert.Equal("Default", profiles[profiles.Count - 1].ProfileName);

			Assert.True(splash.LoginToProfile(profileId.ToString(), "o'k"));
			Assert.False(splash.LoginToProfile(profileId.ToString(), "guess"));
			// The Default profile accepts an empty password.
			Assert.True(splash.LoginToProfile(Guid.Empty.ToString(), ""));
		}

		[Fact]
		public void DashboardShowsThePracticesTotalsTrendsAndWarnings()
		{
			Guid profileId = db.CreateProfile("Manager", "pw");
			DashboardFormProcessing form = new DashboardFormProcessing();
			DashboardPracticeWindowMappingRow mapping = form.GetPracticeWindowMappingForProfileId(profileId)[0];
			Assert.True(form.LoadPracticeConnection(mapping.ID));

			DashboardSelectedTotalsRow total = form.GetSelectedTotalsForProfileId(profileId)[0];
			QueryParameterSettings settings = Settings(profileId, mapping.ID, total.DateOptionsID, total.DateFrom, total.DateTo);
			settings.SelectedTotalId = total.ID;
			TotalDisplayRow shown = (TotalDisplayRow)Assert.Single(form.GetAllTotalsForPractice(QueryParameters.Create(settings)));
			Assert.Equal("Number of Appointments", shown.Name);
			// The fixture has two appointments today, one each for DR1 and DR2.
			Assert.Equal(2.0, shown.Value);
			settings.Provider = "DR2";
			// With the provider filter set to DR2, only one of today's two appointments counts.
			Assert.Equal(1.0, form.GetAllTotalsForPractice(QueryParameters.Create(settings))[0].Value);

			DashboardSelectedTrendsRow trend = form.GetSelectedTrendsForProfileId(profileId)[0];
			settings = Settings(profileId, mapping.ID, trend.DateOptionsId, trend.DateFrom, trend.DateTo);
			settings.SelectedTrendId = trend.ID;
			TotalTrendResultDataTable points = form.GetTotalTrendResultsForPractice(QueryParameters.Create(settings));
			// The trend spans today minus two days to today with one point per day: none two days
			// ago, one yesterday and two today. The appointment from 40 days ago falls outside the
			// range.
			Assert.Equal(3, points.Count);
			Assert.Equal(DateTime.Today.AddDays(-2), points[0].DateStart);
			Assert.Equal(new[] { 0.0, 1.0, 2.0 }, new[] { points[0].Total, points[1].Total, points[2].Total });
			Assert.Equal("Number of Appointments", points[2].TrendCategoryName);

			// Only Busy day fires: two appointments meet >= 2, while Quiet day's < 1 does not.
			WarningsRow warning = (WarningsRow)Assert.Single(form.GetWarningsForPractice(profileId, mapping.ID, EDateFilter.None, ECalendar.Calendar, DateTime.Today));
			Assert.Equal("The warning 'Busy day' for date range: 'Today' is active. The Number of Appointments is: '2' and your threshold is: '>= (Greater Than, Equal To) 2'.", warning.Warning);
			// The form's option text carries a "Date: " prefix, unlike the wizard's
			// GetDateOptionForId.
			Assert.Equal("Date: Today", form.GetOptionForId(total.DateOptionsID));
		}

		[Fact]
		public void DashboardFilterListsComeFromThePracticeSorted()
		{
			Guid profileId = db.CreateProfile("Filters", "pw");
			DashboardFormProcessing form = new DashboardFormProcessing();
			Guid mappingId = form.GetPracticeWindowMappingForProfileId(profileId)[0].ID;
			Assert.True(form.LoadPracticeConnection(mappingId));

			ProvidersDataTable providers = form.GetProviders(mappingId);
			Assert.Equal(2, providers.Count);
			// Providers come in code order, DR1 Smith before DR2 Jones, not by last name.
			Assert.Equal("Smith", providers[0].LastName);
			// Ann Adams comes first although she was inserted second.
			Assert.Equal(new[] { "Ann Adams", "Bob Brown" }, new[] { form.GetUsers(mappingId)[0].Name, form.GetUsers(mappingId)[1].Name });
			ChartNumbersDataTable charts = form.GetChartNumbers(mappingId);
			Assert.Equal("DOEJA000", charts[0].ChartNumber);
			Assert.Equal(new DateTime(1980, 5, 17), charts[0].DOB);
			// The patient stored with a NULL birth date keeps a null DOB.
			Assert.True(charts[1].IsNull("DOB"));
		}

		[Fact]
		public void LoggedInUsersAreTheConnectionsWithThePracticeLoginTableOpen()
		{
			Guid profileId = db.CreateProfile("Users", "pw");
			DashboardFormProcessing form = new DashboardFormProcessing();
			Guid mappingId = form.GetPracticeWindowMappingForProfileId(profileId)[0].ID;
			Assert.True(form.LoadPracticeConnection(mappingId));
			// Two extra connections, with User IDs ANN and BOB, act as users of the practice.
			using (AdsConnection ann = new AdsConnection("Data Source=" + db.Practice + ";User ID=ANN"))
			using (AdsConnection bob = new AdsConnection("Data Source=" + db.Practice + ";User ID=BOB"))
			{
				ann.Open();
				bob.Open();
				// A reader on another table does not make a user of the login table.
				new AdsCommand("SELECT * FROM mwsec", ann).ExecuteReader();
				// Both users open a reader on mwlio, the login table, so both count as logged in
				// while their readers live.
				using (new AdsCommand("SELECT * FROM mwlio", ann).ExecuteReader())
				{
					using (new AdsCommand("SELECT [User] FROM \"mwlio\"", bob).ExecuteReader())
					{
						LoggedInUsersDataTable users = form.GetLoggedInUsersForPractice(mappingId, AllUIProcessing.LoginSettings);
						Assert.Equal(new[] { "ANN", "BOB" }, new[] { users[0].DictionaryUser, users[1].DictionaryUser });
						// The name and address come from the local machine name and the loopback
						// address.
						Assert.Equal(Environment.MachineName + " (127.0.0.1)", users[0].NameAndAddress);
						Assert.Equal("mwlio.adt", users[0].TableName);
					}
					// After BOB's reader is disposed, only ANN remains.
					Assert.Equal(1, form.GetNumberOfLoggedInUsers(mappingId));
				}
				// Once ANN's mwlio reader is closed the count is zero, though her reader on mwsec
				// is still open.
				Assert.Equal(0, form.GetNumberOfLoggedInUsers(mappingId));
			}
		}

		[Fact]
		public void DashboardLoadsNoPracticeForAnUnknownWindow()
		{
			db.Start();
			// An unknown mapping ID gives false rather than an exception.
			Assert.False(new DashboardFormProcessing().LoadPracticeConnection(Guid.NewGuid()));
		}

		[Fact]
		public void ProfilesAreListedWithTheirPracticesAndDeleted()
		{
			Guid profileId = db.CreateProfile("Temporary", "pw");
			DashboardFormProcessing form = new DashboardFormProcessing();
			// Select filters by name, since other tests' profiles are in the same database.
			DashboardProfileListRow listed = Assert.Single(form.GetProfileList().Select("ProfileName = 'Temporary'")) as DashboardProfileListRow;
			Assert.Equal(DashboardDatabase.PracticeName, listed.PracticeName);
			Assert.Equal(profileId, listed.DashboardProfilesId);

			form.DeleteProfile(profileId);
			Assert.Empty(form.GetProfileList().Select("ProfileName = 'Temporary'"));
			Assert.Null(form.GetProfileByProfileId(profileId));
			Assert.Empty(form.GetPracticeWindowMappingForProfileId(profileId));
			// After deletion, the warnings lookup for the profile returns null rather than an
			// empty table.
			Assert.Null(AllUIProcessing.DataLayer.GetWarnings(profileId, Guid.Empty, EDateFilter.None, ECalendar.None, DateTime.Today));
		}

		[Fact]
		public void UserOptionsAreKeptInOneRow()
		{
			db.Start();
			SettingsProcessing settings = new SettingsProcessing();
			settings.SetSettings(5, true, false, new DateTime(2020, 7, 1), true, false, false, true);
			// The second call overwrites the first, so one row remains, holding the second call's
			// values.
			settings.SetSettings(10, false, true, new DateTime(2020, 10, 1), false, true, true, false);

			DashboardUserOptionsRow options = (DashboardUserOptionsRow)Assert.Single(settings.GetSettings());
			Assert.Equal(10, options.RefreshRate);
			Assert.Equal((int)ECalendar.Fiscal, options.CalendarSettings);
			Assert.Equal(new DateTime(2020, 10, 1), options.FiscalStart);
			Assert.Equal((int)EGroupBy.Window, options.GroupBy);
			Assert.Equal((int)EDateFilter.DateFrom, options.DateFilter);
		}

		/// <summary>
		/// Builds query settings from a profile, a mapping and a date range, with the calendar
		/// filter set to Calendar.
		/// </summary>
		static QueryParameterSettings Settings(Guid profileId, Guid mappingId, Guid dateOptionId, DateTime from, DateTime to)
		{
			QueryParameterSettings settings = new QueryParameterSettings();
			settings.ProfileId = profileId;
			settings.MappingId = mappingId;
			settings.DateOptionId = dateOptionId;
			settings.DateFrom = from;
			settings.DateTo = to;
			// The provider, user and chart number filters stay unset (null): no filter.
			settings.CalendarFilter = ECalendar.Calendar;
			return settings;
		}
	}
}
