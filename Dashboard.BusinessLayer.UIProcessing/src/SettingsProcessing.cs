/*
 * Implements IDashboardSettings by reading and writing user options through the shared data layer
 * in AllUIProcessing. Both methods first require that the data layer and logon settings exist,
 * then, on SQL Server, point the shared catalog at the version number and rebuild the shared
 * connection before delegating.
 */
using System;
using Dashboard.BusinessLayer.UIProcessing.Properties;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using System.Windows.Forms;
using BelriBex.Common.Logging;

namespace Dashboard.BusinessLayer.UIProcessing
{
  public class SettingsProcessing : IDashboardSettings
  {
    private string coreProduct;
    public string CoreProduct
    {
      set { this.coreProduct = value; }
    }

    #region IDashboardSettings Members

    /// <summary>
    /// Throws ArgumentException when AllUIProcessing has not been given a data layer or logon
    /// settings, which LoadDataLayer provides.
    /// </summary>
    public DashboardUserOptionsDataTable GetSettings()
    {
      if (AllUIProcessing.DataLayer == null)
        throw new ArgumentException(Resources.DataLayerNotSet);
      if (AllUIProcessing.LoginSettings == null)
        throw new ArgumentException(Resources.LoginInfoNull);

      // Starts at SQL Server, so a provider that is neither SQL Server nor MySQL is treated as SQL
      // Server and still gets the catalog reset; DashboardFormProcessing handles that case
      // differently.
      DatabaseProvider type = DatabaseProvider.MSSQLSERVER;
      if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MSSQLSERVER)
        type = DatabaseProvider.MSSQLSERVER;
      else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MYSQL)
        type = DatabaseProvider.MYSQL;

      if (type == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }
      return AllUIProcessing.DataLayer.GetSettings();
    }

    /// <summary>
    /// Performs the same checks and catalog reset as GetSettings, then passes every argument to the
    /// data layer unchanged.
    /// </summary>
    public void SetSettings(Int32 refreshRate, Boolean calendarYear, Boolean fiscalYear, DateTime fiscalDate, Boolean groupByPractice, Boolean groupByWindow, Boolean dateFrom, Boolean dateTo)
    {
      if (AllUIProcessing.DataLayer == null)
        throw new ArgumentException(Resources.DataLayerNotSet);
      if (AllUIProcessing.LoginSettings == null)
        throw new ArgumentException(Resources.LoginInfoNull);

      DatabaseProvider type = DatabaseProvider.MSSQLSERVER;
      if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MSSQLSERVER)
        type = DatabaseProvider.MSSQLSERVER;
      else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MYSQL)
        type = DatabaseProvider.MYSQL;

      if (type == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }
      AllUIProcessing.DataLayer.SetSettings(refreshRate, calendarYear, fiscalYear, fiscalDate, groupByPractice, groupByWindow, dateFrom, dateTo);
    }

    #endregion
  }
}
