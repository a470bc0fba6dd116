/*
 * Checks the shared database's framework schema and brings it up to date, all through one lazily
 * opened connection. LoadDbSchema must run first: it sets the data access settings and the four
 * script sets that the later calls read, and leaves them null when no scripts apply. The caller
 * then sets the stored version and whether it exists, and VerifyDatabaseSchema compares these with
 * the release's version and probes each table. UpdateDbSchema runs the scripts and stores the
 * version over the same connection, and CloseVerifier closes it afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Resources;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.System.Initializers;
using Quadero18 = BelriBex.System.Resources.Database.Quadero.Shared._18;
using Welnenix2011 = BelriBex.System.Resources.Database.Welnenix.Shared._2011;

namespace BelriBex.System
{
    /// <summary>
    /// The BelriBex Framework schema of the shared database. LoadDbSchema picks the scripts of the
    /// host's release from src/Resources/Database: one script per table named after it, the
    /// table's default rows ("Fill" + table) and indexes (table + "_IDX"), and the stored
    /// procedures. The schema is valid when the stored version is the release's and every table
    /// exists; UpdateDbSchema makes the missing tables with their defaults and indexes, writes
    /// every procedure again and stores the version (BelriBexConfigurations, key
    /// BelriBexFrameworkDB). Scripts are held for QUADERO 18 (version 18) and WELNENIX 2011
    /// (version 6); other releases have none.
    /// </summary>
    public class SystemDbVerifier
    {
        /// <summary>
        /// Written into both the count query and the update or insert as a quoted literal, not as a
        /// parameter.
        /// </summary>
        private const string VersionKey = "BelriBexFrameworkDB";

        /// <summary>
        /// Whether the shared database holds a version; SystemManager sets it.
        /// </summary>
        public bool _dbVersionExists;

        private readonly SystemComponentType _componentType;
        private int _currentDBVersion;
        private int _currentPracticeDBVersion;
        private bool _practiceDBVersionExists;
        private int _expectedVersion;
        /// <summary>
        /// A null here marks that no scripts are known; VerifyDatabaseSchema and UpdateDbSchema
        /// both test only this one of the four.
        /// </summary>
        private ResourceManager _tables;
        private ResourceManager _defaults;
        private ResourceManager _indexes;
        private ResourceManager _procedures;
        private DataAccessInitializer _dataAccessInitializer;
        private IDbConnection _connection;
        private string _summaryMessage = string.Empty;

        public SystemDbVerifier(SystemComponentType componentType)
        {
            _componentType = componentType;
        }

        public int CurrentDBVersion
        {
            set { _currentDBVersion = value; }
        }

        public int CurrentPracticeDBVersion
        {
            set { _currentPracticeDBVersion = value; }
        }

        public bool PracticeDBVersionExists
        {
            set { _practiceDBVersionExists = value; }
        }

        /// <summary>
        /// The version of the shared database: as read, or the release's once UpdateDbSchema ran.
        /// </summary>
        public int DatabaseVersion
        {
            get { return _currentDBVersion; }
        }

        public string VerificationSummaryMessage
        {
            get { return _summaryMessage; }
        }

        public void LoadDbSchema()
        {
            BelriBexInitializer initializer = BelriBexInitializer.GetInitializer();
            _dataAccessInitializer = new SystemInitializerFactory().CreateDataAccessInitializer(initializer);
            // Cleared first so that a repeated call for another component or an unknown release
            // ends with no scripts rather than those of the earlier call.
            _tables = _defaults = _indexes = _procedures = null;
            if (_componentType != SystemComponentType.BelriBexFramework)
            {
                return;
            }
            // Trimmed and upper-cased so that, for example, " v17 " becomes "V17" and is matched.
            string release = initializer.ApplicationVersion.Trim().ToUpper();
            switch (initializer.ApplicationID.ToUpper())
            {
                case "QUADERO":
                    // Any release not in this list, including an unlisted one such as "19", gets
                    // the version 18 scripts; "16", "V16", "17" and the other listed releases get
                    // none.
                    if (release != "14" && release != "15" && release != "16" && release != "V16" && release != "17" && release != "V17")
                    {
                        _expectedVersion = 18;
                        _tables = Quadero18.SharedTablesQuaderoV18.ResourceManager;
                        _defaults = Quadero18.SharedTableDefaultsQuaderoV18.ResourceManager;
                        _indexes = Quadero18.SharedTableIndexesQuaderoV18.ResourceManager;
                        _procedures = Quadero18.SharedProcsQuaderoV18.ResourceManager;
                    }
                    break;
                case "WELNENIX":
                    // Only the exact release "2011" has scripts; any other WELNENIX release, like
                    // any other application ID, leaves them null.
                    if (release == "2011")
                    {
                        _expectedVersion = 6;
                        _tables = Welnenix2011.SharedTablesWelnenixV2011BelriBexV6.ResourceManager;
                        _defaults = Welnenix2011.SharedTableDefaultsWelnenixV2011BelriBexV6.ResourceManager;
                        _indexes = Welnenix2011.SharedTableIndexesWelnenixV2011BelriBexV6.ResourceManager;
                        _procedures = Welnenix2011.SharedProcsWelnenixV2011BelriBexV6.ResourceManager;
                    }
                    break;
            }
        }

        public bool VerifyDatabaseSchema()
        {
            if (_tables == null)
            {
                _summaryMessage = "No database scripts are known for " + BelriBexInitializer.GetInitializer().ApplicationID + " " + BelriBexInitializer.GetInitializer().ApplicationVersion + ".";
                return false;
            }
            List<string> missing = MissingTables();
            // All three must hold: for example, a stored version of 18 with one table missing
            // gives false, and the message names that table.
            bool valid = _dbVersionExists && _currentDBVersion == _expectedVersion && missing.Count == 0;
            _summaryMessage = valid ? string.Empty : string.Format("The shared database is at version {0}, the release needs version {1}; missing tables: {2}.",
                _currentDBVersion, _expectedVersion, missing.Count == 0 ? "none" : string.Join(", ", missing.ToArray()));
            return valid;
        }

        public void UpdateDbSchema()
        {
            if (_tables == null)
            {
                throw new NotSupportedException("No database scripts are known for " + BelriBexInitializer.GetInitializer().ApplicationID + " " + BelriBexInitializer.GetInitializer().ApplicationVersion + ".");
            }
            // The missing tables are found once, before any script runs; each gets its table, then
            // its default rows, then its indexes, since the later scripts need the table.
            // ResourceManager.GetString gives null for an absent name, which Run skips, so a table
            // without a Fill or _IDX entry is only created.
            foreach (string table in MissingTables())
            {
                Run(_tables.GetString(table));
                Run(_defaults.GetString("Fill" + table));
                Run(_indexes.GetString(table + "_IDX"));
            }
            // Every procedure is run again whether or not a table was missing, in the ordinal
            // order that Keys gives.
            foreach (string procedure in Keys(_procedures))
            {
                Run(_procedures.GetString(procedure));
            }
            // Reached only when every script succeeded; an exception before it leaves both the
            // stored and the held version unchanged.
            StoreVersion();
            _currentDBVersion = _expectedVersion;
            _dbVersionExists = true;
        }

        public void CloseVerifier()
        {
            // Only an open connection is closed; the object is kept, so a later call through
            // Connection returns the same one.
            if (_connection != null && _connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }
        }

        private IDbConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = DataAccessTasks.CreateDbConnection(_dataAccessInitializer.SharedDBConnectionString, _dataAccessInitializer.DatabaseProvider);
                }
                return _connection;
            }
        }

        private List<string> MissingTables()
        {
            List<string> missing = new List<string>();
            foreach (string table in Keys(_tables))
            {
                try
                {
                    // WHERE 1 = 0 makes the query touch no rows; any exception, not only a missing
                    // table, puts the name on the list, so a failing connection lists every table.
                    new ScalarCommand(DataAccessTasks.CreateDbCommand("SELECT COUNT(*) FROM [" + table + "] WHERE 1 = 0", Connection)).Execute();
                }
                catch (Exception)
                {
                    missing.Add(table);
                }
            }
            return missing;
        }

        /// <summary>
        /// The names of the scripts a resource set holds, in order.
        /// </summary>
        private static List<string> Keys(ResourceManager scripts)
        {
            List<string> keys = new List<string>();
            // Reads the invariant-culture set, loading it if needed and falling back to parent
            // cultures.
            ResourceSet set = scripts.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            foreach (DictionaryEntry entry in set)
            {
                keys.Add((string)entry.Key);
            }
            // Resource sets have no defined order, so the keys are sorted ordinally: "Users" comes
            // before "accounts" because upper-case letters sort first.
            keys.Sort(StringComparer.Ordinal);
            return keys;
        }

        private void Run(string script)
        {
            if (!string.IsNullOrEmpty(script))
            {
                new NonQueryCommand(DataAccessTasks.CreateDbCommand(script, Connection)).Execute();
            }
        }

        private void StoreVersion()
        {
            // SQL Server takes @Version; every other provider gets :Version.
            string marker = _dataAccessInitializer.DatabaseProvider == DatabaseProvider.SqlServer ? "@" : ":";
            ScalarCommand count = new ScalarCommand(DataAccessTasks.CreateDbCommand("SELECT COUNT(*) FROM BelriBexConfigurations WHERE ConfigurationKey = '" + VersionKey + "'", Connection));
            count.Execute();
            // A count above zero updates the existing rows of the key; zero inserts one.
            string sql = Convert.ToInt32(count.Scalar) > 0
                ? "UPDATE BelriBexConfigurations SET ConfigurationValue = " + marker + "Version WHERE ConfigurationKey = '" + VersionKey + "'"
                : "INSERT INTO BelriBexConfigurations (ConfigurationKey, ConfigurationValue) VALUES ('" + VersionKey + "', " + marker + "Version)";
            NonQueryCommand store = new NonQueryCommand(DataAccessTasks.CreateDbCommand(sql, Connection));
            // The version goes in as text, so 18 becomes "18", in a VarChar parameter of size 255.
            store.AddParameters(store.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Version", _expectedVersion.ToString(), 255));
            store.Execute();
        }
    }
}
