/*
 * Chooses the database-specific report script manager from the application ID, so callers work
 * only through the IReportScriptManager interface.
 */
using System;
using BelriBex.Common;
using BelriBex.Shared.Forms.Reports.ReportScriptManager.SqlServer;
using BelriBex.Shared.Forms.Reports.ReportScriptManager.Advantage;


namespace BelriBex.Shared.Forms.Reports.ReportScriptManager
{
    #region ReportScriptManagerFactory Class
    class ReportScriptManagerFactory
    {
        public static IReportScriptManager CreateReportScriptManager()
        {
            IReportScriptManager scriptManager = null;
            // Upper-casing makes the match case-insensitive, so "welnenix" selects the SQL Server
            // manager; any other ID returns null, so callers must check the result.
            switch (BelriBexInitializer.GetInitializer().ApplicationID.ToUpper())
            {
                case "QUADERO":
                    scriptManager = AdvReportScriptManager.CreateInstance();
                    break;

                case "WELNENIX":
                    scriptManager = SqlServerReportScriptManager.CreateInstance();
                    break;
            }
            return scriptManager;
        }
    }
    #endregion
}
