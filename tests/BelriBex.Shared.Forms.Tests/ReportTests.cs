/*
 * Drives the report part as a host would: each test gets a fresh ReportsDatabase and a
 * ReportManager set up from it, stores reports through the manager or its download folders, then
 * opens the ReportViewer, ReportFileBrowser or ReportTypes forms and works their controls by name.
 * Forms shown without ShowDialog stay open in Application.OpenForms, where the tests find them. A
 * MessageBoxes timer answers the message boxes a click raises and records each one as "caption:
 * text". Checks read the forms' grids and combos, the manager's queries, or the EDIReports table
 * directly through db.Scalar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelriBex.Common;
using BelriBex.Shared.Forms.Reports;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// Mono's WinForms serves one thread at a time, and the initializer is one per process: the tests
// run one after another, on one thread, as a host's windows do.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace BelriBex.Shared.Forms.Tests
{
	/// <summary>
	/// The report jobs a host starts through ReportManager, on a fresh Quadero database per test.
	/// </summary>
	public class ReportTests : IDisposable
	{
		// A 997 for interchange 1234 whose transaction set 0001 was rejected for an NM1 error in
		// loop 2010BA and an N3 error, and the other set of the group accepted.
		const string Ack997 =
			"ISA*00*          *00*          *ZZ*RELAYHEALTH    *ZZ*PRACTICE       *240105*1342*^*00501*000000905*0*P*:~\n" +
			"TA1*000001234*240105*1342*A*000~\n" +
			"GS*FA*RELAYHEALTH*PRACTICE*20240105*1342*905*X*005010X231A1~\n" +
			"ST*997*0001~\nAK1*HC*1234~\nAK2*837*0001~\nAK3*NM1*25*2010BA*8~\nAK4*3*66*7~\nAK3*N3*27*2010BA*8~\nAK4*1*166*1~\nAK5*R*5~\nAK9*P*2*2*1~\nSE*9*0001~\n" +
			"GE*1*905~\nIEA*1*000000905~\n";

		/// <summary>
		/// xUnit builds a new instance for each test, so every test has its own folder and
		/// databases; field initializers run before the constructor body, so the process-wide
		/// initializer already names this database when Manager() is called.
		/// </summary>
		readonly ReportsDatabase db = new ReportsDatabase();
		readonly ReportManager manager;

		public ReportTests()
		{
			manager = db.Manager();
		}

		/// <summary>
		/// The list is copied first because disposing a form takes it out of Application.OpenForms,
		/// which would change the collection mid-loop; forms go before the manager and the database
		/// folder they were opened over.
		/// </summary>
		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				form.Dispose();
			}
			manager.Dispose();
			db.Dispose();
		}

		/// <summary>
		/// Reports with status "unprocessed" from RelayHealth, searched in the live table unless a
		/// test sets SearchArchive afterwards.
		/// </summary>
		static ReportSearchCriteria Unprocessed()
		{
			ReportSearchCriteria criteria = new ReportSearchCriteria();
			criteria.Status = "unprocessed";
			criteria.Clearinghouse = "RelayHealth";
			return criteria;
		}

		/// <summary>
		/// Ordinal order makes the result independent of query and grid order; capitals sort before
		/// lower case, so "TR0105.00" and "XA0105.txt" come ahead of "remit0105.ERA" and
		/// "report0105.txt".
		/// </summary>
		static string[] NamesAndTypes(DataView reports)
		{
			return reports.Cast<DataRowView>().Select(r => r["RName"] + " | " + r["RType"]).OrderBy(s => s, StringComparer.Ordinal).ToArray();
		}

		/// <summary>
		/// Searches every nested control; Single throws when no control or more than one has the
		/// name, so a renamed control fails the test here.
		/// </summary>
		static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Depth first, each child followed by its own descendants; used on the open-file dialog,
		/// whose controls are picked by type and text instead of name.
		/// </summary>
		static IEnumerable<Control> Descendants(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
		}

		/// <summary>
		/// Takes pairs, an entry name followed by its text, so the argument count must be even;
		/// each text is written as ASCII bytes.
		/// </summary>
		static void Zip(string path, params string[] namesAndTexts)
		{
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
			{
				for (int i = 0; i < namesAndTexts.Length; i += 2)
				{
					zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
					byte[] text = System.Text.Encoding.ASCII.GetBytes(namesAndTexts[i + 1]);
					zip.Write(text, 0, text.Length);
				}
			}
		}

		[Fact]
		public void LoadReportsStoresEachZipEntryTextFileAndEraAndSweepsThem()
		{
			// The zip holds a 997 and a clearinghouse report, next to a loose TR file; the ERA
			// folder gets one remittance file. Only the zip's entries are listed afterwards, not
			// the zip itself.
			Zip(Path.Combine(db.Downloads, "RH0105.zip"), "XA0105.txt", Ack997, "report0105.txt", "CLAIMS ACCEPTED: 2");
			File.WriteAllText(Path.Combine(db.Downloads, "TR0105.00"), "TRANSMISSION 0105 RECEIVED");
			File.WriteAllText(Path.Combine(db.EraDownloads, "remit0105.ERA"), "ISA*00~BPR*I*150.00*C*ACH~");

			// The count asserted is 3, while the listing below holds four reports.
			Assert.Equal(3, manager.LoadReports());

			// Every file in the report download folder, the zip included, is gone after loading.
			Assert.Empty(Directory.GetFiles(db.Downloads));
			// One row per stored file, in the ordinal order NamesAndTypes gives.
			Assert.Equal(new[]
			{
				"TR0105.00 | TR - Transmission Report",
				"XA0105.txt | XA - Functional Acknowledgement (997)",
				"remit0105.ERA | ERA - Electronic Remittance Advice",
				"report0105.txt | RC - Clearinghouse Report"
			}, NamesAndTypes(manager.GetReports(Unprocessed())));
		}

		[Fact]
		public void LoadReportsStoresARedownloadedReportOnce()
		{
			File.WriteAllText(Path.Combine(db.Downloads, "report0105.txt"), "CLAIMS ACCEPTED: 2");
			manager.LoadReports();
			File.WriteAllText(Path.Combine(db.Downloads, "report0105.txt"), "CLAIMS ACCEPTED: 2");

			// The same name and text loaded again: LoadReports still returns 1 and sweeps the
			// file, but only one row is stored.
			Assert.Equal(1, manager.LoadReports());

			Assert.Empty(Directory.GetFiles(db.Downloads));
			Assert.Equal(1, manager.GetReports(Unprocessed()).Count);
		}

		[Fact]
		public void ReportViewerOpensListingTheUnprocessedReports()
		{
			db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			db.Add(manager, "XA0105.txt", Ack997);
			// report0104.txt is set to "processed" through its id, so the viewer must list only
			// the other two.
			manager.UpdateReports(db.Add(manager, "report0104.txt", "CLAIMS ACCEPTED: 1").ToString(), "processed");

			using (MessageBoxes boxes = new MessageBoxes())
			{
				manager.ShowReportViewer();
				// ShowReportViewer returns while the viewer stays open, so the form is taken from
				// Application.OpenForms.
				Form viewer = Application.OpenForms.OfType<ReportViewer>().Single();

				DataGridView grid = Find<DataGridView>(viewer, "dataGrid");
				Assert.Equal(new[] { "XA0105.txt", "report0105.txt" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["RName"].Value).OrderBy(s => s, StringComparer.Ordinal).ToArray());
				// The filter combo writes "XA-Description" with no spaces, unlike the grid's RType
				// "XA - Description".
				Assert.Contains("XA-Functional Acknowledgement (997)", Find<ComboBox>(viewer, "cboReportTypes").Items.Cast<string>());
				Assert.Empty(boxes.Shown);
			}
		}

		[Fact]
		public void ProcessMarksTheCheckedReportsProcessed()
		{
			int id = db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			db.Add(manager, "report0106.txt", "CLAIMS ACCEPTED: 3");
			manager.ShowReportViewer();
			Form viewer = Application.OpenForms.OfType<ReportViewer>().Single();
			DataGridView grid = Find<DataGridView>(viewer, "dataGrid");
			// Only this row's Selected cell is checked; the other report must stay listed.
			grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["RName"].Value == "report0105.txt").Cells["Selected"].Value = true;

			using (MessageBoxes boxes = new MessageBoxes())
			{
				// PerformClick runs the handler on this thread; the MessageBoxes timer closes the
				// box it shows, so the assertion can follow at once.
				Find<Button>(viewer, "btnProcess").PerformClick();

				Assert.Equal(new[] { "Process Reports: All report(s) you selected have been successfully processed." }, boxes.Shown);
			}
			// Status and DateProcessed are read from the table itself, to check what was stored
			// and not only what the grid shows.
			Assert.Equal("processed", db.Scalar("SELECT Status FROM EDIReports WHERE ID = " + id));
			Assert.NotNull(db.Scalar("SELECT DateProcessed FROM EDIReports WHERE ID = " + id));
			Assert.Equal(new object[] { "report0106.txt" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RName"].Value).ToArray());
		}

		[Fact]
		public void ArchiveMovesTheCheckedReportsToTheArchive()
		{
			int id = db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			db.Add(manager, "remit0105.ERA", "ISA*00~BPR*I*150.00*C*ACH~");
			manager.ShowReportViewer();
			Form viewer = Application.OpenForms.OfType<ReportViewer>().Single();
			DataGridView grid = Find<DataGridView>(viewer, "dataGrid");
			// Both rows are checked by index, so their order in the grid does not matter.
			grid.Rows[0].Cells["Selected"].Value = true;
			grid.Rows[1].Cells["Selected"].Value = true;

			using (MessageBoxes boxes = new MessageBoxes())
			{
				Find<Button>(viewer, "btnArchive").PerformClick();

				Assert.Equal(new[] { "Archive Reports: The report(s) you selected have been successfully archived." }, boxes.Shown);
			}
			// Archived reports leave the grid entirely.
			Assert.Equal(0, grid.Rows.Count);
			ReportSearchCriteria archived = Unprocessed();
			archived.SearchArchive = true;
			// The same criteria with SearchArchive set find both reports, each with Loc
			// "Archived".
			Assert.Equal(new[] { "Archived", "Archived" }, manager.GetReports(archived).Cast<DataRowView>().Select(r => r["Loc"]).ToArray());
			// GetReport with true reads from the archive; the text survives the move.
			Assert.Equal("CLAIMS ACCEPTED: 2", manager.GetReport(id, true).FileContents);
		}

		[Fact]
		public void SearchFindsTheReportsHoldingTheText()
		{
			db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			db.Add(manager, "report0106.txt", "CLAIMS REJECTED: 1");
			manager.ShowReportViewer();
			Form viewer = Application.OpenForms.OfType<ReportViewer>().Single();
			// Lower-case "rejected" must still find "CLAIMS REJECTED: 1", and only that report.
			Find<TextBox>(viewer, "txtSearchText").Text = "rejected";

			using (MessageBoxes boxes = new MessageBoxes())
			{
				Find<Button>(viewer, "btnSearch").PerformClick();

				Assert.Equal(new[] { "Matching Data Found: 1 matching Report(s) found." }, boxes.Shown);
			}
			Assert.Equal("report0106.txt", Find<DataGridView>(viewer, "dataGrid").Rows[0].Cells["RName"].Value);
		}

		[Fact]
		public void ReportFileBrowserShowsA997JoinedWithThePracticeTchFile()
		{
			// The TCH file sits in RELH\EMC under the practice folder, named for interchange 1234
			// of the 997; each line carries a loop, a chart number and the segment sent.
			Directory.CreateDirectory(Path.Combine(db.Folder, "RELH", "EMC"));
			File.WriteAllLines(Path.Combine(db.Folder, "RELH", "EMC", "1234.TCH"), new[]
			{
				"GROUP HDR            HDR*1*2*3*4*5*1234",
				"LOOP2010BA SMITHJO00 NM1*IL*1*SMITH*JOHN"
			});
			int id = db.Add(manager, "XA0105.txt", Ack997);
			ReportFile report = manager.GetReport(id, false);

			ReportFileBrowser browser = new ReportFileBrowser(report, manager, false);
			browser.Show();

			Microsoft.Reporting.WinForms.LocalReport layout = browser.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().LocalReport;
			// A 997 that parses gets its own layout with two data sources, the error rows and the
			// header.
			Assert.Equal("BelriBex.Shared.Forms.Reports.ReportLayout_XA_997.rdlc", layout.ReportEmbeddedResource);
			Assert.Equal(new[] { "BelriBex_Shared_Forms_Reports_ReportAck", "BelriBex_Shared_Forms_Reports_ReportAckHeader" }, layout.DataSources.Select(d => d.Name).ToArray());
			// The NM1 error in loop 2010BA is matched to the TCH line of that loop in group 1234,
			// which supplies the chart number and segment.
			ReportFileBrowser.ReportAck ack = (ReportFileBrowser.ReportAck)((BindingSource)layout.DataSources[0].Value)[0];
			Assert.Equal("SMITHJO00", ack.ChartNumber);
			Assert.Equal("NM1*IL*1*SMITH*JOHN", ack.SegmentData);
			Assert.Equal("1", ack.NumTransactionSetsRejected);
			ReportFileBrowser.ReportAckHeader header = (ReportFileBrowser.ReportAckHeader)((BindingSource)layout.DataSources[1].Value)[0];
			// TA1's code A is shown as "Accepted".
			Assert.Equal("Accepted", header.TAI_04);

			// A group without the error's line ends at its footer: the next group's lines are not
			// read into it.
			File.WriteAllLines(Path.Combine(db.Folder, "RELH", "EMC", "1234.TCH"), new[]
			{
				"GROUP HDR            HDR*1*2*3*4*5*1234",
				"LOOP2010AA PRACT0000 NM1*85*2*MAIN STREET CLINIC",
				"GROUP FTR",
				"GROUP HDR            HDR*1*2*3*4*5*5678",
				"LOOP2010BA DOEJO0000 NM1*IL*1*DOE*JOHN"
			});
			// The report and browser are made again so the rewritten TCH lines are read.
			browser = new ReportFileBrowser(manager.GetReport(id, false), manager, false);
			browser.Show();
			layout = browser.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().LocalReport;
			// Group 1234 has only loop 2010AA before its footer; the 2010BA line belongs to group
			// 5678, so the error row gets "N/A".
			Assert.Equal("N/A", ((ReportFileBrowser.ReportAck)((BindingSource)layout.DataSources[0].Value)[0]).ChartNumber);
		}

		[Fact]
		public void ReportFileBrowserShowsAReportItCannotParseAsPlainText()
		{
			// With no TA1 or AK segments this 997 cannot be laid out as one, and the browser must
			// use the plain layout bound to the ReportFile itself.
			int id = db.Add(manager, "XA0106.txt", "ISA*00~GS*FA~ST*997*0001~GE*1*905~");

			ReportFileBrowser browser = new ReportFileBrowser(manager.GetReport(id, false), manager, false);
			browser.Show();

			Microsoft.Reporting.WinForms.LocalReport layout = browser.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().LocalReport;
			Assert.Equal("BelriBex.Shared.Forms.Reports.ReportLayout.rdlc", layout.ReportEmbeddedResource);
			Assert.Equal("XA0106.txt", ((ReportFile)((BindingSource)layout.DataSources.Single().Value).Current).Name);
		}

		[Fact]
		public void MarkingTheReportProcessedInTheBrowserStoresTheStatus()
		{
			int id = db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			ReportFileBrowser browser = new ReportFileBrowser(manager.GetReport(id, false), manager, false);
			browser.Show();

			// Checking the box must store the status at once; no save is pressed before the table
			// is read.
			Find<CheckBox>(browser, "chkProcessed").Checked = true;

			Assert.True(browser.IsDirty);
			Assert.Equal("processed", db.Scalar("SELECT Status FROM EDIReports WHERE ID = " + id));
		}

		[Fact]
		public void CustomReportTypeSavedInTheDialogTypesTheNextReports()
		{
			ReportTypes dialog = new ReportTypes(manager);
			dialog.Show();
			Find<TextBox>(dialog, "txtCode").Text = "PR";
			Find<TextBox>(dialog, "txtDescription").Text = "Payer Report";
			// Rule index 1 with text "PAYER"; the file name checked below contains that text.
			Find<ComboBox>(dialog, "cboRule").SelectedIndex = 1;
			Find<TextBox>(dialog, "txtRuleText").Text = "PAYER";
			Find<Button>(dialog, "btnSave").PerformClick();
			// Save stores the type; Close must then end the dialog with OK.
			Find<Button>(dialog, "btnClose").PerformClick();

			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			// Drops the manager's loaded local types so GetReportType reads them again, including
			// the PR type the dialog saved.
			manager.ClearLocalReportTypes();
			Assert.Equal("PR", manager.GetReportType("RH_PAYER_0105.txt"));
		}

		[Fact]
		public void ReportTypeFilterListsEachTypeOnceAndFindsItsReports()
		{
			// The type is saved without the dialog, with rule 1 and text "PAYER", so
			// "PAYER0105.txt" is typed PR.
			LocalReportType payerReport = new LocalReportType(manager);
			payerReport.Code = "PR";
			payerReport.Description = "Payer Report";
			payerReport.ClearingHouse = "RelayHealth";
			payerReport.RuleNumber = 1;
			payerReport.RuleText = "PAYER";
			payerReport.Save();
			db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			db.Add(manager, "remit0105.ERA", "ISA*00~BPR*I*150.00*C*ACH~");
			db.Add(manager, "PAYER0105.txt", "PAYER LIST");
			manager.ShowReportViewer();
			Form viewer = Application.OpenForms.OfType<ReportViewer>().Single();
			ComboBox types = Find<ComboBox>(viewer, "cboReportTypes");

			// Exactly one "Show All" entry and one PR entry must appear.
			Assert.Single(types.Items.Cast<string>(), t => t == "Show All Report Types");
			Assert.Single(types.Items.Cast<string>(), t => t.StartsWith("PR-"));
			Assert.Contains("PR-Payer Report", types.Items.Cast<string>());
			// The grid names a local type's reports by it too.
			Assert.Equal("PR - Payer Report", Find<DataGridView>(viewer, "dataGrid").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["RName"].Value == "PAYER0105.txt").Cells["RType"].Value);

			// Only the type filter is set before Search; the search text stays empty.
			types.SelectedItem = "ERA-Electronic Remittance Advice";
			using (MessageBoxes boxes = new MessageBoxes())
			{
				Find<Button>(viewer, "btnSearch").PerformClick();

				Assert.Equal(new[] { "Matching Data Found: 1 matching Report(s) found." }, boxes.Shown);
			}
			Assert.Equal("remit0105.ERA", Find<DataGridView>(viewer, "dataGrid").Rows[0].Cells["RName"].Value);
		}

		[Fact]
		public void UploadFileCountsTheReportsItStored()
		{
			// report0105.txt is stored first with the same text as the file of that name below, so
			// only two of the three uploads are new.
			db.Add(manager, "report0105.txt", "CLAIMS ACCEPTED: 2");
			string[] files = { "report0105.txt", "report0106.txt", "report0107.txt" };
			string[] texts = { "CLAIMS ACCEPTED: 2", "CLAIMS ACCEPTED: 3", "CLAIMS ACCEPTED: 4" };
			for (int i = 0; i < files.Length; i++)
			{
				File.WriteAllText(Path.Combine(db.Folder, files[i]), texts[i]);
			}
			// Mono's open dialog starts in its last folder, or else on the desktop, which a fresh
			// machine may not have.
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", db.Folder);
			manager.ShowReportViewer();
			Form viewer = Application.OpenForms.OfType<ReportViewer>().Single();

			using (MessageBoxes boxes = new MessageBoxes())
			using (Timer user = new Timer())
			{
				// The user names the three files in the open dialog and opens them.
				user.Interval = 50;
				// Runs on the UI thread while the open dialog's own message loop waits; the timer
				// stops before acting so the dialog is answered once. The editable combo is the
				// file-name box, filled with quoted full paths separated by spaces to pick all
				// three files.
				user.Tick += delegate
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Find Report File(s)" && f.Visible).ToList())
					{
						user.Stop();
						List<Control> controls = Descendants(dialog).ToList();
						controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = string.Join(" ", files.Select(f => "\"" + Path.Combine(db.Folder, f) + "\""));
						controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
					}
				};
				user.Start();
				// The click stays in the open dialog until the tick above presses Open; the
				// upload's box is then recorded by MessageBoxes.
				Find<Button>(viewer, "btnUploadFile").PerformClick();

				Assert.Equal(new[] { "Reports Uploaded: There were 2 report(s) uploaded.\n\nDuplicate reports will not be uploaded\nto the reports database." }, boxes.Shown);
			}
			// Only the two new reports join the grid.
			Assert.Equal(new[] { "report0106.txt", "report0107.txt" }, Find<DataGridView>(viewer, "dataGrid").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["RName"].Value).OrderBy(s => s, StringComparer.Ordinal).ToArray());
		}

		[Fact]
		public void LoadReportsSetsUpANewDatabaseFirst()
		{
			// Empty database files are named in the initializer before a new manager is made, so
			// LoadReports must create the tables itself, with no message box, and leave version
			// "1.0.1". The next test's ReportsDatabase points the process-wide initializer back at
			// its own files.
			string practice = Path.Combine(db.Folder, "NewPractice.add"), shared = Path.Combine(db.Folder, "NewShared.add");
			File.WriteAllBytes(practice, new byte[0]);
			File.WriteAllBytes(shared, new byte[0]);
			BelriBexInitializer.GetInitializer().PracticeDBConnectionString = "Data Source=" + practice;
			BelriBexInitializer.GetInitializer().SharedDBConnectionString = "Data Source=" + shared;
			ReportManager fresh = db.Manager();
			File.WriteAllText(Path.Combine(db.Downloads, "report0105.txt"), "CLAIMS ACCEPTED: 2");

			using (MessageBoxes boxes = new MessageBoxes())
			{
				Assert.Equal(1, fresh.LoadReports());

				Assert.Empty(boxes.Shown);
			}
			Assert.Equal(new[] { "report0105.txt | RC - Clearinghouse Report" }, NamesAndTypes(fresh.GetReports(Unprocessed())));
			Assert.Equal("1.0.1", fresh.GetDatabaseVersion());
		}

		[Fact]
		public void ReportInitializerCopiesItsFolders()
		{
			IReportInitializer host = new ReportInitializer("34-5678901");
			host.PracticeDataDirectory = db.Folder;
			host.ReportsDownloadDirectory = db.Downloads;
			ReportInitializer copy = null;

			// The target is still null; CopyTo through the interface must make a copy carrying the
			// tax id and both folders.
			host.CopyTo(ref copy);

			Assert.Equal("34-5678901", copy.PracticeTaxId);
			Assert.Equal(db.Folder, copy.PracticeDataDirectory);
			Assert.Equal(db.Downloads, copy.ReportsDownloadDirectory);
		}

		[Fact]
		public void QuaderoReceiveReportsStartsRelayHealthWithThePracticeFolder()
		{
			// With the QUADERO application set by ReportsDatabase: RELAYH.exe under ProgramPath,
			// joined with a backslash, and quoted receiver name, practice folder and shared
			// connection string before the download flag.
			ProcessStartInfo start = manager.EDIProcessManager.GetEDIProcessInfo();

			Assert.Equal(manager.ProgramPath + @"\RELAYH.exe", start.FileName);
			Assert.Equal("\"RELAYHEALTH\" \"" + db.Folder + "\" \"" + db.Shared + "\" -downloadReports", start.Arguments);
		}

		[Fact]
		public void WelnenixReceiveReportsStartsRelayHealthWithTheLogin()
		{
			// A WELNENIX application switches the arguments to the practice connection string,
			// security code, registered user and the initializer's user name "jdoe" before the
			// shared connection string; each new ReportsDatabase sets the process-wide
			// ApplicationID back to QUADERO.
			BelriBexInitializer.GetInitializer().ApplicationID = "WELNENIX";
			manager.SecurityCode = "SC42";
			manager.RegUser = "Main Street Clinic";

			ProcessStartInfo start = manager.EDIProcessManager.GetEDIProcessInfo();

			Assert.False(start.UseShellExecute);
			Assert.Equal("\"RELAYHEALTH\" \"" + db.Practice + "\" \"SC42\" \"Main Street Clinic\" \"jdoe\" \"" + db.Shared + "\" -downloadReports", start.Arguments);
		}
	}
}
