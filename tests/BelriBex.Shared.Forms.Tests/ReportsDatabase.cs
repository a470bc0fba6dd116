using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Shared.Forms.Reports;

namespace BelriBex.Shared.Forms.Tests
{
	/// <summary>
	/// A Quadero practice and shared database on the Advantage stand-in in a temporary folder,
	/// made as an installer would from the part's own report scripts, with the download folders a
	/// host sets on the ReportManager. The initializer, which the host fills, names the databases.
	/// </summary>
	public sealed class ReportsDatabase : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "rpt" + Guid.NewGuid().ToString("N"));
		public readonly string Practice;
		public readonly string Shared;
		public readonly string Downloads;
		public readonly string EraDownloads;

		public ReportsDatabase()
		{
			Directory.CreateDirectory(Folder);
			File.Create(Path.Combine(Folder, "Practice.add")).Dispose();
			File.Create(Path.Combine(Folder, "SharedData.add")).Dispose();
			Downloads = Directory.CreateDirectory(Path.Combine(Folder, "Reports")).FullName;
			EraDownloads = Directory.CreateDirectory(Path.Combine(Folder, "ERA")).FullName;
			Practice = "Data Source=" + Path.Combine(Folder, "Practice.add");
			Shared = "Data Source=" + Path.Combine(Folder, "SharedData.add");
			File.WriteAllBytes(Path.Combine(Folder, "Practice.add"), new byte[0]);
			File.WriteAllBytes(Path.Combine(Folder, "SharedData.add"), new byte[0]);
			RunScripts("Quadero_Shared_", Shared);
			RunScripts("Quadero_Practice_", Practice);

			BelriBexInitializer init = BelriBexInitializer.GetInitializer();
			init.ApplicationID = "QUADERO";
			init.UserName = "jdoe";
			init.PracticeDBConnectionString = Practice;
			init.SharedDBConnectionString = Shared;
		}

		/// <summary>
		/// A report manager as the host sets it up before it calls it.
		/// </summary>
		public ReportManager Manager()
		{
			ReportManager manager = new ReportManager();
			manager.ReportsDownloadDirectory = Downloads;
			manager.ERADownloadDirectory = EraDownloads;
			manager.PracticeDataDirectory = Folder;
			manager.ProgramPath = Path.Combine(Folder, "Program");
			manager.EDIReceiverName = "RELAYHEALTH";
			return manager;
		}

		/// <summary>
		/// Stores a report as Upload File does, from a file of this name and text.
		/// </summary>
		public int Add(ReportManager manager, string name, string contents)
		{
			string path = Path.Combine(Folder, name);
			File.WriteAllText(path, contents);
			ReportFile report = manager.CreateReportFile(path, "unprocessed");
			File.Delete(path);
			return manager.SaveReportFile(report);
		}

		public object Scalar(string sql)
		{
			using (AdsConnection cn = new AdsConnection(Practice))
			{
				cn.Open();
				return new AdsCommand(sql, cn).ExecuteScalar();
			}
		}

		/// <summary>
		/// Runs the scripts of one database: tables, then procedures, then data.
		/// </summary>
		void RunScripts(string prefix, string connectionString)
		{
			ResourceManager resources = new ResourceManager("BelriBex.Shared.Forms.Reports.ReportScriptManager.Advantage.AdvReportViewerResources", typeof(ReportManager).Assembly);
			IEnumerable<DictionaryEntry> scripts = resources.GetResourceSet(CultureInfo.InvariantCulture, true, true).Cast<DictionaryEntry>()
				.Where(s => ((string)s.Key).StartsWith(prefix))
				.OrderBy(s => ((string)s.Key).Contains("_Table_") ? 0 : ((string)s.Key).Contains("_Sproc_") ? 1 : 2);
			using (AdsConnection cn = new AdsConnection(connectionString))
			{
				cn.Open();
				foreach (DictionaryEntry script in scripts)
				{
					new AdsCommand((string)script.Value, cn).ExecuteNonQuery();
				}
			}
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete(Folder, true);
			}
			catch (IOException)
			{
			}
		}
	}

	/// <summary>
	/// Answers the message boxes a form shows while it is in use, as the user would with OK, and
	/// keeps their captions and texts. A timer on the form's thread finds Mono's message box form
	/// while the box waits for the user.
	/// </summary>
	public sealed class MessageBoxes : IDisposable
	{
		readonly Timer timer = new Timer();
		public readonly List<string> Shown = new List<string>();

		public MessageBoxes()
		{
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
				{
					object text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
					Shown.Add(box.Text + ": " + text);
					box.Close();
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
