/*
 * Shows EDI reports from a ReportManager in a grid and acts on the rows the user checks. Rows can
 * be filtered by report type, status, date range, archive location and free text. Load checks the
 * database setup, fills the report-type combo, sets the default filters and binds the first
 * result. After that, Search, Receive, Upload, Process, Archive and report-type edits each read
 * the filters back from the controls through GetSearchCriteria and rebind through GetReports.
 * Process splits the checked rows into non-ERA IDs, which are marked processed in one update, and
 * ERA IDs, each written to a temp file and posted by an external program whose exit code decides
 * whether that row is marked. Report IDs travel between methods as comma-terminated strings, and
 * the trailing comma is removed just before the manager is called.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BelriBex.Common;



namespace BelriBex.Shared.Forms.Reports
{ 
 
    /// <summary>
    /// Several methods look grid columns up by their Name strings ("Selected", "RType", "reportID",
    /// "Loc"), so renaming a column in InitializeComponent breaks selection, processing, archiving
    /// and viewing together.
    /// </summary>
    public class ReportViewer : System.Windows.Forms.Form
    {
        #region Local Declarations

        /// <summary>
        /// These values are combo-box indices and must match the item order set in
        /// InitializeComponent. For example, date range items are All = 0, Processed = 1, Received
        /// = 2, and status items are Any = 0, Processed = 1, Unprocessed = 2, Uploaded = 3.
        /// </summary>
        private const int   SHOW_BY_DATE_PROCESSED          = 1;   
        private const int   SHOW_BY_DATE_RECEIVED           = 2;   
        private const int   SHOW_ANY_REPORT_TYPE            = 0;
        private const int   SHOW_ANY_STATUS                 = 0;
        private const int   SHOW_STATUS_PROCESSED           = 1;
        private const int   SHOW_STATUS_UNPROCESSED         = 2;
        private const int   SHOW_STATUS_UPLOADED            = 3;
        /// <summary>
        /// The text of a blank masked date field. GetPopulatedDates compares each picker's
        /// short-date text with it to decide which dates count as entered.
        /// </summary>
        private const string    EMPTY_DATE                  = "  /  /";
        /// <summary>
        /// Exit codes returned by the EDI receive process. Any other code leaves the grid unchanged
        /// and shows no message.
        /// </summary>
        private const int   RC_EDI_REPORTS_LOADED           = 1;
        private const int   RC_EDI_ERROR_LOADING_REPORTS    = -1;
        /// <summary>
        /// Exit code of the ERA posting program; only 0 marks a report processed.
        /// </summary>
        private const int   ERA_SUCCESS                     = 0;
        private const int   ERA_ERR                         = -1;
  
        /// <summary>
        /// Returned by GetPopulatedDates and read only by SearchCriteriaIsValid. That method maps
        /// each value to at most one validation message, and for StartDateOnly and
        /// BothDatesPopulated it goes on to parse the dates.
        /// </summary>
        private enum PopulatedDateValues { NoDatesPopulated , StartDateOnly, EndDateOnly, BothDatesPopulated, StartDateLessThanEndDate };

        /// <summary>
        /// Static, so only the first ReportFileBrowser opened in the process gets true, across all
        /// ReportViewer instances.
        /// </summary>
        private static bool                         _firstLoad = true;
        /// <summary>
        /// Assigned only by the IReportManager constructor. Every data call in the form goes
        /// through this field, including reads, updates, archiving, uploads and report-type
        /// lookups.
        /// </summary>
        private ReportManager                       _reportManager;
        /// <summary>
        /// Written by the parameterless GetReports on every refresh and by
        /// chkSearchArchives_CheckedChanged when the archive box is checked. It is null until the
        /// first of these runs.
        /// </summary>
        private ReportSearchCriteria                _searchCriteria;
        private ReportSearchCriteria                _searchCriteria_saved;
        /// <summary>
        /// Cached path of the external ERA viewer. It starts empty, and LaunchERABrowser treats
        /// empty as "not looked up yet", so a failed lookup is retried on every view.
        /// </summary>
        private string                              _era_program_path = string.Empty;
        /// <summary>
        /// Set once in the constructor. Posting and viewing both write their temp ERA files under
        /// this folder.
        /// </summary>
        private string                              _era_temp_files_dir = string.Empty;
        /// <summary>
        /// Created in ReportViewer_Load with a reference to this form. Its CheckAll flag is the
        /// value dataGridView1_ColumnHeaderMouseClick writes into the rows.
        /// </summary>
        private ReportViewer.DGVColumnHeader        dgvColumnHeader;
        /// <summary>
        /// One-shot flag: dataGrid_CellContentClick sets it and chkGridAll_CheckedChanged clears
        /// it. While it is set, unchecking the header box does not clear the rows.
        /// </summary>
        private bool                                _ClearHeaderOnly = false;

        #endregion
  
        /// <summary>
        /// Bound to the manager's search result by GetReports(criteria). The data columns are
        /// matched by DataPropertyName; the Selected checkbox column has none, so it is unbound and
        /// starts empty on every rebind.
        /// </summary>
        private System.Windows.Forms.DataGridView   dataGrid;
        private System.Windows.Forms.Button         btnUploadFile;
        private System.Windows.Forms.Button         btnProcess;
        private System.Windows.Forms.ComboBox       cboReportTypes;
        private System.Windows.Forms.Button btnReceiveReports;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboProcessedStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnArchive;
        private System.Windows.Forms.CheckBox chkSearchArchives;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboDateRange;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Disabled and hidden, but Load selects its single item, so GetSearchCriteria still passes
        /// that item's text as the clearinghouse filter.
        /// </summary>
        private System.Windows.Forms.ComboBox cboClearinghouse;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// Select-all checkbox placed over the grid's first column. Toggling it writes every row's
        /// Selected cell through chkGridAll_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox chkGridAll;
        /// <summary>
        /// Enabled only while a date-range mode is chosen. GetSearchCriteria sends the Text of both
        /// pickers only while they are enabled.
        /// </summary>
        private System.Windows.Forms.DateTimePicker mtxtStartDate;
        private System.Windows.Forms.DateTimePicker mtxtEndDate;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPnlButtons;
        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.Panel panelLeftButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn RName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DTReceived;
        private System.Windows.Forms.DataGridViewTextBoxColumn Loc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn DTProcessed;
        /// <summary>
        /// Hidden column bound to the data's "ID" field. Building ID lists, opening a report and
        /// exporting all read their report ID from it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn reportID;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.HelpProvider ReportViewrHelpProvider;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportTypesToolStripMenuItem;
        private System.Windows.Forms.TextBox txtSearchText;



    
        /// <summary>
        /// Sets only the log file targets. No controls are created and no manager is assigned, so
        /// only the IReportManager constructor produces a form that can load and search.
        /// </summary>
        public ReportViewer()
        {   
            BelriBex.Common.Logging.BelriBexLogging.ErrorLogFile = BelriBex.Common.Resource.EligibilityErrorLog;
            BelriBex.Common.Logging.BelriBexLogging.MessageLogFile = BelriBex.Common.Resource.EligibilityMessageLog;
            BelriBex.Common.Logging.BelriBexLogging.EventLogFile = BelriBex.Common.Resource.EligibilityEventLog;
            BelriBex.Common.Logging.BelriBexLogging.ErrorLogViewFile = BelriBex.Common.Resource.EligibilityErrorLogView;
            BelriBex.Common.Logging.BelriBexLogging.ErrorLogFileArchive = BelriBex.Common.Resource.EligibiltyErrorLogArchive;

        }

        /// <summary>
        /// Builds the controls, points logging at the eligibility log files and derives the ERA
        /// temp folder. reportManager itself must not be null, because its ProgramPath is read
        /// directly at the end whatever the cast produced.
        /// </summary>
        public ReportViewer(IReportManager reportManager)            
        {
            // The viewer requires the concrete ReportManager type. Any other IReportManager leaves
            // _reportManager null, and every later manager call would fail.
            _reportManager = reportManager as ReportManager;

            InitializeComponent();

            // Log file targets are set before anything in this form can write to the log.
            BelriBex.Common.Logging.BelriBexLogging.ErrorLogFile = BelriBex.Common.Resource.EligibilityErrorLog;
            BelriBex.Common.Logging.BelriBexLogging.MessageLogFile = BelriBex.Common.Resource.EligibilityMessageLog;
            BelriBex.Common.Logging.BelriBexLogging.EventLogFile = BelriBex.Common.Resource.EligibilityEventLog;
            BelriBex.Common.Logging.BelriBexLogging.ErrorLogViewFile = BelriBex.Common.Resource.EligibilityErrorLogView;
            BelriBex.Common.Logging.BelriBexLogging.ErrorLogFileArchive = BelriBex.Common.Resource.EligibiltyErrorLogArchive;

            // Temp ERA files are written under a folder specific to the program path and version.
            // Example: ProgramPath "C:\App" with version "<version>" gives
            // "C:\App\<version>\ReportViewerERA".
            _era_temp_files_dir = string.Format("{0}\\{1}\\ReportViewerERA", reportManager.ProgramPath, BelriBex.Common.BelriBexInitializer.GetInitializer().ApplicationVersion);
        }

        /// <summary>
        /// btnClose is also the form's CancelButton, so pressing Escape closes the form through
        /// this same handler.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs once when the form is first shown. Any exception in these steps is logged and
        /// shown, and the form stays open with whatever state had been reached before the failure.
        /// </summary>
        private void ReportViewer_Load(object sender, System.EventArgs e)
        {

            try
            {
                // An empty string means the database setup succeeded. An error is reported, but
                // loading continues.
                string errMsg = _reportManager.CheckDatabaseSetup();
                if (errMsg != string.Empty)
                {
                    string msg = "The following error occurred while setting up\nthe Report Viewer Database:\n\n";
                    msg += errMsg;
                    MessageBox.Show(msg, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The help file is expected in the application's startup folder. btnHelp_Click
                // later opens this stored path.
                ReportViewrHelpProvider.HelpNamespace = Application.StartupPath + "\\ReportViewer.chm";

                Point loc = this.dataGrid.PointToScreen(new Point(0, 0));
                Point loc1 = this.chkGridAll.PointToScreen(new Point(0, 0));

                // The form opens maximized, so the designer's 827x505 client size applies only
                // after the user restores the window.
                WindowState = FormWindowState.Maximized;

                dataGrid.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

                Point tempP;
                tempP = dataGrid.PointToScreen(new Point(0, 0));

                int checkBoxX = tempP.X;
                int checkBoxY = tempP.Y + 9;

                // Must be created before GetReports runs, because the header state is read when
                // rows are selected in bulk.
                dgvColumnHeader = new DGVColumnHeader(this);

                // CheckErrorLogDirectory has already told the user which folder is missing before
                // it returns false, so the exit needs no further message.
                bool b = CheckErrorLogDirectory();
                if (!b) Application.Exit();

                // Report types must be loaded before defaults select index 0, and defaults must be
                // set before GetReports reads the criteria from the controls.
                LoadReportTypes();
                InitDefaultControlState();
                GetReports();
            }
            catch (Exception ex)
            {
                BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error loading Report Viewer: " + ex.Message );
                MessageBox.Show("Error loading Report Viewer " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns true when the Error folder already exists or is created here. It returns false
        /// only when CreateDirectory throws, and the exception detail is not shown.
        /// </summary>
        private bool CheckErrorLogDirectory()
        {
            bool b = true;

            // The Error subfolder under the download directory must exist. If it cannot be
            // created, the caller exits the application.
            string errorDirectory = _reportManager.ReportsDownloadDirectory + @"\Error\";

            if (!System.IO.Directory.Exists(errorDirectory))
            {
                try
                {	//directory does not exist, create it
                    // CreateDirectory also creates any missing parent folders on the way, so a
                    // missing download directory is created along with Error.
                    System.IO.Directory.CreateDirectory(errorDirectory);
                }
                catch (System.Exception ex)
                {
                    string msg = "The directory " + errorDirectory + " is required\nbefore using the Report Viewer.\n\nPlease create this directory now.";
                    MessageBox.Show(msg, "Directory Does Not Exist", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b = false;
                }
            }

            return b;
        }

        /// <summary>
        /// Sets only the type and status combos. The date range, dates, archive flag and search
        /// text keep their current values, so the following refresh may still be narrowed by them.
        /// </summary>
        private void SetSearchCriteria_Uploaded()
        {
            cboReportTypes.SelectedIndex = SHOW_ANY_REPORT_TYPE;
            cboProcessedStatus.SelectedIndex = SHOW_STATUS_UPLOADED;
        }

        /// <summary>
        /// Called after a successful receive, so the grid shows reports received today that have
        /// not been processed yet.
        /// </summary>
        private void SetSearchCriteria_Unprocessed_Today()
        {
            cboReportTypes.SelectedIndex = SHOW_ANY_REPORT_TYPE;
            cboProcessedStatus.SelectedIndex = SHOW_STATUS_UNPROCESSED;
            // Setting the date-range index first fires cboDateRange_SelectedIndexChanged, which
            // enables the pickers; the dates can then be filled in and are read by
            // GetSearchCriteria.
            cboDateRange.SelectedIndex = SHOW_BY_DATE_RECEIVED;
            // Both ends of the range become today, so the received-date filter covers a single
            // day.
            mtxtStartDate.Text = System.DateTime.Today.ToShortDateString();
            mtxtEndDate.Text = mtxtStartDate.Text;
        }

        /// <summary>
        /// Reads every filter control into a new criteria object without validating it.
        /// btnSearch_Click validates the dates first, but Load, Receive, Upload and the refreshes
        /// after Process and Archive call it directly.
        /// </summary>
        private ReportSearchCriteria GetSearchCriteria()
        {
            ReportSearchCriteria searchCriteria = new ReportSearchCriteria();

            // The casts work because every combo item is added as a string. Load selects an item
            // in each combo before the first read, so SelectedItem is set by then.
            string reportType = (string)cboReportTypes.SelectedItem;
            string procStatus = (string)cboProcessedStatus.SelectedItem;
            string clearinghouse = (string)cboClearinghouse.SelectedItem;

            // Index 0 is the "Show All Report Types" entry, which sends an empty filter. Other
            // entries are "code-description", and the text before the first '-' is the code.
            // Example: "ERA-Some description" gives "ERA".
            searchCriteria.ReportType = cboReportTypes.SelectedIndex == SHOW_ANY_REPORT_TYPE ?
                                        string.Empty : reportType.Split('-')[0]; 

            // The status text is lower-cased to match stored status values such as "processed",
            // the value Process writes. Example: "Unprocessed" gives "unprocessed".
            searchCriteria.Status = cboProcessedStatus.SelectedIndex == SHOW_ANY_STATUS ?
                                    string.Empty : procStatus.ToLower(); 

            // Only "Show By Date Processed" sets this to true. "Show All Dates" and "Show By Date
            // Received" both leave it false; they differ only in whether the pickers are enabled
            // and so whether dates are sent.
            searchCriteria.UseProcessedDate = cboDateRange.SelectedIndex == SHOW_BY_DATE_PROCESSED;
            
            // Disabled pickers mean "Show All Dates" (see cboDateRange_SelectedIndexChanged), so
            // empty dates are sent and no date filter applies.
            searchCriteria.StartDate = mtxtStartDate.Enabled ? mtxtStartDate.Text : string.Empty; 
            searchCriteria.EndDate = mtxtEndDate.Enabled ? mtxtEndDate.Text : string.Empty;

            // The hidden clearinghouse combo has one item selected at load, so this is always that
            // item's text unless the items change.
            searchCriteria.Clearinghouse = clearinghouse;
            searchCriteria.SearchArchive = chkSearchArchives.Checked; 
            searchCriteria.SearchText = txtSearchText.Text;

            return (searchCriteria);
        }

        /// <summary>
        /// Every refresh in the form goes through this overload. It rebuilds the criteria from the
        /// current controls rather than reusing any earlier criteria object.
        /// </summary>
        private void GetReports()
        {
            // Keeps the latest criteria so chkSearchArchives_CheckedChanged can restore the status
            // filter from them.
            _searchCriteria = GetSearchCriteria();
            GetReports(_searchCriteria);
            // Process and Archive need rows to act on; the header checkbox is cleared because
            // rebound rows start unchecked.
            bool b = (dataGrid.Rows.Count == 0) ? false : true;
            // Both buttons are re-evaluated on every refresh. Export is handled separately by
            // InitDefaultControlState and dataGrid_DataBindingComplete.
            this.btnProcess.Enabled = b;
            this.btnArchive.Enabled = b;
            this.chkGridAll.Checked = false;
        }
        
        /// <summary>
        /// Replacing DataSource rebinds every row, which raises DataBindingComplete and drops any
        /// checkbox state, because the Selected column is not bound to the data.
        /// </summary>
        private void GetReports(ReportSearchCriteria criteria)
        {
            dataGrid.DataSource = _reportManager.GetReports(criteria);
        }

        /// <summary>
        /// The default view is any type, unprocessed status and all dates. The report-type combo
        /// must already be filled, since index 0 must be the catch-all entry that LoadReportTypes
        /// inserts.
        /// </summary>
        private void InitDefaultControlState()
        {
            cboReportTypes.SelectedIndex = SHOW_ANY_REPORT_TYPE;
            cboProcessedStatus.SelectedIndex = SHOW_STATUS_UNPROCESSED;
            // Index 0 ("Show All Dates") fires the date-range handler, which disables and clears
            // the pickers.
            cboDateRange.SelectedIndex = 0;
            cboClearinghouse.SelectedIndex = 0;
            // No row is selected before the first bind, so Export starts disabled.
            // DataBindingComplete enables it once rows arrive.
            this.btnExport.Enabled = (dataGrid.SelectedRows.Count == 0) ? false : true;
        }

        /// <summary>
        /// Combines the types defined by EDI with the user's local types, keyed by code.
        /// LoadReportTypes turns the result into combo entries.
        /// </summary>
        private Hashtable GetAllReportTypes()
        {
            //get the report types defined by EDI
            Hashtable allTypes;

            // The local types go into the manager's table too, which names each report's type
            // in the grid.
            allTypes = _reportManager.GetReportTypes();
            List<LocalReportType> localReportTypes = _reportManager.GetLocalReportTypes();

            // Example: EDI holds code "X1" with "A", and a local item "X1" has "B". Add throws,
            // and the entry becomes "B" only if the item's Override is set; otherwise it stays
            // "A".
            foreach (LocalReportType item in localReportTypes)
            {
                string key = item.Code;
                string desc = item.Description;
                try
                {
                   // Hashtable.Add throws ArgumentException on a duplicate key. A local type whose
                   // code already exists replaces the EDI entry only when its Override flag is
                   // set; otherwise the EDI description is kept.
                   allTypes.Add(key, desc);
                }
                catch (ArgumentException ex)
                {
                    if (item.Override)
                    {
                        allTypes[item.Code] = item.Description;
                    }
                }
            }

            return allTypes;
        }

        /// <summary>
        /// Called on load and again after the report-types dialog returns OK, so it must rebuild
        /// the list from scratch each time.
        /// </summary>
        private void LoadReportTypes()
         {
            //join list box with report types maintained by EDI
            //and those defined (accepted) by the user
            Hashtable reportTypesAll = GetAllReportTypes();

            // Items are added while Sorted is on so they come out ordered. Sorting is then turned
            // off so the catch-all entry inserted at index 0 stays first, which
            // SHOW_ANY_REPORT_TYPE depends on. The list is cleared first, so that entry is there
            // once.
            cboReportTypes.Items.Clear();
            cboReportTypes.Sorted = true;
            // Hashtable order is not defined, which is why the combo's Sorted flag does the
            // ordering. Each entry is code, '-', description, the shape GetSearchCriteria splits
            // to get the code back.
            foreach (DictionaryEntry item in reportTypesAll)
            {
                string code = (string) item.Key;
                string desc = (string) item.Value ;
                cboReportTypes.Items.Add(code +"-"+ desc);
            }

            cboReportTypes.Sorted = false;
            cboReportTypes.Items.Insert(0, "Show All Report Types");
        }

        /// <summary>
        /// Returns true as soon as one row's Selected cell reads "True". It returns false for an
        /// empty grid or when no row was ever touched.
        /// </summary>
        private bool HasCheckSelected()
        {
            bool b = false;
            int i = 0;
            while (i < dataGrid.Rows.Count)
            {
                // Same string comparison as GetCheckBoxSelections: untouched rows are null, and
                // checked rows hold "True".
                object val = dataGrid.Rows[i].Cells["Selected"].Value;
                if (val != null)
                     if (val.ToString() == "True")
                     {
                         b = true;
                         break;
                     }
                i++;
            }
            return b;
        }


        #region END

          

        /// <summary>
        /// Builds the argument string for era.exe. PostERA starts that program directly, so the
        /// whole string is passed as its command line.
        /// </summary>
        private string GetERACommandLine(string sERATempFilePath, string sERATempDir)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Argument order is positional for the external program: a quoted blank, the temp
            // directory, fixed values, the user name, then the temp file path. Each value is
            // quoted so paths containing spaces stay one argument.
            sb.AppendFormat("\" \"");
            sb.AppendFormat(" \"{0}\"", sERATempDir);

            sb.Append(" 111");

            sb.AppendFormat(" \"DEMO NOT FOR RESALE\"");
            sb.AppendFormat(" \"{0}\"", BelriBex.Common.BelriBexInitializer.GetInitializer().UserName);
            sb.AppendFormat(" \"{0}\"", sERATempFilePath);

            return sb.ToString();
        }

        /// <summary>
        /// Starts era.exe from the manager's ProgramPath with the report's temp file and folder,
        /// and returns its exit code. ProcessERA compares that code with ERA_SUCCESS.
        /// </summary>
        private int PostERA(ReportFile rFile)
        {
            // Example: ProgramPath "C:\App" gives "C:\App\era.exe".
            string sERAPath = string.Format("{0}\\era.exe", _reportManager.ProgramPath);

            System.Diagnostics.Process pr2 = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo si2 = new System.Diagnostics.ProcessStartInfo(sERAPath);

            si2.Arguments = GetERACommandLine(rFile.TempFileNamePath, rFile.TempFileDir);
            // StartInfo is assigned before UseShellExecute is changed. Both names refer to the
            // same ProcessStartInfo object, so the change still applies when Start runs.
            pr2.StartInfo = si2;
            // With UseShellExecute off, the path is started as an executable directly and ExitCode
            // can be read afterwards.
            si2.UseShellExecute = false;

            // Blocks the UI thread until the external program exits, because its exit code decides
            // whether the report is marked processed.
            pr2.Start(); //start the process
            pr2.WaitForExit();

            // ExitCode can be read here only because WaitForExit has returned; reading it while
            // the process is still running throws.
            int ret = pr2.ExitCode;

            return ret;
        }

        /// <summary>
        /// Posts each listed ERA in turn and keeps going after a failure. The result is false if
        /// any ERA fails at any step, and each failure is shown or logged on its own.
        /// </summary>
        private bool ProcessERA(string sIDs)
        {
            bool b = true;

            if (sIDs != string.Empty)
            {
                string[] sID = sIDs.Split(new Char[] { ',' });
                // Each ID in the list is followed by a comma, so Split leaves an empty last
                // element that this bound skips. Example: "12,15," splits to "12", "15" and "",
                // and only 12 and 15 are posted.
                for (int i = 0; i < sID.Length - 1; i++)
                {
                    try
                    {
                        //when reports are posted from Report Viewer,
                        //they are always retrieved from database
                        int iID = Convert.ToInt32(sID[i]);
                        // The second argument false reads from the live store, the same choice
                        // GetSelectedReport makes when the Location column is not "Archived".
                        ReportFile repF =  _reportManager.GetReport(iID, false);

                        // ToFile fills TempFileNamePath and TempFileDir, which PostERA then passes
                        // to the external program.
                        repF.ToFile(_era_temp_files_dir);

                        if (repF.TempFileNamePath != string.Empty)
                        {
                            int e = PostERA(repF);
                            if (e == ERA_SUCCESS)
                            {
                                string sPostedReportID = string.Format("{0},",repF.ReportID);
                                // The comma is kept on purpose because Process strips the last
                                // character. Each ERA is marked processed on its own, and only
                                // after the external program returns ERA_SUCCESS, so a failed ERA
                                // stays unprocessed.
                                Process(sPostedReportID); //mark the file as processed
                            }
                            else
                            {  
                                // One dialog is shown for each failing ERA, so several failures
                                // produce several dialogs in a row.
                                string sERAErrMessage = string.Format("The ERA could not be processed because of the following error:\n\nError Code: {0}", e);
                                MessageBox.Show(sERAErrMessage,"ERA Processing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                b = false;
                            }                         
                        }
                        else
                        {
                            b = false;
                            BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Could not create Temp ERA file: " + repF.Name);
                        }
                    }
                    catch (Exception ex)
                    {
                        b = false;
                        BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error Posting ERA file: " + ex.Message);
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Marks all listed reports processed in a single manager call. The result is true for an
        /// empty list or a completed call, and false only when UpdateReports throws.
        /// </summary>
        private bool Process(string sIDs)
        {
            bool bOK = true;
            if (sIDs != string.Empty)
            {
                // Drops the trailing comma that every ID carries from GetCheckBoxSelections before
                // the list goes to the manager. Example: "12,15," becomes "12,15". A single "7,"
                // becomes "7".
                sIDs = sIDs.Remove(sIDs.Length - 1, 1);
                try
                {   
                    int iRow = _reportManager.UpdateReports(sIDs, "processed");
                    bOK = true;
                }
                catch (Exception ex)
                {
                    bOK = false;
                }
            }
            return bOK;
        }

        /// <summary>
        /// Example: non-ERA "12," succeeded and ERA "30," failed. That matches the branch that says
        /// the ERA reports were not processed but all the others were.
        /// </summary>
        private string GetProcessStatusMessage(string sIDs, string sIDs_ERA, bool bProcessOK, bool bProcessOK_ERA)
        {
            string sMessage = string.Empty;
            MessageBoxIcon icon;

            // Picks a message from which lists were non-empty and whether each step succeeded.
            // Combinations without their own branch, such as a failed ERA-only selection, reach
            // the final message.
            if (sIDs_ERA == string.Empty && sIDs == string.Empty)
            {
                sMessage = "You have not selected any report(s) for processing.";
                icon = MessageBoxIcon.Information;
            }
            else if (sIDs_ERA != string.Empty && bProcessOK_ERA == true && sIDs == string.Empty)
            {
                sMessage = "The ERA report(s) you selected have been successfully processed.";
                icon = MessageBoxIcon.Exclamation;
            }
            else if (sIDs_ERA != string.Empty && bProcessOK_ERA == true && sIDs != string.Empty && bProcessOK == true)
            {
                sMessage = "All report(s) you selected have been successfully processed.";
                icon = MessageBoxIcon.Exclamation;
            }
            else if (sIDs_ERA != string.Empty && bProcessOK_ERA == false && sIDs != string.Empty && bProcessOK == true)
            {
                sMessage = "One or all of the selected ERA report(s) were NOT processed.\n\n";
                sMessage += "All other report(s) were processed successfully.";
                icon = MessageBoxIcon.Exclamation;
            }
            else if (sIDs_ERA != string.Empty && bProcessOK_ERA == false && sIDs != string.Empty && bProcessOK == false)
            {
                sMessage = "One or all of the selected ERA report(s) were NOT processed.\n\n";
                sMessage += "One or all of the selected non-ERA report(s) were NOT processed";
                icon = MessageBoxIcon.Exclamation;
            }
            else if (sIDs_ERA == string.Empty && sIDs != string.Empty && bProcessOK == true)
            {
                sMessage = "All report(s) you selected have been successfully processed.";
                icon = MessageBoxIcon.Exclamation;
            }
            else if (sIDs_ERA == string.Empty && sIDs != string.Empty && bProcessOK == false)
            {   
                sMessage += "One or all of the selected report(s) were NOT processed.\nn";
                icon = MessageBoxIcon.Exclamation;
            }
            else 
            {
                sMessage = "The status of your report processing is unknown.\n\n";
                sMessage += string.Format("Selections:{0}[successful={1}]\n,ERA:{2}[successful={3}]", sIDs != string.Empty, sIDs_ERA != string.Empty, bProcessOK, bProcessOK_ERA);
                icon = MessageBoxIcon.Exclamation;
            }

            return sMessage;
        }

        /// <summary>
        /// Runs both steps even when the first one fails. The summary dialog is shown before the
        /// grid refresh, so the rows it describes are still visible behind it.
        /// </summary>
        private void ProcessReports()
        {
            int iRow = 0;
            string sMessage = string.Empty;
            string[] checkboxSelections = GetCheckBoxSelections();
            string sIDs = checkboxSelections[0]; //contains selected, non-ERAs
            string sIDs_ERA = checkboxSelections[1]; //contains selected ERAs

            // Non-ERA reports are marked processed in one update first; ERA reports are then
            // posted one at a time.
            bool bProcessOK = Process(sIDs);
            bool bProcessOK_ERA = ProcessERA(sIDs_ERA);

            sMessage = GetProcessStatusMessage(sIDs, sIDs_ERA, bProcessOK, bProcessOK_ERA);

            MessageBoxIcon icon = (bProcessOK && bProcessOK_ERA) ? MessageBoxIcon.Exclamation : MessageBoxIcon.Exclamation;
            MessageBox.Show(sMessage,"Process Reports",MessageBoxButtons.OK,icon);
            
            // Refreshes so processed rows drop out of or update in the current filter.
            GetReports();
        }

        /// <summary>
        /// Handles the Process button. Errors escaping any step below are logged and shown together
        /// with the exception text.
        /// </summary>
        private void btnProcess_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shows a prompt instead of processing when no row checkbox is set.
                if (HasCheckSelected())
                {
                    ProcessReports();
                }
                else
                {
                    string sMessage = "You have not selected any items for processing.\n\nPlease select the checkbox on each row for\nthe reports that you want to process.";
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(sMessage, "Process Reports", MessageBoxButtons.OK, icon);
                }
            }
            catch (Exception ex)
            {
                BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error processing report: " + ex.Message);
                string sError = string.Format("The following error occurred while processing the report:\n\n{0}", ex.Message);
                MessageBox.Show(sError, "Processing Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        private ReportFile GetSelectedReport()
        {
            // Precondition: one row is selected. MultiSelect is off, so only [0] is read. With no
            // selection the indexer throws, which callers catch and report.
            System.Windows.Forms.DataGridViewSelectedRowCollection selectedRows = this.dataGrid.SelectedRows;
            
            int iID = 0;
            // Read from the hidden reportID column, which is bound to the data's "ID" field.
            iID = Convert.ToInt32(selectedRows[0].Cells["reportID"].Value);

            string sLocation = Convert.ToString(selectedRows[0].Cells["Loc"].Value);
            // The Location column decides whether the report is read from the archive or from the
            // live store.
            bool bArchive = sLocation.Equals("Archived");

            ReportFile repF = _reportManager.GetReport(iID,bArchive);            
            // ID and location are copied from the grid row onto the returned object, so whatever
            // uses it next carries the row's identity.
            repF.ReportID = iID;
            // Only "Archived" is kept; any other Location value becomes an empty string.
            repF.FileLocation = bArchive ? "Archived" : "";

            return repF;
        }


        /// <summary>
        /// Reached by double-clicking the grid. DisplayReport then sends ERA reports to the
        /// external viewer and all others to the browser dialog.
        /// </summary>
        private void ViewReport()
        {
            try
            {
                ReportFile repF = GetSelectedReport();
                DisplayReport(repF);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The following error has occurred. Please try processing the report again.\n\n" + ex.Message, "Processing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // LaunchBrowser sets the wait cursor, so it is reset here as well in case an
                // exception skips its own reset.
                ShowHourglass(false);
            }
        }

        #region "ERA Process..."

        //this routine will determine the path to the current ERA EasyPrint
        private string GetERAProgramPath()
        {
            // Scans the current user's installer assembly keys for a name ending in the viewer
            // executable. Returns "" when nothing matches, and the caller then shows the install
            // message.
            Microsoft.Win32.RegistryKey rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Installer\Assemblies");
            string erapath1 = "";
       
            if (rk1 != null)
            {
                string[] sKeys = rk1.GetSubKeyNames();

                // Stops at the first match, so if several keys end in the viewer name, the first
                // one in enumeration order is used.
                for (int i = 0; i < sKeys.Length; i++)
                {
                    string sTemp = sKeys[i];

                    // The key is upper-cased before the test, so the case of the registry key name
                    // does not matter.
                    if (sTemp.ToUpper().EndsWith("EASYPRINT.EXE") == true)
                    {
                        erapath1 = sTemp;
                        break;
                    }
                }
            }

            // Key names use '|' where a path has '\'. Example: "C:|Tools|EASYPRINT.EXE" becomes
            // "C:\Tools\EASYPRINT.EXE".
            erapath1 = erapath1.Replace('|','\\');

            return erapath1;

        }

        private System.Diagnostics.ProcessStartInfo GetERAProcessInfo()
        {
            return null;
        }

        #endregion


        /// <summary>
        /// Compares the whole type with "ERA". GetCheckBoxSelections, by contrast, sorts rows with
        /// a prefix test on the grid's type column.
        /// </summary>
        private void DisplayReport(ReportFile rFile)
        {
            if (rFile.ReportType == "ERA")
            {
                LaunchERABrowser(rFile);
            }
            else
            {
                LaunchBrowser(rFile);
            }
        }

        /// <summary>
        /// Names the temp folder so the user can check that it exists and is writable.
        /// </summary>
        private void ShowFileCreationErrorMessage(string sPath)
        {
            string msg = "The selected ERA file can not be viewed because a temporary file\ncould not be created.\n\n";
            msg = msg + "Please ensure that the directory " + sPath + "\nexists and has write permissions.";
            MessageBox.Show(msg, "Cannot Create Temporary File", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Shown when the registry scan finds no viewer, or when the cached path is empty.
        /// </summary>
        private void ShowERAMessage()
        {
            string msg= "The selected ERA file can not be viewed because Medicare Remit Easy Print\nis not installed.\n\n";
            msg+="You can find the installation program on the internet at:\n\n";
            msg+="www.cms.hhs.gov/accesstodataapplication/02_MedicareRemitEasyPrint.asp";
            MessageBox.Show(msg,"EZRemit",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }


        /// <summary>
        /// Writes the ERA to a temp file, opens it in the external viewer, waits for the viewer to
        /// close and then deletes the file.
        /// </summary>
        private void LaunchERABrowser(ReportFile rFile)
        {
            //construct a temporary name of the ERA file to be imported
            rFile.ToFile(_era_temp_files_dir); //construct the File (full path)

            // ToFile leaves TempFileNamePath empty when the temp file could not be written.
            if (rFile.TempFileNamePath != string.Empty)
            {
                // The path is looked up once and cached; an empty result is looked up again on the
                // next view.
                if (_era_program_path == string.Empty)
                    _era_program_path = GetERAProgramPath();

                if (_era_program_path != string.Empty)
                {
                    System.Diagnostics.Process pr2 = new System.Diagnostics.Process();
                    // UseShellExecute is not changed here, unlike in PostERA, and the exit code of
                    // the viewer is not read.
                    System.Diagnostics.ProcessStartInfo si2 = new System.Diagnostics.ProcessStartInfo(_era_program_path);

                    // The leading space and the quotes keep a path with spaces as a single
                    // argument.
                    si2.Arguments = string.Format(" \"{0}\"", rFile.TempFileNamePath);

                    pr2.StartInfo = si2;
                    pr2.Start();
                    // Waits for the viewer to close before deleting the temp file it has open.
                    pr2.WaitForExit();
                    rFile.RemoveFile();
                }
                else
                {
                    ShowERAMessage();
                }
            }
            else
            {
                ShowFileCreationErrorMessage(_era_temp_files_dir);
            }
        }

        private void LaunchBrowser(ReportFile rFile)
        {
            string sRepName = rFile.Name;
            string sRepType = rFile.ReportType;
            // Example: name "rpt1" of type "X1" described as "Desc" gives "Report:[rpt1]
            // Report Type:[Desc]".
            string sRepDesc = string.Format("Report:[{0}]       Report Type:[{1}]",sRepName,_reportManager.GetReportTypeDescription(sRepType));

            // The file's Name is replaced with a display caption before it is handed to the
            // browser, so the original name is not kept on this object.
            rFile.Name = sRepDesc;

            ShowHourglass(true);
            ReportFileBrowser rfb = new ReportFileBrowser(rFile, _reportManager, _firstLoad);               
            // ShowDialog blocks until the browser closes, so the cursor reset and the conditional
            // refresh below wait for it.
            DialogResult result = rfb.ShowDialog();

            _firstLoad = false;

            ShowHourglass(false);

            // Refreshes only when the browser reports that it changed something.
            if (rfb.IsDirty) GetReports();
        }

        /// <summary>
        /// The process settings come from the manager's EDIProcessManager. This form only starts
        /// that process, waits for it and reads its exit code.
        /// </summary>
        private void btnReceiveReports_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Process pr = null;
                pr = new System.Diagnostics.Process();

                System.Diagnostics.ProcessStartInfo si = _reportManager.EDIProcessManager.GetEDIProcessInfo();
                pr.StartInfo = si;
                pr.Start();
                // Blocks the UI until the receive process ends, because its exit code decides
                // whether the grid switches to today's unprocessed reports.
                pr.WaitForExit();
                int exitCode = pr.ExitCode;

                if (exitCode == RC_EDI_REPORTS_LOADED)
                {
                    SetSearchCriteria_Unprocessed_Today();
                    GetReports();
                }
                else if (exitCode == RC_EDI_ERROR_LOADING_REPORTS)
                {
                    string sMessage = "There was an error loading your reports. Please try again\nby clicking the Receive Reports button.";
                    MessageBox.Show(sMessage, "Error Loading Reports", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error receiving reports: " + ex.Message);
                MessageBox.Show("Error receiving reports", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns two comma-terminated ID lists: [0] holds the checked rows whose type does not
        /// start with "ERA", [1] holds the ERA rows. Example: checked rows 12 (non-ERA) and 30
        /// (ERA) give { "12,", "30," }. A list is the empty string when nothing falls into it.
        /// </summary>
        private string[] GetCheckBoxSelections()
        {
            string[] selectedIDs = new string[2];
            System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
            System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                object checkValue = dataGrid.Rows[i].Cells["Selected"].Value;
                if (checkValue != null)
                {
                    // The Selected column stores the strings "True"/"False"
                    // (TrueValue/FalseValue), and rows never touched hold null, so the value is
                    // compared as text after the null check.
                    if (checkValue.ToString() == "True")
                    {   
                        string sType = (string) dataGrid.Rows[i].Cells["RType"].Value;
                        if(!sType.StartsWith("ERA"))
                        {
                            sb1.Append(dataGrid.Rows[i].Cells["reportID"].Value);
                            sb1.Append(',');
                        }
                        else
                        {
                            sb2.Append(dataGrid.Rows[i].Cells["reportID"].Value);
                            sb2.Append(',');
                        }
                    }
                }
            }
            selectedIDs[0] = sb1.ToString();
            selectedIDs[1] = sb2.ToString();
            return selectedIDs;
        }

        /// <summary>
        /// Archives every checked row whatever its type, shows one result dialog and then refreshes
        /// the grid.
        /// </summary>
        private void btnArchive_Click(object sender, System.EventArgs e)
        {
            try
            {
                string[] checkboxSelections = GetCheckBoxSelections();
                // Both lists, the non-ERA and the ERA rows, are sent to ArchiveReports together.
                string sIDs = checkboxSelections[0] + checkboxSelections[1];

                string sMessage = "You have not selected any items for archiving.\n\nPlease select the checkbox on each row for\nthe reports that you want archived.";
                int iRow = 0;
                MessageBoxIcon icon = MessageBoxIcon.Exclamation;

                if (sIDs != string.Empty)
                {
                    // Example: "12,30," becomes "12,30" before it is passed to the manager.
                    sIDs = sIDs.Remove(sIDs.Length - 1, 1);
                    // The return value is read as a row count: 0 means nothing archived, a
                    // positive count means success, and a negative value is treated as an error.
                    iRow = _reportManager.ArchiveReports(sIDs);

                    if (iRow == 0)
                        sMessage = "No reports were archived. The report(s) may already\nexist in the archive.";
                    else if (iRow > 0)
                    {
                        sMessage = "The report(s) you selected have been successfully archived.";
                        icon = MessageBoxIcon.Exclamation;
                    }
                    else 
                    {
                        sMessage = "An error has occurred during the archive process.\nPlease try again.";
                        icon = MessageBoxIcon.Error;
                    }
                }
                MessageBox.Show(sMessage, "Archive Reports", MessageBoxButtons.OK, icon);

                GetReports();
                if (chkGridAll.Checked) chkGridAll.Checked = false;
            }
            catch (Exception ex)
            {
                BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error archiving reports: " + ex.Message);
                MessageBox.Show("Error archiving reports", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the Selected checkbox column; clicks in any other cell leave the header
            // box alone.
            if (e.ColumnIndex == 0 && chkGridAll.Checked)
            {
                // Clicking a row checkbox while the header box is checked clears only the header
                // box. The flag tells chkGridAll_CheckedChanged not to uncheck every row in
                // response.
                _ClearHeaderOnly = true;
                chkGridAll.Checked = false;
            }
         }


        /// <summary>
        /// Uploads each chosen file with status "uploaded" and counts only the new ones. The
        /// filters and the grid change only when at least one file was new.
        /// </summary>
        private void btnUploadFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.openFileDialog.Multiselect = true;
                this.openFileDialog.Title = "Find Report File(s)";

                DialogResult result = openFileDialog.ShowDialog(this);
                // Cancel leaves the grid and the filters unchanged and shows no message.
                if (result == DialogResult.Cancel)
                    return;

                string[] sFile = openFileDialog.FileNames;

                int row = 0;
                for (int i = 0; i < sFile.Length; i++)
                {
                    // SaveReportFile returns the new report's ID, 0 for a duplicate and -1 on an
                    // error, so the total counts only new reports.
                    ReportFile repF = _reportManager.CreateReportFile(sFile[i], "uploaded");
                    if (_reportManager.SaveReportFile(repF) > 0) row++;
                }

                string msg;
                if (row > 0)
                {
                    msg = string.Format("There were {0} report(s) uploaded.\n\nDuplicate reports will not be uploaded\nto the reports database.", row);
                    MessageBox.Show(msg, "Reports Uploaded", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Switches the filter to Uploaded so the refreshed grid shows the files just
                    // added.
                    SetSearchCriteria_Uploaded();
                    GetReports();
                }
                else
                {
                    msg = "No report(s) were uploaded.\n\nDuplicate reports will not be uploaded\nto the reports database.";
                    MessageBox.Show(msg, "No Reports Uploaded", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error uploading report: " + ex.Message);
                MessageBox.Show("Error uploading report", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Classifies the pickers by comparing their short-date text with EMPTY_DATE. The order of
        /// the checks makes the four presence cases exclusive, and only the both-filled case goes
        /// on to compare the values.
        /// </summary>
        private PopulatedDateValues GetPopulatedDates()
        {
            PopulatedDateValues pv = PopulatedDateValues.NoDatesPopulated;
            
            string sSD = mtxtStartDate.Value.ToShortDateString();
            string sED = mtxtEndDate.Value.ToShortDateString();

            if (sSD == EMPTY_DATE && sED == EMPTY_DATE)
            {
                pv = PopulatedDateValues.NoDatesPopulated;
            }
            else if (sSD != EMPTY_DATE && sED == EMPTY_DATE)
            {
                pv = PopulatedDateValues.StartDateOnly;
            }
            else if (sSD == EMPTY_DATE && sED != EMPTY_DATE)
            {
                pv = PopulatedDateValues.EndDateOnly;
            }
            else if (sSD != EMPTY_DATE && sED != EMPTY_DATE)
            {
                pv = PopulatedDateValues.BothDatesPopulated;
                // StartDateLessThanEndDate is returned when the start value is after the end
                // value, and the validator rejects it.
                if (this.mtxtStartDate.Value > this.mtxtEndDate.Value)
                {
                    pv = PopulatedDateValues.StartDateLessThanEndDate;
                }
            }

            return pv;
         }

        /// <summary>
        /// TryParse uses the current culture, so the same text can be valid on one machine and
        /// invalid on another.
        /// </summary>
        private bool DateIsValid(string sDate)
        {
            bool bValid = false;
            if (sDate != null && sDate != string.Empty)
            {
                try
                {
                    DateTime date;
                    // TryParse reports failure through its return value; null and empty input are
                    // rejected before it is called.
                    bValid = DateTime.TryParse(sDate, out date);
                }
                catch (Exception ex)
                {
                    bValid = false;
                }
            }
            return bValid;
        }

        private bool SearchCriteriaIsValid()
        {
            bool bValid = true;
            string sMessage = "";

            // Dates are checked only when a date-range mode is chosen. At most one message is
            // shown, and focus moves to the field to correct.
            if (cboDateRange.SelectedIndex > 0)
            {
                PopulatedDateValues p = GetPopulatedDates();

                if (p == PopulatedDateValues.NoDatesPopulated)
                {
                    bValid = false;
                    sMessage = "Please enter values in the date fields to search by date.";
                    mtxtStartDate.Focus();
                }
                else if (p == PopulatedDateValues.EndDateOnly)
                {
                    bValid = false;
                    sMessage = "Please enter a start date value.";
                    mtxtStartDate.Focus();
                }
                else if (p == PopulatedDateValues.StartDateOnly)
                {
                    // With only a start date, the end picker is not checked at all.
                    if (!DateIsValid(mtxtStartDate.Text))
                    {
                        bValid = false;
                        sMessage = "Please enter a valid start date value.";
                        mtxtStartDate.Focus();
                    }
                }
                else if (p == PopulatedDateValues.StartDateLessThanEndDate)
                {
                    bValid = false;
                    sMessage = "Please enter a start date less than or\nequal to end date.";
                    mtxtStartDate.Focus();
                }
                else if (p == PopulatedDateValues.BothDatesPopulated)
                {
                    if (!DateIsValid(mtxtStartDate.Text))
                    {
                        bValid = false;
                        sMessage = "Please enter valid values for both start and end date.";
                        mtxtStartDate.Focus();
                    }
                    else if (!DateIsValid(mtxtEndDate.Text))
                    {
                        bValid = false;
                        sMessage = "Please enter a valid value for end date.";
                        mtxtEndDate.Focus();
                    }
                }
            }
            if (sMessage != string.Empty)
                MessageBox.Show(sMessage, "Date Criteria Missing/Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return bValid;
        }

        /// <summary>
        /// Handles the Search button. The user is told the row count either way, so an empty result
        /// is never silent.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // Invalid date criteria stop the search before the database is queried.
            if (!SearchCriteriaIsValid()) return;

            try
            {
                GetReports();
                // RowCount is read after the rebind in GetReports, so it reflects the new result.
                if (dataGrid.RowCount == 0)
                {
                    MessageBox.Show(this, "No reports found. Please change your search criteria\nand try again.", "Try Again", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(this, 
                        string.Format("{0} matching Report(s) found.", this.dataGrid.RowCount), 
                        "Matching Data Found", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Information);
                }
            }
            catch(Exception ex)
            {
                BelriBex.Common.Logging.BelriBexLogging.WriteErrorLogFile("Error seraching reports: " + ex.Message);
                MessageBox.Show("The following error has occurred. Please try your search again.\n\n" + ex.Message, "Search Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region "Column Header (checkbox) State Change"

        /// <summary>
        /// Header cell that draws its own checkbox and caption and flips CheckAll on any click in
        /// the header. The flag is read back through CheckAll.
        /// </summary>
        class DGVColumnHeader : DataGridViewColumnHeaderCell
        {
            /// <summary>
            /// Recomputed on every Paint, so OnMouseClick uses the size from the most recent paint.
            /// Before the first paint it is an empty rectangle.
            /// </summary>
            Rectangle CheckBoxRegion;
            private ReportViewer rv;
            private bool   checkAll = false;

            public DGVColumnHeader(ReportViewer reportViewer)
            {
                rv = reportViewer;
            }

            protected override void Paint (System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, System.Windows.Forms.DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, System.Windows.Forms.DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

                // Fills the cell after base.Paint so that the checkbox and caption below are drawn
                // on a plain background instead of over the default header text.
                graphics.FillRectangle(new SolidBrush(cellStyle.BackColor), cellBounds);

                // The checkbox is drawn 1 px in and 2 px down. It is 19 px wide (18.75 rounded)
                // and 75% of the cell height less 4 px tall. Example: a 24 px high header gives
                // (24 - 4) * 0.75 = 15 px.
                CheckBoxRegion = new Rectangle(cellBounds.Location.X + 1, cellBounds.Location.Y + 2,
                                                Convert.ToInt32(18.75), Convert.ToInt32((cellBounds.Size.Height - 4) * 0.75));

                if (checkAll)
                   ControlPaint.DrawCheckBox(graphics, CheckBoxRegion, System.Windows.Forms.ButtonState.Checked);
                else
                   ControlPaint.DrawCheckBox(graphics, CheckBoxRegion, System.Windows.Forms.ButtonState.Normal);

                // The caption starts 26 px in, clear of the checkbox, and uses 75% of the
                // remaining width. Example: a 106 px wide cell gives (106 - 26) * 0.75 = 60 px.
                Rectangle newRect = new Rectangle(cellBounds.Location.X + 1 + 25, cellBounds.Location.Y,
                    Convert.ToInt32((cellBounds.Size.Width - 26) * 0.75), Convert.ToInt32(cellBounds.Size.Height * 0.75));

                // value is the header caption supplied by the grid and is drawn through ToString
                // inside the caption rectangle.
                graphics.DrawString(value.ToString(), cellStyle.Font, new SolidBrush(cellStyle.ForeColor), (RectangleF)newRect);

            }

            protected override void OnMouseClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
            {
                // e.Location is relative to the header cell, so the hit test uses a rectangle of
                // the checkbox size anchored at the cell origin.
                Rectangle newRect = new Rectangle(new Point(0, 0), this.CheckBoxRegion.Size);

                // CheckAll flips on every click in the header, while only a click inside the
                // checkbox area repaints the grid.
                checkAll = !checkAll;

                if (newRect.Contains(e.Location))
                {   
                    this.DataGridView.Invalidate();
                }

                // The base handler still runs after the toggle, so the grid's own header click
                // handling is kept.
                base.OnMouseClick(e);
            }

            /// <summary>
            /// Exposes the toggled state to the form and lets the form set it directly.
            /// </summary>
            public bool CheckAll
            {
                get { return checkAll; }
                set { checkAll = value; }
            }
        }

        #endregion


        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                for (int i = 0; i < dataGrid.Rows.Count; i++)
                {
                    // Copies the header's CheckAll state into every row's Selected cell, which is
                    // column 0.
                    dataGrid.Rows[i].Cells[0].Value = dgvColumnHeader.CheckAll;
                }
            }
        }
        public void CheckedChanged(bool bChecked)
        {
        }

        /// <summary>
        /// Writes the header box's state into every row's Selected cell, except in the one-shot
        /// case handled first.
        /// </summary>
        private void chkGridAll_CheckedChanged(object sender, System.EventArgs e)
        {
            bool bChecked = ((CheckBox)sender).Checked;
            // Consumes the one-shot flag set by dataGrid_CellContentClick, so only the header
            // checkbox changes and the row values are left as the user set them.
            if (_ClearHeaderOnly && !bChecked)
            {
                _ClearHeaderOnly = !_ClearHeaderOnly;
                return;
            }
            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {   
                // A bool is stored here while the column's TrueValue/FalseValue are the strings
                // "True"/"False". Both read back as "True"/"False" through ToString, which is how
                // HasCheckSelected and GetCheckBoxSelections detect checked rows.
                dataGrid.Rows[i].Cells["Selected"].Value = bChecked;
            }
        }

        /// <summary>
        /// Checking the box saves the current criteria. Unchecking it restores the status combo
        /// from the saved criteria and enables the combo.
        /// </summary>
        private void chkSearchArchives_CheckedChanged(object sender, System.EventArgs e)
        {
            bool b = ((CheckBox)sender).Checked;
            if (b)
            {
                _searchCriteria = GetSearchCriteria();
            }
            else
            {
                if (_searchCriteria != null)
                {
                    // FindString does a case-insensitive prefix match, so the lower-cased stored
                    // status finds its combo entry. Example: "unprocessed" finds "Unprocessed".
                    cboProcessedStatus.SelectedIndex = cboProcessedStatus.FindString(_searchCriteria.Status);
                }

                cboProcessedStatus.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the pickers for either date mode and disables and blanks them for "Show All
        /// Dates". GetSearchCriteria reads that Enabled state to decide whether dates are sent.
        /// </summary>
        private void cboDateRange_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int i = ((ComboBox)sender).SelectedIndex;
            if (i > 0)
            {
                mtxtStartDate.Enabled = true;
                mtxtEndDate.Enabled = true;
                
                // Searching by processed date forces the status filter to Processed.
                if (i == SHOW_BY_DATE_PROCESSED)
                {
                    cboProcessedStatus.SelectedIndex = SHOW_STATUS_PROCESSED;
                }
            }
            else 
            {
                mtxtStartDate.Enabled = false;
                mtxtEndDate.Enabled = false;
                mtxtEndDate.Text = "";
                mtxtStartDate.Text = "";
            }
        } 

        /// <summary>
        /// Views the selected row. With no row selected, ViewReport shows the error raised by
        /// GetSelectedReport.
        /// </summary>
        private void dataGrid_DoubleClick(object sender, System.EventArgs e)
        {
            ViewReport();
        }

        /// <summary>
        /// Cursor.Current holds only until messages are processed again, so the wait cursor covers
        /// the blocking call that follows it.
        /// </summary>
        private void ShowHourglass(bool Show)
        {
            if (Show)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void mtxtStartDate_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void tblLayoutPnlButtons_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void dataGrid_DataBindingComplete(object sender, 
            System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
           // New rows arrive unchecked, so the header checkbox is cleared to match them.
           bool b = (chkGridAll.Checked) ? true : false;
           if (b) this.chkGridAll.Checked = false;

            //if rows are returned in search result, select the first one
           bool b1 = this.dataGrid.RowCount <= 0 ? false : true;
           if (b1)
           {
               // Selects the first row so Export and View have a target right after a search.
               this.dataGrid.Rows[0].Selected = true;
               this.btnExport.Enabled = true;
           }
        }

        /// <summary>
        /// Opens the help file path that ReportViewer_Load stored in the help provider.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            AdvancedHelp.ShowHelp(this.ReportViewrHelpProvider.HelpNamespace);
        }

        /// <summary>
        /// Only an OK result reloads. Cancel leaves both cached type lists and the combo as they
        /// were.
        /// </summary>
        private void reportTypesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ReportTypes rt = new ReportTypes(_reportManager);
            DialogResult d = rt.ShowDialog();
            if (d == DialogResult.OK)
            {
                // Both cached type lists are cleared before reloading so the combo picks up the
                // types just edited in the dialog; "Show All Report Types" is selected again, as on load.
                _reportManager.ClearLocalReportTypes();
                _reportManager.ClearReportTypes();
                cboReportTypes.Items.Clear();
                LoadReportTypes();
                cboReportTypes.SelectedIndex = SHOW_ANY_REPORT_TYPE;
            }
            
        }

        private void cboReportTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Saves the selected report's stored text to a file the user picks. Errors are shown with
        /// their message, and the grid is not refreshed.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The report is loaded before the dialog opens, so a load error is shown without
                // asking for a file name.
                ReportFile repF = GetSelectedReport();

                saveFileDialog.Title = "Export File";
                saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                // FilterIndex is 1-based; 2 selects "All files (*.*)".
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    System.IO.Stream myStream;
                    if ((myStream = saveFileDialog.OpenFile()) != null)
                    {
                        // Writes the stored contents as-is to the chosen file. OpenFile returns a
                        // stream opened for writing on that file.
                        System.IO.StreamWriter s = new System.IO.StreamWriter(myStream);
                        s.Write(repF.FileContents);
                        // Closing the writer flushes its buffer and also closes the stream under
                        // it, so the following close has nothing left to do.
                        s.Close();
                        myStream.Close();
                        string sMessage = string.Format("Your report has been exported successfully\nto the following file:\n\n[{0}]",
                            saveFileDialog.FileName);
                        MessageBox.Show(sMessage, "Export Successful", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("The following error has occurred. Please try exporting the report again.\n\n" + ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                ShowHourglass(false);
            }

        }

        private void configurationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

 
        #region Windows Form Designer generated code
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose( bool disposing )
        {
            // Standard designer cleanup: the components container is disposed only when it was
            // created.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Designer layout. The column Names are the keys used in code, each DataPropertyName must
        /// match a field in the data the manager returns (reportID binds to "ID"), and the item
        /// order in the date-range and status combos defines the SHOW_* index constants.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DTReceived = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Loc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DTProcessed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reportID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUploadFile = new System.Windows.Forms.Button();
            this.btnProcess = new System.Windows.Forms.Button();
            this.cboReportTypes = new System.Windows.Forms.ComboBox();
            this.btnReceiveReports = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mtxtEndDate = new System.Windows.Forms.DateTimePicker();
            this.mtxtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.cboClearinghouse = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboDateRange = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkSearchArchives = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cboProcessedStatus = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnArchive = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.chkGridAll = new System.Windows.Forms.CheckBox();
            this.tblLayoutPnlButtons = new System.Windows.Forms.TableLayoutPanel();
            this.panelLeftButton = new System.Windows.Forms.Panel();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExport = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ReportViewrHelpProvider = new System.Windows.Forms.HelpProvider();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tblLayoutPnlButtons.SuspendLayout();
            this.panelLeftButton.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.RName,
            this.RType,
            this.DTReceived,
            this.Loc,
            this.Status,
            this.DTProcessed,
            this.reportID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new System.Drawing.Size(827, 288);
            this.dataGrid.TabIndex = 1;
            this.dataGrid.DoubleClick += new System.EventHandler(this.dataGrid_DoubleClick);
            this.dataGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGrid_DataBindingComplete);
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            // 
            // Selected
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle4.NullValue = false;
            this.Selected.DefaultCellStyle = dataGridViewCellStyle4;
            this.Selected.FalseValue = "False";
            this.Selected.FillWeight = 10F;
            this.Selected.Frozen = true;
            this.Selected.HeaderText = "";
            this.Selected.MinimumWidth = 20;
            this.Selected.Name = "Selected";
            this.Selected.TrueValue = "True";
            this.Selected.Width = 25;
            // 
            // RName
            // 
            this.RName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RName.DataPropertyName = "RName";
            this.RName.FillWeight = 92.23306F;
            this.RName.HeaderText = "Report Name";
            this.RName.Name = "RName";
            // 
            // RType
            // 
            this.RType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RType.DataPropertyName = "RType";
            this.RType.FillWeight = 92.23306F;
            this.RType.HeaderText = "Report Type";
            this.RType.Name = "RType";
            // 
            // DTReceived
            // 
            this.DTReceived.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DTReceived.DataPropertyName = "DTReceived";
            this.DTReceived.FillWeight = 92.23306F;
            this.DTReceived.HeaderText = "Date Received";
            this.DTReceived.Name = "DTReceived";
            // 
            // Loc
            // 
            this.Loc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Loc.DataPropertyName = "Loc";
            this.Loc.FillWeight = 59.95148F;
            this.Loc.HeaderText = "Location";
            this.Loc.Name = "Loc";
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Status.DataPropertyName = "Status";
            this.Status.FillWeight = 92.23306F;
            this.Status.HeaderText = "Processed Status";
            this.Status.Name = "Status";
            // 
            // DTProcessed
            // 
            this.DTProcessed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DTProcessed.DataPropertyName = "DTProcessed";
            this.DTProcessed.FillWeight = 92.23306F;
            this.DTProcessed.HeaderText = "Date Processed";
            this.DTProcessed.Name = "DTProcessed";
            // 
            // reportID
            // 
            this.reportID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.reportID.DataPropertyName = "ID";
            this.reportID.HeaderText = "ID Not Visible";
            this.reportID.Name = "reportID";
            this.reportID.Visible = false;
            // 
            // btnUploadFile
            // 
            this.btnUploadFile.Location = new System.Drawing.Point(201, 3);
            this.btnUploadFile.Name = "btnUploadFile";
            this.btnUploadFile.Size = new System.Drawing.Size(93, 35);
            this.btnUploadFile.TabIndex = 2;
            this.btnUploadFile.Text = "Upload File";
            this.btnUploadFile.UseVisualStyleBackColor = true;
            this.btnUploadFile.Click += new System.EventHandler(this.btnUploadFile_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Location = new System.Drawing.Point(102, 3);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(93, 35);
            this.btnProcess.TabIndex = 3;
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // cboReportTypes
            // 
            this.cboReportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportTypes.DropDownWidth = 280;
            this.cboReportTypes.FormattingEnabled = true;
            this.cboReportTypes.Items.AddRange(new object[] {
            "Show All Report Types"});
            this.cboReportTypes.Location = new System.Drawing.Point(105, 28);
            this.cboReportTypes.Name = "cboReportTypes";
            this.cboReportTypes.Size = new System.Drawing.Size(258, 21);
            this.cboReportTypes.TabIndex = 5;
            this.cboReportTypes.SelectedIndexChanged += new System.EventHandler(this.cboReportTypes_SelectedIndexChanged);
            // 
            // btnReceiveReports
            // 
            this.btnReceiveReports.Location = new System.Drawing.Point(9, 3);
            this.btnReceiveReports.Name = "btnReceiveReports";
            this.btnReceiveReports.Size = new System.Drawing.Size(101, 35);
            this.btnReceiveReports.TabIndex = 6;
            this.btnReceiveReports.Text = "Receive Reports";
            this.btnReceiveReports.UseVisualStyleBackColor = true;
            this.btnReceiveReports.Click += new System.EventHandler(this.btnReceiveReports_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(391, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Processed Status:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.txtSearchText);
            this.groupBox1.Controls.Add(this.mtxtEndDate);
            this.groupBox1.Controls.Add(this.mtxtStartDate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboClearinghouse);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboDateRange);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.chkSearchArchives);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.cboProcessedStatus);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboReportTypes);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(0, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(827, 141);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Show Reports By:";
            // 
            // mtxtEndDate
            // 
            this.mtxtEndDate.CustomFormat = "";
            this.mtxtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.mtxtEndDate.Location = new System.Drawing.Point(399, 61);
            this.mtxtEndDate.Name = "mtxtEndDate";
            this.mtxtEndDate.Size = new System.Drawing.Size(89, 20);
            this.mtxtEndDate.TabIndex = 27;
            // 
            // mtxtStartDate
            // 
            this.mtxtStartDate.CustomFormat = "";
            this.mtxtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.mtxtStartDate.Location = new System.Drawing.Point(276, 61);
            this.mtxtStartDate.Name = "mtxtStartDate";
            this.mtxtStartDate.Size = new System.Drawing.Size(89, 20);
            this.mtxtStartDate.TabIndex = 26;
            this.mtxtStartDate.ValueChanged += new System.EventHandler(this.mtxtStartDate_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Search for Text:";
            // 
            // cboClearinghouse
            // 
            this.cboClearinghouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClearinghouse.Enabled = false;
            this.cboClearinghouse.FormattingEnabled = true;
            this.cboClearinghouse.Items.AddRange(new object[] {
            "RelayHealth"});
            this.cboClearinghouse.Location = new System.Drawing.Point(618, 28);
            this.cboClearinghouse.Name = "cboClearinghouse";
            this.cboClearinghouse.Size = new System.Drawing.Size(162, 21);
            this.cboClearinghouse.TabIndex = 24;
            this.cboClearinghouse.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Date Range:";
            // 
            // cboDateRange
            // 
            this.cboDateRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDateRange.FormattingEnabled = true;
            this.cboDateRange.Items.AddRange(new object[] {
            "Show All Dates",
            "Show By Date Processed",
            "Show By Date Received"});
            this.cboDateRange.Location = new System.Drawing.Point(105, 61);
            this.cboDateRange.Name = "cboDateRange";
            this.cboDateRange.Size = new System.Drawing.Size(161, 21);
            this.cboDateRange.TabIndex = 19;
            this.cboDateRange.SelectedIndexChanged += new System.EventHandler(this.cboDateRange_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(368, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "-To-";
            // 
            // chkSearchArchives
            // 
            this.chkSearchArchives.AutoSize = true;
            this.chkSearchArchives.Location = new System.Drawing.Point(28, 119);
            this.chkSearchArchives.Name = "chkSearchArchives";
            this.chkSearchArchives.Size = new System.Drawing.Size(128, 17);
            this.chkSearchArchives.TabIndex = 18;
            this.chkSearchArchives.Text = "Search Archives Only";
            this.chkSearchArchives.UseVisualStyleBackColor = true;
            this.chkSearchArchives.CheckedChanged += new System.EventHandler(this.chkSearchArchives_CheckedChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(522, 108);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 27);
            this.btnSearch.TabIndex = 17;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cboProcessedStatus
            // 
            this.cboProcessedStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProcessedStatus.FormattingEnabled = true;
            this.cboProcessedStatus.Items.AddRange(new object[] {
            "Show Any Status",
            "Processed",
            "Unprocessed",
            "Uploaded"});
            this.cboProcessedStatus.Location = new System.Drawing.Point(491, 28);
            this.cboProcessedStatus.Name = "cboProcessedStatus";
            this.cboProcessedStatus.Size = new System.Drawing.Size(114, 21);
            this.cboProcessedStatus.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Report Type:";
            // 
            // btnArchive
            // 
            this.btnArchive.Location = new System.Drawing.Point(3, 3);
            this.btnArchive.Name = "btnArchive";
            this.btnArchive.Size = new System.Drawing.Size(93, 35);
            this.btnArchive.TabIndex = 9;
            this.btnArchive.Text = "Archive";
            this.btnArchive.UseVisualStyleBackColor = true;
            this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
            // 
            // chkGridAll
            // 
            this.chkGridAll.AutoSize = true;
            this.chkGridAll.BackColor = System.Drawing.SystemColors.Control;
            this.chkGridAll.Location = new System.Drawing.Point(47, 4);
            this.chkGridAll.Name = "chkGridAll";
            this.chkGridAll.Size = new System.Drawing.Size(15, 14);
            this.chkGridAll.TabIndex = 19;
            this.chkGridAll.UseVisualStyleBackColor = false;
            this.chkGridAll.CheckedChanged += new System.EventHandler(this.chkGridAll_CheckedChanged);
            // 
            // tblLayoutPnlButtons
            // 
            this.tblLayoutPnlButtons.BackColor = System.Drawing.SystemColors.Control;
            this.tblLayoutPnlButtons.ColumnCount = 3;
            this.tblLayoutPnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.69887F));
            this.tblLayoutPnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.06414F));
            this.tblLayoutPnlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.23699F));
            this.tblLayoutPnlButtons.Controls.Add(this.panelLeftButton, 0, 0);
            this.tblLayoutPnlButtons.Controls.Add(this.flowLayoutPanelButtons, 1, 0);
            this.tblLayoutPnlButtons.Controls.Add(this.flowLayoutPanel1, 2, 0);
            this.tblLayoutPnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tblLayoutPnlButtons.Location = new System.Drawing.Point(0, 453);
            this.tblLayoutPnlButtons.Name = "tblLayoutPnlButtons";
            this.tblLayoutPnlButtons.RowCount = 1;
            this.tblLayoutPnlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlButtons.Size = new System.Drawing.Size(827, 52);
            this.tblLayoutPnlButtons.TabIndex = 20;
            this.tblLayoutPnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.tblLayoutPnlButtons_Paint);
            // 
            // panelLeftButton
            // 
            this.panelLeftButton.AutoSize = true;
            this.panelLeftButton.Controls.Add(this.btnReceiveReports);
            this.panelLeftButton.Location = new System.Drawing.Point(3, 3);
            this.panelLeftButton.Name = "panelLeftButton";
            this.panelLeftButton.Size = new System.Drawing.Size(113, 41);
            this.panelLeftButton.TabIndex = 0;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.Controls.Add(this.btnArchive);
            this.flowLayoutPanelButtons.Controls.Add(this.btnProcess);
            this.flowLayoutPanelButtons.Controls.Add(this.btnUploadFile);
            this.flowLayoutPanelButtons.Controls.Add(this.btnExport);
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(171, 3);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(396, 41);
            this.flowLayoutPanelButtons.TabIndex = 2;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(300, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(93, 35);
            this.btnExport.TabIndex = 10;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnHelp);
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(618, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(206, 41);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(3, 3);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(97, 35);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(106, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 35);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.SystemColors.Control;
            this.panelGrid.Controls.Add(this.chkGridAll);
            this.panelGrid.Controls.Add(this.dataGrid);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 165);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(827, 288);
            this.panelGrid.TabIndex = 21;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(827, 24);
            this.menuStrip1.TabIndex = 22;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportTypesToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.configurationToolStripMenuItem.Text = "Options";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // reportTypesToolStripMenuItem
            // 
            this.reportTypesToolStripMenuItem.Name = "reportTypesToolStripMenuItem";
            this.reportTypesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.reportTypesToolStripMenuItem.Text = "Custom Report Types";
            this.reportTypesToolStripMenuItem.Click += new System.EventHandler(this.reportTypesToolStripMenuItem_Click);
            // 
            // txtSearchText
            // 
            this.txtSearchText.Location = new System.Drawing.Point(105, 92);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(261, 20);
            this.txtSearchText.TabIndex = 28;
            // 
            // ReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(827, 505);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.tblLayoutPnlButtons);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ReportViewer";
            this.Load += new System.EventHandler(this.ReportViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tblLayoutPnlButtons.ResumeLayout(false);
            this.tblLayoutPnlButtons.PerformLayout();
            this.panelLeftButton.ResumeLayout(false);
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.panelGrid.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



    }
}
