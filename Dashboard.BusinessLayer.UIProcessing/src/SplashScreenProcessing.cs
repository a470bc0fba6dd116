/*
 * Handles start-up work: building the shared logon settings and data layer, checking the database
 * version, listing profiles and logging into one. LoadDataLayer must run first, because the other
 * methods read AllUIProcessing.DataLayer and LoginSettings. GetProfiles caches the table it
 * returns, Default row included, and GetProfileRowById searches that cache and not the database.
 * On SQL Server, each database call is preceded by a reset of the shared catalog to the version
 * number.
 */
using System;
using BelriBex.Common;
using Dashboard.BusinessLayer.UIProcessing.Properties;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using Dashboard.BusinessLayer.Common;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;
using BelriBex.Common.Utilities;
using System.Windows.Forms;
using Dashboard.DataLayer.Main;
using BelriBex.Common.Logging;
using System.Data;

namespace Dashboard.BusinessLayer.UIProcessing
{
  public class SplashScreenProcessing
  {
    private Boolean dontDrop;
    public Boolean DontDropTables
    {
      set { dontDrop = value; }
    }
    private string coreProduct;
    public string CoreProduct
    {
      set { this.coreProduct = value; }
    }

    private DashboardProfilesDataTable AllProfiles = null;

    /// <summary>
    /// Returns the data layer's verdict for the profile and password. Errors, including a missing
    /// data layer, are wrapped in a DashboardException.
    /// </summary>
    public Boolean LoginToProfile(String profile, String password)
    {
      try
      {
        if (ApplicationSettings.appSettings().LogEvents)
        {
          BelriBexLogging.WriteMessageLogFile("Logging into profile for profile: " + profile);
        }

        ///local user is not going to affect anything.  Just ignore it.
        if (profile == new Guid().ToString())
        {
          // This ID string matches the in-memory Default row that GetProfiles adds with new
          // Guid(), so choosing Default never reaches the database.
          return true;
        }

        if (AllUIProcessing.DataLayer == null)
          throw new ArgumentException(Resources.DataLayerNotSet);

        // Reads the provider straight from settings on each call, unlike DashboardFormProcessing,
        // which reads it once when constructed.
        if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MSSQLSERVER)
        {
          AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
          AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
        }

        return AllUIProcessing.DataLayer.LogOntoProfile(profile, password);
      }
      catch (Exception ex)
      {
        throw new DashboardException("Error logging into profile.", ex);
      }
    }

    /// <summary>
    /// Fetches profiles from the data layer, keeps a reference in AllProfiles and appends an
    /// in-memory "Default" row. Any failure is rethrown as a DashboardException carrying the
    /// original message.
    /// </summary>
    public DashboardProfilesDataTable GetProfiles()
    {
      //the last thing in the list will always be the "local" user - this county's theory by creating
      //  a fake row.  This will never get to the database - just keeping it in memory.
      try
      {
        if (AllUIProcessing.DataLayer == null)
          throw new ArgumentException(Resources.DataLayerNotSet);

        if (ApplicationSettings.appSettings().LogEvents)
        {
          BelriBexLogging.WriteMessageLogFile("Getting profiles");
        }

        if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MSSQLSERVER)
        {
          AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
          AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
        }


        DashboardProfilesDataTable profiles = AllUIProcessing.DataLayer.GetProfiles();




        // AllProfiles refers to the same table object, so the Default row added next also appears
        // in it and can be found by GetProfileRowById.
        AllProfiles = profiles;

        DashboardProfilesRow newRow = profiles.NewDashboardProfilesRow();
        newRow.ProfileName = "Default";
        // new Guid() gives the empty GUID, the ID that LoginToProfile checks for to skip the
        // database login.
        newRow.ID = new Guid();

        profiles.AddDashboardProfilesRow(newRow);

        return profiles;
      }
      catch (Exception ex)
      {
        throw new DashboardException(ex.Message, ex);
      }
    }

    /// <summary>
    /// Searches only the table cached by the last GetProfiles call and returns null when
    /// GetProfiles has not run, when the cache is empty or when no row matches.
    /// </summary>
    public DashboardProfilesRow GetProfileRowById(Guid profileId)
    {
      if (AllProfiles != null && AllProfiles.Rows.Count > 0)
      {
        // Builds a DataTable.Select expression from the GUID's string form; the first matching row
        // is returned.
        String filter = "ID = '" + profileId.ToString() + "'";

        DataRow[] found = AllProfiles.Select(filter);
        if (found != null && found.Length > 0)
        {
          return (DashboardProfilesRow)found[0];
        }
        return null;
      }
      return null;
    }

    /// <summary>
    /// Builds the shared logon settings, creates the data layer and tests the shared connection. If
    /// the test passes, it records whether the database is up to date and updates it if not. It
    /// returns the test result, and every exception propagates unchanged.
    /// </summary>
    public Boolean LoadDataLayer(string startupPath)
    {
      try
      {
        // SetDB must run before GetDB at 547 so the data layer matches the configured provider.
        DLMain.SetDB(ApplicationSettings.appSettings().DatabaseType);

        LogOnInfo info = new LogOnInfo();
        // MySQL credentials and server come from application settings. SQL Server gets server and
        // catalog from Utils and its user and password from GetDBCredentials(startupPath). Any
        // other provider leaves info with none of these set.
        if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MYSQL)
        {
          info.ServerType = ApplicationSettings.appSettings().NetworkType;
          info.SharedUser = ApplicationSettings.appSettings().SharedLogOn;
          info.SharedPassword = ApplicationSettings.appSettings().SharedPassword;
          info.SharedServer = ApplicationSettings.appSettings().SharedServer;
        }
        else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MSSQLSERVER)
        {
          Utils.GetWelnenixSharedServerAndCatalog(info);
          info.SharedUser = WelnenixDecrypt.GetDBCredentials(startupPath).Key;
          info.SharedPassword = WelnenixDecrypt.GetDBCredentials(startupPath).Value;
        }
        // Stored before the data layer exists so that the connection string and connection test
        // below can read it.
        AllUIProcessing.LoginSettings = info;
        if (ApplicationSettings.appSettings().LogEvents)
        {
          BelriBexLogging.WriteMessageLogFile("Database type: " + ApplicationSettings.appSettings().DatabaseType.ToString());
        }
        AllUIProcessing.DataLayer = DLMain.GetDB();
        // The shared connection string must be set before the connection test at 550 and before
        // any later query.
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);

        Boolean connectionResult = AllUIProcessing.DataLayer.TestSharedConnection(AllUIProcessing.LoginSettings);

        if (connectionResult)
        {
          //go ahead and update the database if the database is not up to date.
          Boolean upToDate = false;
          // Checked only when the connection test succeeds; the result is saved to the Dashboard
          // settings before any update runs.
          upToDate = AllUIProcessing.DataLayer.DatabaseUpToDate();
          ApplicationSettings.appSettings().UpToDate = upToDate;
          ApplicationSettings.appSettings().SaveAppSettings(eBelriBexs.Dashboard);
          if (!upToDate)
          {
            // Shared tables are created before UpdateDatabase runs, and only when the database
            // reported it was not up to date.
            AllUIProcessing.DataLayer.CreateSharedDashboardTables();
            AllUIProcessing.DataLayer.UpdateDatabase();
          }
          if (ApplicationSettings.appSettings().LogEvents)
          {
            BelriBexLogging.WriteMessageLogFile("successfully tested connection string.");
          }
        }
        // A failed connection test returns false without checking the version or updating the
        // database.
        return connectionResult;
      }
      catch (DashboardDBException)
      {
        throw;
      }
      catch (Exception)
      {
        throw;
      }
    }

  }
}
