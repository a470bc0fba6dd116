/*
 * Keeps one shared settings object per process, which SetPath must create before Settings() will
 * return it. SetPath builds a product folder under the all-users application data root, creates a
 * new instance, and fills it from OUClient.config in that folder through LoadAppSettings. Each
 * property setter sets a shared dirty flag only when the new value differs from the old one.
 * SaveAppSettings serializes the whole instance back to the same file only while that flag is set,
 * and then clears it. Loading can also set the flag, when it fills in an empty DefaultDirectory.
 */
using System;
using System.IO;
using System.Windows;
using System.Security;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Globalization;
using Common.Enums;

namespace Common
{
    /// <summary>
    /// XmlSerializer writes the public read-write properties, so ErrorMessage and
    /// AllUserAppDataPath go into the file too, but LoadAppSettings does not copy those two back.
    /// </summary>
    public class ApplicationSettings
    {
        #region fields

        /// <summary>
        /// Dirty flag shared by the setters. It is private with no property, so XmlSerializer never
        /// writes it. SaveAppSettings resets it only after a write that did not throw.
        /// </summary>
        bool _appSettingsChanged = false;
        string _errorMessage = string.Empty;

        bool _updateAutomatically = false;
        bool _notifyOfUpdatesOnly = true;
        bool _turnOffUpdates = false;
        bool _checkEveryTimeAppRuns = false;
        bool _checkEveryX = true;
        /// <summary>
        /// A new instance starts with this count paired with the WEEKS unit in _checkFrequency. A
        /// file that exists replaces both on load.
        /// </summary>
        decimal _checkNumber = 2;
        string _checkFrequency = ECheckWhen.WEEKS;
        DateTime _lastUpdated = DateTime.MinValue;

        bool _logErrors = true;
        bool _logUpdates = false;
        bool _logEvents = false;
        bool _logAllProductsOnNextUpdate = false;
        string _logFormat = ELogFileFormat.TEXT;

        string _coreProduct = string.Empty;
        string _defaultDirectory = string.Empty;
        string _logFilePath = string.Empty;

        /// <summary>
        /// Default only. LoadAppSettings overwrites it with the file's value whenever
        /// OUClient.config exists.
        /// </summary>
        string _dictionaryWebService = "http://www.updates-service.example/Enrollment/url/urlservice.asmx";
        /// <summary>
        /// Default of 15, replaced by the file's WebServiceTimeOut on load.
        /// </summary>
        int _webServiceTimeout = 15;

        /// <summary>
        /// Null until SetPath assigns it. Each SetPath call replaces it with a new object, so
        /// references taken earlier from Settings() keep pointing at the old one.
        /// </summary>
        static ApplicationSettings Instance;

        /// <summary>
        /// Defaults only. LoadAppSettings first takes the file's values and then overwrites
        /// whichever one matches the core product with the app-config value.
        /// </summary>
        string quaderoVersion = "14";
        string welnenixVersion = "2008";

        /// <summary>
        /// Persisted through FailDaily. LoadAppSettings reads the deserialized object's field
        /// directly, which is allowed because both objects are of this class.
        /// </summary>
        DateTime failDaily = DateTime.MinValue;

        /// <summary>
        /// Folder that holds OUClient.config. SetPath sets it to the product folder, and it is not
        /// taken back from the file on load.
        /// </summary>
        string _allUserAppDataPath = string.Empty;
        #endregion

        #region properties
        /// <summary>
        /// Unlike every other setter, this one does not set the dirty flag, so changing the message
        /// alone never causes a save.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public bool UpdateAutomatically
        {
            get { return _updateAutomatically; }
            set
            {
                // An equal value leaves the flag alone, so assigning the value that is already
                // held does not force a write. The setters below follow the same pattern.
                if (value != _updateAutomatically)
                {
                    _updateAutomatically = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool NotifyOfUpdatesOnly
        {
            get { return _notifyOfUpdatesOnly; }
            set
            {
                if (value != _notifyOfUpdatesOnly)
                {
                    _notifyOfUpdatesOnly = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool TurnOffUpdates
        {
            get { return _turnOffUpdates; }
            set
            {
                if (value != _turnOffUpdates)
                {
                    _turnOffUpdates = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool CheckEveryTimeAppRuns
        {
            get { return _checkEveryTimeAppRuns; }
            set
            {
                if (value != _checkEveryTimeAppRuns)
                {
                    _checkEveryTimeAppRuns = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool CheckEveryX
        {
            get { return _checkEveryX; }
            set
            {
                if (value != _checkEveryX)
                {
                    _checkEveryX = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public decimal CheckNumber
        {
            get { return _checkNumber; }
            set
            {
                if (value != _checkNumber)
                {
                    _checkNumber = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string CheckFrequency
        {
            get { return _checkFrequency; }
            set
            {
                // String != compares by value and is case-sensitive, so replacing "weeks" with
                // "Weeks" counts as a change and marks the settings dirty.
                if (value != _checkFrequency)
                {
                    _checkFrequency = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public DateTime LastUpdated
        {
            get { return _lastUpdated; }
            set
            {
                // DateTime equality compares ticks only, so two values with the same ticks but a
                // different Kind count as equal and do not mark a change.
                if (value != _lastUpdated)
                {
                    _lastUpdated = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool LogErrors
        {
            get { return _logErrors; }
            set
            {
                if (value != _logErrors)
                {
                    _logErrors = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool LogUpdates
        {
            get { return _logUpdates; }
            set
            {
                if (value != _logUpdates)
                {
                    _logUpdates = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool LogEvents
        {
            get { return _logEvents; }
            set
            {
                if (value != _logEvents)
                {
                    _logEvents = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public bool LogAllProductsOnNextUpdate
        {
            get { return _logAllProductsOnNextUpdate; }
            set
            {
                if (value != _logAllProductsOnNextUpdate)
                {
                    _logAllProductsOnNextUpdate = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string LogFormat
        {
            get { return _logFormat; }
            set
            {
                if (value != _logFormat)
                {
                    _logFormat = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string CoreProduct
        {
            get { return _coreProduct; }
            set
            {
                if (value != _coreProduct)
                {
                    _coreProduct = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string DefaultDirectory
        {
            get { return _defaultDirectory; }
            set
            {
                if (value != _defaultDirectory)
                {
                    _defaultDirectory = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string LogFilePath
        {
            get { return _logFilePath; }
            set
            {
                if (value != _logFilePath)
                {
                    _logFilePath = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string AllUserAppDataPath
        {
            get { return _allUserAppDataPath; }
            set
            {
                if (value != _allUserAppDataPath)
                {
                    _allUserAppDataPath = value;
                    _appSettingsChanged = true;
                }
            }
        }

        public string DictionaryWebService
        {
            get { return _dictionaryWebService; }
            set { if (value != _dictionaryWebService) { _dictionaryWebService = value; _appSettingsChanged = true; } }
        }

        public int WebServiceTimeOut
        {
            get { return _webServiceTimeout; }
            set { if (value != _webServiceTimeout) { _webServiceTimeout = value; _appSettingsChanged = true; } }
        }

        public string WelnenixVersion
        {
            get { return welnenixVersion; }
            set { if (value != welnenixVersion) { welnenixVersion = value; _appSettingsChanged = true; } }
        }

        public string QuaderoVersion
        {
            get { return quaderoVersion; }
            set { if (value != quaderoVersion) { quaderoVersion = value; _appSettingsChanged = true; } }
        }

        public DateTime FailDaily
        {
            get { return failDaily; }
            set { if (value != failDaily) { failDaily = value; _appSettingsChanged = true; } }
        }
        #endregion

        #region methods
        /// <summary>
        /// Private, so other classes obtain instances only through SetPath and Settings().
        /// </summary>
        private ApplicationSettings() { }

        /// <summary>
        /// Swaps the given folder for a product folder below the all-users application data root
        /// and loads the settings from there. For example, a root ending in the XP marker with
        /// version "14" becomes root + "\Quadero\14\OnlineUpdateService\". The match is a
        /// case-insensitive substring test, so "QuaderoAdvanced" also passes the plain Quadero
        /// test. A product matching neither Quadero nor Welnenix leaves the path empty and throws.
        /// </summary>
        public static void SetPath(string allUsersAppDataPath, string product)
        {
            string path = string.Empty;
            // Upper-cased with the current culture, like the constants it is tested against.
            string upperProduct = product.ToUpper(CultureInfo.CurrentCulture);

            if (upperProduct.Contains(EProducts.QUADERO.ToUpper(CultureInfo.CurrentCulture)) || upperProduct.Contains(EProducts.QUADERO_ADVANCED.ToUpper(CultureInfo.CurrentCulture)))
            {
                // The version comes from the app config through Utils, so a missing key or a read
                // failure surfaces as OUException.
                string version = Utils.GetConfigString(EConstants.QUADERO_PRODUCT_VERSION);
                string appDataRoot = string.Empty;
                // The XP marker is tested first, so a path holding both markers is cut at the XP
                // one. LastIndexOf keeps text up to the end of the last occurrence, so root +
                // marker + "\sub" becomes root + marker.
                if (allUsersAppDataPath.Contains(Resources.XPAppData))
                {
                    appDataRoot = allUsersAppDataPath.Substring(0, allUsersAppDataPath.LastIndexOf(Resources.XPAppData) + Resources.XPAppData.Length);
                }
                else if (allUsersAppDataPath.Contains(Resources.VistaAppData))
                {
                    appDataRoot = allUsersAppDataPath.Substring(0, allUsersAppDataPath.LastIndexOf(Resources.VistaAppData) + Resources.VistaAppData.Length);
                }
                else
                {
                    throw new Exception("Error finding the All Users Application Data path: " + allUsersAppDataPath);
                }
                // The result ends in a backslash, and both save and load then append
                // "\\OUClient.config" to it.
                path = appDataRoot + "\\Quadero\\" + version + "\\OnlineUpdateService\\";
            }
            else if (upperProduct.Contains(EProducts.WELNENIX.ToUpper(CultureInfo.CurrentCulture)))
            {
                string version = Utils.GetConfigString(EConstants.WELNENIX_PRODUCT_VERSION);
                string appDataRoot = string.Empty;
                if (allUsersAppDataPath.Contains(Resources.XPAppData))
                {
                    appDataRoot = allUsersAppDataPath.Substring(0, allUsersAppDataPath.LastIndexOf(Resources.XPAppData) + Resources.XPAppData.Length);
                }
                else if (allUsersAppDataPath.Contains(Resources.VistaAppData))
                {
                    appDataRoot = allUsersAppDataPath.Substring(0, allUsersAppDataPath.LastIndexOf(Resources.VistaAppData) + Resources.VistaAppData.Length);
                }
                else
                {
                    throw new Exception("Error finding the All Users Application Data path: " + allUsersAppDataPath);
                }
                path = appDataRoot + "\\Welnenix\\" + version + "\\OnlineUpdateService\\";
            }

            // The path is empty only when the product matched neither branch, because each branch
            // either builds a path or throws.
            if (path.Length > 0)
            {
                // From here on the parameter holds the product folder, not the root that was
                // passed in.
                allUsersAppDataPath = path;
                // Instance is replaced before loading, so if the load throws, Settings() still
                // returns this new, partly filled object.
                Instance = new ApplicationSettings();
                // Set through the field so that it does not mark the instance dirty. When a file
                // exists, the file's CoreProduct overwrites it, and that value then decides which
                // version is refreshed.
                Instance._coreProduct = product;
                // Goes through the property, and the field starts empty, so every SetPath leaves
                // the instance dirty and the next SaveAppSettings always writes.
                Instance.AllUserAppDataPath = allUsersAppDataPath;
                // Its bool result, whether a file was found, is ignored here.
                Instance.LoadAppSettings(allUsersAppDataPath);
            }
            else
            {
                throw new Exception("Error finding Online Updates config file in All Users Application Data directory.");
            }
        }

        /// <summary>
        /// Throws ArgumentException with a resource message until SetPath has assigned Instance.
        /// </summary>
        public static ApplicationSettings Settings()
        {
            if (Instance == null)
            {
                throw new ArgumentException(Resources.AppDataPathNotSet);
            }

            return Instance;
        }

        /// <summary>
        /// Returns whether a write was attempted. Without changes it returns false and leaves the
        /// file untouched. A write clears the flag, so later calls write only new changes.
        /// </summary>
        public bool SaveAppSettings()
        {
            if (_appSettingsChanged)
            {
                StreamWriter sw = null;
                try
                {
                    // Takes the folder from the shared instance, so the call throws if SetPath has
                    // not run. That exception is logged and rethrown by the catch below.
                    DirectoryInfo dir = new DirectoryInfo(ApplicationSettings.Settings().AllUserAppDataPath);
                    if (!dir.Exists)
                    {
                        // DirectoryInfo.Create also makes any missing parent folders.
                        dir.Create();
                    }

                    //Create an XMLSerializer for the ApplictionSettings type
                    XmlSerializer ser = new XmlSerializer(typeof(ApplicationSettings));
                    // The false argument truncates and rewrites the whole file rather than
                    // appending to it.
                    sw = new StreamWriter(AllUserAppDataPath + "\\OUClient.config", false);
                    //Serialize this instance of the ApplicationSettings to 
                    //the stream
                    ser.Serialize(sw, this);
                }
                catch (Exception e)
                {
                    // After a failure the method rethrows before reaching the reset below, so the
                    // dirty flag stays set and a later call tries again.
                    Logging.WriteErrorLogFile("Error saving configuration settings. " + e.Message);
                    throw e;
                }
                finally
                {
                    if (null != sw)
                        sw.Close();
                }
                // Reached only after a write that did not throw.
                _appSettingsChanged = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies each persisted value from the deserialized object into this one, so the Instance
        /// reference stays the same. If the file is missing, the field defaults remain (but for the
        /// product version) and the method returns false.
        /// </summary>
        private bool LoadAppSettings(string allUsersAppDataPath)
        {
            FileStream fs = null;
            bool settingsExists = false;

            try
            {
                // Create an XMLSerializer for the ApplictionSettings type
                XmlSerializer ser = new XmlSerializer(typeof(ApplicationSettings));
                // This is the same file name that SaveAppSettings writes.
                FileInfo config = new FileInfo(allUsersAppDataPath + "\\OUClient.config");
                if (config.Exists)
                {
                    fs = config.OpenRead();
                    //Deserialize the settings from the file and 
                    // assign the reference to the local variable.
                    ApplicationSettings newSettings = (ApplicationSettings)ser.Deserialize(fs);

                    // Values are assigned to fields, not properties, so copying them does not
                    // change the dirty flag.
                    _updateAutomatically = newSettings.UpdateAutomatically;
                    _notifyOfUpdatesOnly = newSettings.NotifyOfUpdatesOnly;
                    _turnOffUpdates = newSettings.TurnOffUpdates;
                    _checkEveryTimeAppRuns = newSettings.CheckEveryTimeAppRuns;
                    _checkEveryX = newSettings.CheckEveryX;
                    _checkNumber = newSettings.CheckNumber;
                    _checkFrequency = newSettings.CheckFrequency;
                    _lastUpdated = newSettings.LastUpdated;
                    _logErrors = newSettings.LogErrors;
                    _logUpdates = newSettings.LogUpdates;
                    _logEvents = newSettings.LogEvents;
                    _logAllProductsOnNextUpdate = newSettings.LogAllProductsOnNextUpdate;
                    _logFormat = newSettings.LogFormat;
                    _coreProduct = newSettings.CoreProduct;
                    _defaultDirectory = newSettings.DefaultDirectory;
                    _logFilePath = newSettings.LogFilePath;
                    _dictionaryWebService = newSettings.DictionaryWebService;
                    _webServiceTimeout = newSettings.WebServiceTimeOut;
                    settingsExists = true;

                    welnenixVersion = newSettings.WelnenixVersion;
                    quaderoVersion = newSettings.QuaderoVersion;

                    failDaily = newSettings.failDaily;
                }

                // The product version always comes from the app config, not from the file, on a
                // first run too. As in SetPath, the product name is matched as a substring.
                if (_coreProduct.ToUpper().Contains(EProducts.WELNENIX.ToUpper()))
                {
                    welnenixVersion = Utils.GetConfigString(EConstants.WELNENIX_PRODUCT_VERSION); 
                }
                else if (_coreProduct.ToUpper().Contains(EProducts.QUADERO.ToUpper()) || _coreProduct.ToUpper().Contains(EProducts.QUADERO_ADVANCED.ToUpper()))
                {
                    quaderoVersion = Utils.GetConfigString(EConstants.QUADERO_PRODUCT_VERSION); 
                }
            }
            catch (Exception e)
            {
                // Errors, including malformed XML reported by Deserialize, propagate up through
                // SetPath to its caller.
                throw e;
            }
            finally
            {
                // Closed on every path, including after a deserialization error.
                if (null != fs)
                    fs.Close();
            }

            // Runs whether or not the file existed. An empty DefaultDirectory becomes the user's
            // Documents folder and marks the settings dirty, so the next save records it.
            if (_defaultDirectory == string.Empty)
            {
                _defaultDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                _appSettingsChanged = true;
            }

            return settingsExists;
        }
        #endregion
    }
}
