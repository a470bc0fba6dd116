/*
 * Forwards dashboard form requests to the shared data layer in AllUIProcessing. Its state is the
 * static LoginSettings, whose Catalog each method may rewrite before calling the data layer. When
 * the configured provider is SQL Server, most methods first point the catalog at
 * Utils.GetVersionNumber() and rebuild the shared connection string. LoadPracticeConnection also
 * switches the catalog, and it selects the practice connection that later practice queries use.
 * Every method assumes AllUIProcessing.DataLayer and LoginSettings were already set, as
 * SplashScreenProcessing.LoadDataLayer does.
 */
using System;
using System.Collections.Generic;
using BelriBex.Common;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using System.Windows.Forms;

namespace Dashboard.BusinessLayer.UIProcessing
{
  public class DashboardFormProcessing
  {
    /// <summary>
    /// Taken once from application settings in the constructor, so a provider change made later in
    /// settings is not seen by an existing instance.
    /// </summary>
    private DatabaseProvider dbType;
    private Guid practiceMappingId;

    /// <summary>
    /// Only SQL Server and MySQL are mapped; any other configured provider leaves dbType at the
    /// enum's default value.
    /// </summary>
    public DashboardFormProcessing()
    {
      if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MSSQLSERVER)
        dbType = DatabaseProvider.MSSQLSERVER;
      else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.MYSQL)
        dbType = DatabaseProvider.MYSQL;
    }

    /// <summary>
    /// Points the data layer at the practice named by a window mapping and runs that practice's
    /// scripts. It returns the scripts' result, returns false when no practices or no mapping are
    /// found, and wraps any failure in a DashboardException that carries the mapping id.
    /// </summary>
    public Boolean LoadPracticeConnection(Guid mappingId)
    {
      try
      {
        ///just hard code the shared connection string here again - not sure why it is needed, but it is.
        if (ApplicationSettings.appSettings().LogEvents)
        {
          BelriBexLogging.WriteMessageLogFile("Loading practice connection for mappingId: " + mappingId);
        }

        practiceMappingId = mappingId;
        // The shared catalog is set up in two steps on SQL Server: first a fixed catalog to read
        // the practice list, then the versioned catalog once practices are known.
        if (dbType == DatabaseProvider.MSSQLSERVER)
        {
          //this is for access to qa and testrelease stuff.  The correct current catalog is
          //  set when first logging in, but check just in case.
          if (AllUIProcessing.LoginSettings.Catalog != "Welnenix SharedData")
          {
            AllUIProcessing.LoginSettings.Catalog = "Welnenix Practice List";
          }
          AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
        }
        // Read through the connection built just above, so on SQL Server the list comes from
        // whichever catalog the check at 66 left in place.
        DashboardAvailablePracticesDataTable availablePractice = AllUIProcessing.DataLayer.GetAvailablePractices();
        if (ApplicationSettings.appSettings().LogEvents)
        {
          BelriBexLogging.WriteMessageLogFile("Number of practices for this profile: " + availablePractice.Rows.Count);
        }
        // If no practices come back, the method returns false and LoginSettings.Catalog can stay
        // on the practice-list catalog; later methods reset it before they query.
        if (availablePractice != null && availablePractice.Rows.Count > 0)
        {
          if (dbType == DatabaseProvider.MSSQLSERVER)
          {
            // Switches from the practice-list catalog back to the versioned catalog before the
            // mapping lookup, which reads through the shared connection.
            AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
            AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
          }

          DashboardAvailablePracticesRow practice = null;

          // The mapping row supplies the practice name that is matched against the available
          // practices below.
          DashboardPracticeWindowMappingRow mapping = AllUIProcessing.DataLayer.GetPracticeMappingForMappingId(mappingId);

          if (mapping != null)
          {
            // Takes the first row whose DataSet_Name, after trimming, exactly equals the mapping's
            // PracticeName. If no row matches, practice stays null and is passed on as null.
            foreach (DashboardAvailablePracticesRow row in availablePractice.Rows)
            {
              if (mapping.PracticeName == row.DataSet_Name.Trim())
              {
                practice = row;
                break;
              }

            }
            if (ApplicationSettings.appSettings().LogEvents)
            {
              BelriBexLogging.WriteMessageLogFile("Setting practice connection string for practice: " + mapping.PracticeName);
            }

            if (dbType == DatabaseProvider.MSSQLSERVER)
            {
              // Applies LoginSettings to the shared connection again right before the practice
              // connection is set, with the catalog still on the version number from 81.
              AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
            }

            // Sets the practice connection from the mapping id, the shared logon settings and the
            // matched row (possibly null).
            AllUIProcessing.DataLayer.SetPracticeConnectionString(mappingId, AllUIProcessing.LoginSettings, practice);

            if (ApplicationSettings.appSettings().LogEvents)
            {
              BelriBexLogging.WriteMessageLogFile("Running practice scripts for practice: " + mapping.PracticeName);
            }

            // The boolean from the practice scripts becomes the result of the whole load.
            return AllUIProcessing.DataLayer.RunPracticeScripts(mappingId);
          }
        }
        return false;
      }
      catch (Exception ex)
      {
        // Any exception above, including one from the data layer, is rethrown as a
        // DashboardException with the original as its inner exception.
        throw new DashboardException("Error loading practice connection for practice mapping: " + mappingId, ex);
      }
    }

    /// <summary>
    /// Unlike most methods here, this one does not reset the catalog; it uses whatever shared
    /// connection is current.
    /// </summary>
    public Int32 GetNumberOfLoggedInUsers(Guid mappingId)
    {
      return AllUIProcessing.DataLayer.GetNumberOfLoggedInUsers(mappingId, AllUIProcessing.LoginSettings);
    }

    /// <summary>
    /// Passes the arguments in a different order than it takes them: mappingId moves first and
    /// profileId second. It does no catalog reset.
    /// </summary>
    public Double GetTotalForPractice(Guid profileId, Guid selectedTotalId, Guid totalCategoryId, Guid mappingId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
    {
      return AllUIProcessing.DataLayer.GetTotalForPractice(mappingId, profileId, selectedTotalId, totalCategoryId, filter, calendarFilter, fiscalStart);
    }

    public TotalDisplayDataTable GetAllTotalsForPractice(QueryParameters parameters)
    {
      // On SQL Server the catalog is reset to the version number and the shared connection rebuilt
      // before each query, because LoadPracticeConnection can leave Catalog on another catalog.
      // The same step opens most methods below.
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetAllTotalsForPractice(parameters);
    }

    public WarningsDataTable GetWarningsForPractice(Guid profileId, Guid mappingId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetWarnings(profileId, mappingId, filter, calendarFilter, fiscalStart);
    }

    public DashboardProfilesRow GetProfileByProfileId(Guid profileId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetProfileByProfileId(profileId);
    }

    public DashboardPracticeWindowMappingDataTable GetPracticeWindowMappingForProfileId(Guid profileId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      // Returns the data layer's table unchanged; this layer filters nothing.
      DashboardPracticeWindowMappingDataTable dt = AllUIProcessing.DataLayer.GetPracticeWindowMappingForProfileId(profileId);
      return dt;
    }

    public DashboardPracticeWindowMappingRow GetPracticeMappingForMappingId(Guid mappingId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetPracticeMappingForMappingId(mappingId);
    }

    public DashboardSelectedTotalsDataTable GetSelectedTotalsForProfileId(Guid profileId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      DashboardSelectedTotalsDataTable dt = AllUIProcessing.DataLayer.GetSelectedTotalsForProfileId(profileId);
      return dt;
    }

    public DashboardSelectedTrendsDataTable GetSelectedTrendsForProfileId(Guid profileId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetSelectedTrendsForProfileId(profileId);
    }

    public DashboardTotalsToAvailableTrendsAndTotalsDataTable GetSelectedTotalsFromAvailableForTotalId(Guid totalRowId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }
      // Looks up rows by a total row id, not by a profile id like the nearby methods.
      return AllUIProcessing.DataLayer.GetSelectedTotalsFromAvailableForTotalId(totalRowId);
    }

    public DashboardAvailableTrendsAndTotalsRow GetAvailableTrendForId(Guid availableTrendsAndTotalsId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetAvailableTrendForId(availableTrendsAndTotalsId);
    }

    public string GetOptionForId(Guid dateOptionsId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      // Prefixes the data layer's text with "Date: ", so a returned option "X" comes back as
      // "Date: X".
      return "Date: " + AllUIProcessing.DataLayer.GetOptionForId(dateOptionsId);
    }

    public DashboardProfileListDataTable GetProfileList()
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetProfileList();
    }

    public void DeleteProfile(Guid profileId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      // Only the shared connection is reset before the delete; nothing is checked or caught here.
      AllUIProcessing.DataLayer.DeleteProfile(profileId);
    }

    public ChartNumbersDataTable GetChartNumbers(Guid mappingId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetChartNumbers(mappingId);
    }

    public UsersDataTable GetUsers(Guid mappingId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetUsers(mappingId);
    }

    public ProvidersDataTable GetProviders(Guid mappingId)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetProviders(mappingId);
    }

    public DashboardDateOptionsDataTable GetDateOptions()
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }
      return AllUIProcessing.DataLayer.GetDateOptions();
    }

    public TotalTrendResultDataTable GetTotalTrendResultsForPractice(QueryParameters parameters)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }
      return AllUIProcessing.DataLayer.GetTotalTrendResultsForPractice(parameters);
    }

    /// <summary>
    /// Resets the shared LoginSettings catalog, but passes the caller's info object to the data
    /// layer, which may differ from the shared settings.
    /// </summary>
    public LoggedInUsersDataTable GetLoggedInUsersForPractice(Guid mappingId, LogOnInfo info)
    {
      if (dbType == DatabaseProvider.MSSQLSERVER)
      {
        AllUIProcessing.LoginSettings.Catalog = Utils.GetVersionNumber();
        AllUIProcessing.DataLayer.SetSharedDataConnectionString(AllUIProcessing.LoginSettings);
      }

      return AllUIProcessing.DataLayer.GetLoggedInUsersForPractice(mappingId, info);
    }
  }
}
