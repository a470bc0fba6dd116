/*
 * Loads report files from a reports download directory and an ERA directory into a practice
 * database, classifies each by type, and serves lookups, searches, archiving and status updates
 * over the stored reports. LoadReports first runs CheckDatabaseSetup, which compares version
 * numbers and may run resource scripts against the shared and practice databases. It then calls
 * ReadFiles, which tries each file as a zip archive and falls back to plain text, saves rows
 * through SaveReportFile, and renames or moves each file by outcome; DeleteProcessedFiles then
 * removes the renamed successes. Type classification combines fixed name rules with two lazily
 * loaded caches, _reportTypes and _reportTypesLocal, which stay until ClearReportTypes or
 * ClearLocalReportTypes drops them. Every database command is built through GetCommand, which
 * picks the shared or practice connection string and decrypts it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.Forms.Reports.ReportScriptManager;
using BelriBex.Shared.Forms.Reports.EDIProcessManager;
using BelriBex.Common.Cryptography;


namespace BelriBex.Shared.Forms.Reports {
    [Guid("DE2B33AC-E2A3-4a9a-9929-B71B6708D8F4")]
    [ProgId("BelriBex.Shared.Forms.Reports.ReportManager")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ReportManager : BelriBexComBase, IReportManager, IBelriBexErrorable {

        /// <summary>
        /// Values compared against LocalReportType.RuleNumber in GetLocalReportType; a rule with
        /// any other number never matches.
        /// </summary>
        private const int RULE_STARTS_WITH  = 1;
        private const int RULE_CONTAINS     = 2;
        private const int RULE_ENDS_WITH    = 3;

        private IBelriBexInitializer _reportInitializer;
        private string _reportsDownloadDir;
        private string _practiceDataDir;
        private string _programPath;
        private string _ediReceiver;
        private string _regUser;
        private string _securityCode;
        private string _ERA_DownloadDir;
        /// <summary>
        /// Code-to-name map from the shared database, filled once by GetReportTypes and reused by
        /// classification, descriptions and search rows.
        /// </summary>
        private Hashtable _reportTypes;
        /// <summary>
        /// Name-matching rules from the practice database, filled once by GetLocalReportTypes and
        /// scanned in list order by GetLocalReportType.
        /// </summary>
        private List<LocalReportType> _reportTypesLocal;
        private IReportScriptManager _scriptManager;
        private IEDIProcessManager _ediProcessManager;

        #region Constructor/Destructor

        /// <summary>
        /// Passing null leaves the initializer unset, so the Initializer getter fetches the global
        /// one on first use.
        /// </summary>
        public ReportManager()
                : this(null) {
        }


        /// <summary>
        /// Assigns through the Initializer property, so a null argument is allowed and resolved
        /// lazily later.
        /// </summary>
        public ReportManager(IBelriBexInitializer reportInitializer) {
            ModuleName = "ReportManager";
            MethodName = string.Empty;
            Initializer = reportInitializer;
        }

        /// <summary>
        /// Only the initializer reference is dropped on an explicit dispose; the base class handles
        /// the rest, and the flag stops a second pass.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!_isDisposed) {
                if (disposing) {
                    //Free other state (managed objects).
                    _reportInitializer = null;
                }
                base.Dispose(disposing);
            }

            _isDisposed = true;
        }

        ~ReportManager() {
            Dispose(false);
        }

        #endregion


        /// <summary>
        /// Creates a new modeless viewer on every call, handing it this manager so it can reach the
        /// same caches and commands.
        /// </summary>
        public void ShowReportViewer() {
            ReportViewer reportViewer = new ReportViewer(this);
            reportViewer.Show();
        }

        /// <summary>
        /// Returns the number of files loaded, or -1 when the database setup reports an error or
        /// any exception escapes. A FormatException from version parsing in CheckDatabaseSetup
        /// lands in the catch below as well.
        /// </summary>
        public int LoadReports() {
            string errMsg;
            string msg;

            try {
                //Validate the database
                errMsg = CheckDatabaseSetup();
                // An error while setting up the database stops the load.
                if (errMsg != string.Empty) {
                    msg = "The following error occurred while setting up\nthe Report Viewer Database:\n\n";
                    msg += errMsg;
                    MessageBox.Show(msg, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The files are left untouched when the schema could not be brought up to
                    // date.
                    return -1;
                }

                //read the files a download directory
                int reportCount = ReadFiles();
                //delete any *.processed reports
                DeleteProcessedFiles();

                //return the count of files processed
                return reportCount;
            }
            catch (System.Exception e) {
                // Exceptions from ReadFiles and DeleteProcessedFiles that are not caught inside
                // them also end here and are logged before the user is told.
                HandleException("Error Loading Reports............", e);
                msg = "An error occurred while loading the report files:\n\n" + 
                         " See the error log for details.";
                MessageBox.Show(msg, "Loading Report Files Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }


        /// <summary>
        /// Returns how many files were saved, counting one archive as one file however many entries
        /// it held, or -1 when either directory setting is empty. Each file ends in one of four
        /// states: renamed with .processed, renamed with .loaderror, moved to an Error folder, or
        /// left as is when an outer exception is caught.
        /// </summary>
        private int ReadFiles() {
            int count = 0;
            ClearError();

            int errCount = 0;
            // Both directories must be set before any file is read; an empty ERA setting stops the
            // load even when report files exist.
            string sourcePath = ReportsDownloadDirectory;
            string sERADownloadDirectory = _ERA_DownloadDir;

            if (string.IsNullOrEmpty(sourcePath))
            {
                MessageBox.Show("Reports download directory is not defined", "Error Reading files");
                return -1;
            }
            DirectoryInfo di = new DirectoryInfo(sourcePath);
            if (string.IsNullOrEmpty(sERADownloadDirectory))
            {
                MessageBox.Show("ERA download directory is not defined", "Error Reading files");
                return -1;
            }
            DirectoryInfo di2 = new DirectoryInfo(sERADownloadDirectory);
            List<FileInfo> files = new List<FileInfo>();
            // Both lists are read up front, so files renamed inside the loop are not seen again in
            // this pass. The ERA directory only contributes names matching *.ERA.
            files.AddRange(di.GetFiles("*.*"));
            files.AddRange(di2.GetFiles("*.ERA"));

            for (int i = 0; i < files.Count; i++) {
                // Skips files already renamed with .processed or moved as .err, so a failed delete
                // or an earlier error is not loaded twice.
                if (IgnoreReport(files[i].FullName))
                    continue;

                bool b = false;
                try
                {
                    try
                    {
                        // A ZipException from the archive attempt sends the file to the text path;
                        // any other exception falls to the catch that moves the file to the Error
                        // folder.
                        b = AddZipContentsToDatabase(files[i].FullName);
                    }
                    catch (ZipException)
                    {
                        try
                        {
                            // Text failures are logged but not counted as corrupt, so b stays
                            // false and the file takes the .loaderror branch below.
                            b = AddTextContentsToDatabase(files[i].FullName);
                        }
                        catch (Exception ex1)
                        {
                            WriteToLog(files[i].Name, ex1.Message);
                        }
                    }
                    catch (Exception e1)
                    {
                        // errCount feeds the single summary message shown after the loop.
                        errCount++;
                        // WriteToLog runs before MoveTo because it creates the Error folder under
                        // the reports directory, which MoveTo needs. The move always targets the
                        // reports directory, even for a file that came from the ERA directory.
                        WriteToLog(files[i].Name, (e1.Message));
                        files[i].MoveTo(sourcePath + "\\Error\\" + files[i].Name);
                        WriteToLog(files[i].Name, "Moved to Error directory");
                        continue;
                    }

                    if (b)
                    {
                        count++;
                        // The .processed suffix makes IgnoreReport skip the file and lets
                        // DeleteProcessedFiles remove it after the loop.
                        files[i].MoveTo(files[i].FullName + ".processed");
                    }
                    else
                    {
                        // A file gets a single retry: on the first failure AB01.txt becomes
                        // AB01.txt.loaderror; if that also fails on the next load it moves to
                        // Error\AB01.txt.loaderror.err. The move uses the file's own directory, so
                        // an ERA file goes to an Error folder under the ERA directory.
                        if (files[i].FullName.EndsWith(".loaderror"))
                        {
                            WriteToLog(files[i].FullName, "Load Error");
                            // The .err suffix is one of the two endings IgnoreReport skips.
                            string errFile = string.Format("{0}\\Error\\{1}.err", files[i].DirectoryName, files[i].Name);
                            files[i].MoveTo(errFile);
                        }
                        else
                            files[i].MoveTo(files[i].FullName + ".loaderror");
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the renames and moves themselves, such as an existing
                    // target name, and goes on with the next file.
                    MessageBox.Show(ex.Message);
                    WriteToLog(files[i].Name, ex.Message);
                }
                
            }

            // The singular and plural wording differ only in the noun and verb.
            if (errCount > 0)
            {
                string msg;
                if (errCount == 1)
                {
                    msg = errCount + " corrupted report file has been moved to the folowing folder: " + Environment.NewLine
                        + sourcePath + "\\Error";
                }
                else
                {
                    msg = errCount + " corrupted report files have been moved to the folowing folder: " + Environment.NewLine
                        + sourcePath + "\\Error"; 
                }
                MessageBox.Show(msg,"Corrupted report files were detected");
            }
            return count;
        }

        /// <summary>
        /// Appends a timestamped entry to RVlog.log in the reports Error folder, creating the
        /// folder first. If the folder cannot be created the user is told and the entry is dropped
        /// without an exception.
        /// </summary>
        private void WriteToLog(string fname, string msg) {
            string fileDir = string.Format(@"{0}\Error\", ReportsDownloadDirectory);
            if (!Directory.Exists(fileDir)) {
                try
                {
                    Directory.CreateDirectory(fileDir);
                }
                catch (Exception) {
                    string sMsg = "The directory " + fileDir + " is required\n" +
                                   "before using the Report Viewer.\n\n" +
                                   "Please create this directory now.";
                    MessageBox.Show(sMsg, "Directory Does Not Exist",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Each entry is the time and file name, the message, and a blank separator line.
            StreamWriter sw = File.AppendText(fileDir + "RVlog.log");
            sw.WriteLine(DateTime.Now.ToString() + ": " + fname);
            sw.WriteLine(msg);
            sw.WriteLine("");
            sw.Close();
        }

        /// <summary>
        /// Reads the whole file as one report and returns true only when the database handed back
        /// an ID of zero or more.
        /// </summary>
        private bool AddTextContentsToDatabase(string sFileNamePath) {
            bool b = false;
            int reportId = -1;

            ReportFile reportFile = CreateReportFile(sFileNamePath, "unprocessed");
            // SaveReportFile catches its own database errors and returns -1, so a failed save
            // comes back as false here rather than as an exception.
            reportId = SaveReportFile(reportFile);

            b = (reportId >= 0);

            return b;
        }

        /// <summary>
        /// Each file entry in the archive becomes its own report. The archive counts as loaded
        /// only when every file entry was saved; one that failed makes the result false. An
        /// archive with no file entries returns false.
        /// </summary>
        private bool AddZipContentsToDatabase(string zipFileNamePath) {
            // b carries the result returned; saved keeps the running AND across entries, so one
            // failed entry keeps the result false even when later entries save.
            bool b = false;
            bool saved = true;

            // Buffer reused for every entry; each entry is copied in chunks of up to 4096 bytes
            // into its own MemoryStream.
            byte[] data = new byte[4096];
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s =
                new ZipInputStream(File.OpenRead(zipFileNamePath))) {
                string fContents;
                ZipEntry entry;

                // Directory entries and entries whose names end in .processed or .err produce no
                // report and do not affect the result.
                while ((entry = s.GetNextEntry()) != null) {
                    string fname = entry.Name;
                    if (IgnoreReport(fname)) continue;

                    if (entry.IsFile) {
                        int chunkSize;
                        using (MemoryStream ms = new MemoryStream()) {
                            try {
                                // Read on ZipInputStream returns data of the current entry only
                                // and reaches zero at its end, which is what separates entries
                                // here.
                                while ((chunkSize = s.Read(data, 0, data.Length)) > 0) {
                                    ms.Write(data, 0, chunkSize);
                                }

                                byte[] allBytes = ms.ToArray();
                                // ASCII decoding turns every byte above 127 into a question mark.
                                fContents = Encoding.ASCII.GetString(allBytes, 0, allBytes.Length);

                                // Zip entries take the current time as their received date, while
                                // text files use their last write time.
                                ReportFile reportFile = CreateReportFile(entry.Name, fContents, "unprocessed", DateTime.Now);
                                int reportId = SaveReportFile(reportFile);

                                // Example: entries saving with IDs 5 and 6 give true; if the
                                // second returns -1, saved and b become false and stay false for
                                // any later entries.
                                b = saved = saved && (reportId >= 0);
                            }
                            catch (Exception e) {
                                // A failure in one entry is reported and marks the archive as not
                                // loaded, but the loop still goes on to the next entry.
                                b = saved = false;
                                HandleException("AddZipContentsToDatabase Failed ...................", e);
                                MessageBox.Show("Error Loading the Report : " + e.Message);
                            }
                            finally {
                                ms.Close();
                            }
                        }
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Deletes files ending in .processed, but only in the reports download directory; a file
        /// that cannot be deleted stays and is skipped on the next load by IgnoreReport.
        /// </summary>
        private void DeleteProcessedFiles() {
            string sourcePath = ReportsDownloadDirectory;
            string sERADownloadDirectory = _ERA_DownloadDir;

            if (string.IsNullOrEmpty(sourcePath))
            {
                MessageBox.Show("Reports download directory is not defined", "Error Deleting files");
                return;
            }
            DirectoryInfo di = new DirectoryInfo(sourcePath);

            List<FileInfo> files = new List<FileInfo>();
            files.AddRange(di.GetFiles("*.processed"));

            for (int i = 0; i < files.Count; i++) {
                try {
                    files[i].Delete();
                }
                catch (Exception) {
                    //just ignore errors
                    continue;
                }
                
            }
        }

        /// <summary>
        /// The checks are case-sensitive. Only names ending in .processed or .err are skipped.
        /// </summary>
        bool IgnoreReport(string sFileName) {
            bool b = false;

            if (sFileName.EndsWith(".processed")) {
                b = true;
            } else if (sFileName.EndsWith(".err"))
            {
                b = true;
            }

            return b;
        }

        /// <summary>
        /// Removes the .loaderror suffix and anything after it, so a retried file is stored under
        /// its first name. Example: AB01.txt.loaderror becomes AB01.txt; a name starting with
        /// .loaderror (index 0) is kept whole.
        /// </summary>
        string GetOriginalFileName(string sFilename) {
            string fileName = sFilename;
            int index = sFilename.LastIndexOf(".loaderror");
            if (index > 0) {
                fileName = sFilename.Substring(0, index);
            }

            return fileName;
        }

        /// <summary>
        /// The report type is taken from the cleaned name, so the .loaderror suffix cannot affect
        /// classification. Location is stored empty and the clearinghouse is fixed.
        /// </summary>
        private ReportFile CreateReportFile(string sFName,
                                            string sContents,
                                            string sStatus,
                                            DateTime dtReceived) {
            ReportFile rptFile = new ReportFile();
            rptFile.Name         = GetOriginalFileName(sFName);
            rptFile.ReportType   = GetReportType(rptFile.Name);
            rptFile.DateReceived = dtReceived;
            rptFile.FileLocation = string.Empty;
            rptFile.Clearinghouse = "RelayHealth";
            rptFile.Status       = sStatus;
            rptFile.FileContents = sContents;

            return rptFile;
        }

        /// <summary>
        /// Builds a report from a file on disk, reading all its text into memory and using its last
        /// write time as the received date; the path is reduced to the bare file name.
        /// </summary>
        public ReportFile CreateReportFile(string sFName,
                                           string sStatus) {
            FileInfo fileinfo = new FileInfo(sFName);
            string sContents = string.Empty;

            // OpenText reads the file as UTF-8, unlike the zip path, which decodes entries as
            // ASCII.
            using (StreamReader sr = fileinfo.OpenText()) {
                sContents = sr.ReadToEnd();
            }

            return CreateReportFile(fileinfo.Name, sContents,
                                    sStatus, fileinfo.LastWriteTime);
        }

        /// <summary>
        /// For data starting with ISA, the last character is taken as the segment separator and
        /// each segment is put on its own line followed by a blank line. Example: "ISA*00~GS*01~"
        /// splits on '~' into "ISA*00", "GS*01" and a trailing empty segment, each followed by an
        /// empty line.
        /// </summary>
        private string FormatReport(string sReportData) {
            if (FormattingRequired(sReportData)) {
                char pattern = Convert.ToChar(sReportData.Substring(sReportData.Length - 1));
                StringBuilder sb = new StringBuilder();
                string[] segments = sReportData.Split(pattern);

                for (int i = 0; i < segments.Length; i++) {
                    sb.AppendLine(segments[i]);
                    sb.AppendLine("");
                }

                return sb.ToString();
            } else {
                return sReportData;
            }
        }

        /// <summary>
        /// Null or empty data never needs formatting; the ISA check is case-sensitive.
        /// </summary>
        private bool FormattingRequired(string sReportData) {
            bool b = false;

            if (!(sReportData == null || sReportData == string.Empty)) {
                b = sReportData.StartsWith("ISA");
            }

            return b;
        }

        /// <summary>
        /// Returns a ReportFile filled from the last row read; when no row matches, the returned
        /// object keeps its default values. The flag is sent as 0 or 1.
        /// </summary>
        public ReportFile GetReport (int reportID, bool bSearcArchives) {
            DataReaderCommand dataReader = GetCommand("rpt_GetReport_ForEDI");
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, 
                                            "reportID", reportID));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, 
                                                "searchArchive", Convert.ToInt32(bSearcArchives)));
            dataReader.Execute();

            NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);
            ReportFile rptFile = new ReportFile();

            while (nullableDataReader.Read()) {
                rptFile.Name = nullableDataReader.GetString("name");
                rptFile.Status = nullableDataReader.GetString("status");
                rptFile.ReportType = nullableDataReader.GetString("reportType");
                rptFile.FileContents = nullableDataReader.GetString("reportContents");
                rptFile.ReportID = nullableDataReader.GetInt32("ID");
            }

            nullableDataReader.Close();

            return rptFile;
        }
        #region Properties


        /// <summary>
        /// Lazily falls back to the global initializer whenever no initializer was set or it was
        /// dropped by Dispose.
        /// </summary>
        public IBelriBexInitializer Initializer {
            get {
                if (_reportInitializer == null)
                    _reportInitializer = BelriBexInitializer.GetInitializer();

                return _reportInitializer;
            }

            set { _reportInitializer = value; }
        }


        public string PracticeDataDirectory {
            get { return _practiceDataDir; }
            set { _practiceDataDir = value; }
        }

        public string ReportsDownloadDirectory {
            get { return _reportsDownloadDir; }
            set { _reportsDownloadDir = value; }
        }

        public string ProgramPath {
            get { return _programPath; }
            set { _programPath = value; }
        }

        public string EDIReceiverName {
            get { return _ediReceiver; }
            set { _ediReceiver = value; }
        }

        public string SecurityCode {
            get { return _securityCode; }
            set { _securityCode = value; }
        }

        public string RegUser
        {
            get { return _regUser; }
            set { _regUser = value; }
        }

        public string ERADownloadDirectory
        {
            get { return _ERA_DownloadDir; }
            set { _ERA_DownloadDir = value; }
        }

        /// <summary>
        /// Created on first use and reused; it supplies the practice connection string, the update
        /// and cleanup scripts, and the product version.
        /// </summary>
        private IReportScriptManager ScriptManager {
            get {
                if (_scriptManager == null) {
                    _scriptManager = ReportScriptManagerFactory.CreateReportScriptManager();
                }

                return _scriptManager;
            }
        }

        /// <summary>
        /// Created once and handed this manager, so it shares the same connection setup and caches.
        /// </summary>
        public IEDIProcessManager EDIProcessManager {
            get {
                if (_ediProcessManager == null) {
                    _ediProcessManager = EDIProcessManagerFactory.CreateEDIProcessManager(this);
                }

                return _ediProcessManager;
            }
        }
        #endregion


        #region All the db calling Stuff  =(

        /// <summary>
        /// Shortest overload: a stored procedure on the practice database.
        /// </summary>
        public DataReaderCommand GetCommand(string sprocName) {
            return GetCommand(sprocName, BelriBexDatabaseType.Practice);
        }


        /// <summary>
        /// The shared database uses the initializer's connection string; every other database type
        /// uses the script manager's practice connection string. Both go through decryption and
        /// cleanup before the command is built.
        /// </summary>
        public DataReaderCommand GetCommand(string sCmdText, BelriBexDatabaseType dbType, CommandType cmdType) {
            string connectionString = dbType == BelriBexDatabaseType.Shared ? 
                                                    Initializer.SharedDBConnectionString : 
                                                    ScriptManager.GetPracticeDBConnectionStringToExecCommnad();

            connectionString = PrepConnectionString(connectionString);
            IDbCommand dbCommand = DataAccessTasks.CreateDbCommand(sCmdText, connectionString, Initializer.GetDatabaseProvider());
            DataReaderCommand drCmd = new DataReaderCommand(dbCommand);
            drCmd.CommandType = cmdType;

            return drCmd;
        }


        public DataReaderCommand GetCommand(string sprocName, BelriBexDatabaseType dbType) {
            return GetCommand(sprocName, dbType, CommandType.StoredProcedure);
        }

        #endregion

        /// <summary>
        /// Returns "code - name" from the shared type table, or "UK - Unknown Report Type" when the
        /// code is not in it. Example: "TR" with name "Transmission" gives "TR - Transmission".
        /// </summary>
        public string GetReportTypeDescription(string sReportTypeCode) {
            string sDescription = "UK - Unknown Report Type";

            _reportTypes = GetReportTypes();
            string desc = (string)_reportTypes[sReportTypeCode];
            if (desc != null) {
                sDescription = string.Format("{0} - {1}", sReportTypeCode, desc);
            }

            return sDescription;
        }

        /// <summary>
        /// Returns the code of the first local rule, in list order, whose text matches the file
        /// name, or an empty string when none matches. When the matched code equals the type the
        /// fixed rules already chose, it is kept only if that rule's Override flag is set;
        /// otherwise an empty string is returned and the caller looks the default up in the shared
        /// table.
        /// </summary>
        private string GetLocalReportType(string sFname, string sDefaultType)
        {
            string sType = "";
            bool bOverride = false;
            
            GetLocalReportTypes();

            // A rule whose number is not one of the three constants leaves sType empty and the
            // scan moves on.
            foreach (LocalReportType rt in _reportTypesLocal)
            {
                if (rt.RuleNumber == RULE_STARTS_WITH)
                {
                    sType = sFname.StartsWith(rt.RuleText) ? rt.Code : "";
                    bOverride = rt.Override;
                }
                else if (rt.RuleNumber == RULE_CONTAINS)
                {
                    sType = sFname.Contains(rt.RuleText) ? rt.Code : "";
                    bOverride = rt.Override;
                }
                else if (rt.RuleNumber == RULE_ENDS_WITH)
                {
                    sType = sFname.EndsWith(rt.RuleText) ? rt.Code : "";
                    bOverride = rt.Override;
                }

                // The first match wins, so rule order in the loaded list decides between
                // overlapping rules.
                if (sType != "") break;
            }

            // Example: a rule StartsWith "AB" with code "AB" and Override 0 on file AB01.txt,
            // whose default is "AB", returns an empty string; with Override 1 it returns "AB" and
            // the shared table is not checked.
            if (sType != "")
            { 
                    if (sDefaultType == sType)
                        sType = (bOverride) ? sType : "";
            }

            return sType;
        }

        /// <summary>
        /// Classifies a file name as RC, TR, ERA or its first two characters, lets local rules
        /// replace that, and falls back to UK when the result is not a known shared type. A null
        /// name returns UK without touching the rules.
        /// </summary>
        public string GetReportType(string sFname) {

            string sType = "UK"; //Unknown type
            _reportTypes = GetReportTypes();

            if (sFname != null) {
                //Trim the File Path from the name ex. C:\name
                sFname = sFname.Substring(sFname.LastIndexOf('\\') + 1);

                // Only backslashes are trimmed above, so a name with forward slashes keeps its
                // folder part when these rules are applied. The ERA test ignores case; the others
                // do not. A name under two characters long makes the Substring in the last branch
                // throw.
                if (sFname.StartsWith("report")) sType = "RC";
                else if (sFname.EndsWith(".00")) sType = "TR"; //Legacy reports
                else if (sFname.ToUpper().EndsWith(".ERA")) sType = "ERA";
                else sType = sFname.Substring(0, 2);

                // A non-empty local result is used as is, even when that code is absent from the
                // shared table.
                string localType = GetLocalReportType(sFname, sType);
                if (localType == "")
                {
                    //get the type description from the database Table
                    string rdesc = null;
                    try
                    {
                        // Example: AB01.txt gives "AB"; if no local rule matches and "AB" is not a
                        // key in the shared table, the result is UK.
                        rdesc = (string)_reportTypes[sType];

                        if (rdesc == null)
                            sType = "UK";
                    }
                    catch (System.Exception) {
                        sType = "UK";
                    }

                    return sType;
                }
                else
                {
                    sType = localType;
                }
            }
            return sType;
        }

        /// <summary>
        /// The ID list is passed to the procedure as one text value; returns numArchived from the
        /// last row, or -1 when no row comes back.
        /// </summary>
        public int ArchiveReports(string sReportIDs) {
            DataReaderCommand dataReader = GetCommand("rpt_ArchiveReports_ForEDI");
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Text, "reportIDs", sReportIDs));
            dataReader.Execute();

            NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);
            int iRet = -1;

            while (nullableDataReader.Read()) {
                iRet = nullableDataReader.GetInt32("numArchived");
            }

            nullableDataReader.Close();

            return iRet;
        }

        /// <summary>
        /// Every connection string is decrypted and then normalized for the current database
        /// provider before use.
        /// </summary>
        private string PrepConnectionString(string connString) {
            string sUnencryptedConnString = Cryptography.DecryptConnectionString(connString);
            sUnencryptedConnString = DataAccessTasks.CleanUpConnectionString(sUnencryptedConnString, Initializer.GetDatabaseProvider());
            return sUnencryptedConnString;
        }

        /// <summary>
        /// An empty string becomes a database null; any other value, null included, goes to
        /// DateTime.Parse, which throws on text it cannot read.
        /// </summary>
        private IDbDataParameter GetDateParameter(DataReaderCommand drCmd, string sField, string sDate) {
            IDbDataParameter param;

            if (sDate != string.Empty) {
                DateTime dt = DateTime.Parse(sDate);
                param = drCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Date, sField, dt);
            } else {
                param = drCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Date, sField, DBNull.Value);
            }

            return param;
        }

        /// <summary>
        /// Chooses between the text-search and plain search procedures; the two take the same
        /// parameters.
        /// </summary>
        private DataReaderCommand GetSearchCommand(ReportSearchCriteria criteria, bool bIsTextSearch) {
            DataReaderCommand dataReader;

            if (bIsTextSearch) {
                dataReader = GetSearchCommandText(criteria);
            } else {
                dataReader = GetSearchCommand(criteria);
            }

            return dataReader;
        }

        /// <summary>
        /// Field sizes match those of the text procedure: type 20, clearinghouse 50, status 20; the
        /// two flags are sent as 0 or 1.
        /// </summary>
        private DataReaderCommand GetSearchCommand(ReportSearchCriteria criteria) {
            DataReaderCommand dataReader = GetCommand("rpt_SearchReports_ForEDI");
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar,
                                                "ReportType", criteria.ReportType, 20));
            dataReader.AddParameters(
                    GetDateParameter(dataReader, "StartDate", criteria.StartDate));
            dataReader.AddParameters(
                    GetDateParameter(dataReader, "EndDate", criteria.EndDate));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar,
                                                "Clearinghouse", criteria.Clearinghouse, 50));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar,
                                                "Status", criteria.Status, 20));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int,
                                                "SearchArchive", Convert.ToInt32(criteria.SearchArchive)));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, 
                                                "UseProcessedDate", Convert.ToInt32(criteria.UseProcessedDate)));

            return dataReader;
        }

        private DataReaderCommand GetSearchCommandText(ReportSearchCriteria criteria) {
            DataReaderCommand dataReader = GetCommand("rpt_SearchReportsText_ForEDI");
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, 
                                                "ReportType", criteria.ReportType, 20));
            dataReader.AddParameters(
                    GetDateParameter(dataReader, "StartDate", criteria.StartDate));
            dataReader.AddParameters(
                    GetDateParameter(dataReader, "EndDate", criteria.EndDate));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, 
                                                "Clearinghouse", criteria.Clearinghouse, 50));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, 
                                                "Status", criteria.Status, 20));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int,
                                                "SearchArchive", Convert.ToInt32(criteria.SearchArchive)));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int,
                                                "UseProcessedDate", Convert.ToInt32(criteria.UseProcessedDate)));
            return dataReader;
        }

        /// <summary>
        /// Fills one display row from the current reader record. The type column becomes "code -
        /// name"; a code missing from the table leaves just "code - ", e.g. "AB - ".
        /// </summary>
        private DataRow GetDataRow(DataRow row, NullableDataReader dr, Hashtable reportTypes) {
            row["RName"] = dr.GetNullableString("Name");
            row["RType"] = dr.GetNullableString("ReportType");
            row["RType"] = row["RType"] + " - " + (reportTypes[row["RType"]] as string);
            DateTime? nullableDate = dr.GetNullableDateTime("DateReceived");
            // Null dates are skipped so the column stays DBNull, which the table allows for both
            // date columns.
            if (nullableDate != null)
              row["DTReceived"] = dr.GetNullableDateTime("DateReceived");
            row["Loc"] = dr.GetNullableString("Location");
            row["Status"] = dr.GetNullableString("Status");
            nullableDate = dr.GetNullableDateTime("DateProcessed");
            if (nullableDate != null)
              row["DTProcessed"] = dr.GetNullableDateTime("DateProcessed");
            row["ID"] = dr.GetInt32("ID");

            return row;
        }

        /// <summary>
        /// Reads every row and keeps only those whose contents contain the search text; the reader
        /// is closed when the rows run out.
        /// </summary>
        private DataTable GetDataTable_TextSearch(DataTable dt, 
                                                  NullableDataReader dr,
                                                  Hashtable reportTypes,
                                                  string sMatchCriteria) {
            while (dr.Read()) {
                string sContents = dr.GetNullableString("FileContents");
                if (IsTextMatch(sContents, sMatchCriteria)) {
                    DataRow row = dt.NewRow();
                    row = GetDataRow(row, dr, reportTypes);
                    dt.Rows.Add(row);
                }
            }
            dr.Close();

            return dt;
        }      
        
        private DataTable GetDataTable(DataTable dt, 
                                                  NullableDataReader dr,
                                                  Hashtable reportTypes) {
            while (dr.Read()) {
                DataRow row = dt.NewRow();
                row = GetDataRow(row, dr, reportTypes);
                dt.Rows.Add(row);
            }
            dr.Close();

            return dt;
        }

        /// <summary>
        /// Case-insensitive substring test. Null contents never match; empty criteria match any
        /// non-null contents.
        /// </summary>
        private bool IsTextMatch(string sReportContents, string sMatchCriteria) {
            bool bMatch = false;

            if (sReportContents != null) {
                sReportContents = sReportContents.ToLower();
                sMatchCriteria = sMatchCriteria.ToLower();

                bMatch = sReportContents.Contains(sMatchCriteria);
            }

            return bMatch;
        }

        /// <summary>
        /// Both search modes run the text-search procedure; for a text search the rows are then
        /// filtered here by their contents. The returned view wraps the new table's default view
        /// with no sort or filter.
        /// </summary>
        public DataView GetReports(ReportSearchCriteria criteria) {
            Hashtable reportTypes = GetReportTypes();
            DataReaderCommand dataReader = GetSearchCommandText(criteria);
            dataReader.Execute();

            NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);
            DataTable dt = new DataTable();
            dt.Columns.Add("RName");
            dt.Columns.Add("RType");
            // The two date columns are typed and nullable; the other columns are untyped.
            dt.Columns.Add("DTReceived", Type.GetType("System.DateTime"));
            dt.Columns["DTReceived"].AllowDBNull = true;
            dt.Columns.Add("Loc");
            dt.Columns.Add("Status");
            dt.Columns.Add("DTProcessed", Type.GetType("System.DateTime"));
            dt.Columns["DTProcessed"].AllowDBNull = true;
            dt.Columns.Add("ID");

            if (criteria.IsTextSearch)
                dt = GetDataTable_TextSearch(dt, nullableDataReader, reportTypes, criteria.SearchText);
            else
                dt = GetDataTable(dt, nullableDataReader, reportTypes);

            return dt.DefaultView;
        }

        /// <summary>
        /// Sends the ID list as one text value and the new status; returns errCode from the last
        /// row, or -1 when no row comes back.
        /// </summary>
        public int UpdateReports(string sIDs, string sStatus)
        {
            DataReaderCommand dataReader = GetCommand("rpt_UpdateReport_ForEDI");
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Text,
                                                "reportIDs", sIDs));
            dataReader.AddParameters(
                    dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar,
                                                "Status", sStatus, 20));
            dataReader.Execute();

            NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);
            int iRet = -1;

            while (nullableDataReader.Read())
            {
                iRet = nullableDataReader.GetInt32("errCode");
            }

            nullableDataReader.Close();

            return iRet;
        }

        /// <summary>
        /// Returns the new ID from the last row read, or -1 when nothing comes back or the command
        /// fails. Failures are shown to the user and never thrown, so callers test the ID.
        /// </summary>
        public int SaveReportFile(ReportFile rptFile) {
            DataReaderCommand dataReader = GetCommand("rpt_AddReport_ForEDI");
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Name", rptFile.Name, 150));
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "ReportType", rptFile.ReportType, 20));
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Date, "DateReceived", rptFile.DateReceived));
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Location", rptFile.FileLocation, 255));
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.Text, "FileContents", rptFile.FileContents));
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Clearinghouse", rptFile.Clearinghouse, 50));
            dataReader.AddParameters(
                dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Status", rptFile.Status, 20));

            int reportID = -1;

            NullableDataReader nullableDataReader = null;
            try {
                dataReader.Execute();
                nullableDataReader = new NullableDataReader(dataReader.DataReader);
                while (nullableDataReader.Read()) {
                    reportID = nullableDataReader.GetInt32("ID");
                }
            }
            catch (Exception e) {
                MessageBox.Show("Exception in SaveReportFile : " + e.Message);
                reportID = -1;
            }
            finally {
                if (nullableDataReader != null) nullableDataReader.Close();
            }

            return reportID;
        }

        /// <summary>
        /// Loads the code-to-name table from the shared database on first call and returns the same
        /// Hashtable until ClearReportTypes. A repeated Code makes Hashtable.Add throw.
        /// </summary>
        public Hashtable GetReportTypes() {
            if (_reportTypes == null) {
                DataReaderCommand dataReader = GetCommand("rpt_SelectEdiReportTypes", BelriBexDatabaseType.Shared);
                dataReader.AddParameters(
                        dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Clearinghouse", "RelayHealth", 100));
                dataReader.Execute();

                _reportTypes = new Hashtable();
                NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);

                while (nullableDataReader.Read()) {
                    string sCode = nullableDataReader.GetString("Code");
                    string sName = nullableDataReader.GetString("Name");
                    _reportTypes.Add(sCode, sName);
                }

                nullableDataReader.Close();
            }

            return _reportTypes;
        }

        /// <summary>
        /// Loads the matching rules from the practice database once and reuses them until
        /// ClearLocalReportTypes; Override is true only when the stored value is exactly 1.
        /// </summary>
        public List<LocalReportType> GetLocalReportTypes()
        {
            if (_reportTypesLocal == null)
            {
                DataReaderCommand dataReader = GetCommand("rpt_GetLocalReportTypes_ForEDI", BelriBexDatabaseType.Practice);
                dataReader.AddParameters(
                        dataReader.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Clearinghouse", "RelayHealth", 100));
                dataReader.Execute();

                _reportTypesLocal = new List<LocalReportType>();
                NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);

                LocalReportType localReportType;

                while (nullableDataReader.Read())
                {
                    localReportType = new LocalReportType(this);
                    
                    localReportType.ID = nullableDataReader.GetInt32("ID");
                    localReportType.Code = nullableDataReader.GetString("Code");
                    localReportType.Description = nullableDataReader.GetString("Description");
                    localReportType.ClearingHouse = nullableDataReader.GetString("ClearingHouse");
                    localReportType.RuleNumber = nullableDataReader.GetInt32("RuleNumber");
                    localReportType.RuleText = nullableDataReader.GetString("RuleText");
                    localReportType.Override = (nullableDataReader.GetInt32("Override") == 1 ? true : false);

                    _reportTypesLocal.Add(localReportType);
                }

                nullableDataReader.Close();
            }

            return _reportTypesLocal;
        }

        /// <summary>
        /// Forces the next GetLocalReportTypes call to reload the rules from the database.
        /// </summary>
        public void ClearLocalReportTypes()
        {
            _reportTypesLocal = null;
        }

        /// <summary>
        /// Forces the next GetReportTypes call to reload the table from the shared database.
        /// </summary>
        public void ClearReportTypes() {
            _reportTypes = null;
        }

        #region Database Init/Update Stuff

        /// <summary>
        /// Returns an empty string when no update is needed or the update succeeded, otherwise the
        /// update's error message. Example: database version XJ20Bld.2 and product version
        /// XJ20Bld.3 give 2 &lt; 3, so the scripts run and the version is stored.
        /// </summary>
        public string CheckDatabaseSetup() {
            string errMsg = "";
            string sDLLVersion = GetDLLVersion();
            if (GetEDIReportsVersion(GetDatabaseVersion()) < GetEDIReportsVersion(sDLLVersion)) {
                errMsg = UpdateDatabase(sDLLVersion);
            }

            return errMsg;
        }


        /// <summary>
        /// Runs the shared-database scripts in the order the script manager returns them.
        /// </summary>
        private void UpdateSharedDatabase() {
            List<string> oScripts = ScriptManager.GetSharedDatabaseScripts();
            ExecuteScripts(oScripts, ScriptManager.SharedDataConnectionString, ScriptManager.GetResourceManager());
        }

        private void UpdatePracticeDatabase() {
            List<string> oScripts = ScriptManager.GetPracticeDatabaseScripts();
            ExecuteScripts(oScripts, ScriptManager.PracticeDataConnectionString, ScriptManager.GetResourceManager());
        }

        /// <summary>
        /// Runs the practice cleanup and then the shared one; a failure in the practice step skips
        /// the shared step, and its message is returned.
        /// </summary>
        public string CleanUpDatabase() {
            string sRet = "";

            try {
                CleanUpPracticeDatabase();
                CleanUpSharedDatabase();
            }
            catch (Exception ex) {
                sRet = ex.Message;
            }

            return sRet;
        }

        private void CleanUpSharedDatabase() {
            List<string> oScripts = ScriptManager.GetSharedDatabaseCleanUpScripts();
            ExecuteScripts(oScripts, ScriptManager.SharedDataConnectionString, ScriptManager.GetResourceManager());
        }

        private void CleanUpPracticeDatabase() {
            List<string> oScripts = ScriptManager.GetPracticeDatabaseCleanUpScripts();
            ExecuteScripts(oScripts, ScriptManager.PracticeDataConnectionString, ScriptManager.GetResourceManager());
        }

        /// <summary>
        /// Runs each named script from the resource manager as a text command, in list order, on
        /// one connection that is closed at the end even when a script throws. A failing script
        /// stops the rest and the exception goes to the caller.
        /// </summary>
        private void ExecuteScripts(List<string> scripts, string connString, System.Resources.ResourceManager rm) {
            IDbConnection conn = null;

            try {
                connString = PrepConnectionString(connString);

                DatabaseProvider provider = Initializer.GetDatabaseProvider();
                conn = DataAccessTasks.CreateDbConnection(connString, provider);

                foreach (string sScriptName in scripts) {
                    string sScript = rm.GetString(sScriptName);
                    IDbCommand dbCommand = DataAccessTasks.CreateDbCommand(sScript, conn);
                    NonQueryCommand command = new NonQueryCommand(dbCommand);
                    command.CommandType = CommandType.Text;

                    command.Execute(CommandBehavior.Default);
                }
            }
            finally {
                if (conn != null) {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Shared scripts run before practice scripts, and the version is stored only after both
        /// succeed, so a failed update is attempted again on the next load.
        /// </summary>
        private string UpdateDatabase(string sDBVersion) {
            string sRet = "";

            try {
                UpdateSharedDatabase();
                UpdatePracticeDatabase();
                SetDatabaseVersion(sDBVersion);
            }
            catch (Exception e) {
                HandleException("Error updating the databases.", e);
                sRet = e.Message;
            }

            return sRet;
        }


        /// <summary>
        /// Errors from the version update are swallowed, so UpdateDatabase can still report success
        /// when the version was not stored.
        /// </summary>
        public void SetDatabaseVersion(string sVersion) {
            string sScript = ScriptManager.GetUpdateDatabaseVersionScript(sVersion);
            DataReaderCommand dataReader = GetCommand(sScript, BelriBexDatabaseType.Practice, CommandType.Text);
            try {
                dataReader.Execute();
            }
            catch (Exception) {
                //just ignore error
            }
        }

        /// <summary>
        /// Returns the stored version, or an empty string on any failure, such as a missing version
        /// table; an empty string parses as version 0, so the update runs.
        /// </summary>
        public string GetDatabaseVersion() {
            string sVersion = "";
            string sScript = ScriptManager.GetSelectDatabaseVersionScript();
            DataReaderCommand dataReader = GetCommand(sScript, BelriBexDatabaseType.Practice, CommandType.Text);

            try {
                dataReader.Execute();
                NullableDataReader nullableDataReader = new NullableDataReader(dataReader.DataReader);
                nullableDataReader.Read();
                // Only the first row's Version is read.
                sVersion = nullableDataReader.GetString("Version");

                return sVersion;
            }
            catch (Exception) {
                //Database Version Not Found. It must not be here yet
                return sVersion;
            }

        }

        /// <summary>
        /// The version compared against the database comes from the script manager's product
        /// version.
        /// </summary>
        private string GetDLLVersion() {
            int dllVersion = 0;

            string sVersion = ScriptManager.GetProductVersion();
            return sVersion;
        }

        /// <summary>
        /// Returns the number after the last dot, or 0 for null or empty text. Example: "XJ20Bld.3"
        /// gives 3; text with no dot is parsed whole, and a non-numeric suffix makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private int GetEDIReportsVersion(string sVersion) {
            int iVersion = 0;

            //Assuming the format is like this: XJ20Bld.0 , where 0 is the version
            if (!(sVersion == null || sVersion == string.Empty)) {
                string sTemp = sVersion.Substring(sVersion.LastIndexOf('.') + 1);
                iVersion = Convert.ToInt32(sTemp);
            }

            return iVersion;
        }

        #endregion

        #region Testing

        /// <summary>
        /// Saves the same file contents 5000 times, once per index, each under a distinct name.
        /// </summary>
        private void AddReportTestData() {
            string file = @"C:\TestFiles\XJLoadTest2.txt";
            FileInfo fileinfo = new FileInfo(file);
            string fileContent = "";

            using (StreamReader sr = new StreamReader(file)) {
                fileContent = sr.ReadToEnd();
            }

            for (int i = 0; i < 5000; i++) {
                ReportFile rptFile = CreateReportFile(fileinfo.Name, fileContent, 
                                                      "unprocessed", fileinfo.LastWriteTime);
                // Example: XJLoadTest2.txt becomes XJLoadTest2.txt_0.lrpt up to
                // XJLoadTest2.txt_4999.lrpt.
                rptFile.Name = string.Format("{0}_{1}.lrpt", rptFile.Name, i);
                SaveReportFile(rptFile);
            }
        }
        #endregion
    }
}
