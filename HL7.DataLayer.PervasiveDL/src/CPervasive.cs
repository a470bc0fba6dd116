namespace HL7.DataLayer.PervasiveDL
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Odbc;
    using System.Runtime.CompilerServices;
    using System.Text;
    using HL7.Common;
    using HL7.Common.DataSets;

    /// <summary>
    /// This is the Pervasive Implementation of the HL7Access object. This is
    /// the main class that we bind to from the Synchrnonization Services.
    /// </summary>
    public class CPervasive : Component, IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack
    {
        #region Enums and structs

        /// <summary>
        /// HL7 enums for fields in the different tables used in Pervasive database
        /// </summary>
        public enum HL7TriggerColumns
        {
            /// Table Colum Names
            ID = 0,
            HL7MsgType,
            EventType,
            CreateDt,
            CreateTm,
            CharID,
            IntID,
            CaseID,
            TableType,
            ErrorMsg,
            Status,
            LastProcessedDt,
            LastProcessedTm,
        }

        /// <summary>
        /// Enum defining the Columns in the HL7 Messages table.
        /// </summary>
        public enum HL7MessagesColumns
        {
            /// Column Names
            MID = 0, 
            TriggerID, 
            MessageDataID, 
            Connection, 
            ErrorMsg, 
            xferDt, 
            xferTm, 
            xferCount, 
            Direction, 
            Ignore, 
            Status, 
            Message
        }
        #endregion

        private HL7.Common.Utils.SetUpdateMessageEvent cbfnUpdateMessage;

        /// <summary>
        /// This is the implementation of the Events that are thrown to the synchronization service.
        /// </summary>
        public event HL7.Common.Utils.SetUpdateMessageEvent UpdateMessageEvent
        {
            // Use our own Subscription Functions to sync add/remove in case we have 
            // multiple threads
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Add and remove are locked on this instance, so several threads can subscribe at
                // once without losing a delegate.
                this.cbfnUpdateMessage += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.cbfnUpdateMessage -= value;
            }
        }

        /// <summary>
        /// Constructor for this class. Simply calls the Init function to finish work.
        /// </summary>
        public CPervasive()
        {
            this.InitializeComponent();
            // The helper singletons are created here so they exist before
            // SetPracticeConnectionString passes them the connection string.
            CPatientDemographics.GetPDem();
            CScheduling.GetSch();
            CSharedData.GetSharedData();
            CReports.GetReports();
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the connection string to use when connecting to a proper practice database.
        /// </summary>
        /// <param name="Info">Login info objects</param>
        public void SetPracticeConnectionString(HL7.Common.CLoginInfo Info)
        {
            string sUser, sPass, sServer, sCatalog;

            sUser = Info.User;
            sPass = Info.Pass;
            sServer = Info.Server;
            sCatalog = Info.Catalog;

            // Only Server (as the DSN) and Catalog (as DBQ) are used; User and Pass do not go into
            // the string.
            string ConString = String.Format("AutoDoubleQuote=0;ArrayBufferSize=8;DSN={0};OpenMode=0;DBQ={1};ArrayFetchOn=1;CodePageConvert=1252;UID=;DecimalSymbol=.", sServer, sCatalog);

            // An open connection is closed before its string is replaced, since ConnectionString
            // cannot be set while open. The helper classes are given the same string, so all of
            // them point at one database.
            if (pvPracticeConnection.State == ConnectionState.Open)
            {
                pvPracticeConnection.Close();
            }

            pvPracticeConnection.ConnectionString = ConString;

            CPatientDemographics.GetPDem().SetConnection(ConString);
            CScheduling.GetSch().SetConnection(ConString);
            CReports.GetReports().SetConnection(ConString);
        }

        /// <summary>
        /// Cleans Everything out and gets us ready for synchronization.
        /// </summary>
        public void StartSynchronization()
        {
            // Pending events are marked processed without triggers, so only changes made after
            // this call become HL7 messages.
            this.ClearEvents();
        }

        /// <summary>
        /// Sets up the database connection object with the shared database.
        /// </summary>
        /// <param name="Info">Login info objects</param>
        public void SetSharedDataConnectionString(HL7.Common.CLoginInfo Info)
        {
        }

        /// <summary>
        /// Tests the connection specified already in the Practice Connection Object.
        /// This function actually opens and closes, so a Set Practice Connection string must be called first.
        /// </summary>
        /// <param name="li">Login Info Object with Connection Strings</param>
        /// <returns>True if connection could be made. False if no connection.</returns>
        public bool TestPracticeConnection(HL7.Common.CLoginInfo li)
        {
            // Try and open the connection.
            try
            {
                // The open connection is left open on success, and the other methods here use it.
                // Passing the test is therefore what readies the connection.
                if (this.pvPracticeConnection.State == ConnectionState.Open)
                {
                    this.pvPracticeConnection.Close();
                }
                // Open throws if no connection string has been set, and that case returns false.
                this.pvPracticeConnection.Open();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Test the connection specified already in the Shared Object.
        /// </summary>
        /// <param name="li">Login Info Object with Connection Strings</param>
        /// <returns>True if connection could be made. False if no connection.</returns>
        public bool TestSharedConnection(HL7.Common.CLoginInfo li)
        {
            bool bRet = false;
            try
            {
                // The result of CreateSharedDb is what the test reports; any exception is logged
                // and reported as false.
                bRet = CSharedData.GetSharedData().CreateSharedDb();
            }
            catch (Exception err)
            {
                HL7Logging.WriteErrorLogFile("Error in TestSharedConnection: " + err.Message);
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// Sets up the Callback function the service uses.
        /// </summary>
        /// <param name="e">Event</param>
        public void SetUpdateMessageCallBack(HL7.Common.Utils.SetUpdateMessageEvent e)
        {
            throw new ApplicationException("Function not implemented.");
        }

        /// <summary>
        /// Runs a scalar query and should return an int
        /// </summary>
        /// <param name="conn">The Login info</param>
        /// <param name="strSQL">String SQL to run.</param>
        /// <param name="sharedOrPractice">Shared connection (false) or practice connection (true).</param>
        /// <returns>bool</returns>
        public bool RunScalar(HL7.Common.CLoginInfo conn, string strSQL, bool sharedOrPractice)
        {
            OdbcConnection tmpCon;
            // Save the practice Connection
            tmpCon = pvPracticeConnection;
            OdbcCommand updCmd = null;
            if (sharedOrPractice == false)
            {
                // Use the shared object on a connection of its own
                pvPracticeConnection = new OdbcConnection();
                SetPracticeConnectionString(conn);
                updCmd = new OdbcCommand(strSQL, pvPracticeConnection);
            }

            // The query runs on the connection selected above. The
            // result is only type-checked and discarded; true is returned unless an exception is
            // thrown.
            updCmd = new OdbcCommand(strSQL, pvPracticeConnection);
            try
            {
                Object obj = new object();

                if (pvPracticeConnection != tmpCon)
                {
                    pvPracticeConnection.Open();
                }
                obj = updCmd.ExecuteScalar();
                if (obj.GetType() != typeof(System.DBNull))
                {
                    // Check to see if the number is a double.
                    if (obj.GetType() == typeof(double))
                    {
                        double result = (double)obj;
                    }
                    else
                    {
                        int result = (int)obj;
                    }
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("RunScalar: " + e.Message, e);
            }
            finally
            {
                updCmd.Dispose();
                if (pvPracticeConnection != tmpCon)
                {
                    pvPracticeConnection.Dispose();
                    CPatientDemographics.GetPDem().SetConnection(tmpCon.ConnectionString);
                    CScheduling.GetSch().SetConnection(tmpCon.ConnectionString);
                    CReports.GetReports().SetConnection(tmpCon.ConnectionString);
                }
                pvPracticeConnection = tmpCon;
            }

            return true;
        }


        #region IPatientDemographics Implementation

        /// <summary>
        /// See definition in CPatientDemographics
        /// </summary>
        /// <param name="PatientID"></param>
        /// <param name="CaseID"></param>
        /// <param name="Patientds"></param>
        public void GetPatient(string PatientID, int CaseID, HL7.Common.DataSets.Patient Patientds)
        {
            CPatientDemographics.GetPDem().GetPatient(PatientID, CaseID, Patientds);
        }

        /// <summary>
        /// See definition in CPatientDemographics
        /// </summary>
        /// <param name="bOn"></param>
        public void CachePatientData(bool bOn)
        {
            CPatientDemographics.GetPDem().CachePatientData(bOn);
        }

        /// <summary>
        /// See definition in CPatientDemographics
        /// </summary>
        /// <param name="PatientList"></param>
        public void GetPatientList(StringCollection PatientList)
        {
            CPatientDemographics.GetPDem().GetPatientList(PatientList);
        }
        #endregion


        #region IHL7Tables Implementation

        /// <summary>
        /// See defintion in CPervasiveTables
        /// </summary>
        /// <param name="Info">The login information</param>
        public void CreateHL7Tables(HL7.Common.CLoginInfo Info)
        {
            pvCreateTables plt = new pvCreateTables();
            plt.CreateHL7Tables(Info);
        }

        /// <summary>
        /// See definition in CPervasiveTables
        /// </summary>
        /// <param name="Info">The login information</param>
        public void CreateSharedHL7Tables(HL7.Common.CLoginInfo Info)
        {
        }
        #endregion

        #region IScheduling Implementation
        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="AppointmentID"></param>
        /// <param name="ri"></param>
        /// <param name="Appointmentds"></param>
        /// <returns></returns>
        public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, HL7.Common.DataSets.Appointment Appointmentds)
        {
            return false;
        }

        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="AppointmentID"></param>
        /// <param name="Appointmentds"></param>
        /// <returns></returns>
        public bool GetSingleAppointment(int AppointmentID, HL7.Common.DataSets.Appointment Appointmentds)
        {
            return CScheduling.GetSch().GetSingleAppointment(AppointmentID, Appointmentds);
        }

        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="WindowWidthDays"></param>
        /// <param name="AppointmentIDs"></param>
        public void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs)
        {
            CScheduling.GetSch().GetSingleAppointmentList(StartTime, WindowWidthDays, AppointmentIDs);
        }

        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="luDate"></param>
        /// <param name="RptAppointmentIDs"></param>
        public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
        {
        }

        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="RptApptID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="InstanceDates"></param>
        public void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)
        {
        }

        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="AptID"></param>
        /// <param name="ConnectionName"></param>
        /// <param name="Messages"></param>
        public void GetS12MessageData(int AptID, string ConnectionName, ArrayList Messages)
        {
            CScheduling.GetSch().GetS12MessageData(AptID, ConnectionName, Messages);
        }

        /// <summary>
        /// See definition in CScheduling
        /// </summary>
        /// <param name="ApptID"></param>
        /// <returns></returns>
        public bool HasRptAppointmentExpired(int ApptID)
        {
            return false;
        }
        #endregion


        #region IHL7Data Implementation

        /// <summary>
        /// See defintion in CSharedData
        /// </summary>
        /// <param name="DatabaseName"></param>
        /// <param name="Server"></param>
        /// <param name="Connections"></param>
        public void GetConnections(string DatabaseName, string Server, System.Collections.ArrayList Connections)
        {
            // -1 is passed through to CSharedData as the extra GetConnections argument.
            CSharedData.GetSharedData().GetConnections(DatabaseName, Server, -1, Connections);
        }

        /// <summary>
        /// See defintion in CSharedData
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="OtherServer"></param>
        /// <returns></returns>
        public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
        {
            return false;
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="Info"></param>
        public void GetActivity(CActivityInfo Info)
        {
            CSharedData.GetSharedData().GetActivity(Info);
        }

        /// <summary>
        /// See definition in CSharedData.
        /// </summary>
        /// <param name="Info"></param>
        public void SetActivity(CActivityInfo Info)
        {
            CSharedData.GetSharedData().SetActivity(Info);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="ci"></param>
        public void GetConnection(int ID, ref CConnectionInfo ci)
        {
            CSharedData.GetSharedData().GetConnection(ID, ref ci);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="ci"></param>
        public void CreateConnection(CConnectionInfo ci)
        {
            CSharedData.GetSharedData().InsertConnection(ci);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="ci"></param>
        public void UpdateConnection(CConnectionInfo ci)
        {
            CSharedData.GetSharedData().UpdateConnection(ci);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="ConnectionID"></param>
        public void DeleteConnection(int ConnectionID)
        {
            CSharedData.GetSharedData().DeleteConnection(ConnectionID);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Time"></param>
        /// <returns></returns>
        public bool CheckConnectionUpdated(int ID, DateTime Time)
        {
            return CSharedData.GetSharedData().CheckConnectionUpdated(ID, Time);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool PracticeIDExists(string ID)
        {
            return CSharedData.GetSharedData().PracticeIDExists(ID);
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="IntID"></param>
        /// <param name="trig"></param>
        public void GetS12Trigger(int IntID, ref CTrigger trig)
        {
            ArrayList triggers = new ArrayList();
            // Get all triggers
            GetTriggers(eTriggerStatus.ALL, triggers);

            foreach (CTrigger t in triggers)
            {
                if (t.IntID == IntID && t.EventType == eHL7EventType.S12)
                {
                    trig = t;
                    break;
                }
            }
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="TriggerID"></param>
        /// <param name="trig"></param>
        public void GetTrigger(string TriggerID, ref CTrigger trig)
        {
            System.Collections.ArrayList arr = new ArrayList();
            StringBuilder SQL = new StringBuilder("SELECT ");
            SQL.Append(HL7.Common.Utils.BuildPvColumnList(Enum.GetNames(typeof(HL7TriggerColumns))));

            SQL.Append(" FROM HL7Trigger ");
            SQL.Append(" WHERE ID='" + HL7.Common.Utils.Escape(TriggerID ?? "") + "'");
            string sSQL = SQL.ToString();

            // Get the triggers
            GetTriggerData(sSQL, arr);

            // trig is left unchanged unless exactly one row matches.
            if (arr.Count == 1)
            {
                trig = (CTrigger) arr[0];
            }
        }

        /// <summary>
        /// See definition in CSharedData
        /// </summary>
        /// <param name="Triggers"></param>
        public void GetTriggers(eTriggerStatus Status, ArrayList Triggers)
        {
            // Create triggers for new Concept Events first.
            if (Status == eTriggerStatus.NEW) 
            {
                // New msevent rows are copied into memory, turned into triggers and then marked
                // processed, in that order. Marking them first would lose events if trigger
                // creation failed, while a failure after triggers are created leaves the events
                // unmarked so they are turned into triggers again on the next call.
                Hashtable ceEvents = new Hashtable();
                CopyEvents(ceEvents);
                CreateEventTriggers(ceEvents);
                ClearEventList(ceEvents);
            }
            // Now Get the triggers
            StringBuilder SQL = new StringBuilder("SELECT ");
            SQL.Append(HL7.Common.Utils.BuildPvColumnList(Enum.GetNames(typeof(HL7TriggerColumns))));

            SQL.Append(" FROM HL7Trigger ");
            if (Status != eTriggerStatus.ALL)
            {
                SQL.Append(" WHERE Status=" + (int)Status);
            }
            SQL.Append(" ORDER BY CreateDt, CreateTm");
            string sSQL = SQL.ToString();

            // Get the triggers
            GetTriggerData(sSQL, Triggers);
        }

        /// <summary>
        /// Copies all un-processed MSEVENTS to a local hashtable. Keyed against streventcode column.
        /// </summary>
        /// <param name="hEvents">Hashtable to be filled with local concept events.</param>
        private void CopyEvents(Hashtable hEvents)
        {
            OdbcDataReader dr = null;
            char[] charsToTrim = { ' ' };
            string sSQL = "Select streventcode, eventtype, recordtype, foreignkeyvalue from msevent where hl7processed=0";
            OdbcCommand sevCmd = new OdbcCommand(sSQL, pvPracticeConnection);

            // Set command Timeout
            sevCmd.CommandTimeout = 1000;

            try
            {
                dr = sevCmd.ExecuteReader();
                while (dr.Read())
                {
                    // Pull the values in.
                    string streventcode = dr.GetString(0);
                    Int16 sqleventtype = dr.GetInt16(1);
                    Int16 sqlrecordtype = dr.GetInt16(2);
                    // Only trailing spaces are trimmed, so a key with leading spaces then fails
                    // the 9-character or numeric checks in CreateEventTriggers.
                    string foreignkeyvalue = dr.GetString(3).TrimEnd(charsToTrim);

                    cConceptEvent ce = new cConceptEvent();
                    ce.streventcode = streventcode;
                    ce.recordtype = sqlrecordtype;
                    ce.eventtype = sqleventtype;
                    ce.foreignkey = foreignkeyvalue;

                    // Add it to the EventList.
                    hEvents.Add(streventcode, ce);
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("CopyEvents", e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                sevCmd.Dispose();
            }
        }

        /// <summary>
        /// Strips out the Events in this hashtable that we don't care about. Enters triggers in the 
        /// HL7 trigger table in hl7 namespace.
        /// </summary>
        /// <param name="hEvents"></param>
        private void CreateEventTriggers(Hashtable hEvents)
        {
            string sSQL = "";
            OdbcCommand cmd = new OdbcCommand(sSQL, pvPracticeConnection);

            try
            {
                foreach (cConceptEvent ce in hEvents.Values)
                {
                    CTrigger insTrigger = new CTrigger();
                    bool bValid = true;

                    // Work out all the possible combinations.  Use 
                    // the recordtype and eventtype from the msevent once 
                    // converted to an integer.
                    switch (ce.eventtype)
                    {
                        case 1: // Insert
                            if (ce.recordtype == 1)
                            {
                                insTrigger.TableType = eTriggerTableType.PATIENT;
                                insTrigger.EventType = eHL7EventType.A04;
                                insTrigger.HL7MsgType = eHL7MessageType.ADT;
                            }
                            else if (ce.recordtype == 7)
                            {
                                insTrigger.TableType = eTriggerTableType.APPOINTMENT;
                                insTrigger.EventType = eHL7EventType.S12;
                                insTrigger.HL7MsgType = eHL7MessageType.SIU;
                            }
                            else
                            {
                                bValid = false;
                            }

                            break;

                        case 2: // Update
                            if (ce.recordtype == 1)
                            {
                                insTrigger.TableType = eTriggerTableType.PATIENT;
                                insTrigger.EventType = eHL7EventType.A08;
                                insTrigger.HL7MsgType = eHL7MessageType.ADT;
                            }
                            else if (ce.recordtype == 7)
                            {
                                insTrigger.TableType = eTriggerTableType.APPOINTMENT;
                                insTrigger.EventType = eHL7EventType.S14;
                                insTrigger.HL7MsgType = eHL7MessageType.SIU;
                            }
                            else
                            {
                                bValid = false;
                            }

                            break;

                        case 14: // Unlock
                            if (ce.recordtype == 1)
                            {
                                bValid = false; // no unlock for a patient
                            }
                            else if (ce.recordtype == 7)
                            {
                                insTrigger.TableType = eTriggerTableType.APPOINTMENT;
                                insTrigger.EventType = eHL7EventType.S13;
                                insTrigger.HL7MsgType = eHL7MessageType.SIU;
                            }
                            else
                            {
                                bValid = false;
                            }

                            break;

                        case 29: // Delete
                            if (ce.recordtype == 7)
                            {
                                insTrigger.TableType = eTriggerTableType.APPOINTMENT;
                                insTrigger.EventType = eHL7EventType.S15;
                                insTrigger.HL7MsgType = eHL7MessageType.SIU;
                            }
                            else
                            {
                                bValid = false;
                            }

                            break;

                        case 30: // Cancel
                            if (ce.recordtype == 7)
                            {
                                insTrigger.TableType = eTriggerTableType.APPOINTMENT;
                                insTrigger.EventType = eHL7EventType.S17;
                                insTrigger.HL7MsgType = eHL7MessageType.SIU;
                            }
                            else
                            {
                                bValid = false;
                            }

                            break;

                        default:
                            bValid = false;
                            break;
                    }

                    // Only 9-character numeric foreign keys produce a trigger; for example
                    // "000001234" gives CharID "000001234" and IntID 1234.
                    if (ce.foreignkey.Length != 9)
                    {
                        HL7Logging.WriteErrorLogFile("A foreignkeyvalue for an HL7 handled event was not 9 characters long. :" + ce.foreignkey);
                        bValid = false;
                    }

                    insTrigger.CharID = ce.foreignkey;
                    try
                    {
                        insTrigger.IntID = Int32.Parse(ce.foreignkey);
                    }
                    catch (Exception)
                    {
                        bValid = false;
                        HL7Logging.WriteErrorLogFile("A Non-numerical foreignkey value in msevents was encountered. Skipping this Event: " + ce.foreignkey);
                    }

                    insTrigger.CreateDt = DateTime.Now;
                    insTrigger.Status = eTriggerStatus.NEW;

                    if (bValid)
                    {
                        // A failing insert throws out of the loop, so later events get no trigger
                        // and the caller never reaches ClearEventList.
                        CreateTrigger(insTrigger);
                    }
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("CreateEventTriggers", e);
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Clears all events out of the msevents table.
        /// </summary>
        /// <param name="hEvents"></param>
        private void ClearEventList(Hashtable hEvents)
        {
            string sSQL = "";
            OdbcCommand cmd = new OdbcCommand(sSQL, pvPracticeConnection);
            cmd.CommandTimeout = 1000;
            try
            {
                foreach (cConceptEvent ce in hEvents.Values)
                {
                    // Rows are marked one streventcode at a time, so only events copied earlier
                    // are flagged. Rows added since the copy keep HL7Processed=0 for the next
                    // pass.
                    sSQL = "UPDATE MSEVENT SET HL7Processed=1 where streventcode='" + HL7.Common.Utils.Escape(ce.streventcode ?? "") + "'";
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("ClearEventList", e);
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Clears all events out of the msevents table that have not 
        /// already been HL7Processed.
        /// </summary>
        private void ClearEvents()
        {
            // This marks every pending event processed without making triggers, so changes made
            // before synchronization starts produce no HL7 messages.
            string sSQL = "UPDATE MSEVENT SET HL7Processed=1 where HL7Processed=0";
            OdbcCommand cmd = new OdbcCommand(sSQL, pvPracticeConnection);
            cmd.CommandTimeout = 1000;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("ClearEvents", e);
            }
            finally
            {
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Retrieves trigger data for a given sql statement.
        /// </summary>
        /// <param name="SQL"></param>
        /// <param name="Triggers"></param>
        private void GetTriggerData(string SQL, ArrayList Triggers)
        {
            OdbcDataReader dr = null;
            char[] trim = { ' ' };
            OdbcCommand LC = new OdbcCommand(SQL, pvPracticeConnection);
            try
            {
                dr = LC.ExecuteReader();
                while (dr.Read())
                {
                    // Get a new trigger.
                    CTrigger t = new CTrigger();
                    t.ErrorMsg = dr.GetString((int)HL7TriggerColumns.ErrorMsg).TrimEnd(trim);
                    t.CaseID = dr.GetInt32((int)HL7TriggerColumns.CaseID);
                    t.CharID = dr.GetString((int)HL7TriggerColumns.CharID).TrimEnd(trim);
                    DateTime dt = dr.GetDate((int)HL7TriggerColumns.CreateDt);
                    TimeSpan ts = dr.GetTime((int)HL7TriggerColumns.CreateTm);
                    t.CreateDt = dt.Add(ts);
                    t.EventType = (eHL7EventType)dr.GetInt32((int)HL7TriggerColumns.EventType);
                    t.HL7MsgType = (eHL7MessageType)dr.GetInt32((int)HL7TriggerColumns.HL7MsgType);
                    t.ID = dr.GetString((int)HL7TriggerColumns.ID);
                    t.IntID = dr.GetInt32((int)HL7TriggerColumns.IntID);
                    dt = dr.GetDate((int)HL7TriggerColumns.LastProcessedDt);
                    ts = dr.GetTime((int)HL7TriggerColumns.LastProcessedTm);
                    t.LastProcessedDt = dt.Add(ts);
                    t.Status = (eTriggerStatus)dr.GetInt32((int)HL7TriggerColumns.Status);
                    t.TableType = (eTriggerTableType)dr.GetInt32((int)HL7TriggerColumns.TableType);

                    // Add it to the trigger list
                    Triggers.Add(t);
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("GetTriggers", e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                LC.Dispose();
            }
        }

        /// <summary>
        /// Sets All resend or re-scheduled S12 Triggers to processed so they don't get processed again.
        /// </summary>
        /// <param name="AptID">The Appointment Number to find</param>
        public void SetS12RepeatTriggerToProcessed(int AptID)
        {
            // Reuse an existing function to populate a trigger for the update.
            ArrayList trigs = new ArrayList();
            // GetTriggers with NEW also turns pending msevent rows into triggers first, as a side
            // effect. Only the first matching S12 trigger is marked processed.
            GetTriggers(eTriggerStatus.NEW, trigs);

            foreach (CTrigger trig in trigs)
            {
                if (trig.IntID == AptID && trig.EventType == eHL7EventType.S12)
                {
                    trig.Status = eTriggerStatus.PROCESSED;
                    UpdateTrigger(trig);
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the trigger to a Transferred status. The triggers are never removed
        /// </summary>
        /// <param name="Trigger"></param>
        public void UpdateTrigger(CTrigger Trigger)
        {
            StringBuilder SQL = new StringBuilder("UPDATE HL7Trigger SET ");
            // A default LastProcessedDt is replaced with now, and this also writes back onto the
            // caller's object.
            if (Trigger.LastProcessedDt == DateTime.MinValue)
            {
                Trigger.LastProcessedDt = DateTime.Now;
            }

            SQL.Append(HL7TriggerColumns.LastProcessedDt.ToString() + " = '" + HL7.Common.Utils.PvDTString(Trigger.LastProcessedDt) + "', ");
            SQL.Append(HL7TriggerColumns.LastProcessedTm.ToString() + " = '" + HL7.Common.Utils.PvTMString(Trigger.LastProcessedDt.TimeOfDay) + "', ");
            SQL.Append(HL7TriggerColumns.CharID.ToString() + " = '" + HL7.Common.Utils.Escape(Trigger.CharID ?? "") + "', ");
            SQL.Append(HL7TriggerColumns.IntID.ToString() + " = " + ((Trigger.IntID)) + ", ");
            SQL.Append(HL7TriggerColumns.CaseID.ToString() + " = " + (Trigger.CaseID) + ", ");
            SQL.Append(HL7TriggerColumns.TableType.ToString() + " = " + ((int)Trigger.TableType) + ", ");
            SQL.Append(HL7TriggerColumns.ErrorMsg.ToString() + " = '" +
            HL7.Common.Utils.Escape(Trigger.ErrorMsg ?? "") + "', ");
            SQL.Append(HL7TriggerColumns.Status.ToString() + " = " + ((int)Trigger.Status) + " ");
            // Every listed field is overwritten; HL7MsgType, EventType and the create date and
            // time are never changed here.
            SQL.Append(" WHERE ID='" + HL7.Common.Utils.Escape(Trigger.ID ?? "") + "'");

            string sSQL = SQL.ToString();

            OdbcCommand updCmd = new OdbcCommand(sSQL, pvPracticeConnection);
            try
            {
                updCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("UpdateTrigger", e);
            }
            finally
            {
                updCmd.Dispose();
            }
        }

        /// <summary>
        /// Sets the status for a particular Trigger
        /// </summary>
        /// <param name="triggerID"></param>
        /// <param name="status"></param>
        public void SetTriggerStatus(string triggerID, eTriggerStatus status)
        {
            StringBuilder SQL = new StringBuilder("UPDATE HL7Trigger SET Status=");
            SQL.Append((int)status);
            // Only the move to PROCESSED stamps the last-processed date and time; other statuses
            // leave them as they are.
            if (status == eTriggerStatus.PROCESSED)
            {
                // If it's going to be transferred, set the process time.
                SQL.Append(", LastProcessedDt='" + HL7.Common.Utils.PvDTString(DateTime.Now) + "'");
                SQL.Append(", LastProcessedTm='" + HL7.Common.Utils.PvTMString(DateTime.Now.TimeOfDay) + "'");
            }
            SQL.Append(" WHERE ID='" + HL7.Common.Utils.Escape(triggerID ?? "") + "'");

            string sSQL = SQL.ToString();

            OdbcCommand updCmd = new OdbcCommand(sSQL, pvPracticeConnection);
            try
            {
                updCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("SetTriggerStatus", e);
            }
            finally
            {
                updCmd.Dispose();
            }
        }

        /// <summary>
        /// Creates a new trigger for a patient / appointment combo.
        /// </summary>
        /// <param name="Trigger"></param>
        public void CreateTrigger(CTrigger Trigger)
        {
            StringBuilder values = new StringBuilder();

            // Only an empty string causes a new GUID to be generated. A null ID falls through to
            // the else branch and is stored as an empty string.
            if (Trigger.ID == "")
            {
                values.Append("'" + HL7.Common.Utils.CreateGUID() + "', ");
            }
            else
            {
                values.Append("'" + HL7.Common.Utils.Escape(Trigger.ID ?? "") + "', ");
            }

            values.Append("" + (int)Trigger.HL7MsgType + ", ");
            values.Append("" + (int)Trigger.EventType + ", ");

            // CreateDt and CreateTm are always set to now, whatever CreateDt the trigger object
            // carries.
            values.Append("'" + HL7.Common.Utils.PvDTString(DateTime.Now) + "', ");
            values.Append("'" + HL7.Common.Utils.PvTMString(DateTime.Now.TimeOfDay) + "', ");

            values.Append("'" + HL7.Common.Utils.Escape(Trigger.CharID ?? "") + "', ");
            values.Append("" + Trigger.IntID + ", ");
            values.Append("" + Trigger.CaseID + ", ");
            values.Append("" + (int)Trigger.TableType + ", ");
            if (Trigger.ErrorMsg == null)
            {
                Trigger.ErrorMsg = "";
            }
            values.Append("'" + HL7.Common.Utils.Escape(Trigger.ErrorMsg) + "', ");
            values.Append("" + (int)Trigger.Status + ", ");
            // A LastProcessedDt left at its default is replaced with now, and that value is also
            // written back onto the caller's object.
            if (Trigger.LastProcessedDt == DateTime.MinValue)
            {
                Trigger.LastProcessedDt = DateTime.Now;
            }

            values.Append("'" + HL7.Common.Utils.PvDTString(Trigger.LastProcessedDt) + "', ");
            values.Append("'" + HL7.Common.Utils.PvTMString(Trigger.LastProcessedDt.TimeOfDay) + "' ");

            // There is no column list, so the values above must stay in the HL7TriggerColumns
            // order: ID, HL7MsgType, EventType, CreateDt, CreateTm, CharID, IntID, CaseID,
            // TableType, ErrorMsg, Status, LastProcessedDt, LastProcessedTm.
            StringBuilder SQL = new StringBuilder("INSERT INTO HL7Trigger ");
            SQL.Append(" VALUES (" + values.ToString() + ")");

            string sSQL = SQL.ToString();

            OdbcCommand updCmd = new OdbcCommand(sSQL, pvPracticeConnection);
            try
            {
                updCmd.ExecuteNonQuery();
            }
            catch (Exception e1)
            {
                throw new HL7.Common.HL7DBException("Error inserting new Trigger.", e1);
            }
            finally
            {
                updCmd.Dispose();
            }
        }
        #endregion

        #region IHL7PostBack Implementation
        /// <summary>
        /// See definition in CPervasiveData
        /// </summary>
        /// <param name="PostData"></param>
        /// <returns></returns>
        public bool PostTransaction(HL7.Common.CHL7PostData PostData)
        {
            return false;
        }

        public bool ValidateAuditUserName(string sAuditName)
        {
            return false;
        }
        #endregion

        #region IHL7Messages impl
        /// <summary>
        /// Checks for Failed Messages.
        /// </summary>
        /// <param name="ConnectionName">The name of the connection to check for failed messages.</param>
        /// <returns></returns>
        public bool HasFailedMessages(string ConnectionName)
        {
            StringBuilder SQL = new StringBuilder("select count(*) from HL7Messages ");
            SQL.Append(" WHERE Connection='" + HL7.Common.Utils.Escape(ConnectionName ?? "") + "'");
            // Any status above 1 counts as failed.
            SQL.Append(" AND Status>1"); // 1 is completed.

            string sSQL = SQL.ToString();

            return (RunScalar(sSQL) > 0);
        }

        /// <summary>
        /// Gets any Failed Messages for a given Connection.
        /// </summary>
        /// <param name="ConnectionName">The Connection to use.</param>
        /// <param name="Messages">The returned Messages.</param>
        public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection Direction, ArrayList Messages)
        {
            ArrayList AllMessages = new ArrayList();

            // Get all messages so we can see if the ConnectionName is in it. 
            // It would be easier if Pervasive had the atomic update statements 
            // we have in MSSQL Server, but it doesn't.
            GetMessages(HL7.Common.eMessageStatus.ALLERROR, Direction, false, AllMessages);

            // Go through all the messages and add the ones with a matching connection
            // string to Messages for return.
            foreach (CMessage message in AllMessages)
            {
                if (message.Connection == ConnectionName && message.Direction == Direction)
                {
                    Messages.Add(message);
                }
            }
        }

        /// <summary>
        /// Gets messages filtered by status and direction given.
        /// </summary>
        /// <param name="Status">The status to filter by.</param>
        /// <param name="Direction">The direction to filter by.</param>
        /// <param name="Ignore">Should this get Ignored messages or all?</param>
        /// <param name="Messages">The returned messages.</param>
        public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages)
        {
            OdbcDataReader dr = null;
            char[] charsToTrim = { ' ' };

            // Only the first name in the list is prefixed with "HL7Messages."; the others are
            // unqualified and rely on being unique across the two joined tables or resolving to
            // HL7Messages.
            StringBuilder SQL = new StringBuilder("SELECT HL7Messages.");
            // Combine all the strings of the enum ColNames with commas.
            SQL.Append(HL7.Common.Utils.BuildPvColumnList(Enum.GetNames(typeof(HL7MessagesColumns))));

            SQL.Append(" FROM HL7Messages inner join HL7MessageData");
            SQL.Append(" ON HL7Messages.MessageDataID=HL7MessageData.ID");
            if (Status == HL7.Common.eMessageStatus.ALLERROR)
            {
                // ALLERROR means any status above TRANSFERRED.
                SQL.Append(" WHERE Status>" + (int)eMessageStatus.TRANSFERRED);
            }
            else
            {
                SQL.Append(" WHERE Status=" + (int)Status);
            }

            SQL.Append(" AND Direction=" + (int)Direction);
            string ignoreString = "0";
            if (Ignore)
            {
                ignoreString = "1";
            }
            SQL.Append(" AND Ignore=" + ignoreString);

            string sSQL = SQL.ToString();

            OdbcCommand LC = new OdbcCommand(sSQL, pvPracticeConnection);
            try
            {
                dr = LC.ExecuteReader();
                while (dr.Read())
                {
                    // Get a new Message.
                    CMessage msg = new CMessage();
                    // Ordinals come from HL7MessagesColumns, which matches the SELECT order.
                    // Message is the last entry and is read from HL7MessageData through the join.
                    msg.ID = dr.GetInt32((int)HL7MessagesColumns.MID);
                    // AptRepeatDate is not stored in the table, so every message read back gets
                    // the current time here.
                    msg.AptRepeatDate = DateTime.Now;
                    msg.Connection = dr.GetString((int)HL7MessagesColumns.Connection).TrimEnd(charsToTrim);
                    msg.Direction = (HL7.Common.eMessageDirection)dr.GetInt16((int)HL7MessagesColumns.Direction);
                    msg.ErrorMsg = dr.GetString((int)HL7MessagesColumns.ErrorMsg).TrimEnd(charsToTrim);
                    msg.Ignore = (byte)dr.GetInt16((int)HL7MessagesColumns.Ignore);

                    msg.MessageDataID = dr.GetString((int)HL7MessagesColumns.MessageDataID);
                    msg.Status = (HL7.Common.eMessageStatus)dr.GetInt32((int)HL7MessagesColumns.Status);
                    msg.TriggerID = dr.GetString((int)HL7MessagesColumns.TriggerID);
                    msg.xferCount = dr.GetInt32((int)HL7MessagesColumns.xferCount);
                    DateTime dt = dr.GetDate((int)HL7MessagesColumns.xferDt);
                    TimeSpan ts = dr.GetTime((int)HL7MessagesColumns.xferTm);
                    msg.xferDate = dt.Add(ts);

                    msg.CompressedMessageData = dr.GetString((int)HL7MessagesColumns.Message).TrimEnd(charsToTrim);

                    // Add it to the message list
                    Messages.Add(msg);
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("GetMessages", e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                LC.Dispose();
            }
        }

        /// <summary>
        /// Creates each Message and its Message Data.
        /// </summary>
        /// <param name="messages">The Messages to Create</param>
        /// <returns>Always 0.</returns>
        public int CreateBigAssMessage(System.Collections.ArrayList messages)
        {
            // Each message is written with its own statements and there is no transaction. If a
            // later insert throws, the rows already written for earlier messages, and this
            // message's data row, remain in the tables.
            foreach (CMessage message in messages)
            {
                StringBuilder SQL = null;
                OdbcCommand cmd = null;
                string sSQL = "";

                // Create the Message Data First.
                if (message.MessageDataID == null || message.MessageDataID == "")
                {
                    // Get the first 3 letters of the message type to further identify
                    string msgTypeString = "";
                    // MessageData is only used to build the ID prefix, while CompressedMessageData
                    // is the text stored. A null MessageData throws here before anything is
                    // written.
                    if (message.MessageData.Length > 0)
                    {
                        int index = message.MessageData.IndexOf("SIU^");
                        if (index == -1)
                        {
                            index = message.MessageData.IndexOf("ADT^");
                        }
                        // Get the index of the ^ symbol for a SIU or ADT message
                        if (index != -1)
                        {
                            msgTypeString = message.MessageData.Substring(index + 4, 3);
                        }
                    }
                    // The 3 characters after "SIU^" or "ADT^" (for example "S12" or "A04") are
                    // prefixed to a new GUID and the result is cut to 32 characters. With no match
                    // the prefix is empty and the ID is just the first 32 characters of the GUID.
                    string sMsgDataID = msgTypeString + HL7.Common.Utils.CreateGUID();
                    sMsgDataID = sMsgDataID.Substring(0, 32);
                    message.MessageDataID = sMsgDataID;

                    SQL = new StringBuilder("INSERT INTO HL7MessageData VALUES(");
                    SQL.Append("'" + message.MessageDataID + "',");
                    SQL.Append("'" + HL7.Common.Utils.Escape(message.CompressedMessageData) + "')");
                    sSQL = SQL.ToString();

                    cmd = new OdbcCommand(sSQL, pvPracticeConnection);
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        throw new HL7.Common.HL7DBException("CreateMessage - MessageData", e);
                    }
                    finally
                    {
                        cmd.Dispose();
                    }
                }

                // Now create the Message.
                SQL = new StringBuilder("select max(MID)+1 from HL7Messages");
                sSQL = SQL.ToString();
                // The next MID is read as max(MID)+1 and then inserted in a separate statement, so
                // two callers running at once can read the same value and the second insert then
                // collides or duplicates. On an empty table max(MID) is NULL, the private
                // RunScalar maps DBNull to 0, and the first message therefore gets MID 0.
                int MID = RunScalar(sSQL);

                // The values are positional with no column list, so their order must match the
                // HL7Messages table layout, which is the HL7MessagesColumns order without the
                // trailing Message column.
                SQL = new StringBuilder("INSERT INTO HL7Messages VALUES(" + MID + ",");
                SQL.Append("'" + HL7.Common.Utils.Escape(message.TriggerID ?? "") + "', ");
                SQL.Append("'" + HL7.Common.Utils.Escape(message.MessageDataID ?? "") + "', ");
                SQL.Append("'" + HL7.Common.Utils.Escape(message.Connection ?? "") + "', ");
                if (message.ErrorMsg == null)
                {
                    message.ErrorMsg = "";
                }
                SQL.Append("'" + HL7.Common.Utils.Escape(message.ErrorMsg) + "', ");

                if (message.xferDate == DateTime.MinValue)
                {
                    message.xferDate = DateTime.Now;
                }
                SQL.Append("'" + HL7.Common.Utils.PvDTString(message.xferDate) + "', ");
                SQL.Append("'" + HL7.Common.Utils.PvTMString(message.xferDate.TimeOfDay) + "', ");
                SQL.Append("" + message.xferCount + ", ");
                SQL.Append("" + (int)message.Direction + ", ");
                SQL.Append("" + message.Ignore + ", ");
                SQL.Append((int)message.Status);
                SQL.Append(") ");

                sSQL = SQL.ToString();
                cmd = new OdbcCommand(sSQL, pvPracticeConnection);

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new HL7.Common.HL7DBException("CreateMessage - Message", e);
                }
                finally
                {
                    cmd.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Creates a Message and the Message Data in one transaction.
        /// </summary>
        /// <param name="Message">The Message to Create</param>
        /// <returns>The ID number of the Message.</returns>
        public int CreateMessage(CMessage Message)
        {
            StringBuilder SQL = null;
            OdbcCommand cmd = null;
            string sSQL = "";

            // Create the Message Data First.
            if (Message.MessageDataID == null || Message.MessageDataID == "")
            {
                // Get the first 3 letters of the message type to further identify
                string msgTypeString = "";
                // MessageData is only used to build the ID prefix, while CompressedMessageData is
                // the text stored. A null MessageData throws here before anything is written.
                if (Message.MessageData.Length > 0)
                {
                    int index = Message.MessageData.IndexOf("SIU^");
                    if (index == -1)
                    {
                        index = Message.MessageData.IndexOf("ADT^");
                    }
                    // Get the index of the ^ symbol for a SIU or ADT message
                    if (index != -1)
                    {
                        msgTypeString = Message.MessageData.Substring(index + 4, 3);
                    }
                }
                // The 3 characters after "SIU^" or "ADT^" (for example "S12" or "A04") are
                // prefixed to a new GUID and the result is cut to 32 characters. Substring(index +
                // 4, 3) throws if the marker sits within the last 6 characters of the message
                // data.
                string sMsgDataID = msgTypeString + HL7.Common.Utils.CreateGUID();
                sMsgDataID = sMsgDataID.Substring(0, 32);
                Message.MessageDataID = sMsgDataID;

                SQL = new StringBuilder("INSERT INTO HL7MessageData VALUES(");
                SQL.Append("'" + Message.MessageDataID + "',");
                SQL.Append("'" + HL7.Common.Utils.Escape(Message.CompressedMessageData) + "')");
                sSQL = SQL.ToString();

                cmd = new OdbcCommand(sSQL, pvPracticeConnection);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new HL7.Common.HL7DBException("CreateMessage - MessageData", e);
                }
                finally
                {
                    cmd.Dispose();
                }
            }

            // Now create the Message.
            SQL = new StringBuilder("select max(MID)+1 from HL7Messages");
            sSQL = SQL.ToString();
            // The next MID is read as max(MID)+1 and inserted in a separate statement, so
            // concurrent callers can read the same value. On an empty table the DBNull result
            // becomes 0, so the first message gets MID 0 and that value is returned to the caller.
            int MID = RunScalar(sSQL);

            // The values are positional with no column list, so their order must match the
            // HL7Messages table layout, which is the HL7MessagesColumns order without the trailing
            // Message column.
            SQL = new StringBuilder("INSERT INTO HL7Messages VALUES(" + MID + ",");
            SQL.Append("'" + HL7.Common.Utils.Escape(Message.TriggerID ?? "") + "', ");
            SQL.Append("'" + HL7.Common.Utils.Escape(Message.MessageDataID ?? "") + "', ");
            SQL.Append("'" + HL7.Common.Utils.Escape(Message.Connection ?? "") + "', ");
            if (Message.ErrorMsg == null)
            {
                Message.ErrorMsg = "";
            }
            SQL.Append("'" + HL7.Common.Utils.Escape(Message.ErrorMsg) + "', ");

            if (Message.xferDate == DateTime.MinValue)
            {
                Message.xferDate = DateTime.Now;
            }
            SQL.Append("'" + HL7.Common.Utils.PvDTString(Message.xferDate) + "', ");
            SQL.Append("'" + HL7.Common.Utils.PvTMString(Message.xferDate.TimeOfDay) + "', ");
            SQL.Append("" + Message.xferCount + ", ");
            SQL.Append("" + (int)Message.Direction + ", ");
            SQL.Append("" + Message.Ignore + ", ");
            SQL.Append((int)Message.Status);
            SQL.Append(") ");

            sSQL = SQL.ToString();
            cmd = new OdbcCommand(sSQL, pvPracticeConnection);
            
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("CreateMessage - Message", e);
            }
            finally
            {
                cmd.Dispose();
            }

            return MID;
        }

        /// <summary>
        /// Updates a Message in the Message DB. This can update the Message data.
        /// If the status of the Message = DELETE, it will delete the Message and its Message data.
        /// </summary>
        /// <param name="Message">The Message Object</param>
        /// <param name="UpdateStatusOnly">Update the Status Only on the Message.</param>
        public void UpdateMessage(CMessage Message, bool UpdateStatusOnly)
        {
            string sSQL = "";
            StringBuilder SQL;

            // If the status is DELETE, we just remove it.
            if (Message.Status == eMessageStatus.DELETE)
            {
                // For a delete, UpdateStatusOnly is ignored and both the message and its data are
                // removed.
                sSQL = "DELETE FROM HL7Messages WHERE MID=" + Message.ID;
            }
            else
            {
                // Update everything accept the message contents.
                StringBuilder values = new StringBuilder("");
                if (!UpdateStatusOnly)
                {
                    values.Append("TriggerID='" + HL7.Common.Utils.Escape(Message.TriggerID ?? "") + "', ");
                    values.Append("Connection='" + HL7.Common.Utils.Escape(Message.Connection ?? "") + "', ");
                    values.Append("Direction=" + (int)Message.Direction + ", ");
                    values.Append("Ignore=" + Message.Ignore + ", ");
                }
                values.Append("ErrorMsg='" + HL7.Common.Utils.Escape(Message.ErrorMsg ?? "") + "', ");
                values.Append("xferDt='" + HL7.Common.Utils.PvDTString(Message.xferDate) + "', ");
                values.Append("xferTm='" + HL7.Common.Utils.PvTMString(Message.xferDate.TimeOfDay) + "', ");
                values.Append("xferCount=" + Message.xferCount + ", ");
                values.Append("Status=" + (int)Message.Status);

                SQL = new StringBuilder("UPDATE HL7Messages ");
                SQL.Append(" SET " + values.ToString());
                SQL.Append(" WHERE MID=" + Message.ID);
                sSQL = SQL.ToString();
            }
            OdbcCommand cmd = new OdbcCommand(sSQL, pvPracticeConnection);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("UpdateMessage", e);
            }
            finally
            {
                cmd.Dispose();
            }

            // After a non-delete status-only update the method stops here. A delete always
            // continues on to remove the data row, and a full update continues on to rewrite the
            // message text.
            if (!Message.Status.ToString().Equals(eMessageStatus.DELETE.ToString())) 
            {
                if (UpdateStatusOnly) 
                {
                    return;
                }
            }

            // The message row is deleted first and its data row second. If the second delete
            // fails, the data row stays in place without a message.
            if (Message.Status == eMessageStatus.DELETE)
            {
                sSQL = "DELETE FROM HL7MessageData WHERE ID='" + HL7.Common.Utils.Escape(Message.MessageDataID ?? "") + "'";
            }
            else
            {
                // Update the Message Data.
                SQL = new StringBuilder("UPDATE HL7MessageData");
                // The escaped text is written back onto the message object, so a second call with
                // the same object escapes it twice.
                Message.CompressedMessageData = HL7.Common.Utils.Escape(Message.CompressedMessageData);
                SQL.Append(" SET Message='" + Message.CompressedMessageData + "'");
                SQL.Append(" WHERE ID='" + HL7.Common.Utils.Escape(Message.MessageDataID ?? "") + "'");
                sSQL = SQL.ToString();
            }
            cmd = new OdbcCommand(sSQL, pvPracticeConnection);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("UpdateMessage", e);
            }
            finally
            {
                cmd.Dispose();
            }
        }
        #endregion


        #region IHL7Tables functions
        /// <summary>
        /// Gets the table count for a given Table name.
        /// Should return -1 if the table does not exist.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int GetTableCount(string tableName)
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }

        /// <summary>
        /// Cleans up the HL7Trigger table.
        /// </summary>
        /// <returns></returns>
        public bool CleanHL7TriggerTable()
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }

        /// <summary>
        /// Cleans up the HL7Messages table; Removes extraneous queries
        /// </summary>
        /// <returns></returns>
        public bool CleanHL7MessagesTable()
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }

        /// <summary>
        /// Cleans up the HL7MessageData table; Removes extraneous queries
        /// </summary>
        /// <returns></returns>
        public bool CleanHL7MessageDataTable()
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }

        /// <summary>
        /// Indexes the HL7Trigger table for optimal query speed.
        /// </summary>
        /// <returns></returns>
        public bool IndexHL7TriggerTable()
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }

        /// <summary>
        /// Indexes the HL7Messages table for optimal query speed.
        /// </summary>
        /// <returns></returns>
        public bool IndexHL7MessagesTable()
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }

        /// <summary>
        /// Indexes the HL7MessageData table for optimal query speed.
        /// </summary>
        /// <returns></returns>
        public bool IndexHL7MessageDataTable()
        {
            throw new HL7.Common.HL7DBException("Function Not Implemented.");
        }
        #endregion


        #region IHL7Reporting
        /// <summary>
        /// See definition in CReports
        /// Gets a conversion count for the given parameters.
        /// </summary>
        /// <param name="Sd"></param>
        /// <param name="Ed"></param>
        /// <param name="ConName"></param>
        /// <param name="Direction"></param>
        /// <param name="eType"></param>
        /// <param name="SuccessfulFlag"></param>
        /// <returns></returns>
        public int GetMessageConversionCount(System.DateTime Sd, System.DateTime Ed, string ConName, int Direction, HL7.Common.eHL7EventType eType, bool SuccessfulFlag)
        {
            return CReports.GetReports().GetMessageConversionCount(Sd, Ed, ConName, Direction, eType, SuccessfulFlag);
        }

        /// <summary>
        /// See definition in CReports
        /// Gets a transfer count for the given parameters.
        /// </summary>
        /// <param name="Sd"></param>
        /// <param name="Ed"></param>
        /// <param name="ConName"></param>
        /// <param name="SuccessfulFlag"></param>
        /// <returns></returns>
        public int GetMessageTransferCount(System.DateTime Sd, System.DateTime Ed, string ConName, bool SuccessfulFlag)
        {
            return CReports.GetReports().GetMessageTransferCount(Sd, Ed, ConName, SuccessfulFlag);
        }
        #endregion

        #region Private Data Members
        /// <summary>
        /// Utility function to run a scalar and return an integer.
        /// </summary>
        /// <param name="StrSQL">SQL to run</param>
        /// <returns>Int returned from SQL</returns>
        private int RunScalar(string StrSQL)
        {
            int Result = 0;
            OdbcCommand cmd = new OdbcCommand(StrSQL, pvPracticeConnection);

            try
            {
                Object obj = new object();

                obj = cmd.ExecuteScalar();
                // ExecuteScalar returns null when there are no rows, and obj.GetType() then throws
                // a NullReferenceException, which is wrapped as an HL7DBException. A DBNull
                // result, such as max() on an empty table, gives 0.
                if (obj.GetType() == typeof(System.DBNull))
                {
                    Result = 0;
                }
                else
                {
                    // Check to see if the number is a double.
                    if (obj.GetType() == typeof(double))
                    {
                        double doubResult = (double)obj;
                        // The double is truncated toward zero, so 2.9 becomes 2. Any numeric type
                        // other than int or double, such as a long or a decimal, fails the
                        // unboxing cast and throws.
                        Result = (int)doubResult;
                    }
                    else
                    {
                        Result = (int)obj;
                    }
                }
            }
            catch (Exception e)
            {
                throw new HL7.Common.HL7DBException("RunScalar: " + e.Message, e);
            }
            finally
            {
                cmd.Dispose();
            }

            return Result;
        }
        #endregion

        #region VS Component Methods

        private System.ComponentModel.Container components;
        private OdbcConnection pvPracticeConnection;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pvPracticeConnection = new System.Data.Odbc.OdbcConnection();
        }
        #endregion
    }
}
