using System;
using System.Windows.Forms;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using Dashboard.BusinessLayer.UIProcessing;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;

namespace Examples.Dashboard
{
	/// <summary>
	/// What the Dashboard's windows do through its processing classes, on the shared database that
	/// App.config names:
	///   wizard PROFILE PASSWORD USER USERPASSWORD   the wizard: a profile over the first practice, with
	///                                               a total and a warning on today's appointments
	///   show PROFILE PASSWORD                       start, log on to the profile and show the totals
	///                                               and warnings of each of its practices
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3 || (args[0] == "wizard" ? args.Length < 5 : args[0] != "show"))
			{
				Console.Error.WriteLine("usage: Dashboard.exe wizard PROFILE PASSWORD USER USERPASSWORD | show PROFILE PASSWORD");
				return 2;
			}
			// The host's part: the example's version stands in for DashboardUI.exe's in the Dashboard's log.
			Logging.ProductVersion = Application.ProductVersion;
			// The splash screen: the data layer, the shared connection and the shared tables.
			SplashScreenProcessing splash = new SplashScreenProcessing();
			Console.WriteLine("Started: " + splash.LoadDataLayer(AppDomain.CurrentDomain.BaseDirectory));
			return args[0] == "wizard" ? Wizard(args) : Show(splash, args[1], args[2]);
		}

		static int Wizard(string[] args)
		{
			WizardProcessing wizard = new WizardProcessing(Guid.Empty);
			wizard.Init();
			DashboardProfilesRow profile = wizard.Profile.NewDashboardProfilesRow();
			profile.ID = Guid.NewGuid();
			profile.ProfileName = args[1];
			profile.ProfilePassword = args[2];
			profile.DateCreated = profile.DateModified = DateTime.Now;
			wizard.Profile.AddDashboardProfilesRow(profile);

			DashboardAvailablePracticesRow practice = wizard.GetAvailablePractices()[0];
			bool loggedOn = wizard.LoginToPractice(practice.DataSet_Name, practice.Data_Path, args[3], args[4]);
			Console.WriteLine("Practice " + practice.DataSet_Name.Trim() + " logon: " + loggedOn);
			// The wizard's window goes no further while the practice refuses the logon.
			if (!loggedOn)
				return 1;
			TreeView tree = new TreeView();
			TreeNode node = tree.Nodes.Add(practice.DataSet_Name);
			node.Checked = true;
			foreach (string window in new[] { "Totals", "Trends", "Warnings" })
				node.Nodes.Add(window).Checked = true;
			wizard.AddSelectedPractices(tree);

			DashboardAvailableTrendsAndTotalsRow appointments = wizard.GetAvailableTrends()[0];
			Guid today = Guid.Empty;
			foreach (DashboardDateOptionsRow option in wizard.GetDateOptions())
				if (option.Name == "Today")
					today = option.ID;
			ListBox selected = new ListBox();
			selected.Items.Add(appointments);
			wizard.SaveNewTotal("Appointments today", today, DateTime.Today, DateTime.Today, selected);
			wizard.SaveNewWarning("Busy day", "> (Greater Than)", 1m, appointments.ID, today, DateTime.Today, DateTime.Today);
			wizard.SaveWizard();
			Console.WriteLine("Saved profile " + profile.ProfileName + " (" + profile.ID + ")");
			return 0;
		}

		static int Show(SplashScreenProcessing splash, string name, string password)
		{
			DashboardProfilesRow profile = null;
			foreach (DashboardProfilesRow row in splash.GetProfiles())
				if (row.ProfileName == name)
					profile = row;
			if (profile == null || !splash.LoginToProfile(profile.ID.ToString(), password))
			{
				Console.WriteLine("Logon to profile " + name + " refused.");
				return 1;
			}
			Console.WriteLine("Logged on to profile " + name);

			DashboardFormProcessing form = new DashboardFormProcessing();
			foreach (DashboardPracticeWindowMappingRow mapping in form.GetPracticeWindowMappingForProfileId(profile.ID))
			{
				bool open;
				try
				{
					open = form.LoadPracticeConnection(mapping.ID);
				}
				catch (DashboardException e)
				{
					// A practice that can't be loaded is passed over; the next one is shown.
					Console.WriteLine("Practice " + mapping.PracticeName.Trim() + ": not open (" + e.Message + ")");
					continue;
				}
				Console.WriteLine("Practice " + mapping.PracticeName.Trim() + ": " + (open ? "open" : "not open"));
				if (!open)
					continue;
				foreach (DashboardSelectedTotalsRow total in form.GetSelectedTotalsForProfileId(profile.ID))
				{
					QueryParameterSettings settings = new QueryParameterSettings();
					settings.ProfileId = profile.ID;
					settings.MappingId = mapping.ID;
					settings.SelectedTotalId = total.ID;
					settings.DateOptionId = total.DateOptionsID;
					settings.DateFrom = total.DateFrom;
					settings.DateTo = total.DateTo;
					settings.Provider = settings.User = settings.ChartNumber = "null";
					settings.CalendarFilter = ECalendar.Calendar;
					foreach (TotalDisplayRow shown in form.GetAllTotalsForPractice(QueryParameters.Create(settings)))
						Console.WriteLine("  Total " + total.Name.Trim() + " (" + form.GetOptionForId(total.DateOptionsID) + "): " + shown.Name + " = " + shown.Value);
				}
				WarningsDataTable warnings = form.GetWarningsForPractice(profile.ID, mapping.ID, EDateFilter.None, ECalendar.Calendar, DateTime.Today);
				foreach (WarningsRow warning in warnings ?? new WarningsDataTable())
					Console.WriteLine("  Warning: " + warning.Warning);
			}
			return 0;
		}
	}
}
