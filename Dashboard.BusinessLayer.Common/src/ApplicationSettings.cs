/*
 * Holds one process-wide set of dashboard settings, read from and written to a Dashboard.config
 * XML file in a product folder under the common application-data folder. SetPath must run first:
 * it builds that folder from the product name and a configured version, creates the single
 * instance and loads the file into it, and Settings() throws until then. Loading copies most
 * values from a deserialized copy, then fills product versions, shared server and network type
 * from configuration, the registry and files beside the executable. SaveAppSettings writes the
 * whole object back, but only when the change flag is set.
 */
using Dashboard.BusinessLayer.Common.Enums;
using Dashboard.BusinessLayer.Common.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Dashboard.BusinessLayer.Common
{
    public class ApplicationSettings
    {
        #region Fields

        /// <summary>
        /// The single shared object, replaced on every SetPath call and handed out by Settings().
        /// </summary>
        private static ApplicationSettings Instance;

        private string allUserAppDataPath = string.Empty;

        private string coreProduct = string.Empty;

        /// <summary>
        /// Set when AllUserAppDataPath takes a different value or when loading fills in a default
        /// directory; SaveAppSettings writes only while it is set and returns it.
        /// </summary>
        private bool appSettingsChanged;

        private bool upToDate;

        /// <summary>
        /// new Guid() is Guid.Empty, which stays the value when no file is loaded.
        /// </summary>
        private Guid lastProfile = new Guid();

        private bool settingsSaved = false;

        private string logFilePath = string.Empty;

        private bool logEvents = false;

        private string sharedServer = string.Empty;

        private string sharedDatabase = string.Empty;

        private string databaseType = string.Empty;

        private string sharedLogin = string.Empty;

        private string sharedPass = string.Empty;

        private string defaultDirectory = string.Empty;

        private string quaderoVersion = string.Empty;

        private string welnenixVersion = string.Empty;

        private string secretKey = string.Empty;

        private bool simpleOutput = false;

        /// <summary>
        /// The default of 5 also survives a load when the file has no Timeout element, because the
        /// deserialized copy starts from the same default before it is copied across.
        /// </summary>
        private int timeout = 5;

        private string installPath = string.Empty;

        /// <summary>
        /// Set only during loading, and only for the Quadero products; in every other case it keeps
        /// the enum's default value.
        /// </summary>
        private EServerType networkType;

        #endregion Fields

        #region TestVars

        /// <summary>
        /// Static, so it is shared across all instances, and XmlSerializer leaves it out of the
        /// saved XML.
        /// </summary>
        private static string testVersion;

        #endregion TestVars

        #region Properties

        public String CoreProduct
        {
            get { return coreProduct; }

            set { coreProduct = value; }
        }

        public string DatabaseType
        {
            get { return databaseType; }

            set { databaseType = value; }
        }

        public string SharedDatabase
        {
            get { return sharedDatabase; }

            set { sharedDatabase = value; }
        }

        public string SharedServer
        {
            get { return sharedServer; }

            set { sharedServer = value; }
        }

        public string SharedPassword
        {
            get { return sharedPass; }

            set { sharedPass = value; }
        }

        public string SharedLogOn
        {
            get { return sharedLogin; }

            set { sharedLogin = value; }
        }

        public bool LogEvents
        {
            get { return logEvents; }

            set { logEvents = value; }
        }

        public bool SettingsSaved
        {
            get { return settingsSaved; }

            set { settingsSaved = value; }
        }

        public bool UpToDate
        {
            get { return upToDate; }

            set { upToDate = value; }
        }

        public Guid LastProfile
        {
            get { return lastProfile; }

            set { lastProfile = value; }
        }

        public string DefaultDirectory
        {
            get { return defaultDirectory; }

            set { defaultDirectory = value; }
        }

        public String LogFilePath
        {
            get { return logFilePath; }

            set { logFilePath = value; }
        }

        public string AllUserAppDataPath
        {
            get { return allUserAppDataPath; }

            // Flags a change only when the path differs, so assigning the current value again does
            // not cause a save.
            set
            {
                if (value != allUserAppDataPath)
                {
                    allUserAppDataPath = value;
                    appSettingsChanged = true;
                }
            }
        }

        public string WelnenixVersion
        {
            get { return welnenixVersion; }

            set { welnenixVersion = value; }
        }

        public string QuaderoVersion
        {
            get { return quaderoVersion; }

            set { quaderoVersion = value; }
        }

        public string SecretKey
        {
            get { return secretKey; }

            set { secretKey = value; }
        }

        public bool SimpleOutput { get => simpleOutput; set => simpleOutput = value; }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public String InstallPath
        {
            get { return installPath; }
            set { installPath = value; }
        }

        public EServerType NetworkType
        {
            get
            {
                return networkType;
            }
            set
            {
                networkType = value;
            }
        }

        #endregion Properties

        #region TestProperties

        public static String TestVersion
        {
            get { return testVersion; }
            set { testVersion = value; }
        }

        #endregion TestProperties

        private ApplicationSettings()
        { }

        /// <summary>
        /// Each call discards the previous instance and loads from the folder for the new product,
        /// so any values held only in memory are lost.
        /// </summary>
        public static void SetPath(string productName)
        {
            // Stays empty when the name matches neither product, which produces the empty path
            // segment described below.
            string productVersion = string.Empty;

            // Matching is a case-insensitive substring test, so any name containing "Quadero"
            // takes this branch; the second test is already covered by the first.
            if (productName.ToUpper(CultureInfo.CurrentCulture).Contains("Quadero".ToUpper(CultureInfo.CurrentCulture)) ||
                productName.ToUpper(CultureInfo.CurrentCulture).Contains("QuaderoAdvanced".ToUpper(CultureInfo.CurrentCulture)))
            {
                productVersion = Utils.GetConfigString("QuaderoProductVersion");
            }
            else if (productName.ToUpper(CultureInfo.CurrentCulture).Contains("Welnenix".ToUpper(CultureInfo.CurrentCulture)))
            {
                productVersion = Utils.GetConfigString("WelnenixProductVersion");
            }

            // Example: product "Welnenix" with version "5" gives
            // <CommonAppData>\Welnenix\5\Dashboard\. An unknown product leaves an empty version
            // segment.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + productName
                                + @"\" + productVersion + @"\" + @"Dashboard\";
            // Instance is assigned before loading, so if LoadAppSettings throws, Settings() still
            // returns this partly filled object.
            Instance = new ApplicationSettings();
            // The new path always differs from the empty default, so this sets the change flag and
            // the first SaveAppSettings after SetPath writes the file.
            Instance.AllUserAppDataPath = path;
            // A missing file is not an error here; the defaults stay and only the
            // default-directory rule applies.
            Instance.LoadAppSettings(path);
        }

        /// <summary>
        /// Throws ArgumentException with a resource message until SetPath has run at least once.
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
        /// Serializes every public read/write instance property of this object to Dashboard.config
        /// in the data folder, replacing the file. It returns the change flag, which is true
        /// exactly when a write was attempted. A failure is logged and rethrown as
        /// DashboardException, with the original exception kept as the inner exception.
        /// </summary>
        public bool SaveAppSettings()
        {
            if (appSettingsChanged)
            {
                StreamWriter writer = null;

                try
                {
                    // Reads LogEvents from the shared instance, not from this object; if SetPath
                    // has not run, the exception from Settings() is caught below and reported as a
                    // save error.
                    if (Settings().LogEvents)
                    {
                        Logging.WriteMessageFile("Saving app settings to : " + AllUserAppDataPath + @"\Dashboard.config");
                    }

                    XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
                    // false means the file is overwritten, not appended to.
                    writer = new StreamWriter(AllUserAppDataPath + @"\Dashboard.config", false);
                    serializer.Serialize(writer, this);
                }
                catch (Exception ex)
                {
                    Logging.WriteErrorLogFile("Error saving configuration settings. " + ex.Message);
                    throw new DashboardException(Resources.AppSettingsSaveError, ex);
                }
                finally
                {
                    // Closing in finally releases the file even when serialization throws.
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }

            return appSettingsChanged;
        }

        /// <summary>
        /// Returns true only when the file existed and was read; a missing file returns false, but
        /// the default-directory rule below still runs.
        /// </summary>
        private bool LoadAppSettings(String allUsersAppDataPath)
        {
            FileStream readStream = null;
            bool isLoaded = false;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));

                FileInfo file = new FileInfo(allUsersAppDataPath + @"\Dashboard.config");
                if (file.Exists)
                {
                    readStream = file.OpenRead();
                    // The serializer builds a separate object, and its values are copied field by
                    // field, so the shared instance keeps its identity and its data path.
                    ApplicationSettings appSettings = (ApplicationSettings)serializer.Deserialize(readStream);

                    // Server, install path and network type are not taken from
                    // the file; those are derived below or left as they are.
                    upToDate = appSettings.upToDate;
                    defaultDirectory = appSettings.DefaultDirectory;
                    settingsSaved = appSettings.SettingsSaved;
                    coreProduct = appSettings.CoreProduct;
                    lastProfile = appSettings.LastProfile;
                    logEvents = appSettings.LogEvents;
                    logFilePath = appSettings.LogFilePath;
                    sharedDatabase = appSettings.SharedDatabase;
                    databaseType = appSettings.DatabaseType;
                    sharedLogin = appSettings.SharedLogOn;
                    sharedPass = appSettings.SharedPassword;
                    welnenixVersion = appSettings.WelnenixVersion;
                    quaderoVersion = appSettings.QuaderoVersion;
                    isLoaded = true;
                    simpleOutput = appSettings.SimpleOutput;
                    timeout = appSettings.Timeout;

                    // The install path always comes from the running executable's folder, never
                    // from the file.
                    installPath = Application.StartupPath;

                    // The match here is an exact name comparison that ignores case, unlike the
                    // substring test in SetPath. For example, "QuaderoAdvanced" matches both, but
                    // a name like "Quadero Pro" would take the Quadero branch in SetPath and
                    // neither branch here.
                    if (coreProduct.ToUpper() == "Welnenix".ToUpper())
                    {
                        // The configured version replaces whatever version the file held.
                        welnenixVersion = Utils.GetConfigString("WelnenixProductVersion");
                    }
                    else if (coreProduct.ToUpper() == "Quadero".ToUpper() || coreProduct.ToUpper() == "QuaderoAdvanced".ToUpper())
                    {
                        // The shared server is never copied from the file; for Quadero products it
                        // is read through the registry helper instead.
                        sharedServer = Utils.GetQuadeRoSharedServerFromRegistry();
                        quaderoVersion = Utils.GetConfigString("QuaderoProductVersion");

                        // When LastCon.cfg exists beside the executable, it decides the network
                        // type: a Connection/Type value of exactly "Remote" gives REMOTE and any
                        // other value gives LOCAL. IniFile is used through static members, so its
                        // path is set before the read.
                        string myPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\LastCon.cfg";
                        if (File.Exists(myPath))
                        {
                            IniFile.FilePath = myPath;
                            var reply = IniFile.IniReadValue("Connection", "Type");
                            if (reply == "Remote")
                            {
                                networkType = EServerType.REMOTE;
                            }
                            else
                            {
                                networkType = EServerType.LOCAL;
                            }
                        }
                        else
                        {
                            // Without LastCon.cfg, the presence of adsloc32.dll next to the
                            // executable selects LOCAL and its absence selects REMOTE.
                            string ansiPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\adsloc32.dll";
                            if (File.Exists(ansiPath))
                            {
                                networkType = EServerType.LOCAL;
                            }
                            else
                            {
                                networkType = EServerType.REMOTE;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed file, is wrapped with the folder path
                // appended to the resource message.
                throw new DashboardException(Resources.AppDataLoadError + allUsersAppDataPath + "\n", ex);
            }
            finally
            {
                // Closing in finally releases the file even when deserialization throws.
                if (readStream != null)
                {
                    readStream.Close();
                }
            }
            // This runs after the try, so it also applies when no file existed. An empty directory
            // becomes the user's Documents folder with a trailing backslash, and the change flag
            // is set so the next save stores it.
            if (defaultDirectory.Length == 0)
            {
                defaultDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
                appSettingsChanged = true;
            }
            return isLoaded;
        }
    }
}
