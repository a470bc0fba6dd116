namespace HL7.DataLayer.AdvantageDL
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Text;
    using System.Collections.Specialized;
    using Advantage.Data.Provider;
    using BelriBex.Common.DataSets;
    using BelriBex.Common;
    using BelriBex.Common.Utilities;
    using BelriBex.Common.Logging;
    using BelriBex.Common.HL7;

    /// <summary>
    /// This module encapsulates the calls to Quadero as they relate BelriBex.Common
    /// functionality for scheduling.
    /// </summary>
    public class CScheduling
    {
        private AdsConnection adsPracticeConnection;

        #region Singleton Pattern
        private static CScheduling Instance;
        #endregion

        /// <summary>
        /// The Parent object calling the scheduling methods.
        /// </summary>
        public CAdvantage Parent { get; set; }

        public event Utils.SetUpdateMessageEvent UpdateMessageEvent;

        #region Singleton Pattern
        /// <summary>
        /// Made private to force calls the GetSch().  Do not use.
        /// </summary>
        private CScheduling()
        {
        }

        /// <summary>
        /// Gets the reference to the Quadero Scheduling class.
        /// </summary>
        /// <returns>A CScheduling instance.</returns>
        public static CScheduling GetSch()
        {
            // This lazy singleton is not thread-safe. Two threads arriving together can each
            // create an instance. All callers share one connection field.
            if (Instance == null)
                Instance = new CScheduling();
            return Instance;
        }

        /// <summary>
        /// Sets the DB connection to use to communicate with Quadero DB.
        /// </summary>
        /// <param name="Con">The connection to use.</param>
        public void SetConnection(String Con)
        {
            // Each call replaces the connection without closing the previous one. Every query
            // opens and closes the connection itself.
            this.adsPracticeConnection = new AdsConnection(Con);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a single appointment information from the Quadero OHAPP table.
        /// </summary>
        /// <param name="AppointmentID">The Quadero primary key of the appointment to get.</param>
        /// <param name="Appointmentds">The AppointmentDataSet to place the information.</param>
        /// <returns>bool - true or false</returns>
        public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)
        {
            AdsDataReader objReader = null;
            string ObjectID = "";
            string ReasonCode = "";
            DateTime StartDate = DateTime.MinValue;
            int Status = 0;
            string Comment = "";

            // Constraints stay off while the appointment row and its instance rows are added, and
            // come back on when a step throws as well as on success.
            Appointmentds.EnforceConstraints = false;

            // Build SQL
            StringBuilder sbSQL = new StringBuilder("SELECT ");
            sbSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
            sbSQL.Append("FROM [OHAPP] ");
            sbSQL.Append("where [ID] = " + AppointmentID);
            string SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                if (objReader.Read())
                {
                    // Load required fields
                    Appointment.AppointmentRow nextAppt = Appointmentds._Appointment.NewAppointmentRow();
                    nextAppt.AppointmentID = AppointmentID;
                    nextAppt.Type = "SINGLE";
                    nextAppt.Chart_Number = this.GetNullableString(objReader, 5);
                    nextAppt.Comment = this.GetNullableString(objReader, 7);
                    nextAppt.Duration = objReader.GetInt32(3);
                    nextAppt.Duration_Units = "min";
                    // A single appointment has no real end date, so the current time is used.
                    nextAppt.End_Date = DateTime.Now;
                    nextAppt.Filler_Contact_Person = "";
                    if (!objReader.IsDBNull(8))
                        nextAppt.Filler_Contact_Person = objReader.GetString(8);
                    if (!objReader.IsDBNull(9))
                        Status = objReader.GetInt32(9);
                    if (!objReader.IsDBNull(6))
                        ReasonCode = objReader.GetString(6);

                    // time
                    TimeSpan apptTime = objReader.GetTimeSpan(2);
                    // Time is stored as four digits, HHmm. For example, 9:05 becomes "0905".
                    string hours = apptTime.Hours.ToString("D2"); ;
                    string mins = apptTime.Minutes.ToString("D2"); ;
                    nextAppt.Time = hours + mins;

                    StartDate = objReader.GetDateTime(1);
                    ObjectID = this.GetNullableString(objReader, 4);
                    Comment = this.GetNullableString(objReader, 11);
                    Appointmentds._Appointment.AddAppointmentRow(nextAppt);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception Warning: GetSingleAppointment not found for AppointmentID = " + AppointmentID.ToString() + ": Exception: " + e.Message + e.StackTrace, true);
                Appointmentds.EnforceConstraints = true;
                return false;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }

            // Load remaining fileds
            try
            {
                Appointment.AppointmentRow apt = (Appointment.AppointmentRow)Appointmentds._Appointment.Rows[0];

                if (ObjectID != "")
                {
                    // adds logreport to warn user
                    this.GetProviderRow(ObjectID, apt);
                }
                else
                {
                    apt.Resource_Code = "";
                    apt.Resource_Credentials = "";
                    apt.Resource_First_Name = "";
                    apt.Resource_Last_Name = "";
                    apt.Resource_Middle_Name = "";
                }

                // Decode the reason
                this.GetReason(ReasonCode, apt);

                // Field may be null in the DB, so initialize to blank
                String Phone = "";
                String Address = "";
                apt.Filler_Contact_Address = "";
                apt.Filler_Contact_Phone = "";
                apt.Filler_Contact_Location = "";

                // Column 9 is read as Status, but it is used as a case number to look up the
                // facility in MWCAS, not as an appointment status.
                if (Status != 0)
                {
                    String FacilityCode = this.GetFacilityCode(Status);
                    if (FacilityCode != "")
                    {
                        this.GetAddressInfo(FacilityCode, ref Phone, ref Address);
                    }

                    apt.Filler_Contact_Address = Address;
                    apt.Filler_Contact_Phone = Phone;
                    apt.Filler_Contact_Location = FacilityCode;
                }
                // Column 11 holds the numeric status code that is mapped to the status text.
                // int.Parse throws on any non-numeric text, and the catch then makes the whole
                // read return false even though the row was already added.
                if (Comment.Length > 0)
                    apt.Status = GetAppointmentStatus(int.Parse(Comment));
                else
                    apt.Status = "";

                Appointment.InstanceTblRow row = Appointmentds.InstanceTbl.NewInstanceTblRow();
                row.AppointmentID = AppointmentID;
                // A single appointment yields exactly one instance row, dated from its Date
                // column.
                row.Start_Date = StartDate.ToShortDateString();
                Appointmentds.InstanceTbl.AddInstanceTblRow(row);

                Appointmentds.EnforceConstraints = true;
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception Warning: GetSingleAppointment not found for AppointmentID = " + AppointmentID.ToString() + ": Exception: " + e.Message + e.StackTrace, true);
                Appointmentds.EnforceConstraints = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Codes 2 and 5 both map to "IN", so the reverse mapping cannot recover 5.
        /// </summary>
        private string GetAppointmentStatus(int status)
        {
            // Mapping for OHAPP [Status] column
            //            2 'IN', 
            //            3 'No Show', 
            //            4 'Cancellation', 
            //            5 In Queue, 
            //            6 Out of Current Queue
            switch (status)
            {
                case 0:
                    // Don't know yet
                    return "";
                case 1:
                    // Manual Staff
                    return "";
                case 2:
                    // IN
                    return "IN";
                case 3:
                    // No show
                    return "NS";
                case 4:
                    // Cancellation
                    return "CA";
                case 5:
                    // In Queue
                    return "IN";
                case 6:
                    // Out of Current Queue
                    return "OUT";
                case 7:
                    // Rescheduled
                    return "";
                default:
                    // Any other value just map to blank.
                    return "";
            }
        }

        /// <summary>
        /// Reverse mapping from a message status to the stored code. Receiving "IN" when the
        /// current status is already "IN" returns 0, which the caller treats as nothing to change.
        /// An unknown or null status returns -1.
        /// </summary>
        private int GetAppointmentStatus(string status, string currentStatus)
        {
            // The strict opposite from the function GetAppointmentStatus(int status) above.
            if (status != null)
            {
                switch (status)
                {
                    case "IN":
                        if (currentStatus == "IN")
                            return 0;
                        else
                            return 2;
                    case "OUT":
                        return 6;
                    case "CA":
                        return 4;
                    case "NS":
                        return 3;
                    default:
                        return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets a repeating appointment and all of its instances from Quadero's DB.
        /// </summary>
        /// <param name="AppointmentID">The Quadero primary key of the appointment to retrieve.</param>
        /// <param name="Info">Specifies the start/end/last search dates to use.</param>
        /// <param name="Appointmentds">The AppointmentDataSet to place the information.</param>
        /// <returns>bool - true or false</returns>
        public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo Info, Appointment Appointmentds)
        {
            // First, data validation, etc.
            AdsDataReader objReader = null;
            String ObjectID = "";
            String ReasonCode = "";
            // -1 falls to the default case of the status mapping, so repeating appointments always
            // get a blank Status.
            Int32 Status = -1;  //active

            Appointmentds.EnforceConstraints = false;

            // Generate list of instance dates.  First those actually saved in Quadero DB.
            DateTime AptDt = Info.Start;
            DateTime WindowEnd = Info.End;

            StringCollection ValidApptInstances = new StringCollection();
            // The instance list is built before the main row is read. If no OHRPT row exists,
            // false is returned before any row is added to the dataset.
            if (!this.GetRepeatingAppointmentInstances(AppointmentID, AptDt, WindowEnd, ValidApptInstances))
                return false;

            // Next, remove those instances that have been flagged as expcetions
            this.RemoveRepeatingInstanceExceptions(AppointmentID, ValidApptInstances);

            // Return if no appointments to publish (e.g. all exceptions)
            if (ValidApptInstances.Count == 0)
            {
                return false;
            }

            // Now get the appointments main data
            StringBuilder sbSQL = new StringBuilder("SELECT ");
            sbSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
            sbSQL.Append("FROM [OHRPT] ");
            sbSQL.Append("where [ID] = " + AppointmentID);
            string SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                if (objReader.Read())
                {
                    // Load required fields
                    Appointment.AppointmentRow nextAppt = Appointmentds._Appointment.NewAppointmentRow();
                    nextAppt.AppointmentID = AppointmentID;
                    nextAppt.Type = "REPEATING";
                    nextAppt.Chart_Number = this.GetNullableString(objReader, 5);
                    nextAppt.Comment = this.GetNullableString(objReader, 9);
                    nextAppt.Duration = objReader.GetInt32(4);
                    nextAppt.Duration_Units = "min";
                    nextAppt.Filler_Contact_Person = "";
                    if (!objReader.IsDBNull(13))
                        nextAppt.Filler_Contact_Person = objReader.GetString(13);
                    if (!objReader.IsDBNull(8))
                        ReasonCode = objReader.GetString(8);

                    if (!objReader.IsDBNull(2))
                        nextAppt.End_Date = objReader.GetDateTime(2);
                    else
                        nextAppt.End_Date = new DateTime(2099, 1, 1);

                    // time
                    TimeSpan apptTime = objReader.GetTimeSpan(3);
                    string hours = apptTime.Hours.ToString("D2"); ;
                    string mins = apptTime.Minutes.ToString("D2"); ;
                    nextAppt.Time = hours + mins;

                    ObjectID = this.GetNullableString(objReader, 6);
                    Appointmentds._Appointment.AddAppointmentRow(nextAppt);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Appointmentds.EnforceConstraints = true;
                throw new HL7DBException("GetRepeatingAppointment", e);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }

            // Load remaining fileds
            try
            {
                // Rows[0] assumes this dataset contained no appointment rows before this call. A
                // reused dataset would make this update a different appointment.
                Appointment.AppointmentRow apt = (Appointment.AppointmentRow)Appointmentds._Appointment.Rows[0];

                if (ObjectID != "")
                {
                    // adds logreport to warn user
                    this.GetProviderRow(ObjectID, apt);
                }
                else
                {
                    apt.Resource_Code = "";
                    apt.Resource_Credentials = "";
                    apt.Resource_First_Name = "";
                    apt.Resource_Last_Name = "";
                    apt.Resource_Middle_Name = "";
                }

                // Decode the reason
                this.GetReason(ReasonCode, apt);

                // Field may be null in the DB, so initialize to blank
                apt.Filler_Contact_Address = "";
                apt.Filler_Contact_Phone = "";
                apt.Filler_Contact_Location = "";
                apt.Status = this.GetAppointmentStatus(Status);

                // append the list of valid instances on to the table object
                foreach (String str in ValidApptInstances)
                {
                    Appointment.InstanceTblRow row = Appointmentds.InstanceTbl.NewInstanceTblRow();
                    row.AppointmentID = AppointmentID;
                    row.Start_Date = str;
                    Appointmentds.InstanceTbl.AddInstanceTblRow(row);
                }

                Appointmentds.EnforceConstraints = true;
            }
            catch (Exception e)
            {
                Appointmentds.EnforceConstraints = true;
                throw new HL7DBException("GetRepeatingAppointment.  ID=" + AppointmentID, e);
            }

            return true;
        }

        /// <summary>
        /// A helper function for the PublishSingleAppointment() to get additional AddressInfo.
        /// </summary>
        /// <param name="sFacility">The facility to get the address from.</param>
        /// <param name="sPhone">Out param to hold phone from the repeating appointment.</param>
        /// <param name="sAddress">Out param to hold address from the repeating appointment.</param>
        private void GetAddressInfo(String sFacility, ref String sPhone, ref String sAddress)
        {
            AdsDataReader objReader = null;

            // Get location info if needed
            StringBuilder addrSQL = new StringBuilder("SELECT Phone, [Street 1] from [MWADD] ");
            // Single quotes are doubled so that a code containing an apostrophe stays inside the
            // SQL string literal.
            addrSQL.Append("where [Code] = '" + sFacility.Replace("'", "''") + "'");
            String sAddrSQL = addrSQL.ToString();
            AdsCommand cmdAddr = new AdsCommand(sAddrSQL, adsPracticeConnection);

            try
            {
                cmdAddr.Connection.Open();
                objReader = cmdAddr.ExecuteReader();
                if (objReader.Read())
                {
                    sPhone = this.GetNullableString(objReader, 0);
                    sAddress = this.GetNullableString(objReader, 1);
                }
            }
            catch (Exception)
            { }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdAddr.Connection.Close();
                cmdAddr.Dispose();
            }
        } // End of GetAddressInfo()

        /// <summary>
        /// Given a Case Num, gets the facility code from the MWCAS table.
        /// </summary>
        /// <param name="iCaseNumber">Case Number.</param>
        /// <returns>string - the facility code.</returns>
        private String GetFacilityCode(int iCaseNumber)
        {
            AdsDataReader objReader = null;

            // Get location info if needed
            String sFacility = "";
            StringBuilder addrSQL = new StringBuilder("SELECT Facility from [MWCAS] ");
            addrSQL.Append("where [Case Number] = " + iCaseNumber.ToString());
            String sAddrSQL = addrSQL.ToString();
            AdsCommand cmdAddr = new AdsCommand(sAddrSQL, adsPracticeConnection);
            try
            {
                cmdAddr.Connection.Open();
                objReader = cmdAddr.ExecuteReader();
                if (objReader.Read())
                {
                    sFacility = this.GetNullableString(objReader, 0);
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdAddr.Connection.Close();
                cmdAddr.Dispose();
            }
            return sFacility;
        } // End of GetFacilityCode()

        /// <summary>
        /// Get additional provider information from the Quadero MWOBJ table.
        /// </summary>
        /// <param name="Provider">The provider ID to decode.</param>
        /// <param name="arow">An AppointmentRow that needs its Provider information set.</param>
        void GetProviderRow(string Provider, Appointment.AppointmentRow arow)
        {
            arow.Resource_Code = "";
            arow.Resource_Credentials = "";
            arow.Resource_First_Name = "";
            arow.Resource_Last_Name = "";
            arow.Resource_Middle_Name = "";

            // Lookup provider info if available
            BelriBex.Common.ProviderInfo pi = new BelriBex.Common.ProviderInfo();
            this.GetProviderInfo(Provider, ref pi);
            // A null ResourceCode is taken to mean the provider lookup found nothing. The resource
            // fields keep the blanks set above and a warning is logged.
            if (pi.ResourceCode == null)
            {
                BelriBexLogging.WriteErrorLogFile("Warning.  The Provider referenced does not exist. - " + Provider, true);
                return;
            }

            arow.Resource_Code = pi.ResourceCode;
            arow.Resource_Credentials = pi.ResourceCredentials;
            arow.Resource_First_Name = pi.ResourceFirstName;
            arow.Resource_Last_Name = pi.ResourceLastName;
            arow.Resource_Middle_Name = pi.ResourceMiddleName;
        }

        /// <summary>
        /// A wrapper to get provider info from the Patient Demographics table, CPatientDemographics.cs.
        /// </summary>
        /// <param name="ProviderID">The provider ID to decode.</param>
        /// <param name="pi">A ProviderInfo struct to hold provider info from Quadero.</param>
        void GetProviderInfo(string ProviderID, ref BelriBex.Common.ProviderInfo pi)
        {
            CPatientDemographics pd = CPatientDemographics.GetPDem();
            // The demographics object is a shared instance, so its Parent is reassigned on every
            // call.
            pd.Parent = Parent;
            pd.GetProviderInfo(ProviderID, ref pi);
        }

        /// <summary>
        /// Quadero does not store the reason as a descriptive string, only a code.
        /// This function will lookup the reason code in Quadero MWRSN&OHRSN tables and
        /// return a more friendly reason description.
        /// </summary>
        /// <param name="ReasonCode">The code to lookup.</param>
        /// <param name="row">The AppointmentRow to hold the friendly text.</param>
        void GetReason(string ReasonCode, Appointment.AppointmentRow row)
        {
            row.Reason = "";
            AdsDataReader objReader = null;

            // OK, no reason in the code, so leave it blank.
            if (ReasonCode == "")
                return;

            // Lookup the reason description from MWRSN, might need to create new table for specialists
            StringBuilder sbSQL = new StringBuilder("SELECT Description from [OHRSN] ");
            sbSQL.Append("where [Code] = '" + ReasonCode.Replace("'", "''") + "'");
            String sSQL = sbSQL.ToString();
            AdsCommand cmd = new AdsCommand(sSQL, adsPracticeConnection);
            try
            {
                cmd.Connection.Open();
                objReader = cmd.ExecuteReader();
                if (objReader.Read())
                {
                    row.Reason = this.GetNullableString(objReader, 0);
                }
                else
                {
                    BelriBexLogging.WriteEventLogFile("Warning (non-critical). No Reason Description found for ReasonCode: " + ReasonCode);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception warning (critical). Error getting Reason Description from [OHRSN] Quadero table for Reason: " + ReasonCode + " :" + e.Message + e.StackTrace);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Gets a list of non_repeating appointments IDs from Quadero OHAPP table.
        /// </summary>
        /// <param name="WindowStart">Time window start date.</param>
        /// <param name="WindowWidthDays">Number of days to get appointments for.</param>
        /// <param name="AppointmentIDs">An empty, allocated arraylist that should be filled with non-repeating appointment IDS.</param>
        public void GetSingleAppointmentList(DateTime WindowStart, int WindowWidthDays, ArrayList AppointmentIDs)
        {
            AdsDataReader objReader = null;

            // Assumes WindowStart Times and dates are up to date.
            DateTime WindowEnd = WindowStart.AddDays(WindowWidthDays);
            string WinStartDate = WindowStart.ToShortDateString();
            string WinStartTime = WindowStart.TimeOfDay.ToString();
            string WinEndDate = WindowEnd.ToShortDateString();
            string WinEndTime = WindowEnd.TimeOfDay.ToString();

            // Clear out the incoming AppointmentIDs
            AppointmentIDs.Clear();

            // Build SQL
            StringBuilder sbSQL = new StringBuilder("SELECT ");
            sbSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
            // Appointments from WindowStart's date up to WindowEnd's date are returned; the times
            // are computed but not applied. The start date is embedded as culture-formatted text.
            sbSQL.Append(" from [OHAPP] where [Date] >= '" + WinStartDate + "'");
            sbSQL.Append(" and [Date] <= :WinEnd");
            string SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            cmdSelect.Parameters.Add(new AdsParameter("WinEnd", WindowEnd.Date));
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();
                while (objReader.Read())
                {
                    int ApptId = objReader.GetInt32(0);
                    DateTime ApptDt = objReader.GetDateTime(1);

                    // Delete those appointments that are blank.  
                    // Blank appts are indicated by NULLing chart_number.
                    if (!objReader.IsDBNull((int)AppointmentColumns.Chart_Number))
                    {
                        AppointmentIDs.Add(ApptId);
                    }
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception Warning: GetSingleAppointmentList encounter an error,  SQL = " + SQL + " Exception: " + e.Message + e.StackTrace, true);
                return;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }
        }

        /// <summary>
        /// Gets a list of repeat appointments.
        /// </summary>
        /// <param name="luDate">The last update date to search appointments since.</param>
        /// <param name="RptAppointmentIDs">The ArrayList to be filled with repeat appointment IDs.</param>
        public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
        {
            AdsDataReader objReader = null;
            string WinStartDate = luDate.ToShortDateString();

            // Build SQL
            StringBuilder sbSQL = new StringBuilder("SELECT ");
            sbSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
            sbSQL.Append("FROM [OHRPT] ");
            // Series that ended on or after luDate's date are included, along with open-ended
            // series.
            sbSQL.Append("where [End Date] >= '" + WinStartDate + "'");
            // If no end date, get it (is Rpt indefinitely)
            sbSQL.Append(" or [End Date] is null");
            string SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);

            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                while (objReader.Read())
                {
                    Int32 RptApptID;

                    RptApptID = objReader.GetInt32(0);
                    if (this.UpdateMessageEvent != null) this.UpdateMessageEvent("Adding Repeat AppointmentID: " + RptApptID);
                    RptAppointmentIDs.Add(RptApptID);
                }
            }
            catch (Exception ex)
            {
                throw new HL7DBException("GetRepeatingAppointmentList", ex);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }

        }

        /// <summary>
        /// A helper function to convert to a nullable string.
        /// </summary>
        /// <param name="Reader">The reader to get the string from.</param>
        /// <param name="Index">The index of the reader to get.</param>
        /// <returns>The string to return.</returns>
        string GetNullableString(AdsDataReader Reader, int Index)
        {
            String tempstring = "";
            char[] SpaceChar = { ' ' };

            // Trailing spaces are trimmed because fixed-width columns come back padded, and padded
            // values would break equality comparisons such as ObjectID != "" and the
            // exception-date matches.
            if (!Reader.IsDBNull(Index))
                tempstring = Reader.GetString(Index).TrimEnd(SpaceChar); // To prevent problems with padded strings and helper routines

            return tempstring;
        }

        #endregion

        #region Private Member Functions

        /// <summary>
        /// Gets a list of instance dates for a given repeating appointment.  First gets base information (i.e. start, end and skip)
        /// and then uses the Day/Month etc. indicators to construct the sets of days which are valid for this
        /// appointment.  Caller must provide the allocated list for output.
        /// </summary>
        /// <param name="RptApptID">The appointment to get the instance dates for.</param>
        /// <param name="WindowStart">The date to get the instances from.</param>
        /// <param name="WindowEnd">The date to get the instances to.</param>
        /// <param name="InstanceDates">The StringCollection allocated by the caller.</param>
        /// <returns>bool - true or false</returns>
        public bool GetRepeatingAppointmentInstances(int RptApptID, DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates)
        {
            String Unit = "";
            String Days = "";
            int Skips = 1;
            DateTime ApptTime = DateTime.MinValue;
            AdsDataReader objReader = null;
            DateTime StartDate = DateTime.MinValue;
            DateTime EndDate = DateTime.MinValue;

            // Get the basic repeating info from the Quadero DB.
            StringBuilder sbSQL = new StringBuilder("SELECT ");
            sbSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
            sbSQL.Append("FROM [OHRPT] ");
            sbSQL.Append("where [ID] = " + RptApptID);
            String SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                // If data found, read it
                if (objReader.Read())
                {
                    Unit = this.GetNullableString(objReader, 10);
                    Days = this.GetNullableString(objReader, 12);
                    Skips = objReader.GetInt32(11);
                    TimeSpan apptTime = objReader.GetTimeSpan(3);
                    // Only the hour and minute are kept, on a fixed dummy date. Only TimeOfDay is
                    // compared later, so seconds in the stored time are dropped.
                    ApptTime = new DateTime(2000, 1, 1, apptTime.Hours, apptTime.Minutes, 0);
                    StartDate = objReader.GetDateTime(1);
                    // A NULL end date is an open-ended series, ending 2099-01-01 as in
                    // GetRepeatingAppointment.
                    EndDate = objReader.IsDBNull(2) ? new DateTime(2099, 1, 1) : objReader.GetDateTime(2);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetRepeatingAppointmentInstances", e);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }

            // Now build the Instances collection
            try
            {
                switch (Unit.ToUpper())
                {
                    case "YEARLY":      // every Skips years on the start date
                        for (int Years = 0; StartDate.AddYears(Years).Date <= WindowEnd.Date && StartDate.AddYears(Years).Date <= EndDate.Date; Years += Skips)
                        {
                            if (this.CheckApptTimeInWindow(StartDate.AddYears(Years), WindowStart, WindowEnd, ApptTime))
                                InstanceDates.Add(StartDate.AddYears(Years).ToShortDateString());
                        }
                        break;

                    case "DAILY":       //if incompatible format is returned, error out.
                        GetDailyApt(ApptTime, StartDate, EndDate, WindowStart, WindowEnd, InstanceDates, Skips);
                        break;

                    case "WEEKLY":
                        GetWeeklyApt(ApptTime, StartDate, EndDate, WindowStart, WindowEnd, InstanceDates, Skips, Days);
                        break;

                    case "MONTHLY":
                        this.GetMonthlyApt(ApptTime, StartDate, EndDate, WindowStart, WindowEnd, InstanceDates, Skips, Days);
                        break;

                    default:
                        throw new HL7DBException("Invalid repeat appointment Unit: " + Unit);
                }

            }
            catch (Exception e)
            {
                throw new HL7DBException("GetRepeatingAppointmentInstances", e);
            }

            return true;
        }

        /// <summary>
        /// Adds Daily skips to the InstanceDates list, starting from startDate until WindowEnd.
        /// </summary>
        /// <param name="ApptTime">The time of recurring appointment.</param>
        /// <param name="StartDate">The start of the recurring appointment.</param>
        /// <param name="EndDate">The end of the recurring appointment.</param>
        /// <param name="WindowStart">The date to gete the instances from.</param>
        /// <param name="WindowEnd">The date to get the instances to.</param>
        /// <param name="InstanceDates">The StringCollection to be filled with ist dates.</param>
        /// <param name="Skips">The number of days to skip against.</param>
        private void GetDailyApt(DateTime ApptTime, DateTime StartDate, DateTime EndDate, DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates, int Skips)
        {
            // The walk begins at the series start, not at WindowStart. Dates before the window are
            // stepped over and rejected by CheckApptTimeInWindow, so a long-running series with a
            // small Skips costs one iteration per occurrence since its start.
            DateTime DtPointer = StartDate;
            do
            {
                if (this.CheckApptTimeInWindow(DtPointer, WindowStart, WindowEnd, ApptTime))
                    InstanceDates.Add(DtPointer.ToShortDateString());
                // Skips is taken from the database. A value of 0 would never advance the pointer,
                // and a negative value would move it backwards. In both cases the loop ends only
                // by way of the window and end-date checks.
                DtPointer = DtPointer.AddDays(Skips);

                // Quit if we have reached the end of the apointment window.
                if (DtPointer.Date > WindowEnd.Date)
                    break;
            } while (DtPointer.Date <= EndDate.Date);
        }

        /// <summary>
        /// Adds Weekly skips to the InstanceDates list, starting from startDate until WindowEnd.
        /// </summary>
        /// <param name="ApptTime">The time of recurring appointment.</param>
        /// <param name="StartDate">The start of the recurring appointment.</param>
        /// <param name="EndDate">The end of the recurring appointment.</param>
        /// <param name="WindowStart">The date to gete the instances from.</param>
        /// <param name="WindowEnd">The date to get the instances to.</param>
        /// <param name="InstanceDates">The StringCollection to be filled with ist dates.</param>
        /// <param name="Skips">The number of days to skip against.</param>
        /// <param name="sDays">Days of the week flags.</param>
        private void GetWeeklyApt(DateTime ApptTime, DateTime StartDate, DateTime EndDate, DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates, int Skips, string sDays)
        {
            DateTime DtPointer = StartDate;

            do
            {
                // At most seven single-day steps are taken per pass. The pass ends early at
                // Sunday, so each pass covers the rest of one Monday-to-Saturday run; a week here
                // begins on Sunday.
                for (int iDayLoop = 0; iDayLoop < 7; iDayLoop++)
                {
                    if (DtPointer.Date <= EndDate.Date && this.IsDayInDaysString(sDays, DtPointer.DayOfWeek) && this.CheckApptTimeInWindow(DtPointer, WindowStart, WindowEnd, ApptTime))
                    {
                        InstanceDates.Add(DtPointer.ToShortDateString());
                    }
                    DtPointer = DtPointer.AddDays(1);
                    // Return rather than break, because the outer do-while must not take another
                    // pass once the window is exhausted.
                    if (DtPointer.Date > WindowEnd.Date)
                        return;

                    // The check comes after the increment, so reaching Sunday means the previous
                    // Saturday was the last day of this week's pass. The next pass starts on that
                    // Sunday.
                    if (DtPointer.DayOfWeek == System.DayOfWeek.Sunday)
                        break;
                }
                // Adjust to next skip unit
                if (Skips > 1)
                    DtPointer = DtPointer.AddDays((Skips - 1) * 7); // (it added 1 already in the loop above)
                // Quit if we have reached the end of the apointment window.
                if (DtPointer.Date > WindowEnd.Date)
                    break;
            } while (DtPointer.Date <= EndDate.Date);
        }

        /// <summary>
        /// Adds Monthly skips to the InstanceDates list, starting from startDate until WindowEnd.
        /// </summary>
        /// <param name="ApptTime">The time of recurring appointment.</param>
        /// <param name="StartDate">The start of the recurring appointment.</param>
        /// <param name="EndDate">The end of the recurring appointment.</param>
        /// <param name="WindowStart">The date to gete the instances from.</param>
        /// <param name="WindowEnd">The date to get the instances to.</param>
        /// <param name="InstanceDates">The StringCollection to be filled with ist dates.</param>
        /// <param name="Skips">The number of days to skip against.</param>
        /// <param name="sDays">Defines whether it is weekly (Tdd), or monthly (Ydddd).</param>
        private void GetMonthlyApt(DateTime ApptTime, DateTime StartDate, DateTime EndDate, DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates, int Skips, string sDays)
        {
            int iDayOfTheMonth = 0;
            DateTime DtPointer = StartDate;
            // sDays[0] throws if the Days column is empty or null-trimmed to "", so a monthly
            // series always needs a non-empty format string.
            if (sDays[0] == 'T')
            {
                // "T5" gives day 5 and "T15" gives day 15. Any characters after the second digit
                // are ignored.
                if (sDays.Length < 3)
                    iDayOfTheMonth = int.Parse(sDays.Substring(1, 1));
                else
                    iDayOfTheMonth = int.Parse(sDays.Substring(1, 2));
                while (true)
                {
                    // If the series start falls after the target day in its first month, the first
                    // instance lands in a later month. A day such as 31 is never matched in
                    // shorter months, so those months produce no instance.
                    if ((DtPointer.Day == iDayOfTheMonth) && DtPointer.Date <= EndDate.Date && this.CheckApptTimeInWindow(DtPointer, WindowStart, WindowEnd, ApptTime))
                    {
                        InstanceDates.Add(DtPointer.ToShortDateString());
                    }
                    DtPointer = DtPointer.AddDays(1);
                    // Quit if we have reached the end of the apointment window.
                    if (DtPointer.Date > WindowEnd.Date)
                        break;

                    // AddDays(1) has just crossed into a new month. Adding Skips - 1 more months
                    // lands on the first of the next month that should be scanned. For example,
                    // with Skips = 3 and a move from January 31 to February 1, the pointer goes to
                    // April 1.
                    if (DtPointer.Day == 1)
                    {
                        // Adjust to next skip unit
                        if (Skips > 1)
                            DtPointer = DtPointer.AddMonths((Skips - 1)); // (it added 1 already in the loop above)
                        // Quit if we have reached the end of the apointment window.
                        if (DtPointer.Date > WindowEnd.Date)
                            break;
                        // Quit if we have passed the end of the appointment.
                        if (DtPointer.Date > EndDate.Date)
                            break;
                    }
                }
            }
            else
            if (sDays[0] == 'Y')
            {
                // The Y format packs the week ordinal in one character and the weekday in two, so
                // "Y3Su" means the third Sunday. The ordinal can therefore only be 1 to 9, and a
                // string shorter than four characters makes Substring throw.
                int WeekNumberInMonth = int.Parse(sDays.Substring(1, 1));  // the 3rd Sunday of this month is a string like "Y3Su"
                int WeekLoop = 0;
                string DayString = sDays.Substring(2, 2);
                // Rewind to the first of the start month so that weekday occurrences before
                // StartDate are counted. Without this, a series starting mid-month would number
                // the weeks from its start date rather than from the first of the month.
                DtPointer = new DateTime(StartDate.Year, StartDate.Month, 1);
                // This loop stops before StartDate's day is reached, so the main loop below counts
                // StartDate itself. If StartDate is the 1st, the loop body never runs and WeekLoop
                // stays 0.
                for (; DtPointer.Day != StartDate.Day; DtPointer = DtPointer.AddDays(1))
                {
                    if (this.IsDayInDaysString(DayString, DtPointer.DayOfWeek))
                    {
                        WeekLoop++;
                    }
                }

                while (true)
                {
                    if (this.IsDayInDaysString(DayString, DtPointer.DayOfWeek))
                    {
                        WeekLoop++;
                        if (WeekLoop == WeekNumberInMonth && DtPointer.Date <= EndDate.Date && this.CheckApptTimeInWindow(DtPointer, WindowStart, WindowEnd, ApptTime))
                        {
                            InstanceDates.Add(DtPointer.ToShortDateString());
                        }
                    }
                    DtPointer = DtPointer.AddDays(1);
                    // Quit if we have reached the end of the apointment window.
                    if (DtPointer.Date > WindowEnd.Date)
                        break;
                    if (DtPointer.Day == 1)
                    {
                        // Adjust to next skip unit
                        if (Skips > 1)
                            DtPointer = DtPointer.AddMonths(Skips - 1); // (it added 1 already in the loop above)
                        // Quit if we have reached the end of the apointment window.
                        if (DtPointer.Date > WindowEnd.Date)
                            break;
                        // The reset happens only after the skip and the window check, so each
                        // published month counts its occurrences from zero. The early break above
                        // leaves WeekLoop stale, but nothing reads it after that.
                        WeekLoop = 0;
                        // Quit if we have passed the end of the appointment.
                        if (DtPointer.Date > EndDate.Date)
                            break;
                    }
                }
            }
            else
                throw new HL7DBException("Invalid Monthly Format String.  Expect Yxdd or Tdd.");
        }

        /// <summary>
        /// Handles the exceptions contained in the OHEXC table.  In Quadero world, when a repeating appt. instance is deleted or altered,
        /// the entry is placed here.  This function will remove any exceptions from the InstanceDate list.
        /// </summary>
        /// <param name="AppointmentID">The expceted appointment to get exception.</param>
        /// <param name="InstanceDates">A StringCollection containing Exception dates to remove.</param>
        private void RemoveRepeatingInstanceExceptions(int AppointmentID, StringCollection InstanceDates)
        {
            AdsDataReader objReader = null;

            StringBuilder sbSQL = new StringBuilder("SELECT [Date] FROM [OHEXC] ");
            sbSQL.Append("where [Recurring Number] = " + AppointmentID);
            String SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();
                while (objReader.Read())
                {
                    DateTime Exception = objReader.GetDateTime(0);
                    // StringCollection.Remove removes only the first equal entry and does nothing
                    // when there is no match. Each expansion method adds a given date at most
                    // once, so one removal is enough.
                    InstanceDates.Remove(Exception.ToShortDateString());
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("RemoveRepeatingInstanceExceptions", e);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }

        }

        /// <summary>
        /// a helper function for GetRepeating Apt Instances, makes sure times windows are correct.
        /// </summary>
        /// <param name="DtPointer">The date to check.</param>
        /// <param name="WindowStart">The start of the window.</param>
        /// <param name="WindowEnd">The end of the window.</param>
        /// <param name="ApptTime">The appointment time.</param>
        /// <returns>bool - true or false.</returns>
        private bool CheckApptTimeInWindow(DateTime DtPointer, DateTime WindowStart, DateTime WindowEnd, DateTime ApptTime)
        {
            bool Allow = true;

            // On the window's first day, an appointment at or before the window start time is
            // excluded because it is treated as already published. On the last day, only
            // appointments after the end time are excluded. This makes the window half-open:
            // (WindowStart, WindowEnd].
            if (DtPointer.Date == WindowStart.Date && ApptTime.TimeOfDay <= WindowStart.TimeOfDay)
                Allow = false;

            if (DtPointer.Date == WindowEnd.Date && ApptTime.TimeOfDay > WindowEnd.TimeOfDay)
                Allow = false;
            // The date-range check runs last and can only clear Allow, so the order of the three
            // checks does not change the result.
            if (!(DtPointer.Date >= WindowStart.Date && DtPointer.Date <= WindowEnd.Date))
                Allow = false;

            return Allow;
        }

        /// <summary>
        /// Is the day that is set in the Quadero module?
        /// </summary>
        /// <param name="Days">Days string.</param>
        /// <param name="Day">The day to check.</param>
        /// <returns>bool - true or false.</returns>
        private bool IsDayInDaysString(String Days, DayOfWeek Day)
        {
            String sDaysString = "";
            switch (Day)
            {
                case DayOfWeek.Sunday:
                    sDaysString = "Su";
                    break;

                case DayOfWeek.Monday:
                    sDaysString = "Mo";
                    break;

                case DayOfWeek.Tuesday:
                    sDaysString = "Tu";
                    break;

                case DayOfWeek.Wednesday:
                    sDaysString = "We";
                    break;

                case DayOfWeek.Thursday:
                    sDaysString = "Th";
                    break;

                case DayOfWeek.Friday:
                    sDaysString = "Fr";
                    break;

                case DayOfWeek.Saturday:
                    sDaysString = "Sa";
                    break;
            }

            // This is a substring match on two-letter day codes with case ignored. "MoWeFr"
            // matches Monday, Wednesday and Friday. The Y format passes only the two-character day
            // part, so it matches exactly one day.
            if (Days.ToUpper().IndexOf(sDaysString.ToUpper()) != -1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Gets a list of HL7Messages that has been built by other EMRs, when an appointment was booked.
        /// </summary>
        /// <param name="trigger">The CTrigger object representing the appointment.</param>
        /// <param name="ConnectionName">The connection to Advantage.</param>
        /// <param name="Messages">The ArrayList to be filed with HL7Messages.</param>
        public void GetS12MessageData(CTrigger trigger, string ConnectionName, ArrayList Messages)
        {
            AdsDataReader objReader = null;
            StringBuilder sbSQL = new StringBuilder();
            string strSQL = string.Empty;

            sbSQL.Append(" select AptRepeatDate, Message from HL7Messages m ");
            sbSQL.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
            sbSQL.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
            sbSQL.Append(" where t.IntID= " + trigger.IntID);
            sbSQL.Append(" and m.Connection='" + (ConnectionName ?? "").Replace("'", "''") + "' ");
            sbSQL.Append(" and t.EventType in (" + (int)eHL7EventType.S12 + ", " + (int)eHL7EventType.S13 + ", " + (int)eHL7EventType.S14 + ", " + (int)eHL7EventType.S15 + ")");
            sbSQL.Append(" order by t.CreateDt DESC");
            strSQL = sbSQL.ToString();

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Inside GetS12MessageData()->strSQL " + strSQL);
            }
            AdsCommand cmdSelect = new AdsCommand(strSQL, this.adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();
                while (objReader.Read())
                {
                    CMessage msg = new CMessage();

                    if (!objReader.IsDBNull(0))
                    {
                        msg.AptRepeatDate = objReader.GetDateTime(0);
                    }
                    // GetString throws on a NULL message. The catch then logs the error and
                    // returns, so messages already added remain in the list.
                    msg.MessageData = objReader.GetString(1);
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Calling GetS12MessageData()->Add msg.MessageData " + msg.MessageData);
                    }
                    Messages.Add(msg);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception Warning: GetS12MessageData encounter an error,  SQL = " + strSQL +
                    " Exception Error: " + e.Message + e.StackTrace, true);
                return;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }
        }

        /// <summary>
        /// Gets the latest update HL7 Message that has been built by other EMRs, for a given AptID and PID chart ID.
        /// Message must have a Scheduling Event to be of interest (i.e. S-12 to S-15).
        /// </summary>
        /// <param name="AptID">The appointment ID.</param>
        /// <param name="ConnectionName">The connection to Advantage.</param>
        /// <returns>CMessage - representing an HL7 message for this appt/pid chart.</returns>
        public CMessage GetRecentChartIDFromMessageData(int AptID, string ConnectionName)
        {
            AdsDataReader objReader = null;
            string sMessage;
            string sMsgPID = "";
            string sMsgPIDAppID = "";

            // With no chart number there is nothing to compare the message PID against, so null is
            // returned and no query runs.
            sMsgPIDAppID = GetApptChartID(AptID);
            if (sMsgPIDAppID.Length == 0)
            {
                return null;
            }

            // Check the HL7=Messages table to see if this appt was created previously by CrossChart PoCT
            CMessage msg = new CMessage();
            msg.MessageData = "";
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append(" select top 1 Message, t.ID from HL7Messages m ");
            sbSQL.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
            sbSQL.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
            sbSQL.Append(" where t.IntID= " + AptID.ToString());
            sbSQL.Append(" and m.Connection='" + (ConnectionName ?? "").Replace("'", "''") + "' ");
            sbSQL.Append(" and t.EventType in (" + (int)eHL7EventType.S12 + ", " + (int)eHL7EventType.S13 + ", " + (int)eHL7EventType.S14 + ", " + (int)eHL7EventType.S15 + ")");
            sbSQL.Append(" order by t.CreateDt DESC");

            string strSQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(strSQL, this.adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                // All matching rows are read, but msg is overwritten on each pass. Because of the
                // DESC order the oldest trigger wins, despite the top 1. The top 1 limits the
                // result to a single row in any case.
                while (objReader.Read())
                {
                    msg.MessageData = objReader.GetString(0);
                    msg.TriggerID = objReader.GetString(1);
                    msg.Connection = ConnectionName;

                    // Only accept the message if the PID key is for the PID field and not some other field.
                    // The reason field contains the ObjectID when originating in CrossChart, so unless we check
                    // it fails.
                    // Also, if the PID chart ID is different than the one in the appt, return no messages to publish, and quit.
                    if (msg.MessageData.Length > 0)
                    {
                        int iIndex = msg.MessageData.IndexOf("PID|1|");
                        if (iIndex >= 0)
                        {
                            // Fifteen characters after "PID|1|" are taken and then cut at the next
                            // '|'. If the message ends within 15 characters, Substring throws. If
                            // no '|' falls within that span, len is -1 and Substring throws.
                            sMsgPID = msg.MessageData.Substring(iIndex + 6, 15);
                            int len = sMsgPID.IndexOf("|", 0);
                            sMsgPID = sMsgPID.Substring(0, len);
                            if (sMsgPID.Trim() == sMsgPIDAppID.Trim())
                            {
                                // A matching PID blanks the message, meaning there is nothing to
                                // republish.
                                msg.MessageData = "";       // PID is the same as PID in Appt
                            }
                            else
                            {
                                // It seems to work to turn these into S-17's.  CrossChart appt cancel leads to new CrossChart creation of same patient.  Not sure why.
                                if (msg.MessageData.Contains("SIU^S12"))
                                    msg.MessageData = msg.MessageData.Replace("SIU^S12", "SIU^S17");
                                else if (msg.MessageData.Contains("SIU^S13"))
                                    msg.MessageData = msg.MessageData.Replace("SIU^S13", "SIU^S17");
                                else if (msg.MessageData.Contains("SIU^S14"))
                                    msg.MessageData = msg.MessageData.Replace("SIU^S14", "SIU^S17");
                                else if (msg.MessageData.Contains("SIU^S15"))
                                    msg.MessageData = msg.MessageData.Replace("SIU^S15", "SIU^S17");
                            }
                        }
                        else
                        {
                            msg.MessageData = "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetRecentChartIDFromMessageData", e);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
            }

            return msg;
        }

        /// <summary>
        /// Gets the PID chart id of an appointment.
        /// </summary>
        /// <param name="ApptID">The id of the appointment.</param>
        /// <returns>string - the chart id.</returns>
        private string GetApptChartID(int ApptID)
        {
            AdsDataReader objReader = null;
            string sChartID = "";

            StringBuilder sbSQL = new StringBuilder("SELECT TOP 1 [Chart Number] FROM [OHAPP] ");
            sbSQL.Append("WHERE [ID] = " + ApptID.ToString());
            string SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                if (objReader.Read())
                {
                    // GetString throws on a NULL chart number, and the catch rethrows it as
                    // HL7DBException.
                    sChartID = objReader.GetString(0);
                }
                else
                {
                    BelriBexLogging.WriteEventLogFile("Warning - GetApptChartID() - Appointment not found.  ApptID: " + ApptID.ToString());
                    sChartID = "";
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteEventLogFile("Exception Warning: GetApptChartID() - Appointment not found.  ApptID: " + ApptID.ToString());
                throw new HL7DBException("GetApptChartID", e);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
            }
            return sChartID;
        }

        /// <summary>
        /// Determines whether at repeating appointment has expired.
        /// </summary>
        /// <param name="ApptID">The appointment to check.</param>
        /// <returns>bool - true or false.</returns>
        public bool HasRptAppointmentExpired(int ApptID)
        {
            AdsDataReader objReader = null;
            DateTime EndDate = DateTime.MaxValue;

            // Get the basic repeating info from the Quadero DB.
            StringBuilder sbSQL = new StringBuilder("SELECT [End Date]");
            sbSQL.Append("FROM [OHRPT] ");
            sbSQL.Append("where [ID] = " + ApptID);
            String SQL = sbSQL.ToString();
            AdsCommand cmdSelect = new AdsCommand(SQL, adsPracticeConnection);
            try
            {
                cmdSelect.Connection.Open();
                objReader = cmdSelect.ExecuteReader();

                // If data found, read it
                if (objReader.Read())
                {
                    if (!objReader.IsDBNull(0))
                    {
                        EndDate = objReader.GetDateTime(0);
                    }
                }
                else
                {
                    return false;
                }

                // A NULL end date keeps MaxValue, so an open-ended series is never reported as
                // expired. An end date of today is not yet expired.
                if (EndDate < DateTime.Today)
                    return true;
            }
            catch (Exception e)
            {
                throw new HL7DBException("HasRptAppointmentExpired", e);
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                cmdSelect.Connection.Close();
                cmdSelect.Dispose();
            }
            return false;
        }
        public void SetUpdateMessageCallBack(Utils.SetUpdateMessageEvent e)
        {
            UpdateMessageEvent = e;
        }

        public void UpdateAppointment(CParsedMessage ParsedMessage)
        {
            string AppointmentID = ParsedMessage.SCHSegment.AppointmentID;
            DateTime AppointmentTime = ParsedMessage.SCHSegment.AppointmentTime;
            string isIn = "";

            // Check if the message is patient in status or otherwise
            if (ParsedMessage.SCHSegment.Status.ToLower(CultureInfo.CurrentCulture).Contains("in"))
                isIn = "1";
            else
                isIn = "0";

            // Strip off the A suffix, if it exists, before calling the function.
            // The A liternally means SIU (Appt Notification) &
            // C/Z means a new entry/instance to a repeating appt.
            AppointmentID = AppointmentID.Trim(new char[] { 'A' });

            Appointment Appointmentds = new Appointment();
            try
            {
                if (!this.GetSingleAppointment(Int32.Parse(AppointmentID), Appointmentds))
                {
                    BelriBexLogging.WriteErrorLogFile("Error Warning: UpdateAppointment() -> GetSingleAppointment not found for apptID = " + AppointmentID, true);
                    return;
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception error: getting appointment id from Quadero Clinical appointment update message. UpdateAppointment() -> Appointment was NOT updated. ApptId: " + AppointmentID + " :" + e.Message + e.StackTrace);
                return;
            }

            String sChartID = "";
            Int32 sID = -1;
            int status = -1;
            string Comment = "";

            // Quadero Clinical DB access
            string adsPracticeConnectionStr = adsPracticeConnection.ConnectionString;
            
            adsPracticeConnection.ConnectionString =
                QuaderoLogin.FindADSSYSConn(adsPracticeConnection.ConnectionString);
            AdsCommand cmdUpdateAppointment = new AdsCommand(Resource.UpdateAppointment, this.adsPracticeConnection);
            try
            {
                if (Appointmentds._Appointment != null && Appointmentds._Appointment.Rows.Count > 0)
                {
                    sChartID = Appointmentds._Appointment.FindByAppointmentID(Int32.Parse(AppointmentID)).Chart_Number;
                    // The Status field set by GetSingleAppointment already holds the mapped text
                    // from the OHAPP comment column, so it is passed as the current status.
                    Comment = Appointmentds._Appointment.FindByAppointmentID(Int32.Parse(AppointmentID)).Status;    // Not a typo, we put MCDmsg status in Comment field from quadero OHAPP table.
                    sID = Appointmentds._Appointment.FindByAppointmentID(Int32.Parse(AppointmentID)).AppointmentID;
                }
                if (sID > 0)
                {
                    status = this.GetAppointmentStatus(ParsedMessage.SCHSegment.Status, Comment);
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Information Only: An appointment was found to update. ID: " + sID + " chartNumber: " + sChartID);
                    }
                    // status = -1 means the incomming pat status is the same as in current appt, so nothing to do
                    if (status > 0)
                    {
                        AdsParameter param21 = new AdsParameter();
                        param21.Direction = System.Data.ParameterDirection.Input;
                        param21.DbType = System.Data.DbType.Int32;
                        param21.ParameterName = "AppointmentID";
                        param21.Size = 0;
                        param21.Value = sID;
                        cmdUpdateAppointment.Parameters.Add(param21);

                        AdsParameter param22 = new AdsParameter();
                        param22.Direction = System.Data.ParameterDirection.Input;
                        param22.DbType = System.Data.DbType.AnsiString;
                        param22.ParameterName = "Status";
                        // The status code is sent as a one-character string, which works because
                        // every code produced is a single digit from 2 to 6.
                        param22.Size = 1;
                        param22.Value = status.ToString();
                        cmdUpdateAppointment.Parameters.Add(param22);

                        AdsParameter param23 = new AdsParameter();
                        param23.Direction = System.Data.ParameterDirection.Input;
                        param23.DbType = System.Data.DbType.DateTime;
                        param23.ParameterName = "UpdateTime";
                        param23.Size = 0;
                        param23.Value = AppointmentTime;
                        cmdUpdateAppointment.Parameters.Add(param23);

                        AdsParameter param24 = new AdsParameter();
                        param24.Direction = System.Data.ParameterDirection.Input;
                        param24.DbType = System.Data.DbType.AnsiString;
                        param24.ParameterName = "IsIn";
                        param24.Size = 1;
                        param24.Value = isIn;
                        cmdUpdateAppointment.Parameters.Add(param24);

                        cmdUpdateAppointment.CommandType = System.Data.CommandType.StoredProcedure;
                        cmdUpdateAppointment.Connection.Open();
                        cmdUpdateAppointment.ExecuteNonQuery();

                        // The update itself runs on the system connection. A fresh connection on
                        // the saved string is set before the trigger is raised, so that later
                        // queries go to the practice database again.
                        this.adsPracticeConnection = new AdsConnection(adsPracticeConnectionStr);
                        CTrigger trigger = new CTrigger();
                        trigger.CharID = sChartID;
                        // Every status change is published as an S14 trigger, so linked systems
                        // receive the update.
                        trigger.EventType = eHL7EventType.S14;
                        trigger.HL7MsgType = eHL7MessageType.SIU;
                        trigger.IntID = Int32.Parse(AppointmentID);
                        trigger.TableType = eTriggerTableType.Appointment;
                        trigger.CreatedBy = eTargetSystem.Quadero;
                        this.Parent.ConnectionType = eTargetSystem.Quadero;
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Information Only: Creating a trigger so other EMRs can get the appointment status update.");
                        }
                        this.Parent.CreateTrigger(trigger);
                    }
                    else
                    {
                        BelriBexLogging.WriteEventLogFile("Warning: Unknown APPOINTMENT STATUS when getting appointment status for message: " + ParsedMessage.Message);
                    }
                }
                else
                {
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Information Only: Failed to find appointment to update for appointment id received: " + AppointmentID);
                    }
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteEventLogFile("Exception Warning: UpdateAppointment() -> Failed to find appointment to update for appointment id received: " + AppointmentID + " :" + e.Message + e.StackTrace);
            }
            finally
            {
                if (cmdUpdateAppointment != null)
                {
                    // Connection here is the system connection the command was built with, not the
                    // connection restored above.
                    cmdUpdateAppointment.Connection.Close();
                    cmdUpdateAppointment.Dispose();
                    cmdUpdateAppointment = null;
                }
                // Whatever the outcome, later queries go to the practice database again.
                this.adsPracticeConnection = new AdsConnection(adsPracticeConnectionStr);
            }
        } // end of UpdateAppointment()
        #endregion
    }
}
