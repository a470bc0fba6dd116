/*
 * Manages the HL7Trigger queue table in SQL Server: it collapses duplicate pending triggers for
 * one CharID or IntID down to the newest one, loads pending rows into CTrigger objects, and writes
 * their status back. The duplicate cleanup and the default trigger query are all bounded by the
 * shared CurrentTriggerProcessDate. Keeping that value fixed for one cycle makes the cleanup and
 * the load agree on which rows belong to that cycle. A text check on the shared connection string
 * chooses between the Pre2009 adapters and the default ones in GetSqlTriggers, SetTriggerStatus
 * and UpdateTrigger. A trigger saved with Success status is deleted together with its message data
 * and message rows, while any other status is only written back.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;



namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// Data layer to interact with SQL Server HL7 tables
    /// </summary>
    public partial class CSqlServer : System.ComponentModel.Component, IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack, IHL7SyncLibraries
	{
        #region Interface to IHL7 Tables

        /// <summary>
        /// Gets the CharIDs that have duplicate pending trigger records and marks all but one of them as processed.
        /// Returns true if an error occurred.
        /// </summary>
        public bool GetAndUpdateCycleCharIDSqlTriggers()
        {
        // Declared outside the try so the finally block can close the reader when it was opened,
        // and skip it when ExecuteReader failed before assigning it.
        SqlDataReader tmpReader = null;
        string slCharID = "";
        // Stays false unless a step throws; callers read true as failure.
        bool ret = false;

        //======================================
            string sCurrentProccessDateString = CurrentTriggerProcessDate.Year.ToString() + "-"
                                              + CurrentTriggerProcessDate.Month.ToString() + "-"
                                              + CurrentTriggerProcessDate.Day.ToString() + " "
                                              + CurrentTriggerProcessDate.Hour.ToString() + ":"
                                              + CurrentTriggerProcessDate.Minute.ToString() + ":"
                                              + CurrentTriggerProcessDate.Second.ToString() + "."
                                              + CurrentTriggerProcessDate.Millisecond.ToString("000");
        //======================================
            StringBuilder query = new StringBuilder("SELECT [CharID] FROM [HL7Trigger]");
                          // Only rows with IntID -1 and Status 0 are counted, the same filter
                          // UpdateCycleTriggersByCharID applies before it marks rows.
                          query.Append(" WHERE [IntID] = -1 AND [Status] = 0");
                          // The date is built without zero padding but the milliseconds, for example
                          // 2014-3-7 9:5:2.040; style 121 accepts the unpadded parts, and only triggers
                          // created at or before this moment are grouped.
                          query.Append(" AND ([CreateDt] <= CONVERT(DATETIME, '" + sCurrentProccessDateString + "', 121))");
                          // Rows already stamped as processed, or carrying a Merge Reference, are
                          // never counted here, so merge triggers are never collapsed by this
                          // method.
                          query.Append(" AND ([LastProcessedDt] IS NULL OR [LastProcessedDt] = '')");
                          query.Append(" AND ([Merge Reference] IS NULL OR [Merge Reference] = '')");
                          query.Append(" GROUP BY [CharID]");
                          // Only CharIDs with two or more qualifying rows are returned; a CharID
                          // with a single pending trigger needs no cleanup and does not appear.
                          query.Append(" HAVING COUNT(*) > 1");
            string strQuery = query.ToString(); 
            //======================================

            SqlCommand cmd = new SqlCommand(strQuery, sqlPracticeConnection);

            try
            {
                //Fill the DataSet.
                cmd.Connection.Open();
                tmpReader = cmd.ExecuteReader();

                // Each duplicate CharID is collapsed while the reader is still open, so the update
                // must run over a different connection than the one being read.
                while (tmpReader.Read())
                {
                    if (!tmpReader.IsDBNull(0))
                    {
                        slCharID = tmpReader.GetString(0);
                        this.UpdateCycleTriggersByCharID(slCharID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the loop and is reported as true, including an HL7DBException
                // rethrown by UpdateCycleTriggersByCharID. CharIDs already handled keep their
                // updates, and the rest are picked up on a later call.
                ret = true;
            }
            finally
            {
                if (tmpReader != null)
                {
                    tmpReader.Close();
                }
                // The connection is closed on every path, so the next method that opens
                // sqlPracticeConnection finds it closed.
                cmd.Connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Runs the stored procedure that cleans up duplicate appointment triggers within one cycle.
        /// Returns true if an error occurred.
        /// </summary>
        public bool GetAndUpdateCycleIntIDSqlTriggers()
        {
            // The duplicate cleanup for this case is done by the spCleanUpApptInOneCycle stored
            // procedure; this method only passes the cycle date and reports success or failure.
            SqlCommand cmdCleanUp = new SqlCommand("spCleanUpApptInOneCycle", sqlPracticeConnection);
            try
            {
                SqlParameter objCurrentProcessDate = new SqlParameter();
                objCurrentProcessDate.Direction = ParameterDirection.Input;
                objCurrentProcessDate.DbType = DbType.DateTime;
                objCurrentProcessDate.ParameterName = "CurProcessDate";
                objCurrentProcessDate.Size = 0;
                // CurProcessDate carries CurrentTriggerProcessDate as a typed DateTime, the same
                // cutoff the CharID and IntID queries embed as text.
                objCurrentProcessDate.Value = this.CurrentTriggerProcessDate;
                cmdCleanUp.Parameters.Add(objCurrentProcessDate);
                cmdCleanUp.Connection.Open();
                // CommandType is set after Open but before ExecuteNonQuery, which is where it
                // takes effect.
                cmdCleanUp.CommandType = CommandType.StoredProcedure;
                cmdCleanUp.ExecuteNonQuery();  
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error Updating from HL7Trigger table for: " + ex.Message + ex.StackTrace);
                // Errors are logged and reported as true instead of thrown, the same return
                // convention as the other cycle methods.
                return true;
            }
            finally
            {
                if (cmdCleanUp != null)
                {
                    // Closes sqlPracticeConnection on both paths so later methods can open it
                    // again.
                    cmdCleanUp.Connection.Close();
                    cmdCleanUp.Dispose();
                    cmdCleanUp = null;
                }
            }
            return false;
        }


        /// <summary>
        /// Gets the IntIDs that have duplicate pending trigger records and marks all but one of them as processed.
        /// Returns true if an error occurred.
        /// </summary>
        public bool GetAndUpdateCycleIntIDSqlTriggers2()
        {
            SqlDataReader tmpReader = null;
            string slIntID = "";
            bool ret = false;

            //======================================
            string sCurrentProccessDateString = CurrentTriggerProcessDate.Year.ToString() + "-"
                                              + CurrentTriggerProcessDate.Month.ToString() + "-"
                                              + CurrentTriggerProcessDate.Day.ToString() + " "
                                              + CurrentTriggerProcessDate.Hour.ToString() + ":"
                                              + CurrentTriggerProcessDate.Minute.ToString() + ":"
                                              + CurrentTriggerProcessDate.Second.ToString() + "."
                                              + CurrentTriggerProcessDate.Millisecond.ToString("000");
            //======================================
            StringBuilder query = new StringBuilder("SELECT [IntID] FROM [HL7Trigger]");
                          // IntID-keyed rows are the ones with a null or empty CharID. Rows with
                          // TableType 2 are left out both here and in UpdateCycleTriggersByIntID,
                          // so the count and the update cover the same rows.
                          query.Append(" WHERE ([CharID] IS NULL OR [CharID] = '') AND [Status] = 0  AND [TableType] != 2");
                          // Same unpadded date text as in GetAndUpdateCycleCharIDSqlTriggers;
                          // style 121 reads it as year-month-day time with milliseconds.
                          query.Append(" AND ([CreateDt] <= CONVERT(DATETIME, '" + sCurrentProccessDateString + "', 121))");
                          query.Append(" AND ([LastProcessedDt] IS NULL OR [LastProcessedDt] = '')");
                          query.Append(" AND ([Merge Reference] IS NULL OR [Merge Reference] = '')");
                          query.Append(" GROUP BY [IntID]");
                          // Only IntIDs with at least two qualifying rows come back.
                          query.Append(" HAVING COUNT(*) > 1");
            string strQuery = query.ToString();
            //======================================

            SqlCommand cmd = new SqlCommand(strQuery, sqlPracticeConnection);

            try
            {
                //Fill the DataSet.
                cmd.Connection.Open();
                tmpReader = cmd.ExecuteReader();

                // Each duplicate IntID is handled as soon as it is read, over the separate
                // connection that UpdateCycleTriggersByIntID opens.
                while (tmpReader.Read())
                {
                    if (!tmpReader.IsDBNull(0))
                    {
                        // GetInt32 requires the column to be an int. The number is passed on as
                        // text because UpdateCycleTriggersByIntID splices it into its SQL as an
                        // unquoted numeric literal.
                        slIntID = tmpReader.GetInt32(0).ToString();
                        this.UpdateCycleTriggersByIntID(slIntID);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop and is reported as true; IntIDs updated before it keep
                // their changes.
                ret = true;
            }
            finally
            {
                if (tmpReader != null)
                {
                    tmpReader.Close();
                }
                cmd.Connection.Close();
            }

            return ret;
        }


        /// <summary>
        /// Cleans up the specified CharID. All pending trigger records for it, except the most recently
        /// created one, are marked as processed.
        /// </summary>
        private void UpdateCycleTriggersByCharID(string CharID)
        {
        // Starts as an empty command and is replaced once the query text is built.
        SqlCommand cmd = new SqlCommand();
        
        try
            {
                // Rebuilds the same cutoff text the caller used, so the update targets the rows
                // the caller counted.
                string sCurrentProccessDateString = CurrentTriggerProcessDate.Year.ToString() + "-"
                + CurrentTriggerProcessDate.Month.ToString() + "-"
                + CurrentTriggerProcessDate.Day.ToString() + " "
                + CurrentTriggerProcessDate.Hour.ToString() + ":"
                + CurrentTriggerProcessDate.Minute.ToString() + ":"
                + CurrentTriggerProcessDate.Second.ToString() + "."
                + CurrentTriggerProcessDate.Millisecond.ToString("000");


                // A fresh connection built from daTriggerByID's connection string keeps this
                // update off sqlPracticeConnection, which the calling method is still reading
                // from.
                SqlConnection cnn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);
                // The subquery picks the ID of the newest qualifying row (TOP 1 ordered by
                // CreateDt descending), and the outer filter repeats the pending-row conditions.
                // Every other pending row for this CharID gets Status 1 and the server's current
                // time. Example: three pending rows created at 9:00, 9:05 and 9:10 leave only the
                // 9:10 row at Status 0. Single quotes in CharID are doubled so the value stays
                // inside its SQL string literal.
                string strQuery = "UPDATE [HL7Trigger] SET [Status] = "
                                              + "1, [LastProcessedDt] = GETDATE() WHERE [ID] NOT IN (" 
                                              + " SELECT TOP 1 T1.[ID]"
                                              + " FROM [HL7Trigger] T1"
                                              + " WHERE T1.[CharID] = '" + CharID.Replace("'","''") + "'" 
                                              + " AND (T1.[IntID] = -1)"
                                              + " AND T1.[Status] = 0" 
                                              + " AND (T1.[CreateDt] < CONVERT(DATETIME, '" + sCurrentProccessDateString + "', 121))" 
                                              + " AND (T1.[LastProcessedDt] IS NULL OR T1.[LastProcessedDt] = '')" 
                                              + " AND (T1.[Merge Reference] IS NULL or T1.[Merge Reference] = '')"
                                              + " ORDER BY T1.[CreateDt] DESC"
                                              + " )" 
                                              + " AND [CharID] = '" + CharID.Replace("'", "''") + "'"
                                              + " AND ([IntID] = -1)"
                                              + " AND [Status] = 0"
                                              + " AND ([CreateDt] <= CONVERT(DATETIME, '" + sCurrentProccessDateString + "', 121))" 
                                              + " AND ([LastProcessedDt] IS NULL OR [LastProcessedDt] = '')" 
                                              + " AND ([Merge Reference] IS NULL OR [Merge Reference] = '')";

                //Log Event Message
                if (ApplicationSettings.appSettings().LogEvents)  { BelriBexLogging.WriteEventLogFile("Updating from HL7Trigger table for messages: " + strQuery); }

                cmd = new SqlCommand(strQuery, cnn);

                //Update the HL7 table.
                cmd.Connection.Open();
                // The affected-row count is not used; an update that matches no rows is not
                // treated as an error.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error Updating from HL7Trigger table for: " + ex.Message + ex.StackTrace);
                // Errors are logged and rethrown wrapped in HL7DBException, so the caller's catch
                // ends its loop and returns true.
                throw new HL7DBException("UpdateCycleTriggersByCharID", ex);
            }
            finally
            {
                // Closes the connection even when ExecuteNonQuery failed.
                cmd.Connection.Close();
                cmd = null;
            }
        }


        /// <summary>
        /// Cleans up the specified IntID. All pending trigger records for it, except the most recently
        /// created one, are marked as processed.
        /// </summary>
        private void UpdateCycleTriggersByIntID(string IntID)
        {
            SqlCommand cmd = new SqlCommand();

            try
            {
                // Same cutoff text as the calling method, so both queries cover the same rows.
                string sCurrentProccessDateString = CurrentTriggerProcessDate.Year.ToString() + "-"
                + CurrentTriggerProcessDate.Month.ToString() + "-"
                + CurrentTriggerProcessDate.Day.ToString() + " "
                + CurrentTriggerProcessDate.Hour.ToString() + ":"
                + CurrentTriggerProcessDate.Minute.ToString() + ":"
                + CurrentTriggerProcessDate.Second.ToString() + "."
                + CurrentTriggerProcessDate.Millisecond.ToString("000");


                SqlConnection cnn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);
                // Same keep-newest pattern as the CharID version, but keyed on IntID with an empty
                // CharID and with TableType 2 excluded. Both the subquery and the outer filter use
                // <= against the cutoff. Example: IntID 57 with pending rows from 8:00 and 8:30
                // ends with only the 8:30 row still at Status 0.
                string strQuery = "UPDATE [HL7Trigger] SET [Status] = "
                                              + "1, [LastProcessedDt] = GETDATE() WHERE [ID] NOT IN ("
                                              + " SELECT TOP 1 T1.[ID]"
                                              + " FROM [HL7Trigger] T1"
                                              + " WHERE T1.[IntID] = " + IntID + "" 
                                              + " AND (T1.[CharID] IS NULL OR T1.[CharID] = '')"
                                              + " AND T1.[Status] = 0 " 
                                              + " AND T1.[TableType] != 2"
                                              + " AND (T1.[CreateDt] <= CONVERT(DATETIME, '" + sCurrentProccessDateString + "', 121))"
                                              + " AND (T1.[LastProcessedDt] IS NULL OR T1.[LastProcessedDt] = '')"
                                              + " AND (T1.[Merge Reference] IS NULL or T1.[Merge Reference] = '')"
                                              + " ORDER BY T1.[CreateDt] DESC"
                                              + " )" 
                                              + " AND [IntID] = " + IntID + "" 
                                              + " AND ([CharID] IS NULL OR [CharID] = '')"
                                              + " AND [Status] = 0"
                                              + " AND [TableType] != 2"
                                              + " AND ([CreateDt] <= CONVERT(DATETIME, '" + sCurrentProccessDateString + "', 121))"
                                              + " AND ([LastProcessedDt] IS NULL OR [LastProcessedDt] = '')"
                                              + " AND ([Merge Reference] IS NULL OR [Merge Reference] = '')";

                //Log Event Message
                if (ApplicationSettings.appSettings().LogEvents) { BelriBexLogging.WriteEventLogFile("Updating from HL7Trigger table for messages: " + strQuery); }

                cmd = new SqlCommand(strQuery, cnn);

                //Update the HL7 table.
                cmd.Connection.Open();
                // No row count is checked, so an update that matches nothing completes quietly.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error Updating from HL7Trigger table for: " + ex.Message + ex.StackTrace);
                // Logged and rethrown wrapped in HL7DBException, which ends the caller's loop.
                throw new HL7DBException("UpdateCycleTriggersByIntID", ex);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }



        /// <summary>
        /// Gets the necessary triggers to process from the HL7Trigger table.
        /// </summary>
        public void GetTriggers(eTriggerStatus Status, ArrayList Triggers, bool bProcessDeleteMsgFirst)
        {
            //set up an internal dataset object to fill up with HL7trigger rows
            DSHL7 ds = new DSHL7();
            
            //Get rows ready to process from Trigger table
            if (t != null) { t("Getting triggers ready to process from database."); }
            // Loads rows with the requested status into ds; with the default schema, only rows up
            // to CurrentTriggerProcessDate are requested.
            GetSqlTriggers(Status, ds);

            //fill the trigger objects from trigger rows
            string sMergeRefCharID = string.Empty;
            // Reset on every non-merge row, then set when that row is closed out, so it only
            // decides whether the current row is queued.
            bool bSkipTrigger = false;
            int cntr = 0;
            int cntr2 = 0;
            // Fallback origin code used when a row's CreatedBy is null; it is compared with
            // ConnectionType below.
            int cntr3 = 12;

            // Rows are visited in the order the trigger adapter returned them. This matters
            // because a merge row must come before the rows it absorbs.
            foreach (DSHL7.HL7TriggerRow tmpTrigRow in ds.HL7Trigger.Rows)
            {
                // Total row count, used only in the progress text.
                cntr2 = ds.HL7Trigger.Rows.Count;

                //check to see if this is a merged record
                if (tmpTrigRow.EventType == (int)eHL7EventType.A40_Merge)
                {
                    // Keeps the merge row's Merge Reference for all later rows until the next
                    // merge row replaces it. The merge row itself falls through to the queueing
                    // step below.
                    sMergeRefCharID = tmpTrigRow.Merge_Reference;
                    bSkipTrigger = false;
                }
                else //check if we have a continuous db cycle
                  if (tmpTrigRow.CharID == sMergeRefCharID && tmpTrigRow.CharID.Length > 0 && sMergeRefCharID.Length > 0)
                  {
                      //this trigger is part of a merge. the trigger reference value matches the 
                      //charID of an earlier processed trigger, so this message is not added to the queue
                      //see also CTrigger's MergeSequence and MergeReference attributes.
                    SetTriggerStatus(tmpTrigRow.ID, eTriggerStatus.Success);
                    // The absorbed row is marked Success and never reaches Triggers. Example: a
                    // merge row whose Merge Reference is AB12 is followed by a row with CharID
                    // AB12, so the second row is closed out here.
                    bSkipTrigger = true;
                  }
                  else
                  {
                   if (!tmpTrigRow.IsCreatedByNull())
                   {
                       // CreatedBy is parsed from its text form; a value that is not an integer
                       // throws FormatException out of GetTriggers.
                       cntr3 = int.Parse(tmpTrigRow["CreatedBy"].ToString()); 
                   }
                   else
                   {
                       cntr3 = 12;
                   }
     
                    // ConnectionType as an int is compared with the row's CreatedBy. A trigger
                    // whose origin equals this connection's type is closed out instead of queued.
                    int lType = (int)this.ConnectionType;

                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBex.Common.Logging.BelriBexLogging.WriteEventLogFile("GetTriggers() -> ConnectionType= " + lType.ToString() + " CreatedBy = " + cntr3.ToString());
                    }

                    bSkipTrigger = false;
                    // Skip triggers that were created by this connection type

                    if (lType == cntr3)
                    {
                        // Marked Success and left out of the queue, like the merge-absorbed rows
                        // above.
                        SetTriggerStatus(tmpTrigRow.ID, eTriggerStatus.Success);
                        bSkipTrigger = true;
                    }
                  } //continuous db cycle

                    // Only rows not closed out above reach the queueing step.
                    if (!bSkipTrigger)
                    {

                        // With bProcessDeleteMsgFirst set, only rows whose event type is in the
                        // list below are queued. Rows of other types are neither queued nor
                        // marked, so they keep their status in the table for a later call.
                        if (bProcessDeleteMsgFirst)
                        {
                                //3 for insert
                                //4 for delete
                                //6 is FYI
                                // 0, 1, 9 and 10 is Appointment Booked, Modified, Gapping and Standard Feed
                                // 7 = Cancel A/P, 8 = A/P Merge 
                                if (tmpTrigRow.EventType == (int)eHL7EventType.A06_Move || tmpTrigRow.EventType == (int)eHL7EventType.A28_Add || tmpTrigRow.EventType == (int)eHL7EventType.A31_Modify || tmpTrigRow.EventType == (int)eHL7EventType.A31_Gapping || tmpTrigRow.EventType == (int)eHL7EventType.A31_SF || tmpTrigRow.EventType == (int)eHL7EventType.A40_Merge || tmpTrigRow.EventType == (int)eHL7EventType.A23_Cancel)
                                {
                                    //Only delete messages will be sent to the forwarding queue when the user config if Deleted Appointment Processing is first.
                                    //The program counts on these messages being send first
                                    CTrigger trig = new CTrigger();
                                    FillTriggerObject(trig, tmpTrigRow);
                                    Triggers.Add(trig);

                                    //OUTPUT TO QUEUE LOGIC: If the delegate is not null report back that trigger was added to the queue
                                    if (t != null)
                                    {
                                        // cntr counts only queued triggers. If two of seven rows
                                        // have been queued, for example, the text reads "Adding
                                        // trigger: <ID>. 2 of 7.".
                                        cntr = cntr + 1;
                                        t("Adding trigger: " + trig.ID + ". " + cntr + " of " + cntr2 + ".");
                                    }
                                }
                        }
                        else
                        {
                            //Add all triggers to queue
                            CTrigger trig = new CTrigger();
                            // Without the flag, every row that was not closed out is queued,
                            // whatever its event type.
                            FillTriggerObject(trig, tmpTrigRow);
                            Triggers.Add(trig);
                            if (t != null)  
                            { 
                                cntr = cntr + 1;
                                t("Adding trigger: " + trig.ID + ". " + cntr + " of " + cntr2 + ".");
                            }
                        }
                        bSkipTrigger = false;
                    }
            }
        }


        /// <summary>
        /// Makes the SQL Call to get the trigger data 
        /// </summary>
        private void GetSqlTriggers(eTriggerStatus Status, DSHL7 HL7ds)
        {

            // The shared-connection string test picks the schema: the Pre2009 adapter fills
            // HL7TriggerPre2009, and the default adapter fills HL7Trigger.
            if (this.sqlSharedConnection.ConnectionString.Contains("SharedData 2008") )
            {
                // The target table is cleared first, so repeated fills on the same dataset do not
                // pile up rows.
                HL7ds.HL7TriggerPre2009.Clear();

                try
                {
                    if (ApplicationSettings.appSettings().LogEvents) {BelriBexLogging.WriteEventLogFile("Getting triggers ready to process with query: " + daTriggerPre2009.SelectCommand.CommandText);}
                    // Parameter 0 of both trigger queries receives the numeric status.
                    daTriggerPre2009.SelectCommand.Parameters[0].Value = (int)Status;
                    daTriggerPre2009.Fill(HL7ds);
                }
                catch (Exception ex)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                    // Logged and rethrown wrapped in HL7DBException naming this method.
                    throw new HL7DBException("GetSqlTriggers", ex);
                }
            }
            else
            {
                HL7ds.HL7Trigger.Clear();

                try
                {
                    if (ApplicationSettings.appSettings().LogEvents) { BelriBexLogging.WriteEventLogFile("Getting triggers ready to process with query: " + daTrigger.SelectCommand.CommandText); }
                    daTrigger.SelectCommand.Parameters[0].Value = (int)Status;
                    // Parameter 1 of the default query receives the cycle cutoff; the Pre2009
                    // query takes no date.
                    daTrigger.SelectCommand.Parameters[1].Value = this.CurrentTriggerProcessDate;
                    daTrigger.Fill(HL7ds);
                }
                catch (Exception ex)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                    throw new HL7DBException("GetSqlTriggers", ex);
                }
            }

        }

        /// <summary>
        /// Sets the trigger based on the status and the ID.
        /// </summary>
        public void SetTriggerStatus(string triggerID, eTriggerStatus status)
        {
            // A new dataset per call, so each update works only on the row loaded for triggerID.
            DSHL7 ds = new DSHL7();
            
            try
            {
                if (this.sqlSharedConnection.ConnectionString.Contains("SharedData 2008"))
                {
                        daTriggerByIdPre2009.SelectCommand.Parameters[0].Value = triggerID;
                        daTriggerByIdPre2009.Fill(ds);
                        // If no row has this ID, nothing is written and no error is raised.
                        if (ds.HL7TriggerPre2009.Rows.Count > 0)
                        {
                            DSHL7.HL7TriggerPre2009Row tmpTrigRow = (DSHL7.HL7TriggerPre2009Row)ds.HL7TriggerPre2009.Rows[0];
                            tmpTrigRow.Status = (int)status;
                            if (status == eTriggerStatus.Success)
                            {
                                // Success also stamps LastProcessedDt with local time; other
                                // statuses leave it as stored.
                                tmpTrigRow.LastProcessedDt = DateTime.Now;
                                // The update command's first parameter is set to the trigger ID
                                // before Update runs.
                                daTriggerByIdPre2009.UpdateCommand.Parameters[0].Value = triggerID;
                                daTriggerByIdPre2009.Update(ds);
                }
                            else
                            {
                                daTriggerByIdPre2009.Update(ds);
            }
                        }
                }
                else
                {
                   //Only one connection can update the trigger table
                    if (this.CurrentConnectionCount == this.ConnectionsInPractice)
                    {
                        // On any connection where CurrentConnectionCount differs from
                        // ConnectionsInPractice, the call returns without writing, and the row
                        // keeps its stored status.
                        daTriggerByID.SelectCommand.Parameters[0].Value = triggerID;
                        daTriggerByID.Fill(ds);
                        if (ds.HL7Trigger.Rows.Count > 0)
                        {
                            DSHL7.HL7TriggerRow tmpTrigRow = (DSHL7.HL7TriggerRow)ds.HL7Trigger.Rows[0];
                            tmpTrigRow.Status = (int)status;
                            if (status == eTriggerStatus.Success)
                            {
                                tmpTrigRow.LastProcessedDt = DateTime.Now;
                                // The row was loaded by daTriggerByID but is written back through
                                // daTrigger's update command, whose first parameter is the trigger
                                // ID.
                                daTrigger.UpdateCommand.Parameters[0].Value = triggerID;
                                daTrigger.Update(ds);
                            }
                            else
                            {
                                daTrigger.Update(ds);
                            }
                        }
                    }
                }

                
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                // Any load or save failure is logged and rethrown wrapped in HL7DBException.
                throw new HL7DBException("SetTriggerStatus", ex);
            }
        }

        /// <summary>
        /// Sets the S12 repeat trigger to processed, if one exists.
        /// </summary>
        /// <param name="AptID"></param>
        public void SetS12RepeatTriggerToProcessed(int AptID)
        {
            ArrayList aTrigger = new ArrayList();
            // Reloads every Ready trigger through GetTriggers. That call also marks merge-absorbed
            // and same-origin triggers Success as a side effect of this lookup.
            GetTriggers(eTriggerStatus.Ready, aTrigger, false);
            foreach (CTrigger trig in aTrigger)
            {
                // Only the first trigger with this IntID and the A12_SendPatientInfo event is
                // handled; any further matches stay Ready.
                if (trig.IntID == AptID && trig.EventType == eHL7EventType.A12_SendPatientInfo)
                {
                    trig.Status = eTriggerStatus.Success;
                    // UpdateTrigger with Success deletes the trigger and its message rows instead
                    // of only changing its status.
                    this.UpdateTrigger(trig);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the trigger based on IntID
        /// </summary>
        /// <param name="IntID"></param>
        /// <param name="trig"></param>
        public void GetS12Trigger(int IntID, ref CTrigger trig)
        {
            ArrayList aTrigger = new ArrayList();
            // Same full reload as SetS12RepeatTriggerToProcessed, with the same side effects on
            // skipped triggers.
            GetTriggers(eTriggerStatus.Ready, aTrigger, false);
            foreach (CTrigger t in aTrigger)
            {
                // When no trigger matches, trig keeps whatever the caller passed in.
                if (t.IntID == IntID && t.EventType == eHL7EventType.A12_SendPatientInfo)
                {
                    trig = t;
                    break;
                }
            }
        }

        /// <summary>
        /// Updates a trigger.  If it completed successfully, the trigger and its messages are deleted
        /// </summary>
        public void UpdateTrigger(CTrigger Trigger)
        {
            // One dataset serves the schema-specific method for both the load and the write-back.
            DSHL7 ds = new DSHL7();
            
            //2008 DATABASE SCHEMA DECLARATIONS MUST BE IN EFFECT
            if (this.sqlSharedConnection.ConnectionString.Contains("SharedData 2008"))
            {
                // Returns after the Pre2009 path, so the default path runs only for other
                // connection strings.
                this.UpdateTriggerPre2009(Trigger, ds);
                return;
            }
            
            //DEFAULT: 2009 DATABASE SCHEMA DECLARATIONS IS IN EFFECT
            this.UpdateTriggerPost2009(Trigger, ds);
        }

        /// <summary>
        /// Updates a trigger.  If it completed successfully, the trigger and its messages are deleted
        /// </summary>
        private void UpdateTriggerPre2009(CTrigger Trigger, DSHL7 ds)
        {
            try
            {
                daTriggerByIdPre2009.SelectCommand.Parameters[0].Value = Trigger.ID;
                daTriggerByIdPre2009.Fill(ds);
                // Exactly one row must match; zero or several rows throw, and the catch below
                // rewraps that exception as a fill error.
                if (ds.HL7TriggerPre2009.Rows.Count != 1)
                {
                    throw new HL7DBException("Trigger ID not found. ID: " + Trigger.ID);
                }
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                throw new HL7DBException("UpdateTriggerPre2009 - Fill", ex);
            }
            

            // Values from the CTrigger overwrite the loaded row. On this path the merge fields and
            // CreatedBy are not copied.
            DSHL7.HL7TriggerPre2009Row tmpTrigRow = (DSHL7.HL7TriggerPre2009Row)ds.HL7TriggerPre2009.Rows[0];
            tmpTrigRow.CaseID = Trigger.CaseID;
            tmpTrigRow.CharID = Trigger.CharID;
            if (Trigger.ErrorMsg != null)
            {
                // Messages containing "Synchronization" are stored but not written to the error
                // log.
                if (!Trigger.ErrorMsg.Contains("Synchronization")) { BelriBexLogging.WriteErrorLogFile("Error in UpdateTriggerPre2009: " + Trigger.ErrorMsg + Environment.NewLine); }
                // The stored ErrorMsg is cut to its first 80 characters, so a 120-character
                // message keeps characters 0 to 79.
                if (Trigger.ErrorMsg.Length > 80) { tmpTrigRow.ErrorMsg = Trigger.ErrorMsg.Substring(0, 80); }
                else { tmpTrigRow.ErrorMsg = Trigger.ErrorMsg; }
            }
            tmpTrigRow.IntID = Trigger.IntID;
            // DateTime.MinValue means no processing time was set, so the stored LastProcessedDt is
            // kept.
            if (Trigger.LastProcessedDt != DateTime.MinValue) { tmpTrigRow.LastProcessedDt = Trigger.LastProcessedDt; }
            tmpTrigRow.Status = (int)Trigger.Status;
            tmpTrigRow.TableType = (int)Trigger.TableType;
           

            //if message is completed, then clean up data.
            try
            {
                // A Success trigger is deleted instead of updated, so the field values copied
                // above go away with the row.
                if (tmpTrigRow.Status == (int)eTriggerStatus.Success)
                {
                    daMessageDataByTriggerID.SelectCommand.Parameters[0].Value = Trigger.ID;
                    // Message data and message rows for this trigger are loaded into the same
                    // dataset so they can be marked deleted together.
                    daMessageDataByTriggerID.Fill(ds);
                    daMessagesByTriggerID.SelectCommand.Parameters[0].Value = Trigger.ID;
                    daMessagesByTriggerID.Fill(ds);
                    foreach (DSHL7.HL7MessageDataRow row in ds.HL7MessageData.Rows)
                    {
                        row.Delete();
                    }
                    foreach (DSHL7.HL7MessagesRow row2 in ds.HL7Messages.Rows)
                    {
                        row2.Delete();
                    }

                    // Message rows are deleted before the trigger row, so the trigger is removed
                    // last.
                    daMessages.DeleteCommand.Parameters[0].Value = Trigger.ID;
                    daMessages.Update(ds);
                   
                    foreach (DSHL7.HL7TriggerPre2009Row row3 in ds.HL7TriggerPre2009.Rows)
                    {
                        row3.Delete();
                    }
                    // The trigger delete command's first parameter is the trigger ID.
                    daTriggerPre2009.DeleteCommand.Parameters[0].Value = Trigger.ID;
                    daTriggerPre2009.Update(ds);
                }
                else
                {
                    // Any other status saves the copied fields through the by-ID adapter.
                    daTriggerByIdPre2009.Update(ds);
                }
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                // Logged and rethrown wrapped in HL7DBException as an update error.
                throw new HL7DBException("UpdateTriggerPre2009 - Update", ex);
            }
            
        }

        /// <summary>
        /// Updates a trigger.  If it completed successfully, the trigger and its messages are deleted
        /// </summary>
        private void UpdateTriggerPost2009(CTrigger Trigger, DSHL7 ds)
        {
            try
            {
                daTriggerByID.SelectCommand.Parameters[0].Value = Trigger.ID;
                daTriggerByID.Fill(ds);
                // Exactly one row must match; otherwise the throw is caught below and rewrapped as
                // a fill error.
                if (ds.HL7Trigger.Rows.Count != 1)
                {
                    throw new HL7DBException("Trigger ID not found. ID: " + Trigger.ID);
                }
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                throw new HL7DBException("UpdateTrigger - Fill", ex);
            }
           

            DSHL7.HL7TriggerRow tmpTrigRow = (DSHL7.HL7TriggerRow)ds.HL7Trigger.Rows[0];
            tmpTrigRow.CaseID = Trigger.CaseID;
            tmpTrigRow.CharID = Trigger.CharID;
            if (Trigger.ErrorMsg != null)
            {
                if (!Trigger.ErrorMsg.Contains("Synchronization")) { BelriBexLogging.WriteErrorLogFile("Error: " + Trigger.ErrorMsg + Environment.NewLine); }
                // The stored ErrorMsg is cut to 80 characters, as on the Pre2009 path.
                if (Trigger.ErrorMsg.Length > 80) { tmpTrigRow.ErrorMsg = Trigger.ErrorMsg.Substring(0, 80); }
                else { tmpTrigRow.ErrorMsg = Trigger.ErrorMsg; }
            }
            tmpTrigRow.IntID = Trigger.IntID;
            if (Trigger.LastProcessedDt != DateTime.MinValue) { tmpTrigRow.LastProcessedDt = Trigger.LastProcessedDt; }
            tmpTrigRow.Status = (int)Trigger.Status;
            tmpTrigRow.TableType = (int)Trigger.TableType;
            // Unlike the Pre2009 path, the merge sequence, the merge reference and CreatedBy are
            // written as well. GetTriggers later reads these to skip merge-absorbed and
            // same-origin rows.
            tmpTrigRow["Merge Sequence"] = (int)Trigger.MergeSequence;
            tmpTrigRow["Merge Reference"] = Trigger.MergeReference;
            tmpTrigRow.CreatedBy = (int)Trigger.CreatedBy;

            try
            {
                //if message is completed, then clean up data.
                if (tmpTrigRow.Status == (int)eTriggerStatus.Success)
                {
                    // On Success, the trigger's message data and messages are loaded and marked
                    // deleted, then removed before the trigger row itself.
                    daMessageDataByTriggerID.SelectCommand.Parameters[0].Value = Trigger.ID;
                    daMessageDataByTriggerID.Fill(ds);
                    daMessagesByTriggerID.SelectCommand.Parameters[0].Value = Trigger.ID;
                    daMessagesByTriggerID.Fill(ds);
                    foreach (DSHL7.HL7MessageDataRow row in ds.HL7MessageData.Rows)
                    {
                        row.Delete();
                    }
                    foreach (DSHL7.HL7MessagesRow row2 in ds.HL7Messages.Rows)
                    {
                        row2.Delete();
                    }

                    daMessages.DeleteCommand.Parameters[0].Value = Trigger.ID;
                    daMessages.Update(ds);
                    
                    foreach (DSHL7.HL7TriggerRow row3 in ds.HL7Trigger.Rows)                   
                    {
                        row3.Delete();
                    }
                    // daTrigger removes the trigger row; its delete command's first parameter is
                    // the trigger ID.
                    daTrigger.DeleteCommand.Parameters[0].Value = Trigger.ID;
                    daTrigger.Update(ds);
                }
                else
                {
                    // Non-success statuses keep the row and save its new values through
                    // daTriggerByID.
                    daTriggerByID.Update(ds);
                }
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                // Logged and rethrown wrapped in HL7DBException as an update error.
                throw new HL7DBException("UpdateTrigger - Update", ex);
            }
            
        }
        #endregion

    }//end class
}//end namespace
