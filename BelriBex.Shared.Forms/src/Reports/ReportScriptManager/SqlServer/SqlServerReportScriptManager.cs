using System;
using System.Collections.Generic;
using System.Resources;
using BelriBex.Common;

namespace BelriBex.Shared.Forms.Reports.ReportScriptManager.SqlServer
{
    /// <summary>
    /// SqlServer/Welnenix-Specific Report Script Manager
    /// </summary>
    class SqlServerReportScriptManager : IReportScriptManager
    {
        #region Fields
        /// <summary>
        /// Created on first use by GetResourceManager and reused afterwards.
        /// </summary>
        private ResourceManager _ResourceManager;
        private string _sharedDataConnectionString;
        private string _practiceDataConnectionString;
        #endregion

        #region Properties
        public string SharedDataConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(_sharedDataConnectionString))
                    _sharedDataConnectionString = SetSystemUser(BelriBex.Common.BelriBexInitializer.GetInitializer().SharedDBConnectionString);
                return _sharedDataConnectionString;
            }
        }

        public string PracticeDataConnectionString
        {
            get
            {
                // An empty result is not cached, so SetSystemUser runs again on the next read.
                if (string.IsNullOrEmpty(_practiceDataConnectionString))
                    _practiceDataConnectionString = SetSystemUser(BelriBex.Common.BelriBexInitializer.GetInitializer().PracticeDBConnectionString);
                return _practiceDataConnectionString;
            }
        }

        #endregion

        #region CTor
        /// <summary>
        /// CreateInstance is used to create this object, and avoid calling the default CTor (which is private)
        /// </summary>
        /// <returns></returns>
        static internal IReportScriptManager CreateInstance()
        {
            return new SqlServerReportScriptManager();
        }

        /// <summary>
        /// Default CTor marked private to avoid being called outside of CreateInstance()
        /// </summary>
        private SqlServerReportScriptManager()
        { }
        #endregion

        

        #region IReportViewScriptManager Members

        /// <summary>
        /// The base name must match the namespace and name of the SQL Server resources, or every
        /// lookup returns null.
        /// </summary>
        public ResourceManager GetResourceManager()
        {
            if (_ResourceManager == null)
            {
                // instead of using 'Resources.Resource.ResourceManager';
                // creating this way, will not increase the dll size by the size of our database script files.
                _ResourceManager = new ResourceManager("BelriBex.Shared.Forms.Reports.ReportScriptManager.SqlServer.SqlServerReportViewerResources", GetType().Assembly);
            }
            return _ResourceManager;
        }


        /// <summary>
        /// Modify the given connection string to use the system credentials
        /// </summary>
        /// <param name="connString">The connection string to use as the base string</param>
        /// <returns>The new System user connection string</returns>
        public string SetSystemUser(string connString)
        {
            string strSystemUserConnectionString = connString;
            try
            {
                string strDecryptedConnectionString = BelriBex.Common.Cryptography.Cryptography.DecryptConnectionString(connString);
                strDecryptedConnectionString = BelriBex.Shared.DataAccess.DataAccessTasks.CleanUpConnectionString(strDecryptedConnectionString,
                                                                                                                    BelriBexInitializer.GetInitializer().GetDatabaseProvider());
                // Throws if the cleaned string is not valid SQL Server connection syntax.
                System.Data.SqlClient.SqlConnectionStringBuilder sqlConnSB = new System.Data.SqlClient.SqlConnectionStringBuilder(strDecryptedConnectionString);

                System.Collections.Generic.KeyValuePair<string, string> keyPair = BelriBex.Common.WelnenixDecrypt.GetDBCredentials(BelriBex.Common.Utilities.ApplicationSettings.appSettings().InstallPath);
                sqlConnSB.UserID = keyPair.Key;
                sqlConnSB.Password = keyPair.Value;
                strSystemUserConnectionString = sqlConnSB.ConnectionString;
            }
            catch (Exception)
            {
                throw;
            }
            return strSystemUserConnectionString;
        }


        /// <summary>
        /// Get a list of Shared database scripts/files that need to be run for this version to run correctly
        /// </summary>
        /// <returns>A list of Shared database script file paths</returns>
        public List<string> GetSharedDatabaseScripts()
        {
            List<string> scripts = new List<string>();

            //table scripts
            scripts.Add("Welnenix_Shared_Table_EDIReportTypes");

            //sproc scripts
            scripts.Add("Welnenix_Shared_Script_EDIReportTypes");
            scripts.Add("Welnenix_Shared_Sproc_rpt_SelectEdiReportTypes_Drop");
            scripts.Add("Welnenix_Shared_Sproc_rpt_SelectEdiReportTypes_Create");
            return scripts;
        }

        /// <summary>
        /// Get a list of Practice database scripts/files that need to be run for this version to run correctly
        /// </summary>
        /// <returns>A list of Practice database script file paths</returns>
        public List<string> GetPracticeDatabaseScripts()
        {
            List<string> scripts = new List<string>();

            // Table scripts
            scripts.Add("Welnenix_Practice_Table_EDIReports_Version");
            scripts.Add("Welnenix_Practice_Table_EDIReports");
            scripts.Add("Welnenix_Practice_Table_EDIReports_Archive");

            // Sproc scripts
            scripts.Add("Welnenix_Practice_Sproc_rpt_AddReport_ForEDI_Drop");
            scripts.Add("Welnenix_Practice_Sproc_rpt_AddReport_ForEDI_Create");
            
            scripts.Add("Welnenix_Practice_Sproc_rpt_ArchiveReports_ForEDI_Drop");
            scripts.Add("Welnenix_Practice_Sproc_rpt_ArchiveReports_ForEDI_Create");

            scripts.Add("Welnenix_Practice_Sproc_rpt_GetReport_ForEDI_Drop");
            scripts.Add("Welnenix_Practice_Sproc_rpt_GetReport_ForEDI_Create");

            scripts.Add("Welnenix_Practice_Sproc_rpt_SearchReports_ForEDI_Drop");
            scripts.Add("Welnenix_Practice_Sproc_rpt_SearchReports_ForEDI_Create");

            scripts.Add("Welnenix_Practice_Sproc_rpt_UpdateReport_ForEDI_Drop");
            scripts.Add("Welnenix_Practice_Sproc_rpt_UpdateReport_ForEDI_Create");

            // Data scripts
            scripts.Add("Welnenix_Practice_Script_EDIReports_Version");

            return scripts;
        }

        /// <summary>
        /// Get the Product Version as a string
        /// Needs to be X.Y.Z (for Database Version check)
        /// </summary>
        /// <returns></returns>
        public string GetProductVersion()
        {
            return GetResourceManager().GetString("Welnenix_Version");
        }


        /// <summary>
        /// Get the script to insert/update the database's version info
        /// </summary>
        /// <param name="sVersion">The Product Version as a string</param>
        /// <returns></returns>
        public string GetUpdateDatabaseVersionScript(string sVersion)
        {
            // No WHERE clause, so every row in EDIReports_Version is updated.
            string updateString = string.Format("update EDIReports_Version set version = '{0}',UpdateDate = GetDate()",
              sVersion == null ? null : sVersion.Replace("'", "''"));

            return updateString;
        }


        /// <summary>
        /// Get the script to retrieve the database version
        /// </summary>
        /// <returns></returns>
        public string GetSelectDatabaseVersionScript()
        {
            string selectString = "select Version from EDIReports_Version";
                
            return selectString;
        }

        /// <summary>
        /// Gets the Practice database clean up scripts/files required to remove any Module Specific artifacts
        /// </summary>
        /// <returns>A list of clean up script/file paths</returns>
        public List<string> GetPracticeDatabaseCleanUpScripts()
        {
            List<string> scripts = new List<string>();
            scripts.Add("Welnenix_Practice_CleanUp");
            return scripts;
        }

        /// <summary>
        /// Gets the Shared database clean up scripts/files required to remove any Module Specific artifacts
        /// </summary>
        /// <returns>A list of clean up script/file paths</returns>
        public List<string> GetSharedDatabaseCleanUpScripts()
        {
            List<string> scripts = new List<string>();
            scripts.Add("Welnenix_Shared_CleanUp");
            
            return scripts;
        }

        /// <summary>
        /// Unlike the Advantage manager, this goes through the property, so the string passes
        /// through SetSystemUser.
        /// </summary>
        public string GetPracticeDBConnectionStringToExecCommnad()
        {
            return this.PracticeDataConnectionString;
        }
        #endregion
    }
}
