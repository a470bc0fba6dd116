/*
 * Reads dashboard data for a practice from an Advantage database. GetWarnings takes the warnings
 * selected for a profile and, for each one, computes a total through the stored procedure named by
 * its available-trend row. It compares that total with the warning's threshold and adds a message
 * row for each warning that fires. GetUsers and GetChartNumbers each find the connection string
 * for a mapping id in practiceConnStrings, run a fixed SELECT, copy trimmed columns into typed
 * rows with fresh Guids, and return a copy sorted through a DataView. Dispose and
 * InitializeComponent manage the component's connections and contained components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Dashboard.DataLayer.Advantage.Properties;
using Advantage.Data.Provider;
using BelriBex.Common.Utilities;
using BelriBex.Common.DataSets;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using BelriBex.Common;
using System.Globalization;
using System.Data.SqlTypes;
using System.Threading;
using BelriBex.Common.Logging;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;

namespace Dashboard.DataLayer.Advantage
{
    public partial class AdvantageDL : System.ComponentModel.Component, IDashboardData, IDashboardTables, IDashboardProfiles, IDashboardSettings, IDashboardWizard, IDashboardDateOptions, IPractice
    {
        #region Warnings

        /// <summary>
        /// Returns null when the profile has no selected warnings. It returns an empty table when
        /// there are warnings but none of them fire.
        /// </summary>
        public WarningsDataTable GetWarnings(Guid profileId, Guid mappingId, EDateFilter filter, ECalendar calendarFilter, DateTime fiscalStart)
        {
            // Each row carries the trend id, date option, custom date range, comparison text,
            // threshold value and warning name used below.
            DashboardSelectedWarningsDataTable dtWarnings = GetSelectedWarningsForProfileId(profileId);
            if (dtWarnings != null && dtWarnings.Rows.Count > 0)
            {
                WarningsDataTable table = new WarningsDataTable();
                double total = 0.0;
                // The warnings are handled one at a time. The total is worked out again for each
                // one, so the value from the previous warning is always overwritten before it is
                // used.
                foreach (DashboardSelectedWarningsRow row in dtWarnings)
                {
                    Guid aid = row.AvailableTrendsAndTotalsID;
                    DashboardAvailableTrendsAndTotalsRow availableRow = GetAvailableTrendForId(aid);
                    // A warning with no available trend row is skipped.
                    if (availableRow == null)
                    {
                        continue;
                    }
                    // The name of the stored procedure that yields the figure for this trend is
                    // taken from the trend's definition row, not from the warning row.
                    string sp = availableRow.SPToExecute;
                    // The three "null" arguments are passed as literal strings, not null
                    // references; the other overloads or callers of GetTotalForPractice decide
                    // what they mean.
                    total = this.GetTotalForPractice(row.DateOptionsID, mappingId, row.DateFrom, row.DateTo, sp, filter, "null", "null", "null", calendarFilter, fiscalStart);
                    // The comparison text must match one of the five strings in this chain exactly
                    // after trimming. Any other text produces no row, even if the threshold would
                    // be met.
                    if (row.Comparison.Trim() == "= (Equal)")
                    {
                        // The double total is cast to decimal so it can be compared with the
                        // decimal threshold. Example: a total of 120.0 with "> (Greater Than)" and
                        // Value 100 fires, giving "...is: '120' and your threshold is: '> (Greater
                        // Than) 100'."
                        if ((decimal)total == row.Value)
                        {
                            WarningsRow r = table.NewWarningsRow();
                            r.Id = new Guid(Utils.CreateGUID());
                            string option = string.Empty;
                            // The date option id is resolved to its display name, which decides
                            // how the message describes the period.
                            option = GetOptionForId(row.DateOptionsID);
                            // When no option name is found, the row is still added but its Warning
                            // text is never set.
                            if (option != string.Empty)
                            {
                                // A "Custom" option has no name the user would recognise, so the
                                // message quotes the stored DateFrom and DateTo instead.
                                if (option.Trim() == "Custom")
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for dates: '" + row.DateFrom + "' to '" + row.DateTo + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '= (Equal) " + row.Value + "'.";
                                }
                                else
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for date range: '" + option.Trim() + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '= (Equal) " + row.Value + "'.";
                                }
                            }
                            table.AddWarningsRow(r);
                        }
                    }
                    else if (row.Comparison.Trim() == "> (Greater Than)")
                    {
                        if ((decimal)total > row.Value)
                        {
                            WarningsRow r = table.NewWarningsRow();
                            r.Id = new Guid(Utils.CreateGUID());
                            string option = string.Empty;
                            option = GetOptionForId(row.DateOptionsID);
                            if (option != string.Empty)
                            {
                                if (option.Trim() == "Custom")
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for dates: '" + row.DateFrom + "' to '" + row.DateTo + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '> (Greater Than) " + row.Value + "'.";
                                }
                                else
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for date range: '" + option.Trim() + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '> (Greater Than) " + row.Value + "'.";
                                }
                            }
                            table.AddWarningsRow(r);
                        }
                    }
                    else if (row.Comparison.Trim() == ">= (Greater Than, Equal To)")
                    {
                        if ((decimal)total >= row.Value)
                        {
                            WarningsRow r = table.NewWarningsRow();
                            r.Id = new Guid(Utils.CreateGUID());
                            string option = string.Empty;
                            option = GetOptionForId(row.DateOptionsID);
                            if (option != string.Empty)
                            {
                                if (option.Trim() == "Custom")
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for dates: '" + row.DateFrom + "' to '" + row.DateTo + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '>= (Greater Than, Equal To) " + row.Value + "'.";
                                }
                                else
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for date range: '" + option.Trim() + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '>= (Greater Than, Equal To) " + row.Value + "'.";
                                }
                            }
                            table.AddWarningsRow(r);
                        }
                    }
                    else if (row.Comparison.Trim() == "<= (Less Than, Equal To)")
                    {
                        if ((decimal)total <= row.Value)
                        {
                            WarningsRow r = table.NewWarningsRow();
                            r.Id = new Guid(Utils.CreateGUID());
                            string option = string.Empty;
                            option = GetOptionForId(row.DateOptionsID);
                            if (option != string.Empty)
                            {
                                if (option.Trim() == "Custom")
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for dates: '" + row.DateFrom + "' to '" + row.DateTo + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '<= (Less Than, Equal To) " + row.Value + "'.";
                                }
                                else
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for date range: '" + option.Trim() + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '<= (Less Than, Equal To) " + row.Value + "'.";
                                }
                            }
                            table.AddWarningsRow(r);
                        }
                    }
                    else if (row.Comparison.Trim() == "< (Less Than)")
                    {
                        if ((decimal)total < row.Value)
                        {
                            WarningsRow r = table.NewWarningsRow();
                            r.Id = new Guid(Utils.CreateGUID());
                            string option = string.Empty;
                            option = GetOptionForId(row.DateOptionsID);
                            if (option != string.Empty)
                            {
                                if (option.Trim() == "Custom")
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for dates: '" + row.DateFrom + "' to '" + row.DateTo + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '< (Less Than) " + row.Value + "'.";
                                }
                                else
                                {
                                    r.Warning = "The warning '" + row.WarningName.Trim() + "' for date range: '" + option.Trim() + "' is active. The " + availableRow.Name.Trim() + " is: '" + total + "' and your threshold is: '< (Less Than) " + row.Value + "'.";
                                }
                            }
                            table.AddWarningsRow(r);
                        }
                    }
                }
                // The returned table is built fresh on each call. Row Ids are new Guids, so the
                // same warning gets a different Id every time.
                return table;
            }
            return null;
        }

        #endregion

        #region Users

        /// <summary>
        /// Returns every user code and name for the practice identified by mappingId, sorted by
        /// name.
        /// </summary>
        public UsersDataTable GetUsers(Guid mappingId)
        {
            UsersDataTable dt = new UsersDataTable();
            AdsConnection conn = new AdsConnection();
            AdsCommand command = null;
            AdsDataReader reader = null;
            try
            {
                // The first entry whose key equals mappingId supplies the connection string. When
                // no key matches, the connection string is left unset.
                if (this.practiceConnStrings != null)
                {
                    foreach (KeyValuePair<Guid, string> pair in this.practiceConnStrings)
                    {
                        if (pair.Key == mappingId)
                        {
                            conn.ConnectionString = pair.Value;
                            break;
                        }
                    }
                }
                else
                {
                    // This exception is thrown inside the try block. The handlers below catch only
                    // AdsException and FormatException.
                    throw new DashboardException("Practice Connection Strings have not been set");
                }

                string query = string.Format(CultureInfo.CurrentCulture, "SELECT \"Code\", \"Name\" FROM mwsec;");

                // The query is written to the message log only when event logging is switched on
                // in the application settings.
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteMessageLogFile("getting users, query: " + query);
                }
                command = new AdsCommand(query, conn);
                // The Timeout setting is multiplied by 60. For example, a setting of 2 gives a
                // command timeout of 120 seconds.
                command.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
                // The connection is opened through the command, so it must already carry the
                // connection string chosen above.
                command.Connection.Open();
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    UsersRow r = dt.NewUsersRow();
                    r.Id = new Guid(Utils.CreateGUID());
                    // Both columns are converted with ToString and trimmed, which removes padding
                    // from fixed-width fields.
                    r.Code = reader["Code"].ToString().Trim();
                    r.Name = reader["Name"].ToString().Trim();
                    dt.AddUsersRow(r);
                }
                // Pending changes are accepted before sorting, so the rows handed on are in the
                // unchanged state.
                dt.AcceptChanges();
                DataView v = dt.DefaultView;
                v.Sort = "Name";
                // The sorted view is passed to Utils.CreateTable, and its result, cast back to
                // UsersDataTable, replaces dt. That result is what the method returns.
                dt = (UsersDataTable)Utils.CreateTable(v);
            }
            catch (AdsException ex)
            {
                // Database errors are wrapped with the mapping id so the caller can tell which
                // practice failed.
                throw new DashboardDBException(string.Format(CultureInfo.CurrentCulture, "Error retrieving users for mappingId:{0} ", mappingId), ex);
            }
            catch (FormatException ex)
            {
                throw new DashboardDBException("Error formatting settings.", ex);
            }
            finally
            {
                conn.Dispose();
                conn = null;

                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (command != null)
                {
                    command = null;
                }
            }
            return dt;
        }

        #endregion

        #region Charts

        #region ChartNumbers
        
        /// <summary>
        /// Returns the patient chart numbers, names and dates of birth for the practice identified
        /// by mappingId, sorted by chart number.
        /// </summary>
        public ChartNumbersDataTable GetChartNumbers(Guid mappingId)
        {
            ChartNumbersDataTable dt = new ChartNumbersDataTable();
            AdsConnection conn = new AdsConnection();
            AdsCommand command = null;
            AdsDataReader reader = null;
            try
            {
                // The connection string is chosen the same way as in GetUsers. The first matching
                // key wins, and with no match the connection string stays unset.
                if (this.practiceConnStrings != null)
                {
                    foreach (KeyValuePair<Guid, string> pair in this.practiceConnStrings)
                    {
                        if (pair.Key == mappingId)
                        {
                            conn.ConnectionString = pair.Value;
                            break;
                        }
                    }
                }
                else
                {
                    throw new DashboardException("Practice Connection Strings have not been set");
                }

                // The column names contain spaces, so they are quoted with double quotes in the
                // SQL.
                string query = string.Format(CultureInfo.CurrentCulture, "SELECT \"Chart Number\", \"Last Name\", \"First Name\", \"Middle Name\", \"Date of Birth\" FROM mwpat;");

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteMessageLogFile("getting chart numbers, query: " + query);
                }
                command = new AdsCommand(query, conn);
                // As in GetUsers, the Timeout setting is converted to seconds by multiplying by
                // 60.
                command.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
                command.Connection.Open();
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    ChartNumbersRow r = dt.NewChartNumbersRow();
                    r.Id = new Guid(Utils.CreateGUID());
                    r.ChartNumber = reader["Chart Number"].ToString().Trim();
                    r.FirstName = reader["First Name"].ToString().Trim();
                    r.MiddleName = reader["Middle Name"].ToString().Trim();
                    r.LastName = reader["Last Name"].ToString().Trim();
                    // A database null converts to an empty string through ToString, so patients
                    // with no date of birth leave DOB unset instead of failing to parse.
                    if (reader["Date of Birth"] != null && reader["Date of Birth"].ToString() != string.Empty)
                    {
                        // DateTime.Parse uses the current culture. Text it cannot read raises a
                        // FormatException, which the handler below reports as "Error formatting
                        // settings."
                        r.DOB = DateTime.Parse(reader["Date of Birth"].ToString());
                    }
                    dt.AddChartNumbersRow(r);
                }
                dt.AcceptChanges();
                DataView v = dt.DefaultView;
                // ChartNumber is a string column, so the sort is textual. For example, "10" sorts
                // before "9".
                v.Sort = "ChartNumber";
                // As in GetUsers, the sorted view is turned into a new table through
                // Utils.CreateTable and cast back to the typed table.
                dt = (ChartNumbersDataTable)Utils.CreateTable(v);
            }
            catch (AdsException ex)
            {
                // Provider errors are rethrown as DashboardDBException with the mapping id in the
                // message and the original exception attached.
                throw new DashboardDBException(string.Format(CultureInfo.CurrentCulture, "Error retrieving chartnumbers for mappingId:{0} ", mappingId), ex);
            }
            catch (FormatException ex)
            {
                throw new DashboardDBException("Error formatting settings.", ex);
            }
            finally
            {
                // Cleanup runs whether the query succeeded or not. The reader is closed only if it
                // was created.
                conn.Dispose();
                conn = null;

                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (command != null)
                {
                    command = null;
                }
            }
            return dt;
        }

        #endregion

        #endregion

        #region IDisposable

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Any exception from disposing the contained components is rethrown unchanged. The
            // finally block still makes sure the base component is disposed.
            try
            {
                // Contained components are released only on an explicit Dispose call, not when
                // disposing is false.
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The base Component.Dispose runs last and in every case, including when
                // components is null or its disposal throws.
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.adsSharedConnection = new global::Advantage.Data.Provider.AdsConnection();
            this.adsPracticeConnection = new global::Advantage.Data.Provider.AdsConnection();
        }

        #endregion
    }

}
