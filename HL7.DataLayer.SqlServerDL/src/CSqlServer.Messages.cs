/*
 * Stores and reads HL7 triggers and queued messages in SQL Server, using typed DSHL7 datasets and
 * the class's preconfigured data adapters, and removes older rows once a message is sent
 * successfully. A trigger row goes into one of two table layouts, chosen by the shared connection
 * string. A message is written in two steps: first an HL7MessageData row, then an HL7Messages row
 * that points back to it through MessageDataID. Reads fill a new dataset through two adapters for
 * each status and turn the rows into CMessage objects. On success, UpdateMessage records the new
 * status and then deletes pending triggers and messages for the same appointment (IntID) or chart
 * (CharID), using SQL built at run time on separate connections.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

namespace HL7.DataLayer.SqlServerDL
{
    public partial class CSqlServer : Component, IHL7Data, IPatientDemographics,
        IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack, IHL7SyncLibraries
    {
        #region HL7Data methods

        /// <summary>
        /// Inserts one trigger row built from the CTrigger; a failure is logged and rethrown as
        /// HL7DBException.
        /// </summary>
        public void CreateTrigger(CTrigger Trigger)
        {
            // A new dataset per call means the adapter's Update only sees the single row added
            // below.
            DSHL7 ds = new DSHL7();
            DSHL7.HL7TriggerPre2009Row tempPre2009TriggerRow = null;
            DSHL7.HL7TriggerRow trigger;
            // The connection string decides the layout. If it contains "SharedData 2008", the row
            // goes to HL7TriggerPre2009 through daTriggerByIdPre2009, and the merge and CreatedBy
            // columns are not written. Otherwise it goes to HL7Trigger through daTriggerByID.
            if (sqlSharedConnection.ConnectionString.Contains("SharedData 2008"))
            {
                tempPre2009TriggerRow = ds.HL7TriggerPre2009.NewHL7TriggerPre2009Row();
                trigger = null;
                // Only an exactly empty ID gets a fresh GUID; any other value is stored as given,
                // so a caller can choose the key in advance.
                if (Trigger.ID == "")
                    tempPre2009TriggerRow.ID = Utils.CreateGUID();
                else
                    tempPre2009TriggerRow.ID = Trigger.ID;
                tempPre2009TriggerRow.CaseID = Trigger.CaseID;
                tempPre2009TriggerRow.CharID = Trigger.CharID;
                // CreateDt is stamped with the local time of the insert, not taken from the
                // CTrigger. The cutoff filters on CurrentTriggerProcessDate later compare against
                // this value.
                tempPre2009TriggerRow.CreateDt = DateTime.Now;
                tempPre2009TriggerRow.ErrorMsg = Trigger.ErrorMsg;
                tempPre2009TriggerRow.EventType = (int) Trigger.EventType;
                tempPre2009TriggerRow.HL7MsgType = (int) Trigger.HL7MsgType;
                tempPre2009TriggerRow.IntID = Trigger.IntID;
                // DateTime.MinValue means "never processed": the column is left DBNull, so the
                // LastProcessedDt IS NULL filters elsewhere match the row.
                if (Trigger.LastProcessedDt != DateTime.MinValue)
                {
                    tempPre2009TriggerRow.LastProcessedDt = Trigger.LastProcessedDt;
                }
                tempPre2009TriggerRow.Status = (int) Trigger.Status;
                tempPre2009TriggerRow.TableType = (int) Trigger.TableType;
                try
                {
                    ds.HL7TriggerPre2009.AddHL7TriggerPre2009Row(tempPre2009TriggerRow);
                    // Update with just the table inserts the one row in the Added state.
                    daTriggerByIdPre2009.Update(ds.HL7TriggerPre2009);
                }
                catch (Exception x)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                    throw new HL7DBException("CreateTrigger", x);
                }
            }
            else
            {
                // Same mapping as above, plus the merge and CreatedBy columns that exist only in
                // the newer layout.
                trigger = ds.HL7Trigger.NewHL7TriggerRow();
                tempPre2009TriggerRow = null;
                if (Trigger.ID == "")
                    trigger.ID = Utils.CreateGUID();
                else
                    trigger.ID = Trigger.ID;
                trigger.CaseID = Trigger.CaseID;
                trigger.CharID = Trigger.CharID;
                trigger.CreateDt = DateTime.Now;
                trigger.ErrorMsg = Trigger.ErrorMsg;
                trigger.EventType = (int) Trigger.EventType;
                trigger.HL7MsgType = (int) Trigger.HL7MsgType;
                trigger.IntID = Trigger.IntID;
                // As above, MinValue leaves LastProcessedDt as DBNull.
                if (Trigger.LastProcessedDt != DateTime.MinValue)
                {
                    trigger.LastProcessedDt = Trigger.LastProcessedDt;
                }
                // The merge columns have spaces in their names, so they are set through the string
                // indexer and not through typed properties.
                trigger["Merge Sequence"] = (int)Trigger.MergeSequence;
                // A null MergeReference is replaced by an empty string on the caller's object
                // itself, so triggers created here never carry a null reference; the empty string
                // still matches the "= ''" checks in HasDeleteApptTrigger.
                if (Trigger.MergeReference == null)
                    Trigger.MergeReference = String.Empty;
                trigger["Merge Reference"] = Trigger.MergeReference;
                trigger.Status = (int)Trigger.Status;
                trigger.TableType = (int)Trigger.TableType;
                trigger.CreatedBy = (int)Trigger.CreatedBy;
                try
                {
                    ds.HL7Trigger.AddHL7TriggerRow(trigger);
                    // Passing the whole dataset is safe here because the new HL7Trigger row is its
                    // only pending change.
                    daTriggerByID.Update(ds);
                }
                catch (Exception x)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                    throw new HL7DBException("CreateTrigger", x);
                }
            }
        }

        /// <summary>
        /// Returns whether at least one appointment trigger with EventType 6 is still waiting. It
        /// must have Status 0, no chart ID, no merge reference and no processed date, and it must
        /// have been created no later than CurrentTriggerProcessDate.
        /// </summary>
        public bool HasDeleteApptTrigger()
        {

            // Builds the cutoff text in the yyyy-mm-dd hh:mi:ss.mmm layout that CONVERT style 121
            // reads. Only milliseconds are zero-padded: minute 7 is written as "7", millisecond 45
            // as "045".
            string currentMinuteTime = CurrentTriggerProcessDate.Year + "-" + CurrentTriggerProcessDate.Month + "-"
                                       + CurrentTriggerProcessDate.Day + " "
                                       + CurrentTriggerProcessDate.Hour + ":" + CurrentTriggerProcessDate.Minute + ":" +
                                       CurrentTriggerProcessDate.Second + "." +
                                       CurrentTriggerProcessDate.Millisecond.ToString("000");

            //Get HL7Trigger records
            StringBuilder sqlTriggerByID = new StringBuilder("SELECT COUNT(*) FROM [HL7Trigger]");
            sqlTriggerByID.Append(" WHERE ([CharID] IS NULL OR [CharID] = '') AND [Status] = 0 AND [EventType] = 6");
            // The cutoff keeps out triggers created after the current processing pass began.
            sqlTriggerByID.Append(" AND ([CreateDt] <= CONVERT(DATETIME, '" + currentMinuteTime + "', 121))");
            sqlTriggerByID.Append(" AND ([LastProcessedDt] IS NULL OR [LastProcessedDt] = '')");
            sqlTriggerByID.Append(" AND ([Merge Reference] IS NULL OR [Merge Reference] = '')");

            string triggerByID = sqlTriggerByID.ToString();
            // The boolean answer comes from RunScalar evaluating this COUNT(*) query.
            return RunScalar(triggerByID);
        }

        /// <summary>
        /// Returns whether the named connection has any HL7Messages row with Status above 1. A null
        /// name is treated as empty.
        /// </summary>
        public bool HasFailedMessages(string ConnectionName)
        {
            // get failed messages
            StringBuilder sqlMessageRecordsCount = new StringBuilder("select count(*) from [HL7Messages] ");
            // Single quotes are doubled so the name stays one SQL literal; for example A'B becomes
            // 'A''B'.
            sqlMessageRecordsCount.Append(" WHERE [Connection]='" + (ConnectionName ?? "").Replace("'", "''") + "'");
            sqlMessageRecordsCount.Append(" AND [Status]>1");
            string countSql = sqlMessageRecordsCount.ToString();
            return RunScalar(countSql);
        }

        //This function will pull/store all messages with Status = 2 thru 10, and will return messages that have
        //the specified ConnectionName and Direction.
        public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection Direction,
            ArrayList Messages, int ConCount, string Name)
        {
            // Results are gathered in a private list first so that only matching messages reach
            // the caller's list, which is appended to and not cleared.
            ArrayList allMessages = new ArrayList();
            // Name is bound to the adapters' @Connection parameter. ConnectionName is a separate
            // value that is checked again in the loop below.
            GetMessages(eMessageStatus.GetFailed, Direction, false, allMessages, ConCount, Name);

            foreach (CMessage m in allMessages)
            {
                // The comparison is an exact, case-sensitive string match, and the direction is
                // checked again as well.
                if (m.Connection == ConnectionName && m.Direction == Direction)
                {
                    Messages.Add(m);
                }
            }
        }

        /// <summary>
        /// Loads messages for one status, or for the whole set of failure statuses, into a single
        /// dataset. It then appends one CMessage per HL7Messages row to Messages, which is not
        /// cleared first.
        /// </summary>
        public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore,
                                     ArrayList Messages, int ConCount, string Name)
        {
            DSHL7 ds = new DSHL7();

            // GetFailed is not a status stored in a row. It expands into nine separate queries,
            // one for each status below, and all of them fill the same dataset so the results
            // build up together.
            if(Status == eMessageStatus.GetFailed)
            {
                GetSqlMessages(eMessageStatus.ReadyToTransmit, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.Busy, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.ErrorTransmitting, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.Failed, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.NetworkError, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.Incompatible, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.CompatibilityNotDone, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.Unknown, Direction, Ignore, ds, ConCount, Name);
                GetSqlMessages(eMessageStatus.UnknownWithError, Direction, Ignore, ds, ConCount, Name);
            }
            else
            {
                // Any other status is queried on its own.
                GetSqlMessages(Status, Direction, Ignore, ds, ConCount, Name);
            }

            // let's get this back into message array list
            CMessage m;
            // Rows are read in dataset order. Data rows were filled before message rows, so each
            // message can reach its data row through HL7MessageDataRow.
            foreach (DSHL7.HL7MessagesRow row in ds.HL7Messages.Rows)
            {
                m = new CMessage();
                // Nullable columns are tested with their Is...Null methods first, because a typed
                // row's getter throws on DBNull.
                if (!row.IsAptRepeatDateNull())
                {
                    m.AptRepeatDate = row.AptRepeatDate;
                }
                m.Direction = (eMessageDirection) row.Direction;
                if (!row.IsErrorMsgNull())
                {
                    m.ErrorMsg = row.ErrorMsg;
                }
                else
                {
                    // ErrorMsg is never null on messages returned from here; a database null
                    // becomes an empty string.
                    m.ErrorMsg = "";
                }
                m.ID = row.ID;
                m.Ignore = row.Ignore;
                m.Connection = row.Connection;
                m.MessageDataID = row.MessageDataID;
                // The parent data row is null when no matching HL7MessageData row was loaded;
                // CompressedMessageData is then left at its default.
                if (row.HL7MessageDataRow != null)
                {
                    m.CompressedMessageData = row.HL7MessageDataRow.Message;
                }
                m.Status = (eMessageStatus) row.Status;
                m.TriggerID = row.TriggerID;
                // xferCount is read without a null test, so that column must hold a value in every
                // row returned.
                m.xferCount = row.xferCount;
                if (!row.IsxferDateNull())
                {
                    m.xferDate = row.xferDate;
                }
                Messages.Add(m);
            }
        }

        /// <summary>
        /// Sets the filter parameters on the two adapters the class shares and fills both into ds.
        /// The values stay on the adapters after the call. A null Name throws at Trim and is
        /// rethrown as HL7DBException.
        /// </summary>
        private void GetSqlMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, DSHL7 ds, int ConCount, string Name)
        {
            try
            {
                daMessageData.SelectCommand.Parameters["@Direction"].Value = (byte) Direction;
                daMessageData.SelectCommand.Parameters["@Ignore"].Value = Ignore;
                daMessageData.SelectCommand.Parameters["@Status"].Value = (int) Status;
                daMessageData.SelectCommand.Parameters["@Connection"].Value = Name.Trim();
                // Message data is loaded before messages so the parent rows are present when
                // message rows are mapped.
                daMessageData.Fill(ds);
                daMessages.SelectCommand.Parameters["@Direction"].Value = (byte) Direction;
                daMessages.SelectCommand.Parameters["@Ignore"].Value = Ignore;
                daMessages.SelectCommand.Parameters["@Status"].Value = (int) Status;
                // Only the messages adapter also filters by CreatedBy, using this instance's
                // ConnectionType.
                daMessages.SelectCommand.Parameters["@CreatedBy"].Value = (int) ConnectionType;
                daMessages.SelectCommand.Parameters["@Connection"].Value = Name.Trim();
                daMessages.Fill(ds);
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                throw new HL7DBException("GetSqlMessages", x);
            }
        }

        //This method will write the messages queue to the database
        public int CreateBigAssMessage(ArrayList messages)
        {
            // Writes every queued message, each as a data row and then a message row, and writes
            // each MessageDataID back onto its CMessage. The first failure throws; messages
            // written before it stay in the database. The method always returns 0.
            if (ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("Using custom message creation routine for large data sets, message count: " + messages.Count);

            // A new dataset per message keeps rows already sent in earlier passes from being
            // submitted again.
            foreach (CMessage m in messages)
            {
                //Add Message_Data -- create inside foreach loop so table is cleared each time
                DSHL7 ds = new DSHL7();
                try
                {
                    DSHL7.HL7MessageDataRow newMessageData = ds.HL7MessageData.NewHL7MessageDataRow();

                    // The ID prefix is the three characters after the first "SIU^" or, failing
                    // that, "ADT^"; "MRG^" is not searched here. For example, "SIU^S12" gives
                    // "S12". If fewer than three characters follow the caret, Substring throws and
                    // the error becomes HL7DBException.
                    String sType = "";
                    if (m.MessageData.Length > 0)
                    {
                        int nType = m.MessageData.IndexOf("SIU^");
                        if (nType == -1)
                            nType = m.MessageData.IndexOf("ADT^");
                        if (nType != -1)
                            sType = m.MessageData.Substring((nType + 4), 3);
                    }

                    // The prefix is added in front of the GUID text, and the result is cut to 32
                    // characters. The cut throws if the combined text is shorter than that.
                    string strID = sType + Utils.CreateGUID();
                    strID = strID.Substring(0, 32);
                    newMessageData.ID = strID;

                    int msgLength = m.CompressedMessageData.Length;
                    // Compressed data longer than 2500 characters is cut to 2500 before it is
                    // stored, and the caller's message object keeps the shortened value.
                    if (msgLength > 2500)
                    {
                        string s = m.CompressedMessageData.Substring(0, 2500);
                        m.CompressedMessageData = s;
                    }

                    newMessageData.Message = m.CompressedMessageData;

                    ds.HL7MessageData.AddHL7MessageDataRow(newMessageData);

                    // MessageDataID is set only after this insert succeeds, so the message row
                    // below always points to a data row that exists.
                    daMessageData.Update(ds);
                    // back fill message data to message
                    m.MessageDataID = strID;
                }
                catch (Exception x)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                    throw new HL7DBException("CreateMessage - MessageData", x);
                }

                //Add Message_Table
                try
                {
                    // Update accepted the data row above, so the next daMessages.Update on the
                    // same dataset inserts only this message row.
                    DSHL7.HL7MessagesRow newMessages = ds.HL7Messages.NewHL7MessagesRow();
                    // MinValue dates and a null ErrorMsg leave their columns DBNull, which is the
                    // same convention GetMessages reads back.
                    if (m.AptRepeatDate != DateTime.MinValue)
                    {
                        newMessages.AptRepeatDate = m.AptRepeatDate;
                    }
                    newMessages.Connection = m.Connection;
                    newMessages.Direction = (byte) m.Direction;
                    if (m.ErrorMsg != null)
                    {
                        newMessages.ErrorMsg = m.ErrorMsg;
                    }
                    newMessages.Ignore = m.Ignore;
                    newMessages.MessageDataID = m.MessageDataID;
                    newMessages.Status = (int) m.Status;
                    newMessages.TriggerID = m.TriggerID;
                    newMessages.xferCount = m.xferCount;
                    if (m.xferDate != DateTime.MinValue)
                    {
                        newMessages.xferDate = m.xferDate;
                    }
                    ds.HL7Messages.AddHL7MessagesRow(newMessages);
                    daMessages.Update(ds);
                }
                catch (Exception x)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                    throw new HL7DBException("CreateMessage - Message", x);
                }
            }

            // Unlike CreateMessage, this method returns no row ID.
            return 0;
        }

        /// <summary>
        /// Inserts one message in the same two steps as CreateMessage's batch counterpart, and
        /// returns the ID read from the inserted HL7Messages row after daMessages.Update.
        /// </summary>
        public int CreateMessage(CMessage Message)
        {
            // With event logging on, the full uncompressed message text is written to the event
            // log.
            if (ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("Creating a message in the database for Message: " +
                                                      Environment.NewLine + Message.MessageData + Environment.NewLine);

            // One dataset serves both inserts; the data row is already accepted when the message
            // row is added.
            DSHL7 ds = new DSHL7();

            //Add Message_Data
            #region Message Data database entry

            try
            {
                DSHL7.HL7MessageDataRow newMessageData = ds.HL7MessageData.NewHL7MessageDataRow();

                String sType = "";
                // The prefix search checks "SIU^", then "ADT^", then "MRG^", and the first one
                // found is used.
                if (Message.MessageData.Length > 0)
                {
                    int nType = Message.MessageData.IndexOf("SIU^");
                    if (nType == -1)
                        nType = Message.MessageData.IndexOf("ADT^");
                    if (nType == -1)
                        nType = Message.MessageData.IndexOf("MRG^");
                    if (nType != -1)
                        sType = Message.MessageData.Substring((nType + 4), 3);
                }

                string strID = sType + Utils.CreateGUID();
                // Cut to 32 characters; this throws if the prefix and GUID text together are
                // shorter than that.
                strID = strID.Substring(0, 32);
                newMessageData.ID = strID;

                int msgLength = Message.CompressedMessageData.Length;
                // The stored compressed text is capped at 2500 characters, and the cap is also
                // applied to the caller's object.
                if (msgLength > 2500)
                {
                    string s = Message.CompressedMessageData.Substring(0, 2500);
                    Message.CompressedMessageData = s;
                }

                newMessageData.Message = Message.CompressedMessageData;
                ds.HL7MessageData.AddHL7MessageDataRow(newMessageData);

                // MessageDataID is written back only after the data row is saved, and the message
                // row below depends on it.
                daMessageData.Update(ds);
                // back fill message data to message
                Message.MessageDataID = strID;
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                throw new HL7DBException("CreateMessage - MessageData", x);
            }

            #endregion

            //Add Messages

            #region Messages database entry

            try
            {
                DSHL7.HL7MessagesRow newMessages = ds.HL7Messages.NewHL7MessagesRow();
                // DateTime.MinValue and a null ErrorMsg leave their columns null in the new row.
                if (Message.AptRepeatDate != DateTime.MinValue)
                {
                    newMessages.AptRepeatDate = Message.AptRepeatDate;
                }
                newMessages.Connection = Message.Connection;
                newMessages.Direction = (byte) Message.Direction;
                if (Message.ErrorMsg != null)
                {
                    newMessages.ErrorMsg = Message.ErrorMsg;
                }
                newMessages.Ignore = Message.Ignore;
                newMessages.MessageDataID = Message.MessageDataID;
                newMessages.Status = (int) Message.Status;
                newMessages.TriggerID = Message.TriggerID;
                newMessages.xferCount = Message.xferCount;
                if (Message.xferDate != DateTime.MinValue)
                {
                    newMessages.xferDate = Message.xferDate;
                }
                ds.HL7Messages.AddHL7MessagesRow(newMessages);
                daMessages.Update(ds);

                // The returned ID is whatever the message row holds after the adapter's insert.
                return newMessages.ID;
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                throw new HL7DBException("CreateMessage - Message", x);
            }

            #endregion
        }

        /// <summary>
        /// Saves the message's new status. On a successful transmission of a trigger that is not a
        /// synchronization trigger, it also deletes older pending work for the same appointment or
        /// chart. Any error is logged and rethrown as HL7Exception that carries only the message
        /// text.
        /// </summary>
        public void UpdateMessage(CMessage Message, bool UpdateStatusOnly)
        {
            try
            {
                // Cleanup runs only for TransSuccessful. Every other status, and every
                // synchronization trigger, only has its status saved.
                if (Message.Status == eMessageStatus.TransSuccessful)
                {
                    if (!Message.TriggerID.Contains("Synchronization"))
                    {
                        // The scheduling events S12 to S15 and S17 are handled per appointment
                        // (IntID). Every other message type is handled per chart (CharID).
                        if (Message.MessageData.Contains("SIU^S12") || Message.MessageData.Contains("SIU^S13") ||
                            Message.MessageData.Contains("SIU^S14") || Message.MessageData.Contains("SIU^S15") ||
                            Message.MessageData.Contains("SIU^S17"))
                        {
                            //1. update the messages table status
                            //2. update the Trigger with LastProcessedDt
                            SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                            //3. Check if another trigger exists with the same int ID and last processed
                            // date is null and delete them
                            RemoveDeletedAppointment2(Message);
                        }
                        else
                        {
                            //delete the messages last state prior to changing to success for the same trigger and emr appt id / chart id
                            //1. update the messages table status
                            //2. update the Trigger with LastProcessedDt
                            SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                            //3. Check if another trigger exists with the same int ID and last processed
                            // date is null and delete them
                            RemoveTriggerAndMessage2(Message);
                        }
                    }
                    else
                    {
                        //following code is used for synchronizing processes
                        //set the status as successful
                        SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                    }
                }
                else
                {
                    // Statuses other than success change no rows except the message and its
                    // trigger.
                    SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                }
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
                throw new HL7Exception("Error in UpdateMessage: " + x.Message);
            }
        }

        /// <summary>
        /// For an appointment message: loads its trigger, then deletes pending messages and data of
        /// other triggers with the same IntID on this message's connection, and after that removes
        /// the matching triggers. If no trigger is found, nothing is deleted.
        /// </summary>
        private void RemoveDeletedAppointment2(CMessage Message)
        {
            DSHL7 ds = new DSHL7();

            // The trigger ID is bound by position to the adapter's first select parameter.
            daTriggerByID.SelectCommand.Parameters[0].Value = Message.TriggerID;
            daTriggerByID.Fill(ds);
            if (ds.HL7Trigger.Rows.Count == 0)
                return;

            // Continues only for a non-empty TriggerID with a loaded trigger row; the first row is
            // taken as the trigger.
            if (Message.TriggerID.Length > 0 && (ds.Tables["HL7Trigger"].Rows.Count != 0))
            {
                //Get the info from the Trigger (Use to delete the message that's not needed anymore).
                CTrigger tempTrigger = new CTrigger();
                DSHL7.HL7TriggerRow row = (DSHL7.HL7TriggerRow) ds.HL7Trigger.Rows[0];
                FillTriggerObject(tempTrigger, row);

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Removing previous Trigger and Message related to TriggerID = " +
                                                          Message.TriggerID + " and Appt ID = " + tempTrigger.IntID +
                                                          " and message: " + Environment.NewLine + Message.MessageData +
                                                          Environment.NewLine);

                //Try to delete messages and messageData that was associated with these triggers
                GetAndDeleteAllRelatedMessageDataByTriggerID(Message.TriggerID, tempTrigger.IntID.ToString(),
                                                             Message.Connection, 0);
                // Mode 0 tells the helpers to match by IntID with an empty CharID.
                GetAndDeleteNonMessagesTriggers(tempTrigger.IntID.ToString(),0);
            }
        }

        /// <summary>
        /// The chart version of the cleanup above. It matches other triggers by the trimmed CharID
        /// in mode 1.
        /// </summary>
        private void RemoveTriggerAndMessage2(CMessage Message)
        {
            /*
             remove all messages and related message data.  should have been in a transaction but
             this would required a signifcant amount of additional reviewing to ensure proper 
             transactioning of event so keeping the same methodology and doing more checks 
             */

            DSHL7 ds = new DSHL7();

            daTriggerByID.SelectCommand.Parameters[0].Value = Message.TriggerID;
            // The trigger is looked up by ID before anything is deleted, so the related IDs come
            // from the stored trigger and not from the message.
            daTriggerByID.Fill(ds);
            // With no trigger row, the message was created directly, so only its own inbound
            // message and data rows are removed, found by MessageDataID and connection.
            if (ds.HL7Trigger.Rows.Count == 0)
            {
                //ok new patient message has no trigger it is directly created
                //cleanup message and message data
                DeleteInboundMessages(Message.MessageDataID, Message.Connection);
                return;
            }

            if (Message.TriggerID.Length > 0 && (ds.Tables["HL7Trigger"].Rows.Count != 0))
            {
                //Get the info from the Trigger (Use to delete the message that's not needed anymore).
                CTrigger tempTrigger = new CTrigger();
                DSHL7.HL7TriggerRow row = (DSHL7.HL7TriggerRow) ds.HL7Trigger.Rows[0];
                // The trigger's CharID, trimmed, selects the related triggers. The later trigger
                // removal is given the untrimmed value.
                FillTriggerObject(tempTrigger, row);

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Removing previous Trigger and Message related to TriggerID = " +
                                                          Message.TriggerID + " and Chart ID = " + tempTrigger.CharID +
                                                          " and message: " + Environment.NewLine + Message.MessageData +
                                                          Environment.NewLine);

                //Try to delete messages and messageData that was associated with these triggers
                GetAndDeleteAllRelatedMessageDataByTriggerID(Message.TriggerID, tempTrigger.CharID.Trim(),
                                                             Message.Connection, 1);
                //now get rid of the trigger to allow for immediate thereafter checkups
                GetAndDeleteNonMessagesTriggers(tempTrigger.CharID, 1);
                
            }
        }

        /// <summary>
        /// Collects the IDs of other triggers for the same appointment (ChartAppt 0) or chart
        /// (ChartAppt 1) that have Status 1 and a TableType other than 2. For each one it deletes
        /// the message data and then the messages on the given connection. Reading errors end the
        /// method without logging.
        /// </summary>
        private void GetAndDeleteAllRelatedMessageDataByTriggerID(string TriggerID, string ID, string Connection, int ChartAppt)
        {
            SqlDataReader myReader = null;
            string triggerIDToDelete;
            ArrayList TriggerIDsToDelete = new ArrayList();
            string idTrim = ID.Trim();

            // The current trigger is left out by ID. In chart mode the chart ID is embedded as a
            // quoted literal and IntID must be -1. In appointment mode the ID is bound as @IntID
            // and CharID must be empty.
            String SelectSql = "SELECT ID FROM HL7Trigger WHERE ID <> '" + TriggerID.Trim().Replace("'", "''") + "' ";
            if (ChartAppt == 0)
                SelectSql += "AND IntID = @IntID AND (CharID IS NULL OR CharID = '') ";
            else
                SelectSql += "AND CharID = '" + idTrim.Replace("'", "''") + "' " + "AND (IntID = -1) ";
            SelectSql += "AND Status = 1 AND (TableType != 2)";
            if (ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("SELECT FROM HL7Trigger table for messages: " + SelectSql);

            // The query runs on sqlPracticeConnection, which this method opens and closes. If that
            // connection is already open, Open throws and the catch ends the method.
            SqlCommand myCommand = new SqlCommand(SelectSql, sqlPracticeConnection);
            // The trimmed ID is bound as a string, and SQL Server converts it for the comparison
            // with IntID.
            if (ChartAppt == 0)
                myCommand.Parameters.AddWithValue("@IntID", idTrim);

            //Open the db, read the trigger IDs, close the db.
            try
            {
                myCommand.Connection.Open();
                myReader = myCommand.ExecuteReader();
                // Always call Read before accessing data.
                while (myReader.Read())
                {
                    // Null IDs are skipped; the other IDs are trimmed before being collected.
                    if (!myReader.IsDBNull(0))
                    {
                        triggerIDToDelete = myReader.GetString(0);
                        TriggerIDsToDelete.Add(triggerIDToDelete.Trim());
                    }
                }
            }
            catch (Exception)
            {
                // Returning from the catch still runs the finally block, so any IDs read before a
                // failure in the middle of the read are deleted.
                return;
            }
            finally
            {
                // Always close the reader and the connection.
                if (myReader != null) 
                    myReader.Close();
                myCommand.Connection.Close();

                // Data rows must go first: the data delete finds its rows by joining through
                // HL7Messages, so deleting the messages first would leave nothing to match.
                foreach(string sTemp in TriggerIDsToDelete)
                {
                    DeleteMessageDataByTriggerID(sTemp, Connection);
                    DeleteMessagesByTriggerID(sTemp, Connection);
                }
            }
        }

        /// <summary>
        /// Deletes the HL7MessageData rows used by this trigger's messages that have Status 1, no
        /// AptRepeatDate and the given connection. Errors are logged and not rethrown.
        /// </summary>
        private void DeleteMessageDataByTriggerID(string TriggerID, string Connection)
        {
            SqlCommand myCommand = new SqlCommand();
            //	Deletes each entry that is not the same as the one being currently added
            try
            {
                String SelectSql = "DELETE FROM HL7MessageData WHERE ID IN "
                    + "(SELECT HL7Messages.MessageDataID FROM HL7MessageData "
                    + "INNER JOIN HL7Messages ON HL7MessageData.ID = HL7Messages.MessageDataID "
                    + "WHERE HL7Messages.TriggerID = '" + TriggerID.Trim().Replace("'", "''") + "' AND HL7Messages.Status = 1 "
                    + "AND HL7Messages.AptRepeatDate IS NULL" + " AND HL7Messages.Connection = '" + (Connection ?? "").Replace("'", "''") + "');";
                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7MessageData table for messages: " + SelectSql);

                //Need to determine if this even does anything near what it should
                SqlConnection td = new SqlConnection(daTriggerByID.SelectCommand.Connection.ConnectionString);
                // A new connection built from daTriggerByID's connection string keeps this
                // statement off the connections the adapters use.
                myCommand = new SqlCommand(SelectSql, td); 
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7MessageData table for: " + x.Message + x.StackTrace);
            }
            finally
            {
                myCommand.Connection.Close();
                myCommand = null;
            }
        }

        /// <summary>
        /// Deletes the message rows that match the same filter as DeleteMessageDataByTriggerID;
        /// their data rows should already be gone.
        /// </summary>
        private void DeleteMessagesByTriggerID(string TriggerID, string Connection)
        {
            SqlCommand myCommand = new SqlCommand();
            //	Deletes each entry that is not the same as the one being currently added
            try
            {
                //Build the "delete" query
                String SelectSql = "DELETE FROM HL7Messages WHERE TriggerID = '"
                                   + TriggerID.Trim().Replace("'", "''") +
                                   "' AND Status = 1 AND AptRepeatDate IS NULL" +
                                   " AND Connection = '" + (Connection ?? "").Replace("'", "''") + "';";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Messages table for messages: " + SelectSql);

                //Need to determine if this even does anything near what it should
                SqlConnection td = new SqlConnection(daTriggerByID.SelectCommand.Connection.ConnectionString);
                // Runs on its own connection from daTriggerByID's connection string; errors are
                // logged and not rethrown.
                myCommand = new SqlCommand(SelectSql, td);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7Messages table for: " + x.Message + x.StackTrace);
            }
            finally
            {
                myCommand.Connection.Close();
                myCommand = null;
            }
        }

        /// <summary>
        /// Deletes message data for messages whose trigger is another already-processed Status 1
        /// trigger for the same appointment (ChartAppt 0) or chart (ChartAppt 1). The messages must
        /// also be on the given connection, within the CreateDt cutoff, and last processed before
        /// the current server time.
        /// </summary>
        private void DeleteMessageDataByChartApptIDTriggerID(string TriggerID, string ID, string Connection, int ChartAppt)
        {
            SqlCommand myCommand = new SqlCommand();
            string idTrim = ID.Trim();

            try
            {
                //Build the "delete" query
                SqlConnection td = new SqlConnection(daTriggerByID.SelectCommand.Connection.ConnectionString);
                // The text ends inside an open quoted literal after "T2.ID != "; each branch below
                // starts with the closing quote, so the two parts must stay in step.
                String SelectSql = "DELETE FROM HL7MessageData WHERE ID IN "
                    + "(SELECT HL7Messages.MessageDataID FROM HL7MessageData "
                    + "INNER JOIN HL7Messages ON HL7MessageData.ID = HL7Messages.MessageDataID "
                    + "INNER JOIN HL7Trigger ON HL7Trigger.ID = HL7Messages.TriggerID "
                    + "WHERE HL7Trigger.ID IN ( SELECT T2.ID FROM HL7Trigger T2 "
                    + "WHERE T2.ID != '" + (TriggerID ?? "").Replace("'", "''");
                //Query needs to be changed depending on if this is a Appt or a Patient
                if (ChartAppt == 0)
                {
                    // Appointment mode: same IntID, empty CharID, TableType other than 2, and
                    // LastProcessedDt set. The closing parenthesis ends the inner T2 subquery.
                    SelectSql = SelectSql + "' AND T2.IntID = @IntID"
                                + " AND T2.Status = 1 AND (T2.CharID is NULL or T2.CharID = '')"
                                + " AND T2.TableType != 2 AND T2.LastProcessedDt IS NOT NULL)";
                }
                else
                {
                    // Chart mode: same CharID as a quoted literal, IntID of -1, and
                    // LastProcessedDt set; TableType is not filtered here.
                    SelectSql = SelectSql + "' AND T2.CharID = '" + idTrim.Replace("'", "''") + "' AND T2.Status = 1"
                                + " AND T2.IntID = -1 AND T2.LastProcessedDt IS NOT NULL)";
                }

                string currentMinuteTime = CurrentTriggerProcessDate.Year + "-" + CurrentTriggerProcessDate.Month + "-"
                                           + CurrentTriggerProcessDate.Day + " "
                                           + CurrentTriggerProcessDate.Hour + ":" + CurrentTriggerProcessDate.Minute +
                                           ":" + CurrentTriggerProcessDate.Second + "." +
                                           CurrentTriggerProcessDate.Millisecond.ToString("000");

                // These conditions fall outside the T2 subquery and apply to the joined rows. The
                // final "))" closes the comparison and the outer IN list before the semicolon.
                SelectSql = SelectSql + " AND CreateDt <= CONVERT(DATETIME, '" + currentMinuteTime + "', 121)";
                SelectSql = SelectSql + " AND HL7Messages.Connection = '" + (Connection ?? "").Replace("'", "''") + "' "
                            + "AND (HL7Trigger.LastProcessedDt < GETDATE()));";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7MessageData table for messages: " + SelectSql);

                //try to delete these messages from the database and update
                myCommand = new SqlCommand(SelectSql, td);
                // @IntID exists only in appointment mode, so it is added only then.
                if (ChartAppt == 0)
                    myCommand.Parameters.AddWithValue("@IntID", idTrim);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7MessageData table for: " + x.Message + x.StackTrace);
            }
            finally
            {
                myCommand.Connection.Close();
                myCommand = null;
            }
        }
        /// <summary>
        /// The message-row counterpart of DeleteMessageDataByChartApptIDTriggerID with the same
        /// selection. When both are used, the data version must run first, because it finds its
        /// rows through these messages.
        /// </summary>
        private void DeleteMessagesByChartApptIDTriggerID(string TriggerID, string ID, string Connection, int ChartAppt)
        {
            SqlCommand myCommand = new SqlCommand();
            string idTrim = ID.Trim();

            try
            {
                //Build the "delete" query
                SqlConnection td = new SqlConnection(daTriggerByID.SelectCommand.Connection.ConnectionString);

                String SelectSql = "DELETE FROM HL7Messages WHERE ID IN "
                    + "(SELECT HL7Messages.ID FROM HL7Messages "
                    + "INNER JOIN HL7Trigger ON HL7Trigger.ID = HL7Messages.TriggerID "
                    + "WHERE HL7Messages.TriggerID IN ( SELECT T2.ID FROM HL7Trigger T2 "
                    + "WHERE T2.ID != '" + (TriggerID ?? "").Replace("'", "''");
                //Query needs to be changed depending on if this is a Appt or a Patient
                if (ChartAppt == 0)
                {
                    SelectSql = SelectSql + "' AND T2.IntID = @IntID"
                                + " AND T2.Status = 1 AND (T2.CharID is NULL or T2.CharID = '')"
                                + " AND T2.TableType != 2 AND T2.LastProcessedDt IS NOT NULL) ";
                }
                else
                {
                    // As in the data version, the leading quote closes the literal left open after
                    // "T2.ID != ".
                    SelectSql = SelectSql + "' AND T2.CharID = '" + idTrim.Replace("'", "''")
                                + "' AND T2.Status = 1 " + " AND T2.IntID = -1 AND T2.LastProcessedDt IS NOT NULL ) ";
                }

                string currentMinuteTime = CurrentTriggerProcessDate.Year + "-" + CurrentTriggerProcessDate.Month + "-"
                                           + CurrentTriggerProcessDate.Day + " "
                                           + CurrentTriggerProcessDate.Hour + ":" + CurrentTriggerProcessDate.Minute +
                                           ":" + CurrentTriggerProcessDate.Second + "." +
                                           CurrentTriggerProcessDate.Millisecond.ToString("000");

                //build the second half of the query.
                SelectSql = SelectSql + " AND CreateDt <= CONVERT(DATETIME, '" + currentMinuteTime + "', 121)";

                // The closing "));" ends the date comparison and the outer IN subquery.
                SelectSql = SelectSql + " AND HL7Messages.Connection = '" + (Connection ?? "").Replace("'", "''") + "' "
                            + "AND (HL7Trigger.LastProcessedDt < GETDATE()));";

                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Messages table for messages: " + SelectSql);

                //Create the sql command with the "delete" query to execute
                myCommand = new SqlCommand(SelectSql, td);
                // Only appointment mode binds @IntID; chart mode puts the chart ID into the text
                // instead.
                if (ChartAppt == 0)
                    myCommand.Parameters.AddWithValue("@IntID", idTrim);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            catch (Exception x)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7Messages table for: " + x.Message + x.StackTrace);
            }
            finally
            {
                myCommand.Connection.Close();
                myCommand = null;
            }
        }

        #endregion
    }
}
