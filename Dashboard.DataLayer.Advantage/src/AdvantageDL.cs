/*
 * Computes dashboard figures for a practice by running stored procedures on the practice's
 * Advantage database, and reads that database's provider list. Every public method first finds the
 * practice connection string by matching a mapping id against the shared practiceConnStrings
 * entries. That collection must be filled before any call, because when it is null the methods
 * throw DashboardException. Totals and trends both start from dashboard configuration rows that
 * name a procedure, resolve the chosen date option into a from/to range, and then build an EXECUTE
 * PROCEDURE statement whose filter values go through FormatProcedureArgument. Totals keep only the
 * first returned row's Total while trends keep every returned row, and Advantage and format errors
 * are rethrown as DashboardDBException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Advantage.Data.Provider;
using Dashboard.DataLayer.Advantage.Properties;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using static Dashboard.BusinessLayer.Common.DataSets.DashboardTables;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;

namespace Dashboard.DataLayer.Advantage
{
    public partial class AdvantageDL:Component,IDashboardData, IDashboardTables, IDashboardProfiles, IDashboardSettings, IDashboardWizard, IDashboardDateOptions, IPractice
    {
        #region Operational Totals Methods

        /// <summary>
        /// Builds one display row per total configured for the settings' profile and selected
        /// total. The configuration is read over a separate connection. Every procedure runs on one
        /// practice connection that this method creates, lends to GetTotalForPractice for each
        /// total, and disposes in finally. Exceptions other than AdsException and FormatException,
        /// such as the DashboardException for unset connection strings or an ArgumentException from
        /// the callee, pass out unwrapped. With no configured totals the table comes back empty.
        /// </summary>
        public TotalDisplayDataTable GetAllTotalsForPractice(QueryParameters parameters)
        {
            TotalDisplayDataTable toReturn = new TotalDisplayDataTable();
            AdsConnection adsQueryConnection = new AdsConnection();

            try
            {
                //find the connection string
                if(practiceConnStrings != null)
                {
                    // Linear search: the first entry whose key equals MappingId wins and the loop
                    // stops there. Without a match the connection string is never assigned here.
                    foreach (KeyValuePair<Guid, string> kvp in practiceConnStrings)
                    {
                        if (kvp.Key == parameters.Settings.MappingId)
                        {
                            adsQueryConnection.ConnectionString = kvp.Value;
                            break;
                        }
                    }
                }
                else
                    throw new DashboardException("Practice Connection Strings have not been set");

                //get all totals for profile
                AdsConnection adsAlternateConnection = new AdsConnection();
                // The profile configuration is read through a fresh connection carrying the shared
                // connection's string, so the shared connection object itself is not handed to the
                // lookup.
                adsAlternateConnection.ConnectionString = this.adsSharedConnection.ConnectionString;
                // Returns the links from the profile to available trends and totals for the
                // selected total; a null or empty result leaves the returned table empty.
                DashboardTotalsToAvailableTrendsAndTotalsDataTable dttTotals = GetSelectedTotalsFromAvailableForTotalAndProfileId(adsAlternateConnection, parameters.Settings.ProfileId, parameters.Settings.SelectedTotalId);
                adsAlternateConnection.Close();
                adsAlternateConnection = null;

                if (dttTotals != null && dttTotals.Rows.Count > 0)
                {
                    foreach (DashboardTotalsToAvailableTrendsAndTotalsRow dttTotal in dttTotals.Rows)
                    {
                        Guid guidId = dttTotal.AvailableTrendsAndTotalsID;
                        // A link whose available trend/total row cannot be found yields null and
                        // is skipped, so the result can hold fewer rows than there are links.
                        DashboardAvailableTrendsAndTotalsRow dattRow = GetAvailableTrendForId(guidId);
                        if (dattRow != null)
                        {
                            string spToExecute = dattRow.SPToExecute.Trim();
                            // All totals reuse adsQueryConnection. GetTotalForPractice opens it
                            // and closes it again in its finally block, which lets the next
                            // iteration open it anew.
                            double total = GetTotalForPractice(adsQueryConnection, parameters.Settings.DateOptionId, parameters.Settings.DateFrom, parameters.Settings.DateTo,                                                           spToExecute, parameters.Settings.DateFilter, parameters.Settings.Provider, parameters.Settings.User, parameters.Settings.ChartNumber,                                                           parameters.Settings.CalendarFilter, parameters.Settings.FiscalStart);

                            TotalDisplayRow row = toReturn.NewTotalDisplayRow();
                            // Each display row gets a fresh GUID rather than the configuration
                            // row's ID, so ids differ between calls for the same total.
                            row.Id = new Guid(Utils.CreateGUID());
                            row.Name = dattRow.Name.Trim();
                            row.Value = total;
                            toReturn.AddTotalDisplayRow(row);
                        }
                    }
                }
            }
            catch (AdsException ade)
            {
                // The message records the three settings ids that chose the connection and the
                // totals, so a failure can be traced to its configuration.
                throw new DashboardDBException(string.Format(CultureInfo.CurrentCulture, "Error retrieving totals for practice, profileId:{0}, selectedTotalId:{1}, mappingId:{2} ", parameters.Settings.ProfileId, parameters.Settings.SelectedTotalId, parameters.Settings.MappingId), ade);
            }
            catch (FormatException fe)
            {
                throw new DashboardDBException("Error formatting settings.", fe);
            }
            finally
            {
                // This method owns the practice connection, so it disposes it; the callee only
                // closes it.
                adsQueryConnection.Dispose();
                adsQueryConnection = null;
            }
            return toReturn;
        }

        /// <summary>
        /// Runs one total procedure on a connection supplied by the caller and returns the Total of
        /// its first result row, or 0.0 when there are none. The caller keeps ownership: the
        /// connection is opened here and closed in finally but never disposed. An empty connection
        /// string raises ArgumentException, which is not wrapped.
        /// </summary>
        public double GetTotalForPractice(AdsConnection queryConnection, Guid dateOptionId, DateTime from, DateTime to, string spToExecute, EDateFilter filter, string provider, string user, string chartNumber, ECalendar calendarFilter, DateTime fiscalStart)
        {
            AdsCommand cmdQuery = null;
            AdsDataReader reader = null;
            try
            {
                double returnTotal = 0.0;

                if (queryConnection.ConnectionString.Length == 0)
                {
                    throw new ArgumentException(Resources.PracticeConnectionNotSet);
                }

                string option = string.Empty;

                option = GetOptionForId(dateOptionId);

                // GetOptionForId turns the date option id into its option name. An empty name or
                // "Custom" keeps the caller's from and to as given. Any other name lets GetDates
                // replace both through ref, using the procedure, connection, date filter, calendar
                // and fiscal start.
                if (option != string.Empty && option.Trim() != "Custom")
                {
                    GetDates(spToExecute, option, ref from, ref to, queryConnection, filter, calendarFilter, fiscalStart);
                }

                // The interval character is chosen from the option name and the final range, after
                // GetDates has had its chance to change the dates.
                char intervalType = Utils.GetIntervalType(option, from, to);

                TotalTrendResultDataTable resultTable = new TotalTrendResultDataTable();

                // Argument order is provider, chart number, user, the two quoted dates, the flag 0
                // for a single total, the constant 1, the quoted interval character and a literal
                // null. For example, a provider of A'B is sent as 'A''B', and a null or "null"
                // user is sent as the bare keyword null.
                string query = string.Format(CultureInfo.CurrentCulture, "EXECUTE PROCEDURE {0}({1},{2},{3},'{4}','{5}',{6},{7},'{8}',{9});", spToExecute, FormatProcedureArgument(provider), FormatProcedureArgument(chartNumber), FormatProcedureArgument(user), Utils.AdvDTString(from), Utils.AdvDTString(to), 0, 1, intervalType, "null");

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteMessageLogFile("getting total for practice, query: " + query);
                }

                cmdQuery = new AdsCommand(query, queryConnection);
                // The setting is in minutes and CommandTimeout takes seconds, so a Timeout of 5
                // gives 300.
                cmdQuery.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
                cmdQuery.Connection.Open();

                reader = cmdQuery.ExecuteReader();

                // Every field is parsed with the current culture. A DateStart, DateEND or Total
                // that does not parse raises FormatException, which is wrapped below as a settings
                // formatting error.
                while (reader.Read())
                {
                    TotalTrendResultRow resultRow = resultTable.NewTotalTrendResultRow();
                    resultRow.Id = new Guid(Utils.CreateGUID());
                    resultRow.DateStart = DateTime.Parse(reader["DateStart"].ToString().Trim());
                    resultRow.DateEnd = DateTime.Parse(reader["DateEND"].ToString().Trim());
                    resultRow.Total = double.Parse(reader["Total"].ToString().Trim());

                    resultTable.AddTotalTrendResultRow(resultRow);
                }

                // Only the first row counts. If the procedure returned rows for several intervals,
                // the later ones are read and parsed but discarded.
                if (resultTable != null && resultTable.Rows.Count > 0)
                {
                    returnTotal = double.Parse(resultTable.Rows[0]["Total"].ToString());
                }
                else
                {
                    returnTotal = 0.0;
                }
                return returnTotal;
            }
            catch (AdsException ade)
            {
                throw new DashboardDBException("Error retrieving number of totals in proc: " + spToExecute, ade);
            }
            catch (FormatException fe)
            {
                throw new DashboardDBException("Error formatting settings.", fe);
            }
            finally
            {
                // The reader is closed before the connection. The connection is only closed, never
                // disposed, because the caller may pass it in again.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (cmdQuery != null)
                {
                    cmdQuery.Connection.Close();
                    cmdQuery = null;
                }
            }
        }

        /// <summary>
        /// Same steps as the overload above, but the connection is found from mappingId here. It is
        /// created, used for this one procedure and disposed in finally, so each call opens its own
        /// connection.
        /// </summary>
        public double GetTotalForPractice(Guid dateOptionId, Guid mappingId, DateTime from, DateTime to, string spToExecute, EDateFilter filter, string provider, string user, string chartNumber, ECalendar calendarFilter, DateTime fiscalStart)
        {
            AdsConnection adsPracticeConnection = new AdsConnection();
            AdsCommand cmdQuery = null;
            AdsDataReader reader = null;
            try
            {
                if (practiceConnStrings != null)
                {
                    // First matching key wins. Without a match the connection string is never
                    // assigned, and the length check below decides whether the call goes on.
                    foreach (KeyValuePair<Guid, string> kvp in practiceConnStrings)
                    {
                        if (kvp.Key == mappingId)
                        {
                            adsPracticeConnection.ConnectionString = kvp.Value;
                            break;
                        }
                    }
                }
                else
                    throw new DashboardException("Practice Connection Strings have not been set");

                double returnTotal = 0.0;

                if (adsPracticeConnection.ConnectionString.Length == 0)
                {
                    throw new ArgumentException(Resources.PracticeConnectionNotSet);
                }

                string option = string.Empty;

                option = GetOptionForId(dateOptionId);

                if (option != string.Empty && option.Trim() != "Custom")
                {
                    GetDates(spToExecute, option, ref from, ref to, adsPracticeConnection, filter, calendarFilter, fiscalStart);
                }
                
                char intervalType = Utils.GetIntervalType(option, from, to);

                TotalTrendResultDataTable resultTable = new TotalTrendResultDataTable();

                string query = string.Format(CultureInfo.CurrentCulture, "EXECUTE PROCEDURE {0}({1},{2},{3},'{4}','{5}',{6},{7},'{8}',{9});", spToExecute, FormatProcedureArgument(provider), FormatProcedureArgument(chartNumber), FormatProcedureArgument(user), Utils.AdvDTString(from), Utils.AdvDTString(to), 0, 1, intervalType, "null");

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteMessageLogFile("getting total for practice, query: " + query);
                }

                cmdQuery = new AdsCommand(query, adsPracticeConnection);
                cmdQuery.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
                cmdQuery.Connection.Open();

                reader = cmdQuery.ExecuteReader();

                while (reader.Read())
                {
                    TotalTrendResultRow resultRow = resultTable.NewTotalTrendResultRow();
                    resultRow.Id = new Guid(Utils.CreateGUID());
                    resultRow.DateStart = DateTime.Parse(reader["DateStart"].ToString().Trim());
                    resultRow.DateEnd = DateTime.Parse(reader["DateEND"].ToString().Trim());
                    resultRow.Total = double.Parse(reader["Total"].ToString().Trim());

                    resultTable.AddTotalTrendResultRow(resultRow);
                }

                if (resultTable != null && resultTable.Rows.Count > 0)
                {
                    returnTotal = double.Parse(resultTable.Rows[0]["Total"].ToString());
                }
                else
                {
                    returnTotal = 0.0;
                }
                return returnTotal;
            }
            catch (AdsException ade)
            {
                throw new DashboardDBException("Error retrieving number of totals for proc: " + spToExecute, ade);
            }
            catch (FormatException fe)
            {
                throw new DashboardDBException("Error formatting settings.", fe);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (cmdQuery != null)
                {
                    cmdQuery.Connection.Close();
                    cmdQuery = null;
                }
                // Disposed after the reader and connection are closed, on success and failure
                // alike.
                adsPracticeConnection.Dispose();
                adsPracticeConnection = null;
            }
        }

        #endregion
        #region Trend Methods

        /// <summary>
        /// Runs every procedure linked to the selected trend and gathers all their result rows into
        /// one table. Each row is tagged with its procedure's configuration ID and trimmed name so
        /// the series can be told apart. All procedures share one practice connection, which is
        /// opened and closed once per trend. Trends with no linked rows, or whose available row is
        /// missing, add nothing, so an empty table is a normal result.
        /// </summary>
        public TotalTrendResultDataTable GetTotalTrendResultsForPractice(QueryParameters parameters)
        {
            AdsConnection adsPracticeConnection = new AdsConnection();
            AdsCommand cmdQuery = null;
            AdsDataReader reader = null;
            TotalTrendResultDataTable resultTable = new TotalTrendResultDataTable();
            AdsConnection adsAlternateConnection;
            try
            {
                //find the connection string
                if(practiceConnStrings != null)
                {
                    foreach (KeyValuePair<Guid, string> kvp in practiceConnStrings)
                    {
                        if (kvp.Key == parameters.Settings.MappingId)
                        {
                            adsPracticeConnection.ConnectionString = kvp.Value;
                            break;
                        }
                    }
                }
                else
                    throw new DashboardException("Practice Connection Strings have not been set");

                if (adsPracticeConnection.ConnectionString.Length == 0)
                {
                    throw new ArgumentException(Resources.PracticeConnectionNotSet);
                }

                adsAlternateConnection = new AdsConnection();
                // The trend links are looked up by SelectedTrendId alone, with no profile id.
                DashboardTrendsToAvailableTrendsAndTotalsDataTable dttTrends = GetSelectedTrendsFromAvailableForTrendId(parameters.Settings.SelectedTrendId);
                adsAlternateConnection.Close();
                adsAlternateConnection.Dispose();
                adsAlternateConnection = null;

                if (dttTrends != null && dttTrends.Rows.Count > 0)
                {
                    foreach (DashboardTrendsToAvailableTrendsAndTotalsRow dttTrend in dttTrends.Rows)
                    {
                        Guid guidId = dttTrend.AvailableTrendsAndTotalsID;
                        DashboardAvailableTrendsAndTotalsRow dattRow = GetAvailableTrendForId(guidId);
                        if (dattRow != null)
                        {
                            string spToExecute = dattRow.SPToExecute.Trim();

                            string option = string.Empty;
                            option = GetOptionForId(parameters.Settings.DateOptionId);

                            // From and to are reset from the settings for every trend because
                            // GetDates may overwrite them by ref. Without the reset, one trend's
                            // resolved range would feed into the next trend's GetDates call.
                            DateTime from = parameters.Settings.DateFrom;
                            DateTime to = parameters.Settings.DateTo;

                            if (option != string.Empty && option.Trim() != "Custom")
                            {
                                GetDates(spToExecute, option, ref from, ref to, adsPracticeConnection, parameters.Settings.DateFilter, parameters.Settings.CalendarFilter, parameters.Settings.FiscalStart);
                            }

                            char intervalType = Utils.GetIntervalType(option, from, to);
                            string query = string.Empty;

                            // The argument after the two dates is 1 here and 0 in
                            // GetTotalForPractice; the same procedure is called with this flag set
                            // for a dated series and cleared for a single total. A filter left
                            // unset (null or "null") is sent as SQL NULL, as the totals do.
                            query = string.Format(CultureInfo.CurrentCulture, "EXECUTE PROCEDURE {0}({1},{2},{3},'{4}','{5}',{6},{7},'{8}',{9});", spToExecute, FormatProcedureArgument(parameters.Settings.Provider), FormatProcedureArgument(parameters.Settings.ChartNumber), FormatProcedureArgument(parameters.Settings.User), Utils.AdvDTString(from), Utils.AdvDTString(to), 1, 1, intervalType, "null");

                            if (ApplicationSettings.appSettings().LogEvents)
                            {
                                BelriBexLogging.WriteMessageLogFile("getting total trend result for practice, query: " + query);
                            }

                            cmdQuery = new AdsCommand(query, adsPracticeConnection);
                            cmdQuery.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
                            cmdQuery.Connection.Open();

                            reader = cmdQuery.ExecuteReader();

                            while (reader.Read())
                            {
                                TotalTrendResultRow resultRow = resultTable.NewTotalTrendResultRow();
                                resultRow.Id = new Guid(Utils.CreateGUID());
                                // TotalTrendId carries the configuration row's ID, while Id is a
                                // new GUID for each row.
                                resultRow.TotalTrendId = dattRow.ID;
                                resultRow.TrendCategoryName = dattRow.Name.Trim();
                                resultRow.DateStart = DateTime.Parse(reader["DateStart"].ToString().Trim());
                                resultRow.DateEnd = DateTime.Parse(reader["DateEND"].ToString().Trim());
                                resultRow.Total = double.Parse(reader["Total"].ToString().Trim());

                                resultTable.AddTotalTrendResultRow(resultRow);
                                // AcceptChanges marks each added row as unchanged, so the returned
                                // table reports no pending inserts.
                                resultTable.AcceptChanges();
                            }
                            // Closing the reader and connection here, inside the loop, lets the
                            // next trend's command open the same connection again.
                            reader.Close();
                            cmdQuery.Connection.Close();
                        }
                    }
                }
                return resultTable;
            }
            catch (AdsException ade)
            {
                throw new DashboardDBException("Error retrieving number of trends for selected trend: " + parameters.Settings.SelectedTrendId, ade);
            }
            catch (FormatException fe)
            {
                throw new DashboardDBException("Error formatting settings.", fe);
            }
            finally
            {
                // After a normal run the reader and connection were already closed at the end of
                // the last trend. These calls matter when an exception leaves them open.
                if(reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if(cmdQuery != null)
                {
                    cmdQuery.Connection.Close();
                    adsPracticeConnection.Dispose();
                    adsPracticeConnection = null;
                    cmdQuery = null;
                }
                
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// A'B becomes A''B. Null passes through as null.
        /// </summary>
        private static string EscapeQuotedLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a filter value into a procedure argument. Null, or the text "null", becomes the
        /// unquoted keyword null. Anything else is escaped and wrapped in single quotes, so A'B
        /// becomes 'A''B' and an empty string becomes ''.
        /// </summary>
        private static string FormatProcedureArgument(string value)
        {
            if (value == null || value == "null")
                return "null";
            return "'" + EscapeQuotedLiteral(value) + "'";
        }

        #endregion
        #region Providers Methods

        /// <summary>
        /// Reads the code, name parts and credentials of every row in the practice's mwphy table
        /// into a new ProvidersDataTable, trimming each value. Each row gets a fresh GUID as Id,
        /// while Code keeps the database's own code.
        /// </summary>
        public ProvidersDataTable GetProviders(Guid mappingId)
        {
            ProvidersDataTable toReturn = new ProvidersDataTable();
            AdsConnection adsPracticeConnection = new AdsConnection();
            AdsCommand cmdQuery = null;
            AdsDataReader reader = null;

            try
            {
                //find the connection string
                if(practiceConnStrings != null)
                {
                    foreach (KeyValuePair<Guid, string> kvp in practiceConnStrings)
                    {
                        if (kvp.Key == mappingId)
                        {
                            adsPracticeConnection.ConnectionString = kvp.Value;
                            break;
                        }
                    }
                }
                else
                    throw new DashboardException("Practice Connection Strings have not been set");

                // Column names that contain spaces are double-quoted, and the reader fields below
                // use the same names.
                string query = string.Format(CultureInfo.CurrentCulture, "SELECT \"Code\", \"Last Name\", \"First Name\", \"Middle Initial\", \"Credentials\" FROM mwphy;");

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteMessageLogFile("getting providers, query: " + query);
                }

                cmdQuery = new AdsCommand(query, adsPracticeConnection);
                cmdQuery.CommandTimeout = ApplicationSettings.appSettings().Timeout * 60;
                cmdQuery.Connection.Open();

                reader = cmdQuery.ExecuteReader();

                while (reader.Read())
                {
                    ProvidersRow resultRow = toReturn.NewProvidersRow();
                    resultRow.Id = new Guid(Utils.CreateGUID());
                    resultRow.Code = reader["Code"].ToString().Trim();
                    resultRow.LastName = reader["Last Name"].ToString().Trim();
                    resultRow.FirstName = reader["First Name"].ToString().Trim();
                    resultRow.MiddleInitial = reader["Middle Initial"].ToString().Trim();
                    resultRow.Credentials = reader["Credentials"].ToString().Trim();

                    toReturn.AddProvidersRow(resultRow);
                }
                return toReturn;
            }
            catch (AdsException ade)
            {
                // The mapping id is included so the failing practice database can be identified.
                throw new DashboardDBException(string.Format(CultureInfo.CurrentCulture, "Error retrieving providers for mappingId:{0} ", mappingId), ade);
            }
            catch (FormatException fe)
            {
                throw new DashboardDBException("Error formatting settings.", fe);
            }
            finally
            {
                adsPracticeConnection.Dispose();
                adsPracticeConnection = null;
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (cmdQuery != null)
                {
                    cmdQuery = null;
                }
            }
        }

        #endregion
    }
}
