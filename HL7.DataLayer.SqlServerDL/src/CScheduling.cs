/*
 * Reads appointment data from a SQL Server practice database into typed Appointment datasets and
 * id lists, and writes appointment status changes from parsed HL7 messages back to that database.
 * One shared instance, obtained through GetSch, holds the single SqlConnection given to
 * SetConnection, so SetConnection must be called before any query. Each query method opens that
 * connection, reads with a SqlDataReader and closes both in its finally block, so one call has to
 * finish before the next starts on the shared instance. The appointment builders fill one
 * appointment row from the Appointment or Repeat Appointment table, then enrich it with provider,
 * resource and practice contact details and add instance date rows. Two GetAppointmentStatus
 * overloads translate numeric status codes to text codes and back, and the message readers pull
 * stored HL7 messages for an appointment on a named connection.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using BelriBex.Common.HL7;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using System.Text;
using System.Collections.Specialized;

namespace HL7.DataLayer.SqlServerDL
{
    //The scheduling class that handles all of the calls that
    //need to be made to schedule appointments
    public class CScheduling
    {
        //local member variables
        private SqlConnection sqlPracticeConnection;
        /// <summary>
        /// The one shared instance, created on the first GetSch call; every caller therefore shares
        /// its connection, Parent and update callback.
        /// </summary>
        private static CScheduling Instance;
        /// <summary>
        /// Delegate behind UpdateMessageEvent; it is null until a handler is added, and
        /// GetRepeatingAppointmentList is the only method that invokes it.
        /// </summary>
        private BelriBex.Common.Utilities.Utils.SetUpdateMessageEvent updateMessage;
        /// <summary>
        /// Passed on to CPatientDemographics before each provider lookup, and read by
        /// UpdateAppointment's error path to choose the log wording, so it must be set before
        /// either runs.
        /// </summary>
        public CSqlServer Parent { get; set; }//Parent object that called this

        /// <summary>
        /// Private, so GetSch is the only way to obtain an instance.
        /// </summary>
        private CScheduling()
        {
        }

        //get the singleton that represents this class
        public static CScheduling GetSch()
        {
            // The instance is created lazily on the first request and the same object is returned
            // on every later call.
            if (Instance == null)
            {
                Instance = new CScheduling();
            }
            return Instance;
        }

        //set the SQL connection
        public void SetConnection(string Con)
        {
            // Replaces the connection object without opening it; commands built after this call
            // use the new one, and each method opens and closes it itself.
            sqlPracticeConnection = new SqlConnection(Con);
        }

        //**************************************Scheduling******************************
        //get a single appointment for an appointment id
        //opposite -- these functions get an appointment
        //on the other end for cross reference
        //get the a single (tentative appointment) for an appointment
        //that was passed to us
        public bool GetSingleOrigAppointment(int AppointmentID, Appointment Appointmentds)
        {
            // Reads one Appointment row by its Unique ID into a row of type SINGLE and stores
            // Status as the raw numeric code written as text, which UpdateAppointment compares
            // against. Returns false when no row matches, when the resource name comes back empty,
            // or when any step throws; exceptions are logged, not rethrown.
            SqlDataReader rdr = null;

            // These values are carried from the reader into the second phase, which runs after the
            // connection has been closed again.
            var chartNumber = "";
            var resourceId = 0;
            var appDate = DateTime.MinValue;

            // Constraints stay off while the appointment and instance rows are built, and come
            // back on after every row is in or when a step throws.
            Appointmentds.EnforceConstraints = false;

            // The column list is built from the AppointmentColumns enum names, so every reader
            // ordinal used below depends on the order of that enum's members.
            var sb = new StringBuilder("SELECT ");
            sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
            sb.Append("FROM [Appointment] ");
            sb.Append("where [Unique ID] = " + AppointmentID);
            string sql = sb.ToString();

            var sqlSchedulingCommand = new SqlCommand(sql, sqlPracticeConnection);

            try
            {
                // Opens the shared connection; the finally block closes it even when this method
                // returns early.
                sqlSchedulingCommand.Connection.Open();
                rdr = sqlSchedulingCommand.ExecuteReader();

                // Only the first matching row is read; Unique ID is used as a key.
                if (rdr.Read())
                {
                    var appointmentRow = Appointmentds._Appointment.NewAppointmentRow();

                    appointmentRow.AppointmentID = AppointmentID;
                    // Marks the row as a single appointment; GetRepeatingAppointment marks its
                    // rows REPEATING.
                    appointmentRow.Type = "SINGLE";
                    // Ordinal 6 fills Chart_Number, while ordinal 7, read further down, is the
                    // value used for the provider lookup.
                    appointmentRow.Chart_Number = rdr.GetString(6);
                    appointmentRow.Comment = rdr.GetString(9);
                    // Ordinal 4 is stored as the duration, with the unit fixed to minutes on the
                    // next line.
                    appointmentRow.Duration = rdr.GetInt32(4);
                    appointmentRow.Duration_Units = "min";
                    appointmentRow.Reason = rdr.GetString(10);
                    // The end date is the current time, not a value read from the row.
                    appointmentRow.End_Date = System.DateTime.Now;
                    // The raw code is kept as text, so status 3 becomes "3".
                    appointmentRow.Status = rdr.GetInt32(8).ToString();
                    appointmentRow.Filler_Contact_Person = rdr.GetString(11);

                    // Time is built as four digits HHmm from ordinal 3; a time of 9:05 gives "09"
                    // plus "05", which is "0905".
                    var dateAndTime = rdr.GetDateTime(3);
                    var hour = dateAndTime.Hour.ToString("D2");
                    var minute = dateAndTime.Minute.ToString("D2");
                    appointmentRow.Time = hour + minute;
                    
                    // The appointment date, ordinal 2, later becomes the Start_Date of the single
                    // instance row.
                    appDate = rdr.GetDateTime(2);
                    chartNumber = rdr.GetString(7);
                    resourceId = rdr.GetInt32(1);

                    Appointmentds._Appointment.AddAppointmentRow(appointmentRow);
                }
                else
                {
                    // No matching row ends the method with false; the finally block still closes
                    // the reader and the connection.
                    return false;
                }
            }
            catch (Exception e)
            {
                // Constraints are turned back on before the method logs the error and returns
                // false.
                Appointmentds.EnforceConstraints = true;
                BelriBexLogging.WriteEventLogFile("Exception error: GetSingleOrigAppointment() -> for AppointmentID =  " + AppointmentID.ToString() + " :" + e.Message + e.StackTrace);
                return false;
            }
            finally
            {
                // The reader is null when Open or ExecuteReader threw, hence the check before
                // Close.
                if (rdr != null)
                {
                    rdr.Close();
                }
                sqlSchedulingCommand.Connection.Close();
            }

            // The second phase runs on a closed connection because each helper it calls opens and
            // closes the connection on its own.
            try
            {
                // Takes row 0 of the table, so the dataset must be empty on entry for this to be
                // the row just added.
                var appointmentRow = (Appointment.AppointmentRow)Appointmentds._Appointment.Rows[0];

                // An empty provider value blanks all five resource fields instead of querying;
                // GetProviderRow applies the same rule itself.
                if (chartNumber != "")
                {
                    GetProviderRow(chartNumber, appointmentRow);
                }
                else
                {
                    appointmentRow.Resource_Code = "";
                    appointmentRow.Resource_Credentials = "";
                    appointmentRow.Resource_First_Name = "";
                    appointmentRow.Resource_Last_Name = "";
                    appointmentRow.Resource_Middle_Name = "";
                }             

                string rname = "";
                // GetResourceName leaves rname empty when the Resource row is not found.
                GetResourceName(resourceId, ref rname);

                // An empty resource name makes the whole call return false, even though the
                // appointment row has already been added to the dataset.
                if (rname.Length > 0)
                {
                    appointmentRow.Filler_Contact_Location = rname;
                }
                else
                {
                    return false;
                }

                string address = "";
                string phone = "";
                // GetPracticeInfo keeps any exception to itself, so on failure both strings stay
                // empty rather than this call failing.
                GetPracticeInfo(ref phone, ref address);

                appointmentRow.Filler_Contact_Address = address;
                appointmentRow.Filler_Contact_Phone = phone;

                // A single appointment gets exactly one instance row; its date is written with
                // ToShortDateString, so the text follows the current culture.
                Appointment.InstanceTblRow instancerow = Appointmentds.InstanceTbl.NewInstanceTblRow();
                instancerow.AppointmentID = AppointmentID;
                instancerow.Start_Date = appDate.ToShortDateString();
                Appointmentds.InstanceTbl.AddInstanceTblRow(instancerow);
                // Turning constraints back on checks every row that was added and throws
                // ConstraintException on a violation, which the catch below turns into a logged
                // false.
                Appointmentds.EnforceConstraints = true;

            }
            catch (Exception e)
            {
                // The log text names GetProviderRow, but the same catch handles a failure from any
                // step in this block.
                Appointmentds.EnforceConstraints = true;
                BelriBexLogging.WriteEventLogFile("Exception error: GetSingleOrigAppointment()->GetProviderRow() for Provider =  " + chartNumber + " :" + e.Message + e.StackTrace);
                return false;
            }

            return true;
        }

        public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)
        {
            // Same steps as GetSingleOrigAppointment, except that Status is translated to a text
            // code by GetAppointmentStatus(int), and failures are wrapped in HL7DBException and
            // thrown instead of being logged and returned as false.
            SqlDataReader rdr = null;

            var chartNumber = "";
            var resourceId = 0;
            var appDate = DateTime.MinValue;

            Appointmentds.EnforceConstraints = false;

            var sb = new StringBuilder("SELECT ");
            sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
            sb.Append("FROM [Appointment] ");
            sb.Append("where [Unique ID] = " + AppointmentID);
            string sql = sb.ToString();

            var sqlSchedulingCommand = new SqlCommand(sql, sqlPracticeConnection);

            try
            {
                sqlSchedulingCommand.Connection.Open();
                rdr = sqlSchedulingCommand.ExecuteReader();

                if (rdr.Read())
                {
                    var appointmentRow = Appointmentds._Appointment.NewAppointmentRow();

                    appointmentRow.AppointmentID = AppointmentID;
                    appointmentRow.Type = "SINGLE";
                    appointmentRow.Chart_Number = rdr.GetString(6);
                    appointmentRow.Comment = rdr.GetString(9);
                    appointmentRow.Duration = rdr.GetInt32(4);
                    appointmentRow.Duration_Units = "min";
                    appointmentRow.Reason = rdr.GetString(10);
                    appointmentRow.End_Date = System.DateTime.Now;
                    // Maps the numeric code to text; for example 4 becomes "OUT" and 6 becomes
                    // "NS".
                    appointmentRow.Status = GetAppointmentStatus(rdr.GetInt32(8));
                    appointmentRow.Filler_Contact_Person = rdr.GetString(11);

                    var dateTime = rdr.GetDateTime(3);
                    var hour = dateTime.Hour.ToString("D2");
                    var minute = dateTime.Minute.ToString("D2");
                    appointmentRow.Time = hour + minute;
                    
                    appDate = rdr.GetDateTime(2);
                    chartNumber = rdr.GetString(7);
                    resourceId = rdr.GetInt32(1);

                    Appointmentds._Appointment.AddAppointmentRow(appointmentRow);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Appointmentds.EnforceConstraints = true;
                // Constraints are restored before the wrapped exception leaves, so the caller's
                // dataset is not left unchecked.
                throw new HL7DBException("GetSingleAppointment", e);
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
                sqlSchedulingCommand.Connection.Close();
            }

            try
            {
                // Row 0 is assumed to be the row added above, so the dataset must be empty on
                // entry.
                var appointmentRow = (Appointment.AppointmentRow)Appointmentds._Appointment.Rows[0];

                if (chartNumber != "")
                {
                    GetProviderRow(chartNumber, appointmentRow);
                }
                else
                {
                    appointmentRow.Resource_Code = "";
                    appointmentRow.Resource_Credentials = "";
                    appointmentRow.Resource_First_Name = "";
                    appointmentRow.Resource_Last_Name = "";
                    appointmentRow.Resource_Middle_Name = "";
                }               

                string rname = "";
                GetResourceName(resourceId, ref rname);

                if (rname.Length > 0)
                {
                    appointmentRow.Filler_Contact_Location = rname;
                }
                else
                {
                    // A missing resource still returns false rather than throwing, unlike other
                    // failures in this method.
                    return false;
                }

                string address = "";
                string phone = "";
                GetPracticeInfo(ref phone, ref address);

                appointmentRow.Filler_Contact_Address = address;
                appointmentRow.Filler_Contact_Phone = phone;

                Appointment.InstanceTblRow instancerow = Appointmentds.InstanceTbl.NewInstanceTblRow();
                instancerow.AppointmentID = AppointmentID;
                instancerow.Start_Date = appDate.ToShortDateString();
                Appointmentds.InstanceTbl.AddInstanceTblRow(instancerow);
                Appointmentds.EnforceConstraints = true;

            }
            catch (Exception e)
            {
                Appointmentds.EnforceConstraints = true;
                // Any failure while enriching or adding the instance row restores constraints and
                // surfaces as HL7DBException.
                throw new HL7DBException("GetSingleAppointment", e);
            }


            return true;
        }

        /// <summary>
        /// Turns a numeric database status into the text code placed in the outgoing row. Codes 2
        /// and 3 both give "IN", codes 7 and 9 both give "CA", and codes 0, 1, 10 and any unlisted
        /// value give an empty string.
        /// </summary>
        private string GetAppointmentStatus(int status)
        {

            switch (status)
            {
                case 0:
                    return "";
                case 1:
                    return "";
                case 2:
                    return "IN";
                case 3:
                    return "IN";
                case 4:
                    return "OUT";
                case 5:
                    return "LA";
                case 6:
                    return "NS";
                case 7:
                    return "CA";
                case 8:
                    return "RS";
                case 9:
                    return "CA"; //This is a Rescheduled Appt
                case 10:
                    return "";
                default:
                    return "";
            }
        }

        // currentStatus - IN when an appointment has already started, but we are sending an update for a start
        // return -1 so that we don't continue to update 
        private int GetAppointmentStatus(string status, string currentStatus)
        {
            // The reverse mapping: an inbound text code becomes the numeric status to store, and
            // -1 means the status must not be written. currentStatus is the raw numeric text that
            // GetSingleOrigAppointment stores, so "IN" for an appointment already at 3 gives -1.
            switch (status)
            {
                case "IN":
                    // Compared as text because GetSingleOrigAppointment keeps the raw status as a
                    // string.
                    if (currentStatus == "3")
                        return -1;
                    return (int)EnumStatus.IN;
                case "OUT":
                    return (int)EnumStatus.OUT;
                case "DI":
                    return -1;  // discharged - in - can't find a equivalent status, just not updating the appt status - this status isn't used in the interface anymore
                case "LA":
                    return (int)EnumStatus.LA;
                case "LU":
                    return -1; // no equivalent in HL7 to Lunch out - don't want to update status either
                case "NS":
                    return (int)EnumStatus.NS;
                case "CA":
                    return (int)EnumStatus.CA;
                case "RS": //Reschedule
                    return (int)EnumStatus.RS;
                default:
                    // Any unlisted code, including a null status (a null string falls to default),
                    // maps to EnumStatus.SC.
                    return (int)EnumStatus.SC;
            }
        }
        

        //gets a repeating appointment for the specified information
        public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo Info, Appointment Appointmentds)
        {
            // Builds one REPEATING appointment row from Repeat Appointment plus one instance row
            // for each date it occurs in the Info window. Returns false when the repeat row or the
            // resource name is missing; other failures throw HL7DBException.
            SqlDataReader rdr = null;

            var chartNumber = "";
            var resourceId = 0;
            var appStatus = "";

            Appointmentds.EnforceConstraints = false;

            // Info.Start and Info.End bound the instance dates, including their time of day, as
            // GetRepeatingAppointmentInstances applies it.
            var StartDate = Info.Start;
            var EndDate = Info.End;

            var list = new StringCollection();
            // Instance dates are gathered first, through separate queries; false here means
            // GetRptAppointmentRow found no repeat row.
            if (!GetRepeatingAppointmentInstances(AppointmentID, StartDate, EndDate, list))
            {
                return false;
            }

            var sb = new StringBuilder("SELECT ");
            // Reader ordinals below follow the member order of RepeatAppointmentColumns, not
            // AppointmentColumns.
            sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
            sb.Append("FROM [Repeat Appointment] ");
            sb.Append("where [Unique ID] = " + AppointmentID);
            string sql = sb.ToString();

            var sqlSchedulingCommand = new SqlCommand(sql, sqlPracticeConnection);

            try
            {
                sqlSchedulingCommand.Connection.Open();
                rdr = sqlSchedulingCommand.ExecuteReader();

                if (rdr.Read())
                {
                    var appointmentRow = Appointmentds._Appointment.NewAppointmentRow();

                    appointmentRow.AppointmentID = AppointmentID;
                    appointmentRow.Type = "REPEATING";
                    // Nullable text columns go through GetNullableStringSql, while ordinal 12 is
                    // read with GetString directly.
                    appointmentRow.Chart_Number = SQLUtilityFunctions.GetNullableStringSql(rdr, 10);
                    appointmentRow.Comment = SQLUtilityFunctions.GetNullableStringSql(rdr, 9);
                    appointmentRow.Duration = rdr.GetInt32(7);
                    appointmentRow.Duration_Units = "min";
                    appointmentRow.Reason = SQLUtilityFunctions.GetNullableStringSql(rdr, 6);
                    appointmentRow.Filler_Contact_Person = rdr.GetString(12);

                    // An open-ended series gets an end date of 1 Jan 2099 in the row.
                    if (!rdr.IsDBNull(2))
                    {
                        appointmentRow.End_Date = rdr.GetDateTime(2);
                    }
                    else
                    {
                        //null ending date
                        appointmentRow.End_Date = new DateTime(2099, 1, 1);
                    }
                    // The series time of day, ordinal 3, becomes HHmm text, so 14:30 gives "1430".
                    var dt = rdr.GetDateTime(3);
                    var hour = dt.Hour.ToString("D2");
                    var minutes = dt.Minute.ToString("D2");
                    appointmentRow.Time = hour + minutes;
                    chartNumber = SQLUtilityFunctions.GetNullableStringSql(rdr, 11);
                    resourceId = rdr.GetInt32(8);
                    // The text status is held until the row has been enriched and is assigned
                    // further down.
                    appStatus = GetAppointmentStatus(rdr.GetInt32(13));
                    Appointmentds._Appointment.AddAppointmentRow(appointmentRow);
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
                if (rdr != null)
                {
                    rdr.Close();
                }
                sqlSchedulingCommand.Connection.Close();
            }

            try
            {
                var appointmentRow = (Appointment.AppointmentRow)Appointmentds._Appointment.Rows[0];
                // Called even for an empty provider value, because GetProviderRow blanks the
                // resource fields itself in that case.
                GetProviderRow(chartNumber, appointmentRow);

                string rname = "";
                GetResourceName(resourceId, ref rname);

                if (rname.Length > 0)
                {
                    appointmentRow.Filler_Contact_Location = rname;
                }
                else
                {
                    return false;
                }
                string address = "";
                string phone = "";
                GetPracticeInfo(ref phone, ref address);

                appointmentRow.Filler_Contact_Address = address;
                appointmentRow.Filler_Contact_Phone = phone;
                appointmentRow.Status = appStatus;

                // One instance row per date string; an empty list adds none, and the method still
                // returns true.
                foreach (string instance in list)
                {
                    Appointment.InstanceTblRow instancerow = Appointmentds.InstanceTbl.NewInstanceTblRow();
                    instancerow.AppointmentID = AppointmentID;
                    instancerow.Start_Date = instance;
                    Appointmentds.InstanceTbl.AddInstanceTblRow(instancerow);
                }
                Appointmentds.EnforceConstraints = true;
            }
            catch (Exception e)
            {
                Appointmentds.EnforceConstraints = true;
                throw new HL7DBException("GetRepeatingAppointment", e);
            }

            return true;
        }


        //populates the phone and address
        private void GetPracticeInfo(ref string Phone, ref string Address)
        {
            // Reads Phone and Address 1 from the first Practice row into the ref strings. When
            // there is no row the thrown HL7DBException is caught in this same method, as is any
            // other exception, so callers keep the values they passed in and never see an error.
            SqlDataReader sqlReader = null;
            StringBuilder sb = new StringBuilder("SELECT Phone, [Address 1] from Practice");
            string sql = sb.ToString();

            SqlCommand sqlPracticeCommand = new SqlCommand(sql, sqlPracticeConnection);

            try
            {
                sqlPracticeCommand.Connection.Open();
                sqlReader = sqlPracticeCommand.ExecuteReader();

                if (sqlReader.Read())
                {
                    Phone = sqlReader.GetString(0);
                    Address = sqlReader.GetString(1);
                }
                else
                {
                    throw new HL7DBException("Practice Info not found.");
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlPracticeCommand.Connection.Close();
            }
        }

        //get the provider data  -- uses GetProviderInfo(). Sets the correct data into the arow
        private void GetProviderRow(string Provider, Appointment.AppointmentRow arow)
        {
            // An empty provider id blanks all five resource fields and skips the lookup.
            if (Provider == "")
            {
                arow.Resource_Code = "";
                arow.Resource_Credentials = "";
                arow.Resource_First_Name = "";
                arow.Resource_Last_Name = "";
                arow.Resource_Middle_Name = "";
                return;
            }

            // The fields are copied from the ProviderInfo that CPatientDemographics fills in.
            ProviderInfo info = new ProviderInfo();

            GetProviderInfo(Provider, ref info);

            arow.Resource_Code = info.ResourceCode;
            arow.Resource_Credentials = info.ResourceCredentials;
            arow.Resource_First_Name = info.ResourceFirstName;
            arow.Resource_Last_Name = info.ResourceLastName;
            arow.Resource_Middle_Name = info.ResourceMiddleName;
        }

        //gets the name of the selected resource
        private void GetResourceName(int ResourceID, ref string Name)
        {
            // Sets Name from the first Resource row with the given key. When no row matches it
            // logs that the appointment message was canceled and sets Name to empty, which every
            // caller treats as failure; database errors are wrapped in HL7DBException.
            SqlDataReader sqlReader = null;

            StringBuilder sb = new StringBuilder("SELECT Name from Resource ");
            sb.Append("where [Resource Key] = " + ResourceID);
            string sql = sb.ToString();

            SqlCommand sqlPracticeCommand = new SqlCommand(sql, sqlPracticeConnection);

            try
            {
                sqlPracticeCommand.Connection.Open();
                sqlReader = sqlPracticeCommand.ExecuteReader();

                if (sqlReader.Read())
                {
                    Name = sqlReader.GetString(0);
                }
                else
                {
                    BelriBexLogging.WriteEventLogFile("Appointment Message Canceled - GetResourceName() - Resource not found.  ResourceID: " + ResourceID);
                    Name = "";
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetResourceName", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlPracticeCommand.Connection.Close();
            }
        }

        //Send the ProviderInfo struct back that the process functions are expecting
        private void GetProviderInfo(string ProviderID, ref ProviderInfo pi)
        {
            // The demographics singleton gets this object's Parent first, so both share the same
            // Parent before the lookup runs.
            CPatientDemographics.GetPDem().Parent = Parent;
            CPatientDemographics.GetPDem().GetProviderInfo(ProviderID, ref pi, true);
        }

        //gets a list of all the appointments from the specified date to the window's end
        //goes through the Appointment table for it
        public void GetSingleAppointmentList(DateTime StartDate, int WindowWidthDays, ArrayList AppointmentIDs)
        {
            // Replaces the contents of AppointmentIDs with the ids of Appointment rows whose date
            // lies in the window, excluding status 7 and rows with no time.
            SqlDataReader sqlReader = null;
            // The window end is StartDate plus WindowWidthDays; a start at 14:30 with a width of 7
            // ends 7 days later at 14:30.
            DateTime EndDate = StartDate.AddDays(WindowWidthDays);
            string sstr = StartDate.ToShortDateString();
            TimeSpan st = StartDate.TimeOfDay;
            string estr = EndDate.ToShortDateString();
            TimeSpan et = EndDate.TimeOfDay;
            // The lower bound is rebuilt by hand as month/day/year with no leading zeros, so March
            // 9 gives "3/9/" followed by the year, whatever the current culture.
            sstr = StartDate.Month.ToString() + "/" + StartDate.Day.ToString() + "/" + StartDate.Year.ToString();

            // Clearing first means the list holds only this call's results.
            AppointmentIDs.Clear();
            
            //build a SQL statement that will get all of the appts we want
            StringBuilder sb1 = new StringBuilder("SELECT ");
            sb1.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
            sb1.Append(" from Appointment where [Appt Date] >= '" + sstr + "' ");
            sb1.Append(" and [Appt Date] <= @WinEnd");
            // Status 7 is the code that GetAppointmentStatus(int) maps to "CA"; those rows are
            // left out.
            sb1.Append(" and not Status=7");
            string GetCommand1 = sb1.ToString();

            SqlCommand sqlAppointmentsCommand = new SqlCommand(GetCommand1, sqlPracticeConnection);
            // Only the date part of the window end is passed, so 14:30 on the last day becomes
            // midnight of that day.
            sqlAppointmentsCommand.Parameters.AddWithValue("@WinEnd", EndDate.Date);

            try
            {
                sqlAppointmentsCommand.Connection.Open();
                sqlReader = sqlAppointmentsCommand.ExecuteReader();

                // Ordinal 0 is the appointment id, following the order of the AppointmentColumns
                // enum.
                while (sqlReader.Read())
                {
                    //get the appt id
                    int appid = sqlReader.GetInt32(0);
                    //get the appt start date
                    DateTime sdate = sqlReader.GetDateTime(2);

                    // Ordinal 3 holds the appointment time; a row with a null time is never added.
                    if (sqlReader.IsDBNull(3))
                    {
                        //without a time we can't use it anyway - don't add it to the list
                        continue;
                    }

                    //valid appt - add for writing
                    AppointmentIDs.Add(appid);
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetSingleAppointmentList", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlAppointmentsCommand.Connection.Close();
            }

        }

        //get a list of all the single appointments for a repeating appt
        public void GetSingleRepeatAppointmentList(int RepeatID, ArrayList AppointmentIDs)
        {
            // Replaces the contents of AppointmentIDs with every Appointment row carrying this
            // RepeatID that has a time, with no date or status filter.
            SqlDataReader sqlReader = null;

            AppointmentIDs.Clear();
            
            //build a SQL statement that will get all of the appts we want
            StringBuilder sb1 = new StringBuilder("SELECT ");
            sb1.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
            sb1.Append(" from Appointment where [RepeatID] = " + RepeatID.ToString());
            string GetCommand1 = sb1.ToString();

            // When event logging is on, the full SQL text is written to the log before it runs.
            if (ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("Info: GetSingleRepeatAppointmentList: " + GetCommand1);
    
            SqlCommand sqlAppointmentsCommand = new SqlCommand(GetCommand1, sqlPracticeConnection);

            try
            {
                sqlAppointmentsCommand.Connection.Open();
                sqlReader = sqlAppointmentsCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    //get the appt id
                    int appid = sqlReader.GetInt32(0);
                    //get the appt start date
                    DateTime sdate = sqlReader.GetDateTime(2);

                    if (sqlReader.IsDBNull(3))
                    {
                        //without a time we can't use it anyway - don't add it to the list
                        continue;
                    }

                    //valid appt - add for writing
                    AppointmentIDs.Add(appid);
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetSingleRepeatAppointmentList", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlAppointmentsCommand.Connection.Close();
            }

        }


        //returns a list of the Id's of any repeating appointments that have 
        //instances that occur past the last update date by checking the
        //ending date
        public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
        {
            // Appends, without clearing, the ids of Repeat Appointment rows that end on or after
            // luDate, or have no end date, and are not status 7. Each id is reported through the
            // update callback when one is set.
            SqlDataReader sqlReader = null;

            // The cutoff is embedded as a culture-formatted short date string in the SQL text.
            string luDateStr = luDate.ToShortDateString();

            //build a SQL statement that will get all of the appts we want
            StringBuilder sb1 = new StringBuilder("SELECT ");
            sb1.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
            sb1.Append("FROM [Repeat Appointment] ");
            sb1.Append(" where ([Ending Date] >= '" + luDateStr + "'");
            sb1.Append(" or [Ending Date] is null)");
            sb1.Append(" and not Status=7");
            string GetCommand1 = sb1.ToString();

            SqlCommand sqlRepeatAppointmentsCommand = new SqlCommand(GetCommand1, sqlPracticeConnection);

            try
            {
                sqlRepeatAppointmentsCommand.Connection.Open();
                sqlReader = sqlRepeatAppointmentsCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    //get the appt id
                    int appid = sqlReader.GetInt32(0);
                    // The callback is optional; a null delegate is skipped rather than invoked.
                    if (updateMessage != null) //First check for empty events
                        updateMessage.Invoke("Adding Repeat AppointmentID: " + appid);

                    RptAppointmentIDs.Add(appid);
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetRepeatingAppointmentList", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlRepeatAppointmentsCommand.Connection.Close();
            }
        }

        //calculates the dates that a repeating appointment occurs on within the range StartDate - EndDate.
        //The dates come from the fnL_GetAppointments function in SQL server; an instance on the first day
        //before StartDate's time or on the last day at or after EndDate's time is skipped
        public bool GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)
        {
            // The SQL function receives only date strings, so the time-of-day trimming happens in
            // the loop below against the series time read by GetRptAppointmentRow. Dates are
            // appended in ascending order as short date strings, and the collection is not cleared
            // first.
            SqlDataReader sqlReader = null;
            RepeatAppointmentInfo ar = new RepeatAppointmentInfo();

            if (GetRptAppointmentRow(RptApptID, ref ar) == false)
            {
                return false; //the repeating appointment was not found
            }

            // Only the time of day of the series is used, to compare against the window's start
            // and end times.
            TimeSpan t = ar.AppointmentTime.TimeOfDay;

            string sstr = StartDate.ToShortDateString();
            string estr = EndDate.ToShortDateString();

            StringBuilder sb1 = new StringBuilder("SELECT [Appt Date] from fnL_GetAppointments");
            sb1.Append("('" + sstr + "', '" + estr + "')");
            // Restricts the function's rows to this series and sorts them by date, which fixes the
            // order of the instance rows.
            sb1.Append(" where [Unique ID]=" + (RptApptID) + " order by [Appt Date]");
            string selectSql = sb1.ToString();

            SqlCommand sqlSelectCommand = new SqlCommand(selectSql, sqlPracticeConnection);

            try
            {
                sqlSelectCommand.Connection.Open();
                sqlReader = sqlSelectCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    DateTime ad = sqlReader.GetDateTime(0);

                    // With a start of 10:00 and a series time of 09:30, the occurrence on the
                    // start date is dropped because it is already past.
                    if ((ad.Date == StartDate.Date) && t < StartDate.TimeOfDay)
                        continue;

                    // With an end of 09:30 and a series time of 09:30, the occurrence on the end
                    // date is dropped, since the bound excludes its own time.
                    if ((ad.Date == EndDate.Date) && t >= EndDate.TimeOfDay)
                        continue;

                    InstanceDates.Add(ad.ToShortDateString());
                }
                
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetRepeatingAppointmentInstances", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlSelectCommand.Connection.Close();
            }
            return true;
        }

        //gets the repeating appointment row for the id specified
        //and returns false if it wasn't found
        private bool GetRptAppointmentRow(int RptApptID, ref RepeatAppointmentInfo rrow)
        {
            // Fills the ref RepeatAppointmentInfo from the Repeat Appointment row with this id and
            // returns false only when there is no such row; other failures throw HL7DBException.
            SqlDataReader sqlReader = null;

            StringBuilder sb1 = new StringBuilder("SELECT ");
            sb1.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
            sb1.Append("FROM [Repeat Appointment] ");
            sb1.Append("where [Unique ID] = " + RptApptID);
            string selectSql = sb1.ToString();
            
            SqlCommand sqlSelectCommand = new SqlCommand(selectSql, sqlPracticeConnection);

            try
            {
                sqlSelectCommand.Connection.Open();
                sqlReader = sqlSelectCommand.ExecuteReader();

                if (sqlReader.Read())
                {
                    rrow.RepeatBasis = sqlReader.GetInt32(4);
                    rrow.Interval = sqlReader.GetInt32(5);
                    rrow.StartingDate = sqlReader.GetDateTime(1);
                    // A null ending date becomes ten years from now here, while
                    // GetRepeatingAppointment uses 2099 for the same case.
                    if (!sqlReader.IsDBNull(2))
                        rrow.EndingDate = sqlReader.GetDateTime(2);
                    else
                        rrow.EndingDate = System.DateTime.Now.AddYears(10);
                    rrow.AppointmentTime = sqlReader.GetDateTime(3);
                    rrow.Unique_ID = RptApptID;
                    // Ordinal 13 is turned into the text code, in the same way as in
                    // GetRepeatingAppointment.
                    rrow.Status = GetAppointmentStatus(sqlReader.GetInt32(13));
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetRptAppointmentRow", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlSelectCommand.Connection.Close();
            }

            return true;
        }

        //get the S12 message data for AptID
        public void GetS12MessageData(int AptID, string ConnectionName, ArrayList Messages)
        {
            // Appends one CMessage for each stored message for AptID on the named connection whose
            // trigger is new, delete, update or cancel, newest trigger first; Messages is not
            // cleared.
            SqlDataReader sqlDataReader = null;

            //build a SQL statement that will get all of the appts we want
            //eventtype in, 2 = new, 3 = delete 4 = modify, 5 = cancel

            StringBuilder sb1 = new StringBuilder();
            sb1.Append(" select AptRepeatDate, Message from HL7Messages m ");
            sb1.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
            sb1.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
            sb1.Append(" where t.IntID= " + AptID);
            sb1.Append(" and m.Connection=@Connection ");
            sb1.Append(" and t.EventType in (" + (int)EnumEventTrigger.NEWAPT + ", "
                + (int)EnumEventTrigger.DELAPT + ", "
                + (int)EnumEventTrigger.UPDAPT + ", "
                + (int)EnumEventTrigger.CANAPT + ")");
            sb1.Append(" order by t.CreateDt DESC");
            string GetCommand1 = sb1.ToString();

            SqlCommand sqlDataCommand = new SqlCommand(GetCommand1, sqlPracticeConnection);
            // A null connection name is sent as an empty string, so it matches only messages
            // stored with an empty connection.
            sqlDataCommand.Parameters.AddWithValue("@Connection", ConnectionName ?? "");

            try
            {
                sqlDataCommand.Connection.Open();
                sqlDataReader = sqlDataCommand.ExecuteReader();

                while (sqlDataReader.Read())
                {
                    CMessage cm = new CMessage();
                    // A null repeat date leaves AptRepeatDate at its default value.
                    if (!sqlDataReader.IsDBNull(0))
                        cm.AptRepeatDate = sqlDataReader.GetDateTime(0);
                    cm.MessageData = sqlDataReader.GetString(1);
                    Messages.Add(cm);
                }
            }
            catch (Exception e)
            {
                throw new HL7DBException("GetS12MessageData", e);
            }
            finally
            {
                if (sqlDataReader != null) sqlDataReader.Close();
                sqlDataCommand.Connection.Close();
            }
        }

        //get the most recent message for the appointment; when its patient differs from
        //the appointment's current chart the message is turned into an S17
        public CMessage GetRecentChartIDFromMessageData(int AptID, string ConnectionName)
        {
            // Returns null when the appointment has no current chart. Otherwise it returns a
            // CMessage whose MessageData is empty when nothing needs resending, or holds the
            // newest stored message with its trigger changed to S17 when that message names a
            // different patient.
            SqlDataReader sqlDataReader = null;

            string chartid = "";
            string thisChartId = "";

            thisChartId = GetApptChartID(AptID);

            if (thisChartId.Length == 0)
            {
                return null;
            }

            var cm = new CMessage();
            cm.MessageData = "";
            
            //build a SQL statement that will get all of the appts we want
            //eventtype in, 2 = new, 3 = delete 4 = modify, 5 = cancel
            StringBuilder sb1 = new StringBuilder();
            // TOP 1 with the descending order means the loop below runs at most once, on the
            // newest message.
            sb1.Append(" select top 1 Message, t.ID from HL7Messages m ");
            sb1.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
            sb1.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
            sb1.Append(" where t.IntID= " + AptID.ToString());
            sb1.Append(" and m.Connection=@Connection ");
            sb1.Append(" and t.EventType in (" + (int)EnumEventTrigger.NEWAPT + ", "
                + (int)EnumEventTrigger.DELAPT + ", "
                + (int)EnumEventTrigger.UPDAPT + ", "
                + (int)EnumEventTrigger.CANAPT + ")");
            sb1.Append(" order by t.CreateDt DESC");
            string GetCommand1 = sb1.ToString();

            SqlCommand sqlDataCommand = new SqlCommand(GetCommand1, sqlPracticeConnection);
            sqlDataCommand.Parameters.AddWithValue("@Connection", ConnectionName ?? "");

            try
            {
                sqlDataCommand.Connection.Open();
                sqlDataReader = sqlDataCommand.ExecuteReader();

                while (sqlDataReader.Read())
                {
                    cm.MessageData = sqlDataReader.GetString(0);
                    cm.TriggerID = sqlDataReader.GetString(1);
                    cm.Connection = ConnectionName;

                    if (cm.MessageData.Length > 0)
                    {
                        // The chart id is taken from the first PID segment marker, and a marker
                        // found at the very start of the text is treated like no marker.
                        int index = cm.MessageData.IndexOf("PID|1|");

                        if (index > 0)
                        {
                            // Takes 15 characters after the marker and cuts them at the first
                            // pipe, so "PID|1|12345|..." gives "12345". Fewer than 15 characters
                            // left, or no pipe among them, makes Substring throw, and the call
                            // ends in HL7DBException.
                            chartid = cm.MessageData.Substring(index + 6, 15);

                            int len = chartid.IndexOf("|", 0);
                            chartid = chartid.Substring(0, len);

                            // The same chart means the patient has not changed, so MessageData is
                            // cleared to signal that nothing needs to be sent.
                            if (chartid.Trim() == thisChartId.Trim())
                                cm.MessageData = "";
                            else
                            {
                                // Only the first trigger found, checked in the order S12, S13,
                                // S14, S15, is rewritten, and Replace changes every copy of that
                                // text in the message.
                                if (cm.MessageData.Contains("SIU^S12"))
                                    cm.MessageData = cm.MessageData.Replace("SIU^S12", "SIU^S17");
                                else if (cm.MessageData.Contains("SIU^S13"))
                                    cm.MessageData = cm.MessageData.Replace("SIU^S13", "SIU^S17");
                                else if (cm.MessageData.Contains("SIU^S14"))
                                    cm.MessageData = cm.MessageData.Replace("SIU^S14", "SIU^S17");
                                else if (cm.MessageData.Contains("SIU^S15"))
                                    cm.MessageData = cm.MessageData.Replace("SIU^S15", "SIU^S17");
                            }
                        }
                        else
                        {
                            cm.MessageData = "";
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
                if (sqlDataReader != null) sqlDataReader.Close();
                sqlDataCommand.Connection.Close();
            }

            return cm;
        }

        //get the current chart ID associated with an appointment - returns empty string when not found
        private string GetApptChartID(int ApptID)
        {
            // Returns the Chart column of the appointment, or an empty string when no row exists;
            // the caller reads empty as no appointment.
            SqlDataReader sqlDataReader = null;

            string chartid = "";

            StringBuilder sb1 = new StringBuilder("SELECT TOP 1 [Chart] FROM [Appointment] ");
            sb1.Append("WHERE [Unique ID] = " + ApptID.ToString());
            string GetCommand1 = sb1.ToString();

            SqlCommand sqlDataCommand = new SqlCommand(GetCommand1, sqlPracticeConnection);

            try
            {
                sqlDataCommand.Connection.Open();
                sqlDataReader = sqlDataCommand.ExecuteReader();

                if (sqlDataReader.Read())
                {
                    chartid = sqlDataReader.GetString(0);
                }
                else
                {
                    //This is a valid condition for a deleted appt - we still need to send a cancel
                    BelriBexLogging.WriteEventLogFile("Warning - GetApptChartID() - Appointment not found.  ApptID: " + ApptID.ToString());
                    chartid = "";
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteEventLogFile("Exception Warning: GetApptChartID() - Appointment not found.  ApptID: " + ApptID.ToString());
                throw new HL7DBException("GetApptChartID", e);
            }
            finally
            {
                if (sqlDataReader != null) sqlDataReader.Close();
                sqlDataCommand.Connection.Close();
            }

            return chartid;
        }

        //Check to see if the repeating appointment has expired or will expire today
        public bool HasRptAppointmentExpired(int ApptID)
        {
            // Returns true only when the series has an ending date earlier than today; an ending
            // date equal to today, a null ending date (MaxValue stays) or a missing row all give
            // false.
            SqlDataReader sqlReader = null;

            DateTime d = System.DateTime.MaxValue;

            StringBuilder sb1 = new StringBuilder("SELECT [Ending Date]");
            sb1.Append("FROM [Repeat Appointment] ");
            sb1.Append("where [Unique ID] = " + ApptID);
            string selectSql = sb1.ToString();

            SqlCommand sqlSelectCommand = new SqlCommand(selectSql, sqlPracticeConnection);

            try
            {
                sqlSelectCommand.Connection.Open();
                sqlReader = sqlSelectCommand.ExecuteReader();

                if (sqlReader.Read())
                {
                    if (!sqlReader.IsDBNull(0))
                    {
                        d = sqlReader.GetDateTime(0);
                    }
                }
                else
                {
                    //This is not an error - messages only are created for messages that can be sent.  Those that can't are not available
                    return false;
                }

                // Compared with Today, which has no time of day, so any ending time on an earlier
                // date counts as expired.
                if (d < System.DateTime.Today)
                    return true;

            }
            catch (Exception e)
            {
                throw new HL7DBException("HasRptAppointmentExpired", e);
            }
            finally
            {
                if (sqlReader != null) sqlReader.Close();
                sqlSelectCommand.Connection.Close();
            }
            return false;
        }

        /// <summary>
        /// Add and remove are synchronized on the instance and change the same delegate that
        /// SetUpdateMessageCallBack overwrites.
        /// </summary>
        public event BelriBex.Common.Utilities.Utils.SetUpdateMessageEvent UpdateMessageEvent//Event signature
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { updateMessage += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { updateMessage -= value; }
        }
        /// <summary>
        /// Sets the delegate behind UpdateMessageEvent, replacing the one set before.
        /// </summary>
        public void SetUpdateMessageCallBack(BelriBex.Common.Utilities.Utils.SetUpdateMessageEvent e)
        {
            // Plain assignment, so any handlers added through UpdateMessageEvent are dropped.
            updateMessage = e;//Save the event
        }
        public void UpdateAppointment(CParsedMessage ParsedMessage)
        {
            // Applies an inbound SCH status to the matching appointment: it loads the row,
            // translates the status against the stored one and runs the update stored procedure
            // only when the result is not -1.
            var appointmentId = ParsedMessage.SCHSegment.AppointmentID;

            var appointmentData = new Appointment();
            
            try
            {
                // Trim removes 'A' characters from both ends, so "A123" becomes "123"; anything
                // still not numeric makes int.Parse throw, which is logged and rethrown.
                appointmentId = appointmentId.Trim('A');
                // The bool result is not checked here; when no row was added, the lookups below
                // find none and the call ends in HL7DBException.
                if (appointmentId.Length > 0)
                    GetSingleOrigAppointment(int.Parse(appointmentId), appointmentData);
                else
                {
                    BelriBexLogging.WriteEventLogFile("Warning: Appointment id from WelnenixMD is not provided. ApptId: " +
                        appointmentId);
                    return;
                }
            }
            catch (Exception e)
            {
                // Parent.ConnectionType only chooses the log wording; the bare throw passes the
                // original exception on unchanged.
                if (Parent.ConnectionType == eTargetSystem.WelnenixMD)
                {
                    BelriBexLogging.WriteEventLogFile("Warning: getting appointment id from WelnenixMD appointment update message. ApptId: " + appointmentId + 
                        e.Message + e.StackTrace);
                }
                else
                {
                    BelriBexLogging.WriteEventLogFile("Warning: getting appointment record for ApptId: " + appointmentId + 
                        e.Message + e.StackTrace);
                }

                throw;
            }
            var currentStatus = "";
            int aptId = -1;
            int status = -1;
            var chartId = "";

            try
            {
                // GetSingleOrigAppointment keeps the raw numeric status, which is the form the "3"
                // check in GetAppointmentStatus(string, string) expects.
                chartId = appointmentData._Appointment.FindByAppointmentID(int.Parse(appointmentId)).Chart_Number;
                currentStatus = appointmentData._Appointment.FindByAppointmentID(int.Parse(appointmentId)).Status;
                aptId = appointmentData._Appointment.FindByAppointmentID(int.Parse(appointmentId)).AppointmentID;

                // The stored procedure runs only for a positive appointment id; otherwise the miss
                // is logged when event logging is on.
                if (aptId > 0)
                {
                    // Uses the inbound status with the current raw one; for example "IN" for an
                    // appointment already at 3 gives -1, and no update runs.
                    status = GetAppointmentStatus(ParsedMessage.SCHSegment.Status, currentStatus);

                    if (ApplicationSettings.appSettings().LogEvents)
                        BelriBexLogging.WriteEventLogFile("An appointment was found to update. ID: " + aptId + " chartNumber: " + chartId);

                    if (status >= 0)
                    {
                        // The command text comes from Resource.UpdateAppointment and runs as a
                        // stored procedure, since CommandType is set before ExecuteNonQuery.
                        SqlCommand sqlCommand = new SqlCommand(Resource.UpdateAppointment, sqlPracticeConnection);

                        SqlParameter sqlParameter1 = new SqlParameter();
                        sqlParameter1.Direction = System.Data.ParameterDirection.Input;
                        sqlParameter1.DbType = System.Data.DbType.Int32;
                        sqlParameter1.ParameterName = "AppointmentID";
                        sqlParameter1.Size = 0;
                        sqlParameter1.Value = aptId;
                        sqlCommand.Parameters.Add(sqlParameter1);

                        SqlParameter sqlParameter2 = new SqlParameter();
                        sqlParameter2.Direction = System.Data.ParameterDirection.Input;
                        sqlParameter2.DbType = System.Data.DbType.String;
                        sqlParameter2.ParameterName = "Status";
                        sqlParameter2.Size = 1;
                        // The numeric status is sent as its decimal text.
                        sqlParameter2.Value = status.ToString();
                        sqlCommand.Parameters.Add(sqlParameter2);

                        //Add connectionId so that the Prac Lib will ignore
                        SqlParameter sqlParameter3 = new SqlParameter();
                        sqlParameter3.Direction = System.Data.ParameterDirection.Input;
                        sqlParameter3.DbType = System.Data.DbType.Int32;
                        sqlParameter3.ParameterName = "ConnectionID";
                        sqlParameter3.Size = 0;
                        //We don't want to reprocess this appointment (if modified)
                        sqlParameter3.Value = (int)eTargetSystem.WelnenixMD;
                        sqlCommand.Parameters.Add(sqlParameter3);

                        sqlCommand.Connection.Open();
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.ExecuteNonQuery();
                    }

                }
                else if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Failed to find appointment to update for appointment id received: " + appointmentId);
            }
            catch (Exception e)
            {
                throw new HL7DBException("Error getting appointment to update", e);
            }
            finally
            {
                // Closes the shared connection whether or not the update ran; closing a connection
                // that is already closed does not throw.
                sqlPracticeConnection.Close();
            }
        }
    }
}
