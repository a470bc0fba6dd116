/*
 * Checks and updates what one named component of the host application needs: its required files,
 * its database schema, its system data and the expiry of its serial number. The results are
 * exposed to COM clients. Callers set a component name and call a ValidateSystem overload. That
 * overload reads the shared and practice database version numbers and compares them with the
 * numbers expected for the application ID and version. It runs the full check when they differ or
 * when a database update is requested. The full check runs the file verifier, the schema verifier,
 * the schema update and optionally the data updater, in that order, and each step leaves a flag
 * that ValidSystem combines. Most validation methods catch their exceptions and report them
 * through HandleException, so flags, versions and verifiers kept in fields carry results from one
 * call into the next.
 */
using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using BelriBex.System.Initializers;
using BelriBex.Shared.DataAccess;

namespace BelriBex.System
{
    /// <summary>
    /// ClassInterfaceType.None means COM generates no class interface, so COM clients reach this
    /// object only through the interfaces it implements, such as ISystemManager and
    /// IBelriBexErrorable; the ProgId and Guid are the identity those clients create it by.
    /// </summary>
    [ProgId("BelriBex.System.SystemManager")]
    [Guid("68383795-B09B-48a9-A9D1-DCF1AB9CC338")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SystemManager : BelriBexComBase, ISystemManager, IDisposable, IBelriBexErrorable
    {
        /// <summary>
        /// Last shared database version read by GetCurrentDBVersion; 0 is both the starting value
        /// and what the reader returns when the query fails or finds no row, so a 0 here counts as
        /// a missing version.
        /// </summary>
        private int sharedDBVersion = 0;
        /// <summary>
        /// Last practice database version, written by GetCurrentPracticeDBVersion and
        /// ValidateDatabaseObjects. ValidateSystem(Boolean) declares a local of the same name, so
        /// its version gate works on the local while this field still receives the value the reader
        /// stores.
        /// </summary>
        private int practiceDBVersion = 0;
        private String _systemComponent;
        private String _systemMessage;
        /// <summary>
        /// Holds one error message per method name. HandleException fills it,
        /// RemoveMessageFromSystemMessages empties the entry for a method when that method starts
        /// again, and SetSystemError joins the values into one error.
        /// </summary>
        private Dictionary<String, String> _systemMessages;
        private String _expirationDate;
        /// <summary>
        /// Rebuilt on each ValidateSystemFiles call; only that method reads it.
        /// </summary>
        private SystemFileVerifier _sysFileVerifier;
        /// <summary>
        /// Kept between calls because later steps reuse it: UpdateDatabaseObjects and
        /// UpdateSystemData both work on the verifier built by the last ValidateDatabaseObjects
        /// call.
        /// </summary>
        private SystemDbVerifier _sysDbVerifier;
        /// <summary>
        /// Created fresh on each UpdateSystemData call.
        /// </summary>
        private SystemDataUpdater _sysDataUpdater;
        /// <summary>
        /// Set by ValidateSystemFiles, and by ValidateDatabaseObjects or UpdateDatabaseObjects for
        /// the database flag; both are reset to false by ClearValidationFlags or by a change of
        /// SystemComponent.
        /// </summary>
        private Boolean _validFiles;
        private Boolean _validDB;
        private Boolean _validSerialNumber;
        /// <summary>
        /// Text set by InitializerIsValid when a connection string is empty, and appended to the
        /// error message of every method that fails that check.
        /// </summary>
        private String _initializerError;
        /// <summary>
        /// Holds the one-day SystemValidated entry. It is created only when UseCache is on, and
        /// ValidateSystem(Boolean) reads it only under that same setting, so it is left null
        /// otherwise.
        /// </summary>
        private Caching<bool> bypass;


        /// <summary>
        /// Fills process-wide settings only where they are still empty: the app data path, the log
        /// path and the log version. A second instance therefore keeps what the first one set. Any
        /// exception falls through to the catch block, which applies fixed defaults and turns event
        /// logging off.
        /// </summary>
        public SystemManager()
        {
            try
            {
                if (ApplicationSettings.appSettings().ShowDebugMessages)
                {
                    global::System.Windows.MessageBox.Show("Entering SystemManager constructor.");
                }

                // CommonApplicationData is used only when the setting is empty and the OS returns
                // a non-empty path for that folder; otherwise the setting stays empty.
                if (ApplicationSettings.AllUserAppDataPath.Length == 0)
                {
                    if (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).Length > 0)
                    {
                        ApplicationSettings.AllUserAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    }
                }

                if (BelriBexLogging.LogPath.Length <= 0)
                {
                    BelriBexLogging.LogPath = ApplicationSettings.appSettings().LogFilePath;
                }

                if (BelriBexLogging.CurrentVersion.Length <= 0)
                {
                    BelriBexLogging.CurrentVersion = global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                if (ApplicationSettings.appSettings().UseCache)
                {
                    bypass = new Caching<bool>();
                }

                _systemComponent = string.Empty;
                _systemMessage = string.Empty;
                _expirationDate = string.Empty;
                _validDB = false;
                _validFiles = false;
                // The serial number starts out valid; ValidateSerialNumber checks its expiration
                // date.
                _validSerialNumber = true;
                _systemMessages = new Dictionary<string, string>();
                _initializerError = string.Empty;
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("loading System Manager");
                }
                if (ApplicationSettings.appSettings().ShowDebugMessages)
                {
                    global::System.Windows.MessageBox.Show("Leaving SystemManager constructor.");
                }
            }
            catch (Exception)
            {
                // The defaults are applied directly. The two lines below are logged only while
                // LogEvents is on, before the defaults turn it off.
                BelriBexLogging.LogPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Welnenix\2009\Eligibility\";
                BelriBexLogging.CurrentVersion = global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                ApplicationSettings.appSettings().CoreProduct = "Welnenix";
                ApplicationSettings.appSettings().Version = "2009";
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("ERROR loading config file, using defaults!");
                    BelriBexLogging.WriteEventLogFile("Starting Eligibility, log file location: " + BelriBexLogging.LogPath);
                }
                ApplicationSettings.appSettings().LogEvents = false;

            }
        }

        #region Public Properties
        /// <summary>
        /// Stored as text and parsed only when ValidateSerialNumber runs; setting it does not
        /// change IsSerialNumberValid by itself.
        /// </summary>
        public String ExpirationDate
        {
            get
            {
                return _expirationDate;
            }

            set
            {
                _expirationDate = value;
            }
        }
        public String SystemComponent
        {
            get
            {
                return _systemComponent;
            }
            set
            {

                // A different component invalidates earlier results: database and file flags drop
                // to false. The serial flag belongs to the application, not the component, and is
                // kept.
                if (!this._systemComponent.Equals(value))
                {
                    this._validDB = false;
                    this._validFiles = false;
                }
                _systemComponent = value;

            }

        }

        /// <summary>
        /// Parses the component name into the enum on every read. This Enum.Parse overload is
        /// case-sensitive and throws for any name that is not a member. The shown callers only
        /// reach it after ValidSystemComponentName and inside a try block.
        /// </summary>
        public SystemComponentType SystemComponentType
        {
            get { return (SystemComponentType)Enum.Parse(typeof(SystemComponentType), _systemComponent); }
        }

        /// <summary>
        /// Builds the label used in error and log text: application ID, application version, a
        /// dash, then the component. An empty component with ID WELNENIX and version 2011 gives
        /// "WELNENIX 2011 - ", which is what the no-component error messages then show.
        /// </summary>
        public String ApplicationComponentToPerformSystemOperationFor
        {
            get { return String.Format("{0} {1} - {2}", BelriBexInitializer.GetInitializer().ApplicationID, BelriBexInitializer.GetInitializer().ApplicationVersion, _systemComponent); }
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Clears the managed string and dictionary references only when disposing is true, then
        /// passes the call to the base class. _isDisposed is set even when the body was skipped, so
        /// repeated calls do nothing, including the finalizer's later Dispose(false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this._isDisposed)
            {
                if (disposing)
                {
                    // Set Managed Objects to null
                    _systemComponent = null;
                    _systemMessage = null;
                    _expirationDate = null;
                    _systemMessages = null;
                }
                // Ensure that the base classes Dispose method gets called
                base.Dispose(disposing);
            }
            _isDisposed = true;
        }

        /// <summary>
        /// Runs only Dispose(false), so the managed fields above are left for the garbage
        /// collector.
        /// </summary>
        ~SystemManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Resets to the constructor's starting state: database and files unverified, serial number
        /// valid. The cached SystemValidated entry and ExpirationDate are not touched, so a cached
        /// pass can still stand in for the next triggered ValidateSystem(Boolean) run.
        /// </summary>
        public void ClearValidationFlags()
        {
            this._validDB = false;
            this._validFiles = false;
            this._validSerialNumber = true;
        }

        /// <summary>
        /// Always takes the update path. After the initializer and component checks it calls
        /// ValidateSystem(true), which skips the version gate and runs DoValidation including the
        /// data update. Failures are reported through HandleException and the method returns false.
        /// </summary>
        public Boolean ValidateSystem()
        {
            MethodName = "ValidateSystem";
            Boolean valid = false;
            try
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Validating System.");
                    BelriBexLogging.WriteEventLogFile("SystemComponent: " + this._systemComponent);
                }
                if (InitializerIsValid())
                {
                    if (ValidSystemComponentName)
                    {
                        valid = ValidateSystem(true);
                    }
                    else
                    {
                        HandleException("No system component has been set. Ensure that you are providing a SystemComponent when verifying the system. You supplied the following information: " + ApplicationComponentToPerformSystemOperationFor);
                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }

            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the BelriBex Framework system objects.", e);
            }
            return valid;
        }

        /// <summary>
        /// Decides whether a full validation is needed, then runs it. With updateDatabase false,
        /// the shared version is compared with the number expected for the application ID and
        /// version. Only when that matches is the practice version compared with the same number.
        /// Any mismatch, or an unknown application ID, sets runValidation. The result is true only
        /// when DoValidation ran and passed, or the cache already held a pass. When both versions
        /// match, nothing runs and false comes back.
        /// </summary>
        public Boolean ValidateSystem(Boolean updateDatabase)
        {
            if (ApplicationSettings.appSettings().ShowDebugMessages)
            {
                global::System.Windows.MessageBox.Show($"Entering ValidateSystem; Update Database: {updateDatabase}");
            }
            // The shared version is read before every run.
            sharedDBVersion = GetCurrentDBVersion();
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile($"Current DB Version: {sharedDBVersion}");
                BelriBexLogging.WriteEventLogFile("Core Product: " + BelriBexInitializer.GetInitializer().ApplicationID.ToUpper());
                BelriBexLogging.WriteEventLogFile("Version: " + BelriBexInitializer.GetInitializer().ApplicationVersion);
            }
            // This local shadows the practiceDBVersion field; the gate below reads the local,
            // while GetCurrentPracticeDBVersion also stores the value in the field.
            int practiceDBVersion = 0;

            Boolean runValidation = false;

            if (updateDatabase)
            {
                runValidation = true;
            }
            else
            {
                // ApplicationID is upper-cased, so its case is ignored, but ApplicationVersion is
                // compared exactly. For example, WELNENIX with version 2009 expects shared version
                // 4: a stored 4 passes this gate, while a stored 5 or a failed read (0) forces
                // validation. Versions not listed fall to the else branches, which expect 7 for
                // Welnenix and 18 for Quadero.
                switch (BelriBexInitializer.GetInitializer().ApplicationID.ToUpper())
                {
                    case "WELNENIX":
                        if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2008")
                        {
                            if (sharedDBVersion != 5)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2009")
                        {
                            if (sharedDBVersion != 4)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2010")
                        {
                            if (sharedDBVersion != 5)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2011")
                        {
                            if (sharedDBVersion != 6)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2013")
                        {
                            if (sharedDBVersion != 7)
                            {
                                runValidation = true;
                            }
                        }
                        else
                        {
                            if (sharedDBVersion != 7)
                                runValidation = true;
                        }
                        break;
                    case "QUADERO":
                        if (BelriBexInitializer.GetInitializer().ApplicationVersion == "14")
                        {
                            if (sharedDBVersion != 5)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "15")
                        {
                            if (sharedDBVersion != 15)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "16" || BelriBexInitializer.GetInitializer().ApplicationVersion.ToUpper() == "V16")
                        {
                            if (sharedDBVersion != 16)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "17" || BelriBexInitializer.GetInitializer().ApplicationVersion.ToUpper() == "V17")
                        {
                            if (sharedDBVersion != 17)
                            {
                                runValidation = true;
                            }
                        }
                        else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "18" || BelriBexInitializer.GetInitializer().ApplicationVersion.ToUpper() == "V18")
                        {
                            if (sharedDBVersion != 18)
                            {
                                runValidation = true;
                            }
                        }
                        else
                        {
                            if (sharedDBVersion != 18)
                                runValidation = true;
                        }
                        break;
                    default:
                        runValidation = true;
                        break;
                }

                // The practice version is read only after the shared version matched, and it must
                // equal the same expected number; for example, Quadero 15 needs both versions to
                // be 15 for the run to be skipped.
                if (!runValidation)
                {
                    practiceDBVersion = GetCurrentPracticeDBVersion();
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile($"Current Practice DB Version retrieved from database: {practiceDBVersion}");
                    }
                    switch (BelriBexInitializer.GetInitializer().ApplicationID.ToUpper())
                    {
                        case "WELNENIX":

                            if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2008")
                            {
                                if (practiceDBVersion != 5)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2009")
                            {
                                if (practiceDBVersion != 4)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2010")
                            {
                                if (ApplicationSettings.appSettings().LogEvents)
                                {
                                    BelriBexLogging.WriteEventLogFile("Testing Current DB Version for Welnenix 2010");
                                }
                                if (practiceDBVersion != 5)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2011")
                            {
                                if (ApplicationSettings.appSettings().LogEvents)
                                {
                                    BelriBexLogging.WriteEventLogFile("Testing Current DB Version for Welnenix 2011");
                                }
                                if (practiceDBVersion != 6)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "2013")
                            {
                                if (ApplicationSettings.appSettings().LogEvents)
                                {
                                    BelriBexLogging.WriteEventLogFile("Testing Current DB Version for Welnenix 2013");
                                }
                                if (practiceDBVersion != 7)
                                {
                                    runValidation = true;
                                }
                            }
                            else
                            {
                                if (practiceDBVersion != 7)
                                    runValidation = true;
                            }
                            break;
                        case "QUADERO":
                            if (BelriBexInitializer.GetInitializer().ApplicationVersion == "14")
                            {
                                if (practiceDBVersion != 5)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "15")
                            {
                                if (practiceDBVersion != 15)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "16" || BelriBexInitializer.GetInitializer().ApplicationVersion.ToUpper().Trim() == "V16")
                            {
                                if (practiceDBVersion != 16)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "17" || BelriBexInitializer.GetInitializer().ApplicationVersion.ToUpper().Trim() == "V17")
                            {
                                if (practiceDBVersion != 17)
                                {
                                    runValidation = true;
                                }
                            }
                            else if (BelriBexInitializer.GetInitializer().ApplicationVersion == "18" || BelriBexInitializer.GetInitializer().ApplicationVersion.ToUpper().Trim() == "V18")
                            {
                                if (practiceDBVersion != 18)
                                {
                                    runValidation = true;
                                }
                            }
                            else
                            {
                                if (practiceDBVersion != 18)
                                    runValidation = true;
                            }
                            break;
                        default:
                            runValidation = true;
                            break;
                    }
                }
            }
            // db stays false unless DoValidation runs and returns true or the cache reports an
            // earlier pass.
            Boolean db = false;
            if (runValidation)
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Running scripts");
                }
                MethodName = "ValidateSystem";
                if (ApplicationSettings.appSettings().UseCache)
                {
                    // A successful validation is kept in the cache for one day; while the cache
                    // holds this key, validation is skipped and this method returns true.
                    if (!bypass.Contains("SystemValidated"))
                    {
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("doing validation and setting cache on");
                        }
                        db = DoValidation(updateDatabase);
                        if (db)
                        {
                            bypass.AddToCacheExpireInDays("SystemValidated", true, 1);
                        }
                    }
                    else
                    {
                        db = true;
                    }
                }
                else
                {
                    // Without the cache, every run that passes the gate calls DoValidation again.
                    db = DoValidation(updateDatabase);
                }
            }
            else
            {
                // The gate found matching versions, so only this log line is written and db keeps
                // its false value.
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Finished Validating System.");
                }
            }
            if (ApplicationSettings.appSettings().ShowDebugMessages)
            {
                global::System.Windows.MessageBox.Show($"Leaving ValidateSystem; Update Database: {updateDatabase}");
            }
            return db;
        }

        /// <summary>
        /// Runs the checks in a fixed order: files, schema verification, schema update, and the
        /// system data update when updateDatabase is true. UpdateDatabaseObjects works on the
        /// _sysDbVerifier built by ValidateDatabaseObjects, so verification has to come first. The
        /// result is ValidSystem, which combines the flags those steps left. Exceptions are logged
        /// and give false.
        /// </summary>
        private Boolean DoValidation(Boolean updateDatabase)
        {
            try
            {
                if (InitializerIsValid())
                {
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile($"Validating System with updateDatabase option; Update: {updateDatabase}");
                        BelriBexLogging.WriteEventLogFile("SystemComponent: " + this._systemComponent);
                    }
                    if (ValidSystemComponentName)
                    {
                        // The file check's result is not tested here; it is kept in _validFiles
                        // and affects the outcome only through ValidSystem.
                        ValidateSystemFiles();
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("System Files Validated.");
                        }

                        ValidateDatabaseObjects();
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Database Objects validated.");
                        }

                        // The update sets _validDB to true whenever UpdateDbSchema returns without
                        // throwing, so a schema that failed verification counts as valid once the
                        // update goes through.
                        UpdateDatabaseObjects();
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Database Objects Updated. ");
                        }

                        if (updateDatabase)
                        {
                            // With updateDatabase false, DoValidation verifies and updates the
                            // schema but leaves system data as it is.
                            UpdateSystemData();
                            if (ApplicationSettings.appSettings().LogEvents)
                            {
                                BelriBexLogging.WriteEventLogFile("System data updated. Checked for updates on METRO.");
                            }
                        }

                        // Example: the files are valid, the update succeeded and no expiration
                        // date is set, so all three flags are true and this returns true. One
                        // missing file leaves _validFiles false and the result false.
                        return ValidSystem;
                    }
                    else
                    {
                        HandleException("No system component has been set. Ensure that you are providing a SystemComponent when verifying the system. You supplied the following information: " + ApplicationComponentToPerformSystemOperationFor);
                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }
            }
            catch (Exception ex)
            {
                HandleException("Error occurred while validating the BelriBex Framework system objects.", ex);
            }
            finally
            {

            }
            return false;
        }

        /// <summary>
        /// Builds a new schema verifier for the current component and tells it both stored database
        /// versions and whether each exists. It then loads the expected schema and verifies it, and
        /// the result goes to _validDB. The current error and this method's stored message are
        /// cleared first, so a repeat call starts without the previous failure.
        /// </summary>
        public Boolean ValidateDatabaseObjects()
        {
            MethodName = "ValidateDatabaseObjects";
            Boolean valid = false;
            try
            {
                if (InitializerIsValid())
                {
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Validating Database Objects.");
                    }
                    ClearError();
                    RemoveMessageFromSystemMessages(MethodName);
                    if (ValidSystemComponentName)
                    {
                        _sysDbVerifier = new SystemDbVerifier(this.SystemComponentType);
                        // Read here, as the practice version is below, so a direct call gets the
                        // shared database's version too.
                        sharedDBVersion = GetCurrentDBVersion();
                        _sysDbVerifier.CurrentDBVersion = sharedDBVersion;
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Shared db version: " + sharedDBVersion);
                        }
                        // A version above 0 counts as present. 0 is what the reader returns for a
                        // missing row or a failed query, so the verifier treats a failed read the
                        // same as a missing version.
                        if (sharedDBVersion > 0)
                        {
                            _sysDbVerifier._dbVersionExists = true;
                        }
                        else
                        {
                            _sysDbVerifier._dbVersionExists = false;
                        }
                        practiceDBVersion = GetCurrentPracticeDBVersion();
                        _sysDbVerifier.CurrentPracticeDBVersion = practiceDBVersion;
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Practice Db version retrieved from database: " + practiceDBVersion);
                        }
                        if (practiceDBVersion > 0)
                        {
                            _sysDbVerifier.PracticeDBVersionExists = true;
                        }
                        else
                        {
                            _sysDbVerifier.PracticeDBVersionExists = false;
                        }
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Loading DB Schema");
                        }

                        // The schema is loaded before verification, and the verification result
                        // alone sets _validDB.
                        _sysDbVerifier.LoadDbSchema();

                        _validDB = _sysDbVerifier.VerifyDatabaseSchema();
                        valid = _validDB;

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Database Schema verified: " + valid);
                        }
                        // A failed verification does not go through HandleException; its summary
                        // is written to the event log, and this write happens regardless of the
                        // LogEvents setting.
                        if (!valid)
                        {
                            if (_sysDbVerifier.VerificationSummaryMessage.Length > 0)
                            {
                                BelriBexLogging.WriteEventLogFile("The following tasks were done to Database Schema for " + ApplicationComponentToPerformSystemOperationFor + " during verification... " + _sysDbVerifier.VerificationSummaryMessage);
                            }
                        }

                    }
                    else
                    {
                        HandleException("No system component has been set. Ensure that you are providing a SystemComponent when verifying the system. You supplied the following information: " + ApplicationComponentToPerformSystemOperationFor);
                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }
            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the BelriBex Framework Database objects.", e);
            }
            finally
            {
                // CloseVerifier runs on every exit, including exceptions. The verifier object
                // stays in the field for UpdateDatabaseObjects and UpdateSystemData to use.
                if (_sysDbVerifier != null)
                {
                    _sysDbVerifier.CloseVerifier();
                }
            }
            return valid;
        }

        /// <summary>
        /// Creates a new file verifier from the application ID, version and component, loads the
        /// required-file list and checks it. A failed check goes to HandleException with the
        /// verifier's summary and error text while MethodName is ValidateSystemFiles.
        /// </summary>
        public Boolean ValidateSystemFiles()
        {
            MethodName = "ValidateSystemFiles";
            Boolean valid = false;
            String mess = String.Empty;
            try
            {
                if (InitializerIsValid())
                {
                    ClearError();
                    RemoveMessageFromSystemMessages(MethodName);
                    if (ValidSystemComponentName)
                    {
                        _sysFileVerifier = new SystemFileVerifier(BelriBexInitializer.GetInitializer().ApplicationID, BelriBexInitializer.GetInitializer().ApplicationVersion, this.SystemComponentType);
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Validating system files. ");
                        }

                        _sysFileVerifier.LoadRequiredFileList();

                        _validFiles = _sysFileVerifier.VerifyRequiredFiles();
                        valid = _validFiles;
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("System files validated. Valid: " + valid);
                        }
                        if (!valid)
                        {
                            HandleException("Error occurred while verifying system files for " + ApplicationComponentToPerformSystemOperationFor + " " + _sysFileVerifier.VerificationSummaryMessage, _sysFileVerifier.VerificationErrorMessage);
                        }
                    }
                    else
                    {
                        HandleException("No system component has been set. Ensure that you are providing a SystemComponent when verifying the system. You supplied the following information: " + ApplicationComponentToPerformSystemOperationFor);
                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }
            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the BelriBex Framework System Files.", e);
            }

            return valid;
        }

        /// <summary>
        /// The serial number is valid through its expiration date: a date before today, or one that
        /// can't be read, sets the flag to false. Without an expiration date the flag is true.
        /// </summary>
        public Boolean ValidateSerialNumber()
        {
            MethodName = "ValidateSerialNumber";
            Boolean valid = false;
            String strMess = String.Empty;
            try
            {
                if (InitializerIsValid())
                {
                    ClearError();
                    RemoveMessageFromSystemMessages(MethodName);
                    if (!_expirationDate.Equals(String.Empty))
                    {
                        DateTime expires;
                        // Only the date parts are compared, so an expiry of today still passes and
                        // fails from the next day on. DateTime.TryParse uses the current culture's
                        // date formats.
                        _validSerialNumber = DateTime.TryParse(_expirationDate, out expires) && expires.Date >= DateTime.Today;
                        valid = _validSerialNumber;
                    }
                    else
                    {
                        _validSerialNumber = true;
                        valid = _validSerialNumber;
                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }


            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the Application's Serial Number.", e);
            }

            return valid;
        }

        /// <summary>
        /// Stores the date in ExpirationDate before checking, so later calls to the parameterless
        /// overload keep using it.
        /// </summary>
        public Boolean ValidateSerialNumber(String expirationDate)
        {
            MethodName = "ValidateSerialNumber";
            Boolean valid = false;
            String strMess = String.Empty;
            try
            {
                if (InitializerIsValid())
                {
                    ExpirationDate = expirationDate;
                    valid = ValidateSerialNumber();
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }


            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the Application's Serial Number.", e);
            }

            return valid;
        }

        /// <summary>
        /// Applies schema updates through _sysDbVerifier. If the database is not marked valid and
        /// no verifier exists yet, ValidateDatabaseObjects runs first to build one. The
        /// ValidateDatabaseObjects message is then removed, so that earlier result no longer
        /// appears among the messages. _validDB becomes true only if UpdateDbSchema returns without
        /// throwing.
        /// </summary>
        public void UpdateDatabaseObjects()
        {
            MethodName = "UpdateDatabaseObjects";
            try
            {
                if (InitializerIsValid())
                {
                    if (ValidSystemComponentName)
                    {

                        if (!_validDB && _sysDbVerifier == null)
                        {
                            ValidateDatabaseObjects();
                        }

                        ClearError();
                        RemoveMessageFromSystemMessages("ValidateDatabaseObjects");

                        _sysDbVerifier.UpdateDbSchema();

                        _validDB = true;
                    }
                    else
                    {
                        HandleException("No system component has been set. Ensure that you are providing a SystemComponent when verifying the system. You supplied the following information: " + ApplicationComponentToPerformSystemOperationFor);
                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }
            }
            catch (Exception e)
            {
                HandleException("Error occurred while updating the BelriBex Framework Database objects.", e);
            }
            finally
            {
                // The verifier is closed after the update whether or not it threw.
                if (_sysDbVerifier != null)
                {
                    _sysDbVerifier.CloseVerifier();
                }
            }
        }

        /// <summary>
        /// Sets the component through the property, so a new name clears the database and file
        /// flags. It then takes the parameterless path, which always runs with the update.
        /// </summary>
        public Boolean ValidateSystem(String systemComponent)
        {
            MethodName = "ValidateSystem";
            Boolean valid = false;
            try
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Validating system with component: " + systemComponent);
                }
                if (InitializerIsValid())
                {
                    SystemComponent = systemComponent;
                    valid = ValidateSystem();

                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }


            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the BelriBex Framework system objects.", e);
            }
            return valid;
        }

        /// <summary>
        /// Same as ValidateSystem(String), but the caller chooses updateDatabase; with false,
        /// validation runs only when a stored version differs from the expected one.
        /// </summary>
        public Boolean ValidateSystem(String systemComponent, Boolean updateDatabase)
        {
            MethodName = "ValidateSystem";
            Boolean valid = false;
            try
            {
                // Set through the property, so a different component resets the database and file
                // flags before the run.
                SystemComponent = systemComponent;
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Validating system with Component: " + systemComponent + " and update: " + updateDatabase);
                    BelriBexLogging.WriteEventLogFile("SystemComponent: " + this._systemComponent);
                }

                if (InitializerIsValid())
                {
                    SystemComponent = systemComponent;
                    valid = ValidateSystem(updateDatabase);

                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }


            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the BelriBex Framework system objects.", e);
            }

            return valid;
        }


        /// <summary>
        /// Sets SystemComponent through the property, then calls the parameterless method, which
        /// repeats the initializer check and records its own errors.
        /// </summary>
        public Boolean ValidateDatabaseObjects(String systemComponent)
        {
            MethodName = "ValidateDatabaseObjects";
            Boolean valid = false;
            try
            {
                if (InitializerIsValid())
                {
                    SystemComponent = systemComponent;
                    valid = ValidateDatabaseObjects();
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }
            }
            catch (Exception e)
            {
                HandleException("Error occurred while validating the BelriBex Framework Database objects.", e);
            }
            return valid;
        }

        /// <summary>
        /// Wrapper in the same style: the component is set first, so a new name clears the file and
        /// database flags before the check.
        /// </summary>
        public Boolean ValidateSystemFiles(String systemComponent)
        {
            MethodName = "ValidateSystemFiles";
            Boolean valid = false;
            try
            {
                if (InitializerIsValid())
                {
                    SystemComponent = systemComponent;
                    valid = ValidateSystemFiles();

                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }


            }
            catch (Exception e)
            {
                HandleException("Error occurred while verifying system files for " + ApplicationComponentToPerformSystemOperationFor, e);
            }

            return valid;
        }

        /// <summary>
        /// Wrapper: sets the component, then applies the schema update through the parameterless
        /// overload.
        /// </summary>
        public void UpdateDatabaseObjects(String systemComponent)
        {

            MethodName = "UpdateDatabaseObjects";
            try
            {
                if (InitializerIsValid())
                {
                    SystemComponent = systemComponent;
                    UpdateDatabaseObjects();

                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }

            }
            catch (Exception e)
            {
                HandleException("Error occurred while updating the BelriBex Framework Database objects.", e);
            }

        }

        /// <summary>
        /// Makes sure a schema verifier exists, then loads and applies the data updates for the
        /// component and the database version the verifier reports. When no verifier exists yet,
        /// the schema is verified first, and it is updated only if that verification fails.
        /// </summary>
        public void UpdateSystemData()
        {
            MethodName = "UpdateSystemData";
            String strMess = String.Empty;
            try
            {
                if (InitializerIsValid())
                {
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Updating System Data Initializer is Valid.");
                    }

                    if (ValidSystemComponentName)
                    {
                        if (_sysDbVerifier == null)
                        {
                            if (!ValidateDatabaseObjects())
                            {
                                UpdateDatabaseObjects();
                            }
                        }

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Updating System Data from METRO.");
                        }
                        // The updater is built for the database version reported by the last
                        // verifier, so this step depends on ValidateDatabaseObjects having run in
                        // this instance.
                        _sysDataUpdater = new SystemDataUpdater(this.SystemComponentType, _sysDbVerifier.DatabaseVersion);
                        _sysDataUpdater.LoadUpdateDataList();
                        _sysDataUpdater.UpdateSystemData();
                    }
                    else
                    {
                        HandleException("No system component has been set. Ensure that you are providing a SystemComponent when updating the system data. You supplied the following information: " + ApplicationComponentToPerformSystemOperationFor);

                    }
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }

            }
            catch (Exception e)
            {
                // The error text names the current component, and the exception details are logged
                // with it.
                HandleException(String.Format("Error occurred while updating data for the {0} component.", _systemComponent), e);
            }

        }

        /// <summary>
        /// Wrapper: sets the component through the property, then runs the data update for it.
        /// </summary>
        public void UpdateSystemData(String systemComponent)
        {

            MethodName = "UpdateSystemData";
            try
            {
                if (InitializerIsValid())
                {
                    SystemComponent = systemComponent;
                    UpdateSystemData();
                }
                else
                {
                    HandleException("Unable to validate the system due to an invalid initializer. The initializer had the following error(s): " + _initializerError);
                }

            }
            catch (Exception e)
            {
                HandleException(String.Format("Error occurred while updating System Data for the {0} component.", systemComponent), e);
            }

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// These properties only report flags left by the last checks; none of them runs a check.
        /// </summary>
        public Boolean IsSystemValid
        {
            get { return ValidSystem; }
        }

        public Boolean IsDatabaseValid
        {
            get { return _validDB; }
        }

        public Boolean IsSystemFilesValid
        {
            get { return this._validFiles; }
        }

        public Boolean IsSerialNumberValid
        {
            get { return this._validSerialNumber; }
        }

        /// <summary>
        /// Hidden from COM. Creates a data access object from the current initializer and clears
        /// pooled connections for the practice connection string, then for the shared one. If
        /// either string is empty, nothing is cleared and only a log line is written.
        /// </summary>
        [ComVisible(false)]
        public void ClearConnectionPool()
        {
            MethodName = "ClearConnectionPool";
            String connectionStr = String.Empty;
            try
            {
                if (InitializerIsValid())
                {
                    SystemInitializerFactory factory = new SystemInitializerFactory();
                    SystemDataAccess da = new SystemDataAccess(factory.CreateDataAccessInitializer(BelriBexInitializer.GetInitializer()));
                    connectionStr = da.DataAccessInitializer.PracticeDBConnectionString;
                    da.ClearConnectionPool(connectionStr);
                    connectionStr = da.DataAccessInitializer.SharedDBConnectionString;
                    da.ClearConnectionPool(connectionStr);
                }
                else
                {
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Clearing connection pool, but connection strings are already null.");
                    }
                }
            }
            catch (Exception e)
            {
                HandleException("Error occurred while clearing the connection from the connection pool.", e);
            }
        }
        #endregion

        #region Protected Properties
        /// <summary>
        /// True only when the database, files and serial number are all valid. The serial flag
        /// defaults to true until ValidateSerialNumber finds the serial number expired.
        /// </summary>
        protected Boolean ValidSystem
        {
            get
            {
                Boolean valid;
                if (_validDB && _validFiles && _validSerialNumber)
                {
                    valid = true;
                }
                else
                {
                    valid = false;
                }
                return valid;
            }
        }

        /// <summary>
        /// True for any non-empty name, even one that Enum.Parse later rejects in
        /// SystemComponentType.
        /// </summary>
        protected Boolean ValidSystemComponentName
        {
            get
            {
                Boolean valid = false;
                if (!SystemComponent.Equals(String.Empty))
                {
                    valid = true;
                }
                else
                {
                    valid = false;
                }
                return valid;
            }

        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Builds the full error text: the message, a Details line, the detail text, then the
        /// exception and its inner exception, each after " - ". The full text goes to the error log
        /// under module SystemManager. Only the short message is stored in _systemMessages under
        /// the current method name, replacing any earlier message for that name.
        /// </summary>
        protected override void HandleException(String errorMessage, String detailedErrorMessage, Exception ex)
        {
            String strMess = errorMessage + Environment.NewLine + "Details: " + Environment.NewLine + detailedErrorMessage;
            if (ex != null)
            {
                strMess += " - " + ex.ToString();
                if (ex.InnerException != null)
                {
                    strMess += " - " + ex.InnerException.ToString();
                }
            }
            BelriBexLogging.Module = "SystemManager";
            BelriBexLogging.WriteErrorLogFile(strMess);
            if (_systemMessages.ContainsKey(_methodName))
            {
                _systemMessages[_methodName] = errorMessage;
            }
            else
            {
                _systemMessages.Add(_methodName, errorMessage);
            }
        }

        /// <summary>
        /// Does nothing when no message is stored for that name.
        /// </summary>
        private void RemoveMessageFromSystemMessages(String methodName)
        {
            if (_systemMessages.ContainsKey(methodName))
            {
                _systemMessages.Remove(methodName);
            }
        }

        /// <summary>
        /// Clears the current error and, if any messages are stored, joins them one per line into a
        /// new BelriBexError for this module. With no messages, the error stays as ClearError left
        /// it.
        /// </summary>
        private void SetSystemError()
        {
            ClearError();
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<String, String> pair in _systemMessages)
            {
                sb.Append(pair.Value + "\n");
            }
            if (sb.Length > 0)
            {
                _belriBexError = new BelriBexError(sb.ToString(), String.Empty, _moduleName, null);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Both connection strings must be non-empty. The single &amp; evaluates both Length reads
        /// even when the first is 0. On failure, the reason is stored in _initializerError for the
        /// caller's message.
        /// </summary>
        private Boolean InitializerIsValid()
        {
            if (BelriBexInitializer.GetInitializer().PracticeDBConnectionString.Length > 0 & BelriBexInitializer.GetInitializer().SharedDBConnectionString.Length > 0)
            {
                return true;
            }
            else
            {
                _initializerError = "Practice or Shared Connection strings are not set.";
                return false;
            }
        }
        #endregion

        #region Interface Properties

        /// <summary>
        /// The DispId values give COM late-bound callers fixed dispatch IDs for Error, ClearError
        /// and HasError.
        /// </summary>
        [DispId(1)]
        BelriBexError IBelriBexErrorable.Error
        {
            get { return _belriBexError; }
        }
        #endregion

        #region Interface Methods
        [DispId(2)]
        void IBelriBexErrorable.ClearError()
        {
            _belriBexError = null;
        }

        [DispId(3)]
        Boolean IBelriBexErrorable.HasError
        {
            get
            {
                if (_belriBexError != null)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Reads the framework version of the shared database from BelriBexConfigurations. The
        /// value must be an integer string. A null result, a non-numeric value or any database
        /// error all return 0, and the field is updated only when a value was parsed.
        /// </summary>
        private int GetCurrentDBVersion()
        {
            String sql = String.Empty;
            try
            {
                sql = String.Format("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'BelriBexFrameworkDB';");
                IDbConnection con = DataAccessTasks.CreateDbConnection(BelriBexInitializer.GetInitializer().SharedDBConnectionString, BelriBexInitializer.GetInitializer().GetDatabaseProvider());
                IDbCommand comm = DataAccessTasks.CreateDbCommand(sql, con);
                ScalarCommand sc = new ScalarCommand(comm);
                sc.Execute();
                if (sc.Scalar != null)
                {
                    sharedDBVersion = Int32.Parse(sc.Scalar.ToString());
                    return sharedDBVersion;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The table name depends on the provider. For Btrieve, the connection comes from
        /// QuaderoLogin.FindADSSYSConn instead of the initializer. Every failure path returns 0.
        /// </summary>
        private int GetCurrentPracticeDBVersion()
        {
            String sql = String.Empty;
            try
            {
                String daTables = String.Empty;
                switch (BelriBexInitializer.GetInitializer().GetDatabaseProvider())
                {
                    case DatabaseProvider.SqlServer:
                        break;
                    case DatabaseProvider.ADS:
                        daTables = "[Practice Setting]";
                        break;
                    case DatabaseProvider.Btrieve:
                        daTables = "MWPRS";
                        break;

                }
                // Example: with ADS the query reads SELECT Value FROM [Practice Setting] WHERE
                // [Setting ID] = 85; and the scalar it returns is parsed as the version.
                sql = String.Format("SELECT Value FROM {0} WHERE [Setting ID] = 85;", daTables);
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Checking pratice db version with: " + sql);
                }
                String connectionString = BelriBexInitializer.GetInitializer().PracticeDBConnectionString;
                if (BelriBexInitializer.GetInitializer().GetDatabaseProvider() == DatabaseProvider.Btrieve)
                {
                    connectionString = QuaderoLogin.FindADSSYSConn();
                }
                // An empty connection string ends the lookup with 0 and an error-log line instead
                // of a query.
                if (connectionString.Length > 0)
                {
                    IDbConnection con = DataAccessTasks.CreateDbConnection(connectionString, BelriBexInitializer.GetInitializer().GetDatabaseProvider());
                    IDbCommand comm = DataAccessTasks.CreateDbCommand(sql, con);
                    ScalarCommand sc = new ScalarCommand(comm);
                    sc.Execute();
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("executed: " + sql);
                    }
                    if (sc.Scalar != null)
                    {
                        practiceDBVersion = int.Parse(sc.Scalar.ToString());
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("returning: " + practiceDBVersion);
                        }
                        return practiceDBVersion;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Failed finding ADSSYS string for practice conn.");
                    return 0; // fail silently.
                }
            }
            catch (Exception e)
            {
                // Errors such as a missing table or a non-numeric value are written to the event
                // log regardless of LogEvents, and 0 is returned as for a missing version.
                BelriBexLogging.WriteEventLogFile("Problem getting practic DB version with query: " + sql + Environment.NewLine + " The tables probably don't exist yet. Error: " + e.Message + e.StackTrace);
                return 0;
            }
        }


        /// <summary>
        /// Clears both connection pools, then disposes this instance, which sets the component name
        /// and the message dictionary to null. Returns false only when an exception escapes those
        /// steps, after writing it to the error log.
        /// </summary>
        public bool CleanUpYourJunk()
        {
            try
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Cleaning up Junk In SystemManager.");
                }
                ClearConnectionPool();
                Dispose(true);

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Instance was not null, now it is.");
                }
                return true;
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: Failure Cleaning up after ourselves. Connections may still be open. " + e.Message + e.StackTrace);
                return false;
            }

        }
    }
}
