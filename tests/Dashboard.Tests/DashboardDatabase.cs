using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Advantage.Data.Provider;
using BelriBex.Common.Logging;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using Dashboard.BusinessLayer.UIProcessing;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;

namespace Dashboard.Tests
{
	/// <summary>
	/// A shared Dashboard database (SharedData.add, with the host's practice list MWDBLIST) and one
	/// practice (its mwddf.add with the host's appointment, provider, user, patient and login tables) on
	/// the Advantage stand-in in a temporary folder. The settings name the shared database, as the
	/// Dashboard's config file would on this machine.
	/// </summary>
	public sealed class DashboardDatabase : IDisposable
	{
		public const string PracticeName = "Main Street Clinic";
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "dash" + Guid.NewGuid().ToString("N"));
		public readonly string Practice;

		public DashboardDatabase()
		{
			string practiceFolder = Path.Combine(Folder, "MAINST");
			Directory.CreateDirectory(practiceFolder);
			BelriBexLogging.LogPath = Folder;
			Logging.StartupPath = Folder;
			Logging.ProductVersion = "1.0";

			string shared = Path.Combine(Folder, "SharedData.add");
			File.Create(shared).Dispose();
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			config.AppSettings.Settings.Remove("SharedServer");
			config.AppSettings.Settings.Add("SharedServer", shared);
			config.Save(ConfigurationSaveMode.Modified);
			ApplicationSettings.ForceReloadOfConfig();

			Run(shared, "CREATE TABLE MWDBLIST ([DataSet Name] CHAR(60), [Data Path] CHAR(255), [GL_Practice_ID] CHAR(10))");
			Run(shared, "INSERT INTO MWDBLIST VALUES (:p0, :p1, 'MS01')", PracticeName, practiceFolder);

			string practice = Practice = Path.Combine(practiceFolder, "mwddf.add");
			File.Create(practice).Dispose();
			Run(practice, "CREATE TABLE OHAPP (ID INTEGER, Date DATE, Provider CHAR(5), [Chart Number] CHAR(8), [User Code] CHAR(5))");
			Run(practice, "INSERT INTO OHAPP VALUES (1, :p0, 'DR1', 'DOEJA000', 'ANN'), (2, :p0, 'DR2', 'ROEJO000', 'ANN'), (3, :p1, 'DR1', 'DOEJA000', 'BOB'), (4, :p2, 'DR1', 'DOEJA000', 'BOB')",
				DateTime.Today, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-40));
			Run(practice, "CREATE TABLE mwphy (Code CHAR(5), [Last Name] CHAR(30), [First Name] CHAR(30), [Middle Initial] CHAR(1), Credentials CHAR(10))");
			Run(practice, "INSERT INTO mwphy VALUES ('DR1', 'Smith', 'Ann', 'B', 'MD'), ('DR2', 'Jones', 'Carl', '', 'DO')");
			Run(practice, "CREATE TABLE mwsec (Code CHAR(5), Name CHAR(30))");
			Run(practice, "INSERT INTO mwsec VALUES ('BOB', 'Bob Brown'), ('ANN', 'Ann Adams')");
			Run(practice, "CREATE TABLE mwpat ([Chart Number] CHAR(8), [Last Name] CHAR(30), [First Name] CHAR(30), [Middle Name] CHAR(30), [Date of Birth] DATE)");
			Run(practice, "INSERT INTO mwpat VALUES ('ROEJO000', 'Roe', 'John', '', NULL), ('DOEJA000', 'Doe', 'Jane', 'Q', '1980-05-17')");
			Run(practice, "CREATE TABLE mwlio ([User] CHAR(5), Date DATE, Time CHAR(8))");
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}

		/// <summary>
		/// What the Dashboard does on each start: the data layer, the shared connection and the
		/// shared tables.
		/// </summary>
		public bool Start()
		{
			return new SplashScreenProcessing().LoadDataLayer(Folder);
		}

		/// <summary>
		/// A profile made through the wizard as its window would: the profile row, a logon to the
		/// practice, the practice's tree node with its Totals, Trends and Warnings children, a total
		/// and a warning over today's appointments and a trend over the last three days.
		/// </summary>
		public Guid CreateProfile(string name, string password)
		{
			Start();
			WizardProcessing wizard = new WizardProcessing(Guid.Empty);
			wizard.Init();
			DashboardProfilesRow profile = wizard.Profile.NewDashboardProfilesRow();
			profile.ID = Guid.NewGuid();
			profile.ProfileName = name;
			profile.ProfilePassword = password;
			profile.DateCreated = DateTime.Now;
			profile.DateModified = DateTime.Now;
			wizard.Profile.AddDashboardProfilesRow(profile);

			DashboardAvailablePracticesRow practice = wizard.GetAvailablePractices()[0];
			if (!wizard.LoginToPractice(practice.DataSet_Name, practice.Data_Path, "clerk", "secret"))
				throw new InvalidOperationException("practice logon");
			TreeView tree = new TreeView();
			TreeNode node = tree.Nodes.Add(practice.DataSet_Name);
			node.Checked = true;
			foreach (string window in new[] { "Totals", "Trends", "Warnings" })
				node.Nodes.Add(window).Checked = true;
			wizard.AddSelectedPractices(tree);

			DashboardAvailableTrendsAndTotalsRow appointments = wizard.GetAvailableTrends()[0];
			ListBox selected = new ListBox();
			selected.Items.Add(appointments);
			wizard.SaveNewTotal("Appointments today", DateOption(wizard, "Today"), DateTime.Today, DateTime.Today, selected);
			wizard.SaveNewTrend("Recent appointments", DateOption(wizard, "Custom"), DateTime.Today.AddDays(-2), DateTime.Today, selected, true, false);
			wizard.SaveNewWarning("Busy day", EDashboardWarningsComparisons.GREATER_THAN_EQUAL, 2m, appointments.ID, DateOption(wizard, "Today"), DateTime.Today, DateTime.Today);
			wizard.SaveNewWarning("Quiet day", EDashboardWarningsComparisons.LESS_THAN, 1m, appointments.ID, DateOption(wizard, "Today"), DateTime.Today, DateTime.Today);
			wizard.SaveWizard();
			return profile.ID;
		}

		static Guid DateOption(WizardProcessing wizard, string name)
		{
			foreach (DashboardDateOptionsRow option in wizard.GetDateOptions())
				if (option.Name == name)
					return option.ID;
			throw new ArgumentException(name);
		}

		/// <summary>
		/// Runs SQL on a database of the stand-in, with :p0, :p1 ... for the values.
		/// </summary>
		public static void Run(string database, string sql, params object[] values)
		{
			using (AdsConnection cn = new AdsConnection("Data Source=" + database))
			{
				cn.Open();
				AdsCommand cmd = new AdsCommand(sql, cn);
				for (int i = 0; i < values.Length; i++)
				{
					AdsParameter p = new AdsParameter();
					p.ParameterName = "p" + i;
					p.Value = values[i];
					cmd.Parameters.Add(p);
				}
				cmd.ExecuteNonQuery();
			}
		}
	}
}
