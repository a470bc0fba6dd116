/*
 * Removes processed HL7 trigger, message and message-data rows from SQL Server, and writes message
 * and trigger status back after a message is processed. CleanHL7Tables walks each enabled
 * connection and runs the CharID and IntID searches. For every key they find, those searches keep
 * the newest trigger (from GetMostRecentTriggerID) and delete the message data, then the messages,
 * of the older triggers. The per-message paths load rows into a DSHL7 data set through data
 * adapters, and they touch trigger rows only when CurrentConnectionCount equals
 * ConnectionsInPractice. Most delete helpers log and swallow errors, while RunNonQuery and
 * GetTableCount rethrow them as HL7DBException.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using BelriBex.Common;
using System.Data;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using System.Collections;
using System.Text;

namespace HL7.DataLayer.SqlServerDL
{
    public partial class CSqlServer : System.ComponentModel.Component, IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack, IHL7SyncLibraries
    {
        /// <summary>
        /// Custom delete trigger table insert since Select,Insert,Update commands generated incorrectly
        /// </summary>
        private void DeleteTriggerByChartIDTriggerID(string TriggerID, string ID, int ChartAppt)
        {
            SqlCommand cmd = new SqlCommand();


            // A null ID throws here, outside the try, so the exception reaches the caller instead
            // of being logged.
            string id = ID.Trim();
            try
            {

                // Builds a fresh connection from the trigger adapter's connection string, so
                // opening and closing it does not affect the adapter's own connection object.
                SqlConnection conn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);
                // Every trigger except TriggerID itself is a candidate; the clauses added below
                // narrow it to triggers sharing the same key.
                string strSQL = "DELETE FROM HL7Trigger WHERE " +
                                            "ID != @TriggerID";


                // ChartAppt 0 matches on the integer key: IntID equals @ID, CharID is empty or
                // NULL, and TableType is not 2. Any other value matches on CharID with IntID -1.
                // The same trimmed @ID string is bound in both cases.
                if (ChartAppt == 0)
                {
                    strSQL = strSQL + " AND IntID = @ID" +
                                   " AND Status = 1 AND (CharID is NULL or CharID = '') AND TableType != 2";
                }
                else
                {
                    strSQL += " AND CharID = @ID AND Status = 1  AND IntID = -1";
                }

                // Builds the cut-off literal field by field. Only milliseconds are zero-padded, so
                // 7 ms becomes "007"; the other parts keep their natural digit count. CONVERT with
                // style 121 parses the result on the server.
                string LastDate = this.CurrentTriggerProcessDate.Year.ToString() + "-" + this.CurrentTriggerProcessDate.Month.ToString() + "-" + this.CurrentTriggerProcessDate.Day.ToString() +
                " " + this.CurrentTriggerProcessDate.Hour.ToString() + ":" + this.CurrentTriggerProcessDate.Minute.ToString() + ":" + this.CurrentTriggerProcessDate.Second.ToString() +
                "." + this.CurrentTriggerProcessDate.Millisecond.ToString("000");



                // Only triggers created at or before CurrentTriggerProcessDate are removed, so
                // triggers added after that point stay for the next pass.
                strSQL = strSQL + " AND CreateDt <= CONVERT(DATETIME, '" + LastDate + "', 121)";
                // A NULL LastProcessedDt makes this comparison unknown, so never-processed
                // triggers are not deleted.
                strSQL += " AND (LastProcessedDt < GETDATE());";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Trigger table for messages: " + strSQL);

                cmd = new SqlCommand(strSQL, conn);
                // A null TriggerID is bound as an empty string, which leaves every other matching
                // trigger in scope.
                cmd.Parameters.AddWithValue("@TriggerID", TriggerID ?? "");
                cmd.Parameters.AddWithValue("@ID", id);

                cmd.Connection.Open();

                // Failures are only written to the error log; the caller gets no signal that
                // nothing was deleted.
                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7Trigger table for: " + ex.Message + ex.StackTrace);
            }
             finally
            {
                cmd.Connection.Close();
                cmd = null;
            }

           
        }

        /// <summary>
        /// Loads trigger rows through daTriggerNOTByID keyed by the message's TriggerID. If rows
        /// come back and TriggerID is non-empty, it deletes message data for other processed
        /// triggers on the message's connection, and on the last connection it also deletes the
        /// loaded trigger rows. Otherwise it clears every inbound and outbound message set for the
        /// connection.
        /// </summary>
        private void RemoveTriggerAndMessage(CMessage Message)
        {
            if(ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("Removing Trigger and Message for TriggerID: " + Message.TriggerID + " and message: " + System.Environment.NewLine + Message.MessageData + System.Environment.NewLine);

            DSHL7 ds = new DSHL7();		

            // Message must not be null; the log call above and this line dereference it.
            daTriggerNOTByID.SelectCommand.Parameters[0].Value = Message.TriggerID;
            daTriggerNOTByID.Fill(ds);


            #region Delete MessageData

            if (ds != null && ds.Tables["HL7Trigger"] != null && ds.Tables["HL7Trigger"].Rows != null)
            {
                // Both operands are evaluated because & is used, and a null TriggerID throws on
                // Length here.
                if (Message.TriggerID.Length > 0 & ds.Tables["HL7Trigger"].Rows.Count > 0)
                {
                    SqlCommand dcmd = new SqlCommand();
                    try
                    {


                        SqlConnection conn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);

                        // Targets message data whose trigger is another status-1 trigger, is not
                        // named or flagged 'Synchronization', and was last processed before the
                        // server's current time. The message must also belong to this connection.
                        // Because NOT LIKE is a pattern test, % or _ inside TriggerID act as
                        // wildcards. NULL ErrorMsg or NULL LastProcessedDt make the condition
                        // unknown, so those rows survive.
                        string strSQL = "DELETE FROM HL7MessageData WHERE id IN (SELECT MessageDataID FROM HL7Messages INNER JOIN HL7Trigger ON HL7Trigger.ID = HL7Messages.TriggerID WHERE  (HL7Trigger.ID NOT LIKE @TriggerID" +
                                    " ) AND (HL7Trigger.ID NOT LIKE 'Synchronization') AND (HL7Trigger.Status = 1) AND HL7Messages.Connection = @Connection" +
                                                    " AND (HL7Trigger.ErrorMsg NOT LIKE 'Synchronization') AND (HL7Trigger.LastProcessedDt < GETDATE()));";

                        if (ApplicationSettings.appSettings().LogEvents)
                            BelriBexLogging.WriteEventLogFile("Deleting MessageData for messages: " + strSQL);

                        dcmd = new SqlCommand(strSQL, conn);
                        dcmd.Parameters.AddWithValue("@TriggerID", Message.TriggerID);
                        dcmd.Parameters.AddWithValue("@Connection", Message.Connection ?? "");

                        dcmd.Connection.Open();

                        dcmd.ExecuteNonQuery();

                        dcmd.Connection.Close();
                    }
                    catch (Exception ex)
                    {
                        BelriBexLogging.WriteErrorLogFile("Error deleting messages for: " + ex.Message + ex.StackTrace);
                    }
                    finally
                    {
                        dcmd.Connection.Close();
                        dcmd = null;
                    }

                    // Trigger rows are removed only once the current connection count reaches the
                    // practice's connection total. On earlier connections only message data is
                    // deleted.
                    if (this.CurrentConnectionCount == this.ConnectionsInPractice)
                    {
                        foreach (DSHL7.HL7TriggerRow dr in ds.Tables["HL7Trigger"].Rows)
                        {
                            dr.Delete();
                        }

                        // The delete command's first parameter is set to the message's TriggerID
                        // before Update sends the deletions marked above.
                        daTrigger.DeleteCommand.Parameters[0].Value = Message.TriggerID;
                        daTrigger.Update(ds);
                        ds.AcceptChanges();
                    }
                }
                else //Remove the other inbounds and outbounds
                {
                    // These eight calls cover every combination of direction (Inbound, Outbound),
                    // ignore flag (0, 1) and status (0, 1) for the message's connection.
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Inbound, 0, 0);
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Inbound, 0, 1);
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Inbound, 1, 0);
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Inbound, 1, 1);

                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Outbound, 0, 0);
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Outbound, 0, 1);
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Outbound, 1, 0);
                    this.DeleteInboundsAndOutbounds(Message, eMessageDirection.Outbound, 1, 1);
                }
            }
                          
            #endregion
        }

        private void DeleteInboundsAndOutbounds(CMessage Message, eMessageDirection direction, int ignore, int status)
        {
            //I'm using a separate adapter to delete messages rather than w/ the trigger it's self
            // in case there's hanging messages from previous synchs that are ready to be removed along with the last
            // from the current trigger
            DSHL7 ds = new DSHL7();

            daMessageData.SelectCommand.Parameters["@Ignore"].Value = ignore;
            daMessageData.SelectCommand.Parameters["@Status"].Value = status;
            daMessageData.SelectCommand.Parameters["@Direction"].Value = (int)direction;
            daMessageData.SelectCommand.Parameters["@Connection"].Value = Message.Connection.Trim();
            // Both adapters fill the same data set, so one Update pass can see the message rows
            // and the message-data rows together.
            daMessageData.Fill(ds);



            daMessages.SelectCommand.Parameters["@Ignore"].Value = ignore;
            daMessages.SelectCommand.Parameters["@Status"].Value = status;
            daMessages.SelectCommand.Parameters["@Direction"].Value = (int)direction;
            daMessages.SelectCommand.Parameters["@CreatedBy"].Value = (int)this.ConnectionType;
            daMessages.SelectCommand.Parameters["@Connection"].Value = Message.Connection.Trim();
            daMessages.Fill(ds);

            foreach (DSHL7.HL7MessageDataRow row in ds.Tables["HL7MessageData"].Rows)
            {
                row.Delete();
            }

            foreach (DSHL7.HL7MessagesRow row in ds.Tables["HL7Messages"].Rows)
            {
                row.Delete();
            }

            // Messages are saved before message data. Both sets are already in memory, so unlike
            // the SQL deletes this path does not need message rows to locate the data.
            this.daMessages.Update(ds);
            this.daMessageData.Update(ds);


            if (this.CurrentConnectionCount == this.ConnectionsInPractice)
            {
               
                this.daTriggerByID.SelectCommand.Parameters[0].Value = Message.TriggerID;
                // Trigger rows are added to the same data set after the message deletions have
                // been saved.
                this.daTriggerByID.Fill(ds);

                foreach (DSHL7.HL7TriggerRow row in ds.Tables["HL7Trigger"].Rows)
                {
                    row.Delete();
                }

                this.daTriggerByID.Update(ds);
            }
            ds.AcceptChanges();
        }

        /// <summary>
        /// Reads the IntID of the message's trigger. If it is positive, deletes message data for
        /// other processed triggers, then deletes every trigger with that IntID whose ErrorMsg is
        /// empty. A missing trigger row, or an IntID of 0 or below, only writes an error log entry.
        /// </summary>
        private void RemoveDeletedAppointment(CMessage Message)
        {
            DSHL7 dh = new DSHL7();
            this.daTriggerByID.SelectCommand.Parameters[0].Value = Message.TriggerID;
            this.daTriggerByID.Fill(dh);

            int intID = 0;
            // If several rows come back, the last one's IntID wins; with no rows intID stays 0 and
            // the else branch runs.
            foreach (DSHL7.HL7TriggerRow dr in dh.Tables["HL7Trigger"].Rows)
            {
                intID = dr.IntID;                  
            }
   


            if (intID > 0)
            {              

                    SqlCommand cmd = new SqlCommand();
                    try
                    {
                        SqlConnection conn = new SqlConnection(this.daMessageDataByTriggerIntID.SelectCommand.Connection.ConnectionString);

                        // Unlike the query in RemoveTriggerAndMessage, this one has no connection
                        // filter and also accepts triggers whose LastProcessedDt is NULL.
                        string strSQL = "DELETE FROM HL7MessageData WHERE id IN (SELECT MessageDataID FROM HL7Messages INNER JOIN HL7Trigger ON HL7Trigger.ID = HL7Messages.TriggerID WHERE  (HL7Trigger.ID NOT LIKE @TriggerID" +
                                    " ) AND (HL7Trigger.ID NOT LIKE 'Synchronization') AND (HL7Trigger.Status = 1) " +
                                                    "AND (HL7Trigger.ErrorMsg NOT LIKE 'Synchronization') AND ((HL7Trigger.LastProcessedDt < GETDATE()) OR (HL7Trigger.LastProcessedDt IS NULL)));";

                        if (ApplicationSettings.appSettings().LogEvents)
                            BelriBexLogging.WriteEventLogFile("Deleting appointment messages: " + strSQL);

                        cmd = new SqlCommand(strSQL, conn);
                        cmd.Parameters.AddWithValue("@TriggerID", Message.TriggerID ?? "");

                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();

                        cmd.Connection.Close();
                    }
                    catch (Exception ex)
                    {
                        BelriBexLogging.WriteErrorLogFile("Error deleting messages for an appointment: " + ex.Message + ex.StackTrace);
                    }
                    finally
                    {
                        cmd.Connection.Close();
                        cmd = null;
                    }
                    
                    if(ApplicationSettings.appSettings().LogEvents)
                        BelriBexLogging.WriteEventLogFile("Deleted appointment messages, now deleting triggers.");

                    DSHL7 ds = new DSHL7();
                    // Loads every trigger row sharing the appointment's IntID, including the
                    // current trigger.
                    this.daTriggerByIntID.SelectCommand.Parameters[0].Value = intID;
                    this.daTriggerByIntID.Fill(ds);

                    foreach (DSHL7.HL7TriggerRow dr in ds.Tables["HL7Trigger"].Rows)
                    {
                        // Only triggers with an empty ErrorMsg are marked for deletion.
                        if (dr.ErrorMsg.Length <= 0)
                            dr.Delete();
                    }
                    // Each deleted row is removed by its ID, so the triggers kept for their error
                    // stay.
                    this.daTriggerByID.Update(ds);

                    ds.AcceptChanges();    
            }
            else
            {
                // IntID -1 (a CharID-keyed trigger) or 0 (no row found) lands here, and no rows
                // are removed.
                BelriBexLogging.WriteErrorLogFile("Error retrieving appointment ID for triggerID: " + Message.TriggerID);
            }
        }

        /// <summary>
        /// Writes the compressed message back to its HL7MessageData row and copies the message's
        /// fields onto its HL7Messages row. For triggers not named Synchronization, it then copies
        /// the message status onto the first loaded trigger row whose ID contains
        /// "Synchronization". It uses the pre-2009 trigger table when the shared connection string
        /// names "SharedData 2008". Otherwise it does this only on the last connection.
        /// </summary>
        private void SetMessageAndTriggerStatus(CMessage Message, bool UpdateStatusOnly)
        {

            if (ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("Setting message and trigger status: " + System.Environment.NewLine + Message.MessageData + System.Environment.NewLine);


            DSHL7 ds = new DSHL7();

            this.daMessageDataByID.SelectCommand.Parameters[0].Value = Message.MessageDataID;
            this.daMessageDataByID.Fill(ds);
            if (ds != null && ds.HL7MessageData != null && ds.HL7MessageData.Rows != null && ds.HL7MessageData.Rows.Count > 0)
            {
                DSHL7.HL7MessageDataRow dr = (DSHL7.HL7MessageDataRow)ds.HL7MessageData.Rows[0];
                // Only the stored message body changes on the data row; if no row matches
                // MessageDataID, this step is skipped.
                dr.Message = Message.CompressedMessageData;
                this.daMessageDataByID.Update(ds);
            }



            if (Message != null)
            {
                this.daMessagesByID.SelectCommand.Parameters[0].Value = Message.ID;
                // Fills the same data set, so the message-data and message tables sit side by side
                // in ds.
                this.daMessagesByID.Fill(ds);
            }

            if (ds != null && ds.HL7Messages != null && ds.HL7Messages.Rows != null)
            {
                if (ds.HL7Messages.Rows.Count > 0)
                {
                    DSHL7.HL7MessagesRow dr = (DSHL7.HL7MessagesRow)ds.HL7Messages.Rows[0];

                    // DateTime.MinValue means the date is unset, so the stored AptRepeatDate is
                    // left as is; xferDate below follows the same rule.
                    if (Message.AptRepeatDate != DateTime.MinValue)
                        dr.AptRepeatDate = Message.AptRepeatDate;

                    dr.Connection = Message.Connection;

                    dr.Direction = (byte)Message.Direction;

                    if (Message.ErrorMsg != null)
                    {
                        // Any non-empty error that does not contain "Accepted" is logged in full
                        // before being shortened.
                        if (!Message.ErrorMsg.Contains("Accepted") && Message.ErrorMsg.Length > 0)
                            BelriBexLogging.WriteErrorLogFile("Error: " + Message.ErrorMsg + System.Environment.NewLine + "For message: " + System.Environment.NewLine + Message.MessageData);
                        // Messages of 79 characters or more are cut to their first 79; a
                        // 200-character error keeps characters 0 to 78. Message.ErrorMsg itself is
                        // replaced, so the caller sees the shortened text.
                        if (Message.ErrorMsg.Length >= 79)
                            Message.ErrorMsg = Message.ErrorMsg.Substring(0, 79);

                        dr.ErrorMsg = Message.ErrorMsg;
                    }

                    dr.Ignore = Message.Ignore;
                    dr.Status = (int)Message.Status;
                    dr.TriggerID = Message.TriggerID;
                    dr.xferCount = Message.xferCount;

                    if (Message.xferDate != DateTime.MinValue)
                        dr.xferDate = Message.xferDate;
                    
                    this.daMessagesByID.Update(ds);

                    //Only need to process status when successfully processed, either error'd or Success						

                    bool wasUpdated = false;
                    //New stuff: Only want to update the synchronization trigger if it's not already been updated; if I update it before it's updated in the right spot it gets deleted
                    if (!Message.TriggerID.Contains("Synchronization"))
                    {

                        //Only need this last update for preferences/providers and preferences have two synchronization triggers, 
                        if (this.sqlSharedConnection.ConnectionString.Contains("SharedData 2008"))
                        {
                             // This branch does not depend on the connection count; the pre-2009
                             // trigger table is updated on every connection.
                             this.daTriggerByIdPre2009.SelectCommand.Parameters[0].Value = Message.TriggerID;
                            this.daTriggerByIdPre2009.Fill(ds);

                            if (ds.HL7TriggerPre2009 != null && ds.HL7TriggerPre2009.Rows != null)
                            {
                                foreach (DSHL7.HL7TriggerPre2009Row trow in ds.HL7TriggerPre2009.Rows)
                                {
                                    // wasUpdated limits the status change to the first matching
                                    // row, even when several Synchronization triggers are loaded.
                                    if (trow.ID.Contains("Synchronization") && !wasUpdated)
                                    {
                                        wasUpdated = true;
                                        trow.Status = (int)Message.Status;
                                    }
                                }

                                this.daTriggerByIdPre2009.Update(ds);
                            }

                        }
                        else if (this.CurrentConnectionCount == this.ConnectionsInPractice) //This part happens at the end
                        {
                            // On the last connection only, the trigger rows for the message's
                            // TriggerID are loaded so the Synchronization row's status can be set.
                            this.daTriggerByID.SelectCommand.Parameters[0].Value = Message.TriggerID;
                            this.daTriggerByID.Fill(ds);

                            if (ds.HL7Trigger != null && ds.HL7Trigger.Rows != null)
                            {
                                foreach (DSHL7.HL7TriggerRow trow in ds.HL7Trigger.Rows)
                                {
                                    if (trow.ID.Contains("Synchronization") && !wasUpdated)
                                    {
                                        wasUpdated = true;
                                        trow.Status = (int)Message.Status;
                                    }
                                }

                                this.daTriggerByID.Update(ds);
                            }
                        }
                    }

                    if (ApplicationSettings.appSettings().LogEvents)
                        BelriBexLogging.WriteEventLogFile("Finished setting message status to: " + Message.Status.ToString() + " for message: " + System.Environment.NewLine + Message.MessageData + System.Environment.NewLine); ;
                }
            }
        }

		#region IHL7Spi Methods
        /// <summary>
        /// Both counters pass their arguments unchanged to the object from CReports.GetReports()
        /// and return its result.
        /// </summary>
        public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
		{
            return CReports.GetReports().GetMessageConversionCount(Sd, Ed, ConName, Direction, eType, SuccessfulFlag);
		}


        public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag) 
		{
            return CReports.GetReports().GetMessageTransferCount(Sd, Ed, ConName, SuccessfulFlag);
		}

 

        #endregion

		#region General Methods
		/// <summary>
		/// This method can be used to run "update, insert, or delete".
		/// </summary>
		/// <param name="StrSQL"></param>
		/// <param name="conn"></param>
		private void RunNonQuery(string StrSQL, SqlConnection conn)
		{

			// The caller owns conn; it is opened here and always closed in finally, so it must be
			// closed on entry and will be closed on return.
			SqlCommand cmd = new SqlCommand(StrSQL, conn);

			try
			{
                // Ten seconds instead of the 30-second default, so a blocked statement fails
                // quickly.
                cmd.CommandTimeout = 10;
				cmd.Connection.Open();

				cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error running query: " + StrSQL + " Message: " + ex.Message);
                // Unlike the delete helpers, failures are logged with the SQL text and rethrown as
                // HL7DBException, so callers must handle them.
                throw new HL7DBException("RunNonQuery: " + ex.Message, ex);
            }
			finally
			{
				cmd.Connection.Close();
				cmd = null; 
			}

		}

        public int GetTableCount(string tableName)
        {
            // tableName goes into the SQL text as given, so it must be a valid table name in the
            // practice database.
            string strSQL = "SELECT COUNT(*) FROM " + tableName;

            // Uses the shared practice connection, which must be closed when this is called,
            // because Open throws on an already open connection.
            SqlCommand cmd = new SqlCommand(strSQL, this.sqlPracticeConnection);

            try
            {
                cmd.CommandTimeout = 10;
                cmd.Connection.Open();

                // COUNT(*) comes back as an int, so the cast holds; finally still closes the
                // connection after the return value is read.
                return (int) cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error getting table count: " + strSQL + " Message: " + ex.Message);
                throw new HL7DBException("GetTableCount", ex);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }
        

		#endregion

        #region HL7SPI
        /// <summary>
        /// Runs the CharID and IntID duplicate cleanups and the inbound-message delete for each
        /// enabled connection in the practice database. It returns true when any of those calls
        /// returned true; the two trigger searches return true only when their initial select
        /// fails. Any exception escaping the loop is logged and rethrown.
        /// </summary>
        public bool CleanHL7Tables()
        {
            string connectionName = "";

            try
            {

                connectionName = "";

                bool somethingWasDeleted = false;

                ArrayList connections = new ArrayList();
                // Fills the list with the connections defined for the practice database's name and
                // server.
                this.GetConnections(this.sqlPracticeConnection.Database, this.sqlPracticeConnection.DataSource, connections);

                int count = connections.Count;

                foreach (CConnectionInfo cinfo in connections)
                {
                    connectionName = cinfo.ConnectionName;
                    // Connections that are not Enabled are skipped entirely.
                    if (cinfo.Status == eConnectionStatus.Enabled)
                    {
                        if (this.GetAndDeleteOldTriggersByCharIDSql(connectionName))
                            somethingWasDeleted = true;


                        if (this.GetAndDeleteOldTriggersByIntIDSql(connectionName))
                            somethingWasDeleted = true;


                        if (this.DeleteInboundMessages("",connectionName))
                            somethingWasDeleted = true;
                    }
                }
                return somethingWasDeleted;
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error cleaning HL7 tables. " + ex.Message + ex.StackTrace);
                throw;
            }          
        }

        /// <summary>
        /// Finds CharID keys (IntID -1, status-1 triggers) that join to more than one processed
        /// message with no AptRepeatDate on this connection. For each key it keeps the newest
        /// trigger and deletes the older triggers' message data and messages. The count is of
        /// joined messages, not triggers: one trigger with two such messages yields 2 and
        /// qualifies. Returns true only if the select threw.
        /// </summary>
        public bool GetAndDeleteOldTriggersByCharIDSql(string strConnection)
        {
            SqlDataReader reader = null;
            string intID = "";
            string MostRecentTriggerID = "";
            bool status = false;
            ArrayList aryID = new ArrayList();
            StringBuilder strSQLBuilder = new StringBuilder("SELECT [CharID] FROM [HL7Trigger]");
            strSQLBuilder.Append (" INNER JOIN HL7Messages ON HL7Messages.TriggerID = HL7Trigger.ID");
            strSQLBuilder.Append(" AND (HL7Messages.AptRepeatDate IS NULL)");
            strSQLBuilder.Append(" AND (HL7Messages.Connection = @Connection)");
            strSQLBuilder.Append(" AND (HL7Messages.Status = 1)");
            strSQLBuilder.Append (" WHERE [IntID] = -1 AND HL7Trigger.[Status] = 1");
            strSQLBuilder.Append (" GROUP BY [CharID]");
            strSQLBuilder.Append(" HAVING COUNT(*) > 1");

            string strSQL = strSQLBuilder.ToString();

            SqlCommand cmd = new SqlCommand(strSQL, this.sqlPracticeConnection);
            cmd.Parameters.AddWithValue("@Connection", strConnection ?? "");


            try
            {
                cmd.Connection.Open();
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        // Despite its name, intID holds the CharID string here.
                        intID = reader.GetString(0);
                        aryID.Add(intID.Trim());
                    }

                }
            }
            catch (Exception)
            {
                // A failed select is not logged; it only turns the return value to true.
                status = true;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                cmd.Connection.Close();
               

                // The loop sits in finally, so it runs even after a failed select, over whatever
                // keys were read before the failure.
                foreach (string id in aryID)
                {
                    MostRecentTriggerID = GetMostRecentTriggerID(id.Trim(), 1);
                    if (MostRecentTriggerID == "" || MostRecentTriggerID == "ERROR")
                        continue;
                    // Message data is deleted before messages because the data delete finds its
                    // rows by joining through HL7Messages; reversing the order would leave that
                    // data unreachable.
                    DeleteMessageDataByCharID(id.Trim(), strConnection, MostRecentTriggerID.Trim(), 1);
                    DeleteMessagesByCharID(id.Trim(), strConnection, MostRecentTriggerID.Trim(), 1);
                    GetAndDeleteNonMessagesTriggers(id.Trim(), 1);
                }
            }
            return status;
        }

        /// <summary>
        /// Returns the ID of the newest status-1 trigger (TableType not 2) for a key. nIdFlag 1
        /// matches CharID with IntID -1; any other value matches IntID with an empty or NULL
        /// CharID. Returns "" when no row (or a NULL ID) is found and "ERROR" when the query
        /// throws; both callers skip the key in either case.
        /// </summary>
        public string GetMostRecentTriggerID(string ID, int nIdFlag)
        {
            SqlDataReader reader = null;
            string MostRecentTriggerID = "";
            string id = ID.Trim();
            StringBuilder strSQLBuilder = new StringBuilder("SELECT TOP 1 ID FROM HL7Trigger WHERE");
            if (nIdFlag == 1)
            {
                // The CharID is embedded as a literal with single quotes doubled, so a'b becomes
                // 'a''b'.
                strSQLBuilder.Append(" CharID = '" + id.Replace("'", "''") + "' AND (IntID = -1)");                        
            }
            else
            {
                strSQLBuilder.Append (" IntID = @IntID AND (CharID is NULL or CharID = '')");        
            }
            strSQLBuilder.Append (" AND (Status = 1) AND (TableType != 2 ) ORDER BY CreateDt DESC;");
            
            string strSQL = strSQLBuilder.ToString();

            SqlCommand cmd = new SqlCommand(strSQL, sqlPracticeConnection);
            // @IntID is bound in both branches, but the SQL only refers to it when nIdFlag is not
            // 1. A non-numeric string fails conversion against IntID on the server and ends in
            // "ERROR".
            cmd.Parameters.AddWithValue("@IntID", id);

            try
            {
                cmd.Connection.Open();
                reader = cmd.ExecuteReader();

                // TOP 1 with ORDER BY CreateDt DESC means at most one row, the newest.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        MostRecentTriggerID = reader.GetString(0);                      
                    }
                }
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error in GetMostRecentTriggerID() function. " + ex.Message + ex.StackTrace);
                return "ERROR";
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                cmd.Connection.Close();
            }
            
            return MostRecentTriggerID;
        }

        /// <summary>
        /// Same search as the CharID version, grouped by IntID for triggers without a CharID. The
        /// catch returns true, but the finally block still runs its cleanup loop before that value
        /// reaches the caller.
        /// </summary>
        public bool GetAndDeleteOldTriggersByIntIDSql(string strConnection)
        {
            SqlDataReader reader = null;
            int intID = -1;
            bool status = false;
            string MostRecentTriggerID = "";
            ArrayList aryID = new ArrayList();
            StringBuilder strSQLBuilder = new StringBuilder("SELECT [IntID] FROM [HL7Trigger]");
            strSQLBuilder.Append(" INNER JOIN HL7Messages ON HL7Messages.TriggerID = HL7Trigger.ID");
            strSQLBuilder.Append(" AND (HL7Messages.AptRepeatDate IS NULL)");
            strSQLBuilder.Append(" AND (HL7Messages.Connection = @Connection)");
            strSQLBuilder.Append(" AND (HL7Messages.Status = 1)");
            // Finds IntIDs (triggers with no CharID) that have more than one processed,
            // non-repeating message on this connection.
            strSQLBuilder.Append (" WHERE ([CharID] IS NULL OR [CharID] = '') AND HL7Trigger.[Status] = 1 AND [TableType] != 2");
            strSQLBuilder.Append (" GROUP BY [IntID]");
            strSQLBuilder.Append (" HAVING COUNT(*) > 1");

            string strSQL = strSQLBuilder.ToString();

            SqlCommand cmd = new SqlCommand(strSQL, this.sqlPracticeConnection);
            cmd.Parameters.AddWithValue("@Connection", strConnection ?? "");

            try
            {
                cmd.Connection.Open();
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        intID = reader.GetInt32(0);
                        // Keys are stored as strings so the shared helpers can take either key
                        // kind.
                        aryID.Add(intID.ToString());
                    }

                }
            }
            catch (Exception)
            {
                return true;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                cmd.Connection.Close();
                
                
                foreach (string id in aryID)
                {
                    MostRecentTriggerID = GetMostRecentTriggerID(id.ToString(), 0);
                    if (MostRecentTriggerID == "" || MostRecentTriggerID == "ERROR")
                        continue;
                    DeleteMessageDataByCharID(id.ToString(), strConnection, MostRecentTriggerID, 0);
                    DeleteMessagesByCharID(id.ToString(), strConnection, MostRecentTriggerID, 0);                   
                    GetAndDeleteNonMessagesTriggers(id.ToString(), 0);
                }
            }
            return status;
        }

        /// <summary>
        /// Deletes HL7MessageData rows linked through HL7Messages to older triggers of the same key
        /// on this connection, limited to messages with no AptRepeatDate. Older means every
        /// status-1 trigger with TableType not 2 except strMostRecentTriggerID. For example, with
        /// triggers A (older) and B (newest) for one CharID, only A's message data goes. nIdFlag
        /// selects CharID or IntID matching as in GetMostRecentTriggerID.
        /// </summary>
        private void DeleteMessageDataByCharID(string ID, string strConnection, string strMostRecentTriggerID, int nIdFlag)
        {
            SqlCommand cmd = new SqlCommand();
            string id = ID.Trim();
            try
            {
                SqlConnection conn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);
                string strSQL = "DELETE HL7MessageData" +
                                " FROM HL7MessageData" +
                                " INNER JOIN HL7Messages ON HL7MessageData.ID = HL7Messages.MessageDataID" +
                                " INNER JOIN HL7Trigger ON HL7Trigger.ID = HL7Messages.TriggerID" +
                                " WHERE (HL7Messages.TriggerID IN ( SELECT T1.ID FROM HL7Trigger T1 WHERE T1.ID != @MostRecentTriggerID ";

                if (nIdFlag == 1)
                {
                    strSQL += "AND T1.CharID = '" + id.Replace("'", "''") + "' AND (T1.IntID = -1) ";
                }
                else
                {
                    strSQL += "AND T1.IntID = @IntID AND (T1.CharID is NULL or T1.CharID = '') ";
                }
                strSQL = strSQL + "AND T1.Status = 1 AND T1.TableType != 2 )) AND HL7Messages.AptRepeatDate IS NULL" +
                                  " AND HL7Messages.Connection = @Connection;";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7MessageData table for messages: " + strSQL);

                cmd = new SqlCommand(strSQL, conn);
                cmd.Parameters.AddWithValue("@MostRecentTriggerID", strMostRecentTriggerID.Trim());
                // @IntID is bound as the string key; the server converts it when comparing with
                // IntID, and the CharID branch does not use it.
                cmd.Parameters.AddWithValue("@IntID", id);
                cmd.Parameters.AddWithValue("@Connection", strConnection ?? "");

                cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7MessageData table for: " + ex.Message + ex.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }

        }

        /// <summary>
        /// Deletes the same set of older-trigger messages whose data DeleteMessageDataByCharID
        /// removed. It must run after that call, because the data delete locates its rows through
        /// these messages.
        /// </summary>
        private void DeleteMessagesByCharID(string ID, string strConnection, string strMostRecentTriggerID, int nIdFlag)
        {
            SqlCommand cmd = new SqlCommand();
            string id = ID.Trim();
            try
            {
                SqlConnection conn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);
                string strSQL = "DELETE HL7Messages" +
                                " FROM HL7Messages" +
                                " INNER JOIN HL7Trigger ON HL7Trigger.ID = HL7Messages.TriggerID" +
                                " WHERE (HL7Messages.TriggerID IN ( SELECT T1.ID FROM HL7Trigger T1 WHERE T1.ID != @MostRecentTriggerID ";

                if (nIdFlag == 1)
                {
                    strSQL += "AND T1.CharID = '" + id.Replace("'", "''") + "' AND (T1.IntID = -1) ";
                }
                else
                {
                    strSQL += "AND T1.IntID = @IntID AND (T1.CharID is NULL or T1.CharID = '') ";
                }
                strSQL = strSQL + "AND T1.Status = 1 AND T1.TableType != 2 )) AND HL7Messages.AptRepeatDate IS NULL" +
                                  " AND HL7Messages.Connection = @Connection;";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Messages table for messages: " + strSQL);

                cmd = new SqlCommand(strSQL, conn);
                cmd.Parameters.AddWithValue("@MostRecentTriggerID", strMostRecentTriggerID.Trim());
                cmd.Parameters.AddWithValue("@IntID", id);
                cmd.Parameters.AddWithValue("@Connection", strConnection ?? "");

                cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7Messages table for: " + ex.Message + ex.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// Deletes every trigger of a key except the newest one that is status 1, TableType not 2
        /// and last processed before now. Both the kept row and the deleted rows must meet those
        /// same conditions.
        /// </summary>
        private void DeleteTriggerByCharID(string ID, int nIdFlag)
        {
            SqlCommand cmd = new SqlCommand();
            string id = ID.Trim();
            try
            {
                SqlConnection conn = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);
                // If the subquery finds no row, the comparison is against NULL and is never true,
                // so nothing is deleted.
                string strSQL = "DELETE FROM HL7Trigger WHERE HL7Trigger.ID != ( SELECT TOP 1 T2.ID FROM HL7Trigger T2 WHERE ";
                                  
                if (nIdFlag == 1)
                {
                    strSQL += "T2.CharID = '" + id.Replace("'", "''") + "' AND (T2.IntID = -1)";
                }
                else
                {
                    strSQL += "T2.IntID = @IntID AND (T2.CharID is NULL or T2.CharID = '') ";
                }
                strSQL += " AND T2.Status = 1 AND T2.TableType != 2 AND (T2.LastProcessedDt < GETDATE()) " +
                          "ORDER BY T2.CreateDt DESC ) ";

                // The outer filter repeats the key match, so triggers of other keys are never
                // touched.
                if (nIdFlag == 1)
                {
                    strSQL += "AND HL7Trigger.CharID = '" + id.Replace("'", "''") + "' AND (HL7Trigger.IntID = -1) ";
                }
                else
                {
                    strSQL += "AND HL7Trigger.IntID = @IntID AND (HL7Trigger.CharID is NULL or HL7Trigger.CharID = '') ";
                }
                strSQL += "AND HL7Trigger.Status = 1 AND HL7Trigger.TableType != 2 AND (HL7Trigger.LastProcessedDt < GETDATE());";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Trigger table for messages: " + strSQL);

                cmd = new SqlCommand(strSQL, conn);
                // As elsewhere, @IntID is only referenced in the IntID branch; the CharID branch
                // carries its value as a quoted literal.
                cmd.Parameters.AddWithValue("@IntID", id);

                cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7Trigger table for: " + ex.Message + ex.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }
        #endregion
    }
}
