using System;
using System.Collections.Generic;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using System.Windows.Forms;
using System.Data;

namespace Dashboard.BusinessLayer.UIProcessing
{
    /// <summary>
    /// Handles the processing for the Wizard window.
    /// </summary>
    public class WizardProcessing
    {
        /// <summary>
        /// Filled by LoginToPractice and read by name in SearchPracticeNodes and AlreadyLoggedIn.
        /// The setter replaces the whole list, and a null list would make both readers fail.
        /// </summary>
        private List<PracticeCredentials> credentials = new List<PracticeCredentials> ();
        private string coreProduct;

        /// <summary>
        /// Stores the profile information.
        /// </summary>
        private DashboardProfilesDataTable profile = null;
        private DashboardPracticeWindowMappingDataTable practiceMapping;
        private DashboardSelectedTotalsDataTable selectedTotals;
        private DashboardSelectedTrendsDataTable selectedTrends;
        private DashboardAvailableTrendsAndTotalsDataTable availableTrendsAndTotals;
        private DashboardTotalsToAvailableTrendsAndTotalsDataTable totalsToAvailableTrendsAndTotals;
        private DashboardTrendsToAvailableTrendsAndTotalsDataTable trendsToAvailableTrendsAndTotals;
        private DashboardSelectedWarningsDataTable selectedWarnings;
        private Guid profileID;
        /// <summary>
        /// Set only by Init. Before that it holds the enum's default value, which may match neither
        /// branch in the methods below.
        /// </summary>
        private DatabaseProvider dbType;

        /// <summary>
        /// Stores the practice credentials so we don't have to ask for a practice user and password
        /// multiple times.
        /// </summary>
        public List<PracticeCredentials> Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }

        /// <summary>
        /// Gets or sets the Profile stored in the data layer.
        /// </summary>
        public DashboardProfilesDataTable Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        /// <summary>
        /// Gets the selected totals.
        /// </summary>
        public DashboardSelectedTotalsDataTable SelectedTotals
        {
            get { return selectedTotals; }
        }

        /// <summary>
        /// Gets the selected trends.
        /// </summary>
        public DashboardSelectedTrendsDataTable SelectedTrends
        {
            get { return selectedTrends; }
        }

        public DashboardSelectedWarningsDataTable SelectedWarnings
        {
            get { return selectedWarnings; }
        }

        /// <summary>
        /// Get's or sets the profile ID.
        /// </summary>
        public Guid ProfileId
        {
            get { return profileID; }
            set { profileID = value; }
        }

        /// <summary>
        /// Contains the practice mappings
        /// </summary>
        public DashboardPracticeWindowMappingDataTable PracticeMappings
        {
            get { return practiceMapping; }
        }

        /// <summary>
        /// Gets the totals to available field.
        /// </summary>
        public DashboardTotalsToAvailableTrendsAndTotalsDataTable TotalsToAvailableTrendsAndTotals
        {
            get { return totalsToAvailableTrendsAndTotals; }
        }

        /// <summary>
        /// Gets the trends to available field.
        /// </summary>
        public DashboardTrendsToAvailableTrendsAndTotalsDataTable TrendsToAvailableTrendsAndTotals
        {
            get { return trendsToAvailableTrendsAndTotals; }
        }

        /// <summary>
        /// Sets the CoreProduct value (EHR/BILLING)
        /// </summary>
        public string CoreProduct
        {
            set { coreProduct = value; }
        }

        public WizardProcessing() { }
        public WizardProcessing(System.Guid profileId)
        {
            // Init must still be called to load the tables for this ID. An empty Guid is later
            // replaced by the first profile row's ID.
            this.profileID = profileId;
        }
        /// <summary>
        /// Initializes the profile and then loads the appropriate tables.
        /// </summary>
        public void Init()
        {
            try
            {
                if (AllUIProcessing.DataLayer == null)
                {
                    throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
                }
                if (AllUIProcessing.LoginSettings == null)
                {
                    throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
                }

                // dbType is assigned only here. Every other method branches on it, so they return
                // null or do nothing until Init has run with one of these two providers. Until
                // then dbType keeps its default value.
                if (BelriBex.Common.Utilities.ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.SqlServer)
                {
                    dbType = DatabaseProvider.SqlServer;
                }
                else if (BelriBex.Common.Utilities.ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.OleDb)
                {
                    dbType = DatabaseProvider.OleDb;
                }

                // We can't keep using the master database, we need to change the database here.
                if (dbType == DatabaseProvider.OleDb)
                {

                    profile = AllUIProcessing.DataLayer.GetProfileTableByProfileId(profileID);
                    practiceMapping = AllUIProcessing.DataLayer.GetPracticeWindowMappingForProfileId(profileID);
                    selectedTotals = AllUIProcessing.DataLayer.GetSelectedTotalsForProfileId(profileID);
                    availableTrendsAndTotals = AllUIProcessing.DataLayer.GetAvailableTrendsAndTotals();
                    selectedTrends = AllUIProcessing.DataLayer.GetSelectedTrendsForProfileId(profileID);
                    selectedWarnings = AllUIProcessing.DataLayer.GetSelectedWarningsForProfileId(profileID);
                    totalsToAvailableTrendsAndTotals = AllUIProcessing.DataLayer.GetSelectedTotalsFromAvailable(profileID);
                    trendsToAvailableTrendsAndTotals = AllUIProcessing.DataLayer.GetSelectedTrendsFromAvailable(profileID);
                }
                else if (dbType == DatabaseProvider.SqlServer)
                {
                    // Each SQL Server read in this branch is preceded by setting the catalog and
                    // reapplying the shared connection string. This keeps the data layer pointed
                    // at the shared catalog before every call.
                    AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    
                    profile = AllUIProcessing.DataLayer.GetProfileTableByProfileId(profileID);

                    // The connection string is reapplied before each fetch rather than once for
                    // the whole block. The steps are listed one by one so that each query runs
                    // against the shared catalog.
                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    practiceMapping = AllUIProcessing.DataLayer.GetPracticeWindowMappingForProfileId(profileID);

                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    selectedTotals = AllUIProcessing.DataLayer.GetSelectedTotalsForProfileId(profileID);

                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    availableTrendsAndTotals = AllUIProcessing.DataLayer.GetAvailableTrendsAndTotals();

                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    selectedTrends = AllUIProcessing.DataLayer.GetSelectedTrendsForProfileId(profileID);

                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    selectedWarnings = AllUIProcessing.DataLayer.GetSelectedWarningsForProfileId(profileID);

                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    totalsToAvailableTrendsAndTotals = AllUIProcessing.DataLayer.GetSelectedTotalsFromAvailable(profileID);

                    AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                    trendsToAvailableTrendsAndTotals = AllUIProcessing.DataLayer.GetSelectedTrendsFromAvailable(profileID);
                }
            }
            catch (Exception e)
            {
                // Every failure here, including the two argument checks above, reaches the caller
                // wrapped in a DashboardException with the original error as the inner exception.
                throw new DashboardException("Error initializing Wizard Processing.", e);
            }
        }

        /// <summary>
        /// Saves the wizard information.
        /// </summary>
        public void SaveWizard()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            // A save requires at least one profile row and at least one practice mapping. The
            // totals, trends and warnings tables can be passed on empty.
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            if (practiceMapping == null || practiceMapping.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyPracticeWindowMapping);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving wizard");
            }
            if (dbType == DatabaseProvider.OleDb)
            {
                // All seven tables are handed over together. Their rows were already accepted
                // locally, so the data layer receives them without pending row states.
                AllUIProcessing.DataLayer.SaveWizard(profile, practiceMapping, selectedTotals,
                    selectedTrends, totalsToAvailableTrendsAndTotals,
                    trendsToAvailableTrendsAndTotals, selectedWarnings);
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                // The connection is re-targeted immediately before the save. An earlier practice
                // logon may have changed which database the data layer points at.
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                AllUIProcessing.DataLayer.SaveWizard(profile, practiceMapping, selectedTotals,
                    selectedTrends, totalsToAvailableTrendsAndTotals,
                    trendsToAvailableTrendsAndTotals, selectedWarnings);
            }
        }

        /// <summary>
        /// Updates the Dashboard Wizard.
        /// </summary>
        public void UpdateWizard()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            if (practiceMapping == null || practiceMapping.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyPracticeWindowMapping);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile( "updating wizard");
            }
            if (dbType == DatabaseProvider.OleDb)
            {
                AllUIProcessing.DataLayer.UpdateWizard(profile, practiceMapping, selectedTotals,
                    selectedTrends, totalsToAvailableTrendsAndTotals,
                    trendsToAvailableTrendsAndTotals, selectedWarnings);
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                // The catalog is reset here for the same reason as in SaveWizard, so the update
                // goes to the shared catalog.
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                AllUIProcessing.DataLayer.UpdateWizard(profile, practiceMapping, selectedTotals,
                    selectedTrends, totalsToAvailableTrendsAndTotals,
                    trendsToAvailableTrendsAndTotals, selectedWarnings);
            }
        }

        /// <summary>
        /// Logs in as the practice user.
        /// </summary>
        /// <param name="practice">The name of the practice.</param>
        public bool LoginToPractice(string practice, string practiceDatabase, string practiceUserName, string practicePassword)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            bool loggedIn = false;
            if (dbType == DatabaseProvider.OleDb)
            {
                // In this branch the practice database argument is treated as a folder, and the
                // fixed file name is appended to it with a backslash.
                AllUIProcessing.LoginSettings.PracticeServer = practiceDatabase + "\\mwddf.add";
                AllUIProcessing.LoginSettings.PracticeUser = practiceUserName.Trim();
                // The stored password is upper-cased and trimmed, but the stored user name is only
                // trimmed. The local copies below are both upper-cased, so the settings object and
                // the logon call can receive differently cased user names.
                AllUIProcessing.LoginSettings.PracticePassword = practicePassword.ToUpper().Trim();

                // These upper-cased values are also the ones kept in the credentials list when the
                // logon succeeds.
                practiceUserName = practiceUserName.ToUpper().Trim();
                practicePassword = practicePassword.ToUpper().Trim();

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    // Only the user name and server are logged. The password never goes to the log
                    // file.
                    BelriBexLogging.WriteMessageLogFile("PracticeUserName: " + practiceUserName);
                    BelriBexLogging.WriteMessageLogFile("PracticeServer: " + AllUIProcessing.LoginSettings.PracticeServer);
                }
                loggedIn = AllUIProcessing.DataLayer.LogOntoPractice(AllUIProcessing.LoginSettings, AllUIProcessing.LoginSettings.PracticeServer, practiceUserName, practicePassword);

            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                // Only this copy is upper-cased for parsing. The user name and password are passed
                // to the data layer exactly as entered.
                string practiceData = practiceDatabase.ToUpper();
                // Both markers are located in the upper-cased copy, so the match ignores case. If
                // "DATA SOURCE=" is absent, IndexOf returns -1 and the substring starts at index
                // 11 of the string rather than failing.
                practiceData = practiceData.Substring(practiceData.IndexOf("DATA SOURCE=") + "DATA SOURCE=".Length);
                // The catalog name is everything after "INITIAL CATALOG=" up to the next ';'. If
                // the marker is absent, the start index is 15 instead of raising an error.
                string pracDatabase = practiceData.Substring(practiceData.IndexOf("INITIAL CATALOG=") + "INITIAL CATALOG=".Length).Split(';')[0];

                loggedIn = AllUIProcessing.DataLayer.LogOntoPractice(AllUIProcessing.LoginSettings, pracDatabase, practiceUserName, practicePassword);
            }
            if (loggedIn)
            {
                // A new logon replaces the practice's earlier credential.
                credentials.RemoveAll(cred => cred.PracticeName == practice);
                credentials.Add(new PracticeCredentials(practice, practiceUserName, practicePassword));
            }
            return loggedIn;
        }

        /// <summary>
        /// Determines whether or not the previous practice user is the same as what is needed for the next one. If so,
        /// log into the new database.
        /// </summary>
        /// <param name="practice">The name of the practice.</param>
        /// <returns>True if already logged in, false otherwise.</returns>
        public bool AlreadyLoggedIn(string practice)
        {
            // Credentials are matched by exact, case-sensitive practice name. An empty list means
            // not logged in.
            if (credentials != null && credentials.Count > 0)
            {
                foreach (PracticeCredentials cred in credentials)
                {
                    if (cred.PracticeName == practice)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Gets the Practice Mapping data table for the given profile id.
        /// </summary>
        /// <param name="profileId">The profile ID into which to query the database.</param>
        /// <returns>A list of Practices if it exists, null otherwise.</returns>
        public DashboardPracticeWindowMappingDataTable GetPracticeMappingsForProfileId(Guid profileId)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (dbType == DatabaseProvider.OleDb)
            {
                return AllUIProcessing.DataLayer.GetPracticeWindowMappingForProfileId(profileId);
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                return AllUIProcessing.DataLayer.GetPracticeWindowMappingForProfileId(profileId);
            }
            // Reached only when dbType matches neither provider, for example before Init.
            return null;
        }

        /// <summary>
        /// Returns the practice mapping row with the given practice ID.
        /// </summary>
        /// <param name="selectedMappingId">The practice ID.</param>
        /// <returns>The row, if it exists, null otherwise.</returns>
        public DashboardPracticeWindowMappingRow GetPracticeMappingRowById(Guid selectedMappingId)
        {
            // Only the in-memory mapping table is searched, and practiceMapping must already be
            // loaded or this call throws.
            string filter = "ID = '" + selectedMappingId.ToString() + "'";
            DataRow[] rows = practiceMapping.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                return rows[0] as DashboardPracticeWindowMappingRow;
            }
            return null;
        }

        /// <summary>
        /// Returns the profile row with the given profile ID.
        /// </summary>
        /// <param name="profileId">The profile ID.</param>
        /// <returns>The row, if it exists, null otherwise.</returns>
        public DashboardProfilesRow GetProfileRowById(Guid profileId)
        {
            string filter = "ID = '" + profileId.ToString() + "'";
            // Searches the in-memory profile table, so Init must have run first.
            DataRow[] rows = profile.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                return rows[0] as DashboardProfilesRow;
            }
            return null;
        }
        /// <summary>
        /// Adds a list of practices to our list of
        /// practices in the wizard to aggregate out of.
        /// </summary>
        /// <param name="practices">Selected practices to store.</param>
        public bool AddSelectedPractices(TreeView practices)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            // We aren't checking for empty credentials because this should be a required position for the
            // user. In other words whoever is filling out the wizards should not initialize the 
            // object with no credentials.

            SearchPracticeNodes(practices.Nodes);

            // True can also come from mappings that were loaded earlier, even if every node here
            // was unchecked.
            if (practiceMapping != null && practiceMapping.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the available practices stored in the database.
        /// </summary>
        /// <returns>The datatable version of the list of available practices.</returns>
        public DashboardAvailablePracticesDataTable GetAvailablePractices()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (dbType == DatabaseProvider.OleDb)
            {
                return AllUIProcessing.DataLayer.GetAvailablePractices();
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                return AllUIProcessing.DataLayer.GetAvailablePractices();
            }
            return null;
        }

        /// <summary>
        /// Gets the available data for the new trends and totals section of the wizard.
        /// </summary>
        /// <returns>The list of available trends.</returns>
        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrends()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }

            if (dbType == DatabaseProvider.OleDb)
            {
                // This overwrites the cached table that GetSelectedTrendsForSavedTrendId and
                // GetSelectedTotalsForSavedTotalId search. The filtered overloads below do not
                // update the cache.
                availableTrendsAndTotals = AllUIProcessing.DataLayer.GetAvailableTrendsAndTotals();
                return availableTrendsAndTotals;

            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                availableTrendsAndTotals = AllUIProcessing.DataLayer.GetAvailableTrendsAndTotals();
                return availableTrendsAndTotals;
            }
            return null;
        }

        /// <summary>
        /// Gets the available data for the new trends and totals section of the wizard.
        /// </summary>
        /// <param name="numeric">One which to get the trends, if true, will include only the numeric
        /// trends, if false will get only the string trends.</param>
        /// <returns>The list of available trends.</returns>
        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrends(bool numeric)
        {
            // Called with only the numeric flag, this overload always removes the totals-only
            // category.
            return GetAvailableTrends(numeric, true);
        }

        /// <summary>
        /// Gets the available data for the new trends and totals section of the wizard.
        /// </summary>
        /// <param name="numeric">One which to get the trends, if true, will include only the numeric
        /// trends, if false will get only the string trends.</param>
        /// <param name="trendsOnly">Determines whether or not we shoudl include the totalsOnly categories.</param>
        /// <returns>The list of available trends.</returns>
        public DashboardAvailableTrendsAndTotalsDataTable GetAvailableTrends(bool numeric, bool trendsOnly)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }

            if (dbType == DatabaseProvider.OleDb)
            {
                DashboardAvailableTrendsAndTotalsDataTable available = AllUIProcessing.DataLayer.GetAvailableTrendsAndTotals(numeric);
                return trendsOnly ? ExcludeTotalsOnly(available, "'Number of Active Patients'") : available;
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                DashboardAvailableTrendsAndTotalsDataTable unModifiedSource = AllUIProcessing.DataLayer.GetAvailableTrendsAndTotals(numeric);
                if (trendsOnly)
                {
                    // The list is passed with its own quotes because it is inserted directly into an
                    // IN clause.
                    unModifiedSource = ExcludeTotalsOnly(unModifiedSource, "'Number of Active Patients'");

                }
                return unModifiedSource;
            }
            return null;
        }

        /// <summary>
        /// Excludes the totals only categories from the source.
        /// </summary>
        /// <param name="source">The source to exclude the rows from.</param>
        /// <param name="totalsOnlyCategories">The totals only categories to exclude.</param>
        /// <returns>The filtered table.</returns>
        private DashboardAvailableTrendsAndTotalsDataTable ExcludeTotalsOnly(DashboardAvailableTrendsAndTotalsDataTable source,
            string totalsOnlyCategories)
        {
            DataView view = source.DefaultView;

            // The filter is applied to the source table's DefaultView, so the source table's view
            // keeps this RowFilter after the call.
            string expression = "Name not in (" + totalsOnlyCategories + ")";
            view.RowFilter = expression;
            // The filtered rows are copied into a new table. If CreateTable does not return this
            // typed table, the as cast yields null.
            return Utils.CreateTable(view) as DashboardAvailableTrendsAndTotalsDataTable;
        }
        /// <summary>
        /// Gets the avaialble trend with then given guid.
        /// </summary>
        /// <param name="availableTrendsAndTotalsId">The id to search the available trends by.</param>
        /// <returns>The row if it is found, null otherwise.</returns>
        public DashboardAvailableTrendsAndTotalsRow GetAvailableTrendForId(Guid availableTrendsAndTotalsId)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (dbType == DatabaseProvider.OleDb)
            {
                return AllUIProcessing.DataLayer.GetAvailableTrendForId(availableTrendsAndTotalsId);
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                return AllUIProcessing.DataLayer.GetAvailableTrendForId(availableTrendsAndTotalsId);
            }
            return null;
        }

        /// <summary>
        /// Gets the available dates.
        /// </summary>
        /// <returns>The list of date options.</returns>
        public DashboardDateOptionsDataTable GetDateOptions()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }

            if (dbType == DatabaseProvider.OleDb)
            {
                return AllUIProcessing.DataLayer.GetDateOptions();
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                return AllUIProcessing.DataLayer.GetDateOptions();
            }
            return null;
        }

        /// <summary>
        /// Returns the text values of a date option by ID.
        /// </summary>
        /// <param name="dateOptionID">The value of the ID to look up.</param>
        /// <returns>The date option value.</returns>
        public string GetDateOptionForId(Guid dateOptionID)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            if (dbType == DatabaseProvider.OleDb)
            {
                return AllUIProcessing.DataLayer.GetOptionForId(dateOptionID);
            }
            else if (dbType == DatabaseProvider.SqlServer)
            {
                AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
                AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
                return AllUIProcessing.DataLayer.GetOptionForId(dateOptionID);
            }
            // Null here only means dbType was never set. It does not mean the option was not
            // found.
            return null;
        }

        /// <summary>
        /// Saves a new trend with the given name and dateoption to the selected trends.
        /// </summary>
        /// <param name="trendName">The name to give the trend.</param>
        /// <param name="dateOption">The date option for the new trend.</param>
        /// <param name="dateFrom">The date from for the new trend.</param>
        /// <param name="dateTo">The date to for the new trend.</param>
        /// <param name="selected">The trends to add to the wizard.</param>
        /// <param name="numeric">True if the saved trend is to be numeric, false if string.</param>
        /// <param name="currency">
        /// Will be false, unless numeric is true. If numeric is true, will return true if the item
        /// should be considered negative, and false if it should not. If numeric is false, this field
        /// will be ignored.
        /// </param>
        public void SaveNewTrend(string trendName, Guid dateOption, DateTime dateFrom, DateTime dateTo, ListBox selected, bool numeric, bool currency)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving new trend");
            }
            // Set only when the profile ID is still empty. This relies on the profile table having
            // an ID column of type Guid.
            if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
            {
                profileID = (Guid)profile[0]["ID"];
            }
            DashboardSelectedTrendsRow trendRow = selectedTrends.NewDashboardSelectedTrendsRow();
            trendRow.ID = new Guid(Utils.CreateGUID());
            trendRow.TrendReportName = trendName;
            trendRow.DateOptionsId = dateOption;
            trendRow.Numeric = numeric;
            trendRow.Currency = currency;
            trendRow.DateFrom = dateFrom;
            trendRow.DateTo = dateTo;
            trendRow.ProfilesId = profileID;
            trendRow.DateCreated = DateTime.Now;
            trendRow.DateModified = DateTime.Now;
            selectedTrends.AddDashboardSelectedTrendsRow(trendRow);
            // AcceptChanges marks the new row as unchanged, so the table's row state does not show
            // it as added. Persisting it is left to SaveWizard or UpdateWizard, which pass the
            // whole table.
            selectedTrends.AcceptChanges();
            // The trend row must be added first, because its new ID becomes the SelectedTrendsID
            // of each link row.
            AddSelectedTrends(selected, trendRow.ID);
        }

        /// <summary>
        /// Adds the selected trends to the wizard.
        /// </summary>
        /// <param name="selected">The user selected trends to add.</param>
        /// <param name="trendRowID">The saved trend the selected trends belong to.</param>
        private void AddSelectedTrends(ListBox selected, Guid trendRowID)
        {
            // Every item in the list box must be an available trends and totals row. Any other
            // item type makes the foreach cast throw. An empty list adds no links.
            foreach (DashboardAvailableTrendsAndTotalsRow row in selected.Items)
            {
                DashboardTrendsToAvailableTrendsAndTotalsRow availableTrendRow = trendsToAvailableTrendsAndTotals.NewDashboardTrendsToAvailableTrendsAndTotalsRow();
                availableTrendRow.ID = new Guid(Utils.CreateGUID());
                availableTrendRow.AvailableTrendsAndTotalsID = row.ID;
                availableTrendRow.SelectedTrendsID = trendRowID;
                availableTrendRow.ProfileID = profileID;
                trendsToAvailableTrendsAndTotals.AddDashboardTrendsToAvailableTrendsAndTotalsRow(availableTrendRow);
            }
            trendsToAvailableTrendsAndTotals.AcceptChanges();
        }

        public void SaveExistingTrend(string trendName, Guid dateOption, DateTime dateFrom, DateTime dateTo, ListBox selected, bool numeric, bool currency, Guid selectedTrendId)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            // An existing trend is removed together with its link rows, and the same row object is
            // re-added under its own ID.
            DashboardSelectedTrendsRow selectedTrendRow = GetSavedTrendById(selectedTrendId);
            if (selectedTrendRow == null)
            {
                // If the ID is unknown, a fresh row is created under a new ID, so this method also
                // serves as an insert.
                selectedTrendRow = SelectedTrends.NewDashboardSelectedTrendsRow();
                selectedTrendId = new Guid(Utils.CreateGUID());
            }
            else
            {
                // Deleting before re-adding means the old link rows are gone before new ones are
                // made from the current list box contents. Entries the user has deselected are
                // therefore dropped.
                DeleteSavedTrend(selectedTrendId);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving existing trend");
            }
            if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
            {
                profileID = (Guid)profile[0]["ID"];
            }
            selectedTrendRow.ID = selectedTrendId;
            selectedTrendRow.TrendReportName = trendName;
            selectedTrendRow.Numeric = numeric;
            selectedTrendRow.Currency = currency;
            selectedTrendRow.DateOptionsId = dateOption;
            selectedTrendRow.DateFrom = dateFrom;
            selectedTrendRow.DateTo = dateTo;
            selectedTrendRow.ProfilesId = profileID;
            selectedTrendRow.DateCreated = DateTime.Now;
            selectedTrendRow.DateModified = DateTime.Now;
            selectedTrends.AddDashboardSelectedTrendsRow(selectedTrendRow);
            selectedTrends.AcceptChanges();
            AddSelectedTrends(selected, selectedTrendRow.ID);
        }

        /// <summary>
        /// Deletes the given saved trend.
        /// </summary>
        /// <param name="savedTrendId">The saved trend to delete.</param>
        public void DeleteSavedTrend(Guid savedTrendId)
        {
            // Guid.ToString gives the standard hyphenated form, which the DataTable filter
            // compares as a string against the ID column.
            string filter = "ID = '" + savedTrendId.ToString() +
                "'";
            DataRow[] rows = selectedTrends.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                // Only the first match is removed. IDs are generated uniquely, so there should be
                // at most one.
                selectedTrends.Rows.Remove(rows[0]);
            }
            // The link rows removed below are not followed by AcceptChanges in this method.
            selectedTrends.AcceptChanges();
            filter = "SelectedTrendsID = '" + savedTrendId.ToString() +
               "'";
            rows = trendsToAvailableTrendsAndTotals.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; ++i)
                {
                    trendsToAvailableTrendsAndTotals.RemoveDashboardTrendsToAvailableTrendsAndTotalsRow(rows[i] as DashboardTrendsToAvailableTrendsAndTotalsRow);
                }
            }
        }

        /// <summary>
        /// Gets the saved trend from the saved trends list with the given guid.
        /// </summary>
        /// <param name="selectedTrendId">The id to search the saved trends by.</param>
        /// <returns>The row if found, null otherwise.</returns>
        public DashboardSelectedTrendsRow GetSavedTrendById(Guid selectedTrendId)
        {
            string filter = "ID = '" + selectedTrendId.ToString() +
                "'";
            DataRow[] rows = selectedTrends.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                return rows[0] as DashboardSelectedTrendsRow;
            }
            return null;
        }

        /// <summary>
        /// Gets the saved trends from the profile.
        /// </summary>
        /// <returns>The list of saved trends for the profile.</returns>
        public DashboardSelectedTrendsDataTable GetSavedTrends()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            return selectedTrends;
        }

        /// <summary>
        /// Gets the selected trends for the current saved trend that has the given ID.
        /// </summary>
        /// <param name="savedTrendId">The ID to get the saved trends.</param>
        /// <returns>The rows of the selected trends if found, null otherwise.</returns>
        public DataRow[] GetSelectedTrendsForSavedTrendId(Guid savedTrendId)
        {
            // Both lookups run only on the in-memory tables loaded by Init and edited since. The
            // database is not queried.
            string filter = "SelectedTrendsID = '" + savedTrendId + "'";
            if (trendsToAvailableTrendsAndTotals != null && trendsToAvailableTrendsAndTotals.Rows.Count > 0)
            {
                DataRow[] initialSet = trendsToAvailableTrendsAndTotals.Select(filter);
                DataRow[] finalSet = null;
                if (initialSet != null && initialSet.Length > 0)
                {
                    // The array is sized to the number of link rows. When a link has no matching
                    // available row, the slots at the end stay null, so callers can receive null
                    // entries after the real rows.
                    finalSet = new DataRow[initialSet.Length];
                    int i = 0;
                    for (int j = 0, size = initialSet.Length; j < size; ++j)
                    {
                        DashboardTrendsToAvailableTrendsAndTotalsRow row = initialSet[j] as DashboardTrendsToAvailableTrendsAndTotalsRow;
                        // availableTrendsAndTotals holds whatever GetAvailableTrends last loaded,
                        // or what Init loaded. After a filtered call it may contain fewer rows to
                        // match against.
                        DataRow[] result = availableTrendsAndTotals.Select("ID = '" + row.AvailableTrendsAndTotalsID.ToString() + "'");
                        if (result != null && result.Length > 0)
                        {
                            finalSet[i] = result[0];
                            ++i;
                        }
                    }
                }
                if (finalSet != null && finalSet.Length > 0)
                {
                    return finalSet;
                }
            }
            // Null is returned when there are no links at all, or when none exist for this ID. An
            // empty array is never returned.
            return null;
        }

        /// <summary>
        /// Saves a new total with the given name to the selected totals.
        /// </summary>
        /// <param name="totalName">The name of the new saved total.</param>
        /// <param name="dateOption">The date option for the new totals.</param>
        /// <param name="dateFrom">The date from for the new total.</param>
        /// <param name="dateTo">The date to for the new total.</param>
        /// <param name="selected">The totals to add to the trends.</param>
        public void SaveNewTotal(string totalName, Guid dateOption, DateTime dateFrom, DateTime dateTo, ListBox selected)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving new total");
            }
            if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
            {
                profileID = (Guid)profile[0]["ID"];
            }
            DashboardSelectedTotalsRow selectedTotal = selectedTotals.NewDashboardSelectedTotalsRow();
            selectedTotal.ID = new Guid(Utils.CreateGUID());
            selectedTotal.Name = totalName;
            selectedTotal.DateOptionsID = dateOption;
            selectedTotal.DateFrom = dateFrom;
            selectedTotal.DateTo = dateTo;
            selectedTotal.ProfilesID = profileID;
            selectedTotal.DateCreated = DateTime.Now;
            selectedTotal.DateModified = DateTime.Now;
            selectedTotals.AddDashboardSelectedTotalsRow(selectedTotal);
            selectedTotals.AcceptChanges();
            AddSelectedTotals(selected, selectedTotal.ID);
        }

        /// <summary>
        /// Saves a new total with the given name to the selected totals.
        /// </summary>
        /// <param name="totalName">The name of the new saved total.</param>
        /// <param name="dateOption">The date option for the new totals.</param>
        /// <param name="dateFrom">The date from for the new total.</param>
        /// <param name="dateTo">The date to for the new total.</param>
        /// <param name="selected">The totals to add to the trends.</param>
        /// <param name="selectedTotalId">When saving an existing report, the ID to update.</param>
        public void SaveExistingTotal(string totalName, Guid dateOption, DateTime dateFrom, DateTime dateTo, ListBox selected, Guid selectedTotalId)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            // As with trends, an existing total is deleted with its links and re-added under its
            // own ID.
            DashboardSelectedTotalsRow selectedTotal = GetSavedTotalById(selectedTotalId);
            if (selectedTotal == null)
            {
                selectedTotal = SelectedTotals.NewDashboardSelectedTotalsRow();
                selectedTotalId = new Guid(Utils.CreateGUID());
            }
            else
            {
                DeleteSavedTotal(selectedTotalId);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving existing total");
            }
            if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
            {
                profileID = (Guid)profile[0]["ID"];
            }
            selectedTotal.ID = selectedTotalId;
            selectedTotal.Name = totalName;
            selectedTotal.DateOptionsID = dateOption;
            selectedTotal.DateFrom = dateFrom;
            selectedTotal.DateTo = dateTo;
            selectedTotal.ProfilesID = profileID;
            selectedTotal.DateCreated = DateTime.Now;
            selectedTotal.DateModified = DateTime.Now;
            selectedTotals.AddDashboardSelectedTotalsRow(selectedTotal);
            selectedTotals.AcceptChanges();
            AddSelectedTotals(selected, selectedTotal.ID);
        }
        /// <summary>
        /// Gets the saved totals from the profile.
        /// </summary>
        /// <returns>The list of saved totals for the profile.</returns>
        public DashboardSelectedTotalsDataTable GetSavedTotals()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            return selectedTotals;
        }

        /// <summary>
        /// Gets the saved total from the saved totals list with the given guid.
        /// </summary>
        /// <param name="selectedTotalId">The id to search the saved totals by.</param>
        /// <returns>The row if found, null otherwise.</returns>
        public DashboardSelectedTotalsRow GetSavedTotalById(Guid selectedTotalId)
        {
            string filter = "ID = '" + selectedTotalId.ToString() +
                "'";
            DataRow[] rows = selectedTotals.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                return rows[0] as DashboardSelectedTotalsRow;
            }
            return null;
        }

        /// <summary>
        /// Deletes the given saved total.
        /// </summary>
        /// <param name="savedTotalId">The saved total to delete.</param>
        public void DeleteSavedTotal(Guid savedTotalId)
        {
            string filter = "ID = '" + savedTotalId.ToString() +
                "'";
            DataRow[] rows = selectedTotals.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                selectedTotals.Rows.Remove(rows[0]);
            }
            selectedTotals.AcceptChanges();
            filter = "SelectedTotalsID = '" + savedTotalId.ToString() +
               "'";
            // Link rows are removed without a following AcceptChanges here. Any later
            // AcceptChanges on this table makes the removal final.
            rows = totalsToAvailableTrendsAndTotals.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; ++i)
                {
                    totalsToAvailableTrendsAndTotals.RemoveDashboardTotalsToAvailableTrendsAndTotalsRow(rows[i] as DashboardTotalsToAvailableTrendsAndTotalsRow);
                }
            }
        }

        /// <summary>
        /// Gets the selected totals for the current saved total that has the given ID.
        /// </summary>
        /// <param name="savedTotalId">The ID to get the saved totals.</param>
        /// <returns>The rows of the selected totals if found, null otherwise.</returns>
        public DataRow[] GetSelectedTotalsForSavedTotalId(Guid savedTotalId)
        {
            string filter = "SelectedTotalsID = '" + savedTotalId + "'";
            if (totalsToAvailableTrendsAndTotals != null && totalsToAvailableTrendsAndTotals.Rows.Count > 0)
            {
                DataRow[] initialSet = totalsToAvailableTrendsAndTotals.Select(filter);
                DataRow[] finalSet = null;
                if (initialSet != null && initialSet.Length > 0)
                {
                    // Sized to the link count, as for trends. Unmatched links leave null entries
                    // at the end.
                    finalSet = new DataRow[initialSet.Length];
                    int i = 0;
                    for (int j = 0, size = initialSet.Length; j < size; ++j)
                    {
                        DashboardTotalsToAvailableTrendsAndTotalsRow row = initialSet[j] as DashboardTotalsToAvailableTrendsAndTotalsRow;
                        DataRow[] result = availableTrendsAndTotals.Select("ID = '" + row.AvailableTrendsAndTotalsID.ToString() + "'");
                        if (result != null && result.Length > 0)
                        {
                            finalSet[i] = result[0];
                            ++i;
                        }
                    }
                }
                if (finalSet != null && finalSet.Length > 0)
                {
                    return finalSet;
                }
            }
            // Null, never an empty array, when nothing is linked.
            return null;
        }

        /// <summary>
        /// Adds the selected totals to the wizard.
        /// </summary>
        /// <param name="selected">The user selected totals to add.</param>
        /// <param name="totalRowID">The saved total the selected totals belong to.</param>
        private void AddSelectedTotals(ListBox selected, Guid totalRowID)
        {
            foreach (DashboardAvailableTrendsAndTotalsRow row in selected.Items)
            {
                DashboardTotalsToAvailableTrendsAndTotalsRow availableTotalRow = totalsToAvailableTrendsAndTotals.NewDashboardTotalsToAvailableTrendsAndTotalsRow();
                availableTotalRow.ID = new Guid(Utils.CreateGUID());
                availableTotalRow.AvailableTrendsAndTotalsID = row.ID;
                availableTotalRow.SelectedTotalsID = totalRowID;
                availableTotalRow.ProfileID = profileID;
                totalsToAvailableTrendsAndTotals.AddDashboardTotalsToAvailableTrendsAndTotalsRow(availableTotalRow);
            }
            totalsToAvailableTrendsAndTotals.AcceptChanges();
        }

        /// <summary>
        /// Saves a new warning with the given name to the warnings.
        /// </summary>
        /// <param name="warningName">The name of the new warning.</param>
        /// <param name="comparison">The comparison method to use.</param>
        /// <param name="value">The value to look for in comparison.</param>
        /// <param name="availableTrendsAndTotalsId">THe available trend warning to save.</param>
        /// <param name="dateOption">The date GetDateOptions.</param>
        /// <param name="dateFrom">The date from if necessary.</param>
        /// <param name="dateTo">The date to if necessary.</param>
        public void SaveNewWarning(string warningName, string comparison, decimal value, 
            Guid availableTrendsAndTotalsId, Guid dateOption, DateTime dateFrom, DateTime dateTo)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving new warning");
            }
            if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
            {
                profileID = (Guid)profile[0]["ID"];
            }
            DashboardSelectedWarningsRow warnings = selectedWarnings.NewDashboardSelectedWarningsRow();
            warnings.ID = new Guid(Utils.CreateGUID());
            warnings.WarningName = warningName;
            // Comparison is stored as given. It is neither checked nor escaped here, unlike the
            // name.
            warnings.Comparison = comparison;
            warnings.Value = value;
            warnings.DateOptionsID = dateOption;
            warnings.AvailableTrendsAndTotalsID = availableTrendsAndTotalsId;
            warnings.DateFrom = dateFrom;
            warnings.DateTo = dateTo;
            warnings.ProfilesID = profileID;
            warnings.DateCreated = DateTime.Now;
            warnings.DateModified = DateTime.Now;
            selectedWarnings.AddDashboardSelectedWarningsRow(warnings);
            selectedWarnings.AcceptChanges();
        }

        /// <summary>
        /// Saves a new warning with the given name to the warnings.
        /// </summary>
        /// <param name="warningId">The id of the warning to update.</param>
        /// <param name="warningName">The name of the new warning.</param>
        /// <param name="comparison">The comparison method to use.</param>
        /// <param name="value">The value to look for in comparison.</param>
        /// <param name="availableTrendsAndTotalsId">THe available trend warning to save.</param>
        /// <param name="dateOption">The date GetDateOptions.</param>
        /// <param name="dateFrom">The date from if necessary.</param>
        /// <param name="dateTo">The date to if necessary.</param>
        public void SaveExistingWarning(Guid warningId, string warningName, string comparison, decimal value,
            Guid availableTrendsAndTotalsId, Guid dateOption, DateTime dateFrom, DateTime dateTo)
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            // Warnings have no link table, so deleting and re-adding only replaces the single row,
            // under its own ID.
            DashboardSelectedWarningsRow warningRow = GetSavedWarningById(warningId);
            if (warningRow == null)
            {
                warningRow = SelectedWarnings.NewDashboardSelectedWarningsRow();
                warningId = new Guid(Utils.CreateGUID());
            }
            else
            {
                DeleteSavedWarning(warningId);
            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteMessageLogFile("saving existing warning");
            }
            if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
            {
                profileID = (Guid)profile[0]["ID"];
            }
            warningRow.ID = warningId;
            warningRow.WarningName = warningName;
            warningRow.Comparison = comparison;
            warningRow.Value = value;
            warningRow.DateOptionsID = dateOption;
            warningRow.AvailableTrendsAndTotalsID = availableTrendsAndTotalsId;
            warningRow.DateFrom = dateFrom;
            warningRow.DateTo = dateTo;
            warningRow.ProfilesID = profileID;
            warningRow.DateCreated = DateTime.Now;
            warningRow.DateModified = DateTime.Now;
            selectedWarnings.AddDashboardSelectedWarningsRow(warningRow);
            selectedWarnings.AcceptChanges();
        }

        /// <summary>
        /// Gets the saved warnings from the profile.
        /// </summary>
        /// <returns>The list of saved warnings for the profile.</returns>
        public DashboardSelectedWarningsDataTable GetSavedWarnings()
        {
            if (AllUIProcessing.DataLayer == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.DataLayerNotSet);
            }
            if (AllUIProcessing.LoginSettings == null)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.LoginInfoNull);
            }
            if (profile == null || profile.Rows.Count <= 0)
            {
                throw new ArgumentException(Dashboard.BusinessLayer.UIProcessing.Properties.Resources.EmptyProfile);
            }
            return selectedWarnings;
        }

        /// <summary>
        /// Gets the saved warning from the saved warning list with the given guid.
        /// </summary>
        /// <param name="selectedWarningId">The id to search the saved warnings by.</param>
        /// <returns>The row if found, null otherwise.</returns>
        public DashboardSelectedWarningsRow GetSavedWarningById(Guid selectedWarningId)
        {
            string filter = "ID = '" + selectedWarningId.ToString() +
                "'";
            DataRow[] rows = selectedWarnings.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                return rows[0] as DashboardSelectedWarningsRow;
            }
            return null;
        }

        /// <summary>
        /// Deletes the given saved warning.
        /// </summary>
        /// <param name="savedWarningId">The saved warning to delete.</param>
        public void DeleteSavedWarning(Guid savedWarningId)
        {
            string filter = "ID = '" + savedWarningId.ToString() +
                "'";
            DataRow[] rows = selectedWarnings.Select(filter);
            if (rows != null && rows.Length > 0)
            {
                selectedWarnings.Rows.Remove(rows[0]);
            }
            // Warnings have no link rows, so removing the single row and accepting the change is
            // the whole delete.
            selectedWarnings.AcceptChanges();
        }
        /// <summary>
        /// Searches through the list of practices and adds what necessary.
        /// </summary>
        /// <param name="practices">The list of practice nodes.</param>
        private void SearchPracticeNodes(TreeNodeCollection practices)
        {
            foreach (TreeNode node in practices)
            {
                string name = node.Text;
                bool loggedIn = false;

                // Always have to do this since we could be going the other way.
                PracticeCredentials cred = new PracticeCredentials();

                foreach (PracticeCredentials creds in credentials)
                {
                    if (creds.PracticeName == name)
                    {
                        loggedIn = true;
                        cred = creds;
                        break;
                    }
                }
                // If they're logged in...
                if (loggedIn && node.Nodes.Count > 0)
                {
                    bool users = false, totals = false, trends = false, warnings = false;

                    // The position of the child check boxes depends on the back end and, for OLE
                    // DB, on the server type. Billing servers and SQL Server have a users node
                    // first, which shifts totals, trends and warnings down by one. Other OLE DB
                    // servers have no users node, so users stays false.
                    if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.OleDb)
                    {
                        if (AllUIProcessing.LoginSettings.ServerType == EServerType.Billing)
                        {
                            users = node.Nodes[0].Checked;
                            totals = node.Nodes[1].Checked;
                            trends = node.Nodes[2].Checked;
                            warnings = node.Nodes[3].Checked;
                        }
                        else
                        {
                            totals = node.Nodes[0].Checked;
                            trends = node.Nodes[1].Checked;
                            warnings = node.Nodes[2].Checked;
                        }
                    }
                    else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.SqlServer)
                    {
                        users = node.Nodes[0].Checked;
                        totals = node.Nodes[1].Checked;
                        trends = node.Nodes[2].Checked;
                        warnings = node.Nodes[3].Checked;
                    }

                    // An empty profile ID is filled in from the ID column of the first profile
                    // row, so a new profile's rows still get a non-empty ProfilesID. The same step
                    // appears in each save method below.
                    if (profileID == new Guid() && profile != null && profile.Rows.Count > 0)
                    {
                        profileID = (Guid)profile[0]["ID"];
                    }
                    // Existing mappings are taken from the in-memory table, so rows added by an
                    // earlier pass are found. They are matched by practice name.
                    if (practiceMapping != null && practiceMapping.Rows.Count > 0)
                    {
                        DashboardPracticeWindowMappingRow practiceMappingRow = null;
                        if (practiceMapping.Rows.Count > 0)
                        {
                            foreach (DashboardPracticeWindowMappingRow row in practiceMapping.Rows)
                            {
                                if (row.PracticeName == name)
                                {
                                    // The row matched by name is the one that gets edited or
                                    // removed.
                                    practiceMappingRow = row;
                                }
                            }
                        }
                        if (practiceMappingRow != null)
                        {
                            // If the node is not checked, but has a corresponding row in the practice
                            // mapping, we need to remove that row from the data table.
                            if (!node.Checked)
                            {
                                practiceMapping.RemoveDashboardPracticeWindowMappingRow(practiceMappingRow);
                                practiceMapping.AcceptChanges();
                            }
                            // The user has somehow changed the credentials from the time they selected
                            // it, or has now checked the item, so we need to update the row accordingly.
                            else
                            {
                                practiceMappingRow.ProfilesID = profileID;
                                practiceMappingRow.PracticeName = cred.PracticeName;
                                practiceMappingRow.LoggedInUsers = users;
                                practiceMappingRow.Totals = totals;
                                practiceMappingRow.Trends = trends;
                                practiceMappingRow.Warnings = warnings;
                                practiceMappingRow.PracticeUserName = cred.PracticeUser;
                                practiceMappingRow.PracticePassword = cred.PracticePassword;
                                practiceMappingRow.DateModified = DateTime.Now;
                                practiceMapping.AcceptChanges();
                            }
                        }
                        // The row doesn't exist, so we need to add it.
                        else if (node.Checked)
                        {
                            DashboardPracticeWindowMappingRow row = practiceMapping.NewDashboardPracticeWindowMappingRow();
                            row.ID = Guid.NewGuid();
                            row.ProfilesID = profileID;
                            row.PracticeName = cred.PracticeName;
                            row.LoggedInUsers = users;
                            row.Totals = totals;
                            row.Trends = trends;
                            row.Warnings = warnings;
                            row.PracticeUserName = cred.PracticeUser;
                            row.PracticePassword = cred.PracticePassword;
                            row.DateCreated = DateTime.Now;
                            row.DateModified = DateTime.Now;
                            practiceMapping.AddDashboardPracticeWindowMappingRow(row);
                            practiceMapping.AcceptChanges();
                        }
                    }
                    // Just insert a new row since there are no existing mappings.
                    else if (node.Checked)
                    {
                        DashboardPracticeWindowMappingRow row = practiceMapping.NewDashboardPracticeWindowMappingRow();
                        row.ID = Guid.NewGuid();
                        row.ProfilesID = profileID;
                        row.PracticeName = cred.PracticeName;
                        row.LoggedInUsers = users;
                        row.Totals = totals;
                        row.Trends = trends;
                        row.Warnings = warnings;
                        row.PracticeUserName = cred.PracticeUser;
                        row.PracticePassword = cred.PracticePassword;
                        row.DateCreated = DateTime.Now;
                        row.DateModified = DateTime.Now;
                        practiceMapping.AddDashboardPracticeWindowMappingRow(row);
                        practiceMapping.AcceptChanges();
                    }
                }
                // Search the subnodes for any other practices.
                SearchPracticeNodes(node.Nodes);
            }
        }

        /// <summary>
        /// Goes through the string and makes sure we don't have any issues with the ' symbol.
        /// </summary>
        /// <param name="name">The name to escape.</param>
        /// <returns>The escaped name.</returns>
        private string FixNamesForSql(string name)
        {
            // Each single quote is doubled, so "O'Neil" becomes "O''Neil". Calling this twice on
            // the same name would double the quotes again.
            return name.Replace("'", "''");
        }
    }
}
