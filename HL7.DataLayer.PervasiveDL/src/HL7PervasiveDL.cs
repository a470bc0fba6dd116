/*
 * Reads HL7 transfer statistics and practice scheduling data over ODBC, and keeps connection
 * settings in an XML file next to the executable. CReports and CScheduling each keep one
 * OdbcConnection that SetConnection must configure before any query runs. CReports opens and
 * closes its connection around each count query. CScheduling opens its connection once in
 * SetConnection and runs every later query on it. GetSingleAppointment fills an Appointment
 * dataset from SCHSESS, then chains GetProviderAndDuration, GetProviderInfo, GetProviderInfo2 and
 * GetReason to add resource, provider and visit details. CSharedData rereads the whole XML file
 * before most operations and rewrites it after each change.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.Odbc;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using HL7.Common;
using HL7.Common.DataSets;

namespace HL7.DataLayer.PervasiveDL
{
//===============================================================================================
//
//  HL7PervasiveDL
//  Uses ADO.NET classes supported by ODBC
//
//===============================================================================================
	
	public class ProviderInfo
	{
		/// <summary>
		/// Plain holder for a provider's code, credentials and name parts, with no behavior of its
		/// own.
		/// </summary>
		public string	ResourceCode;
		public string	ResourceCredentials;
		public string	ResourceFirstName;
		public string	ResourceLastName;
		public string	ResourceMiddleInitial;
	}

	public class cAddress
	{
		/// <summary>
		/// Address fields start as empty strings, so derived classes never expose null address
		/// parts unless a caller assigns one.
		/// </summary>
		public string Address_1 = "";
		public string Address_2 = "";
		public string City = "";
		public string State = "";
		public string Zip_Code = "";
	}

	public class PlanInfo : cAddress
	{
		/// <summary>
		/// Adds the plan's name, contact and phone to the inherited address fields.
		/// </summary>
		public string Name = "";
		public string Contact = "";
		public string Phone = "";
	}

	public class InsuranceInfo : cAddress
	{
		public string PlanCode = "";
		public string GroupPolNumber = "";
		/// <summary>
		/// DateTime.MinValue serves as the default for dates that have not been filled in, since
		/// DateTime cannot be null.
		/// </summary>
		public DateTime CardEffectDate = DateTime.MinValue;
		public DateTime CardTermDate = DateTime.MinValue;
		public string GroupName = "";
		public string InsuredID = "";
		public string InsuredLastName = "";
		public string InsuredFirstName = "";
		public string InsuredMiddleInit = "";
		public DateTime BirthDate = DateTime.MinValue;
		public string PolicyNumber = "";
		public string Sex = "";
	}

	public class cConceptEvent
	{
		/// <summary>
		/// Event record fields, with both numeric types defaulting to 1 and the strings defaulting
		/// to empty.
		/// </summary>
		public string streventcode = "";
		public int eventtype = 1;
		public int recordtype = 1;
		public string foreignkey = "";
	}

	public class CReports
	{
		/// <summary>
		/// Shared by every report query; it stays null until SetConnection runs, and each query
		/// opens and closes it itself.
		/// </summary>
		private OdbcConnection OdbcSharedConnection = null;
		static private CReports Instance = null;

		private CReports() {}

		/// <summary>
		/// Returns the single instance, creating it on the first call; every caller then shares the
		/// same connection.
		/// </summary>
		static public CReports GetReports()
		{
			if (Instance == null)
			{
				Instance = new CReports();
			}
			return Instance;
		}

		public void SetConnection(string Con)
		{
			// Replaces the connection object each time, so the next query uses the new connection
			// string.
			OdbcSharedConnection = new OdbcConnection(Con);
		}

		/// <summary>
		/// Counts outbound messages (Direction 0) whose trigger was created in the window; Status 1
		/// is counted as success and any higher status as failure.
		/// </summary>
		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
		{
			int retValue = 0;
		
			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder();
			Sd = Sd.AddDays(-1);		//  Subtract one day from the beginning date to get all appointments on the first date.
			string sSd = Utils.PvDTString(Sd);
			string sEd = Utils.PvDTString(Ed);
			sbSelect.Append("select count(*) from HL7Messages m");
			sbSelect.Append(" inner join HL7Trigger t");
			sbSelect.Append(" on m.TriggerID=t.ID");
			sbSelect.Append(" where m.Direction=0");
			// An empty ConName means all connections. A null ConName still passes this test, adds
			// the placeholder, and is then bound as an empty string.
			if (ConName != "")
			{
				// ODBC binds '?' placeholders by position, not by name. The parameter must
				// therefore be added exactly when this clause is appended.
				sbSelect.Append(" and m.Connection=?");
			}
			// BETWEEN includes both ends, so together with the shifted start date, triggers from
			// the day before Sd also fall in range.
			sbSelect.Append(" and t.CreateDt between '" + sSd + "' and '" + sEd + "'");
			if (SuccessfulFlag)
			{
				sbSelect.Append(" and m.Status=1");
			}
			else
			{
				sbSelect.Append(" and m.Status>1");
			}
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcSharedConnection);
			if (ConName != "")
			{
				cmd.Parameters.AddWithValue("@Connection", ConName ?? "");
			}
			try
			{
				// Opened here and closed in finally, so the shared connection is never left open
				// between report calls.
				cmd.Connection.Open();
				retValue = (int)cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				// Any database or cast error surfaces to the caller wrapped with the method name.
				throw new HL7DBException("GetMessageTransferCount", e);
			}
			finally
			{
				cmd.Connection.Close();
			}
			return retValue;
		}

		/// <summary>
		/// Counts conversions for one event type or direction in the window. Successful outbound
		/// counts join messages to triggers; failed outbound counts look at triggers alone; inbound
		/// counts look at messages alone, by transfer date.
		/// </summary>
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
		{
			int retValue = 0;
			OdbcDataReader Reader = null;
			// Records whether the connection placeholder was emitted, so the parameter is bound
			// only when the SQL expects it.
			bool useConName = false;
		
			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder();
			Sd = Sd.AddDays(-1);		//  Subtract one day from the beginning date to get all appointments on the first date.
			string sSd = Utils.PvDTString(Sd);
			string sEd = Utils.PvDTString(Ed);
			if (Direction == 0)
			{
				//  To-HL7 message
				if (SuccessfulFlag)
				{
					sbSelect.Append("select count(*) from HL7Messages m");
					sbSelect.Append(" inner join HL7Trigger t");
					sbSelect.Append(" on m.TriggerID=t.ID");
					sbSelect.Append(" where m.Direction=" + Direction.ToString());
					if (ConName != "")
					{
						sbSelect.Append(" and m.Connection=?");
						useConName = true;
					}
					// A trigger counts as converted when its status is 1, or when its status is 0
					// and its TableType is 2.
					sbSelect.Append(" and ((t.Status=1) or (t.Status=0 and t.TableType=2))");
					sbSelect.Append(" and t.EventType=" + ((int)(eType)).ToString());
					sbSelect.Append(" and t.CreateDt between '" + sSd + "' and '" + sEd + "'");
				}
				else
				{
					// The failed outbound count reads HL7Trigger only, so ConName has no effect on
					// this branch and no parameter is bound.
					sbSelect.Append("select count(*) from HL7Trigger t");
					sbSelect.Append(" where t.Status>1");
					sbSelect.Append(" and t.EventType=" + ((int)(eType)).ToString());
					sbSelect.Append(" and t.CreateDt between '" + sSd + "' and '" + sEd + "'");
				}
			}
			else
			{
				//  From HL7 message
				sbSelect.Append("select count(*) from HL7Messages m");
				sbSelect.Append(" where m.Direction=" + Direction.ToString());
				if (ConName != "")
				{
					sbSelect.Append(" and m.Connection=?");
					useConName = true;
				}
				if (SuccessfulFlag)
				{
					sbSelect.Append(" and m.Status=1");
				}
				else
				{
					sbSelect.Append(" and m.Status>1");
				}
				// Inbound messages are filtered on xferDt rather than the trigger's CreateDt.
				sbSelect.Append(" and m.xferDt between '" + sSd + "' and '" + sEd + "'");
			}
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcSharedConnection);
			if (useConName)
			{
				cmd.Parameters.AddWithValue("@Connection", ConName ?? "");
			}
			try
			{
				cmd.Connection.Open();
				retValue = (int)cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetMessageConversionCount", e);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
				cmd.Connection.Close();
			}
			return retValue;
		}
	}


	public class CScheduling
	{
		//  Member Variables
		private OdbcConnection OdbcPracticeConnection = null;
		/// <summary>
		/// Single shared instance. Its connection stays open after SetConnection, and every
		/// scheduling query runs on it without opening it again.
		/// </summary>
		static private CScheduling Instance = null;
		/// <summary>
		/// Only spaces are trimmed from the ends of text read from the practice tables.
		/// </summary>
		char[] TrimChars = {' '};

		private CScheduling()
		{
			OdbcPracticeConnection = new OdbcConnection();
		}

		static public CScheduling GetSch()
		{
			if (Instance == null)
			{
				Instance = new CScheduling();
			}
			return Instance;
		}

		public void SetConnection(string Con)
		{
			// Closing first lets the connection string be changed; ConnectionString cannot be set
			// while the connection is open.
			if (OdbcPracticeConnection.State == ConnectionState.Open)
			{
				OdbcPracticeConnection.Close();
			}
			OdbcPracticeConnection.ConnectionString = Con;
			OdbcPracticeConnection.Open();
		}

		/// <summary>
		/// Returns true only when both the SCHSESS session row and its APPOINT row are found.
		/// Provider and reason lookups that fail leave those fields empty and still return true;
		/// database errors on the session query are rethrown as HL7DBException.
		/// </summary>
		public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)
		{
			OdbcDataReader Reader = null;
			string sVisitCode = "";

			//  Build the target appointment id string starting with as many zeroes as needed
			//  to get to nine characters and appending the appointment id to the end.
			string sAptTarget;
			// For example, AppointmentID 42 becomes "000000042", which is matched as text against
			// strSessionCode.
			sAptTarget = AppointmentID.ToString().PadLeft(9,'0');

			// Constraints stay off while the rows are built and are switched back on only after
			// both rows are added; the not-found path returns with them still off.
			Appointmentds.EnforceConstraints = false;
			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder("SELECT ");
			//  For sql server the view is defined... we need the csv list of columns for Pervasive
			sbSelect.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(SessionColumns))));
			sbSelect.Append("FROM SCHSESS ");
			sbSelect.Append("where strSessionCode = '" + sAptTarget + "'");
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			try
			{
				Reader = cmd.ExecuteReader();
				if (Reader.Read())
				{
					Appointment.AppointmentTblRow arow = Appointmentds.AppointmentTbl.NewAppointmentTblRow();
					//  Set the id
					arow.AppointmentID = AppointmentID;
					//  Set the Chart number/Patient number to PatAccount
					arow.Chart_Number = Reader.GetString((int)SessionColumns.PatientAccount);
					//  There are more columns in this view that SCHSESS... we need to get the visit information and the provider
					//  info from other views.
					arow.Type = "SINGLE";
					// Defaults for every column that later lookups may or may not fill, so the row
					// can be added even when those lookups find nothing.
					arow.Duration_Units = "min";
					arow.Comment = "";
					arow.End_Date = System.DateTime.Now;
					arow.Filler_Contact_Location = "";
					arow.Reason = "";
					arow.Resource_Code = "";
					arow.Resource_Credentials = "";
					arow.Resource_First_Name = "";
					arow.Resource_Last_Name = "";
					arow.Resource_Middle_Initial = "";
					arow.Duration = 0;
					sVisitCode = Reader.GetString((int)SessionColumns.strVisitCode);
					TimeSpan ts = (TimeSpan)Reader.GetTime((int)SessionColumns.tmTime);
					// Hours and minutes are each padded to two digits, so 9:05 becomes "0905".
					string hour = ((int)ts.Hours).ToString("D2");
					string minute = ((int)ts.Minutes).ToString("D2");
					arow.Time = hour + minute;

					//  Appointment Instance table-  There should be only rows in this table
					DateTime Apt = Reader.GetDateTime((int)SessionColumns.dtDate);
					// The instance row is added after the appointment row, using the same
					// AppointmentID.
					Appointmentds.AppointmentTbl.AddAppointmentTblRow(arow);
					//  Create Instance rows
					Appointment.InstanceTblRow InstanceRow = Appointmentds.InstanceTbl.NewInstanceTblRow();
					InstanceRow.AppointmentID = AppointmentID;
					// Start_Date is stored as text in the current culture's short date format.
					InstanceRow.Start_Date = Apt.ToShortDateString();
					Appointmentds.InstanceTbl.AddInstanceTblRow(InstanceRow);

					Appointmentds.EnforceConstraints = true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetSingleAppointment", e);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
			//  Get additional provider info using appointment/resource code
			if (GetProviderAndDuration((Appointment.AppointmentTblRow)Appointmentds.AppointmentTbl.Rows[0]) == false)
			{
				return false;
			}
			GetReason((Appointment.AppointmentTblRow)Appointmentds.AppointmentTbl.Rows[0], sVisitCode);
			return true;
		}

		/// <summary>
		/// Fills Resource_Code and Duration from APPOINT. It returns false when no row matches or
		/// the query fails, logging the failure instead of throwing. On success it goes on to the
		/// resource lookup.
		/// </summary>
		private bool GetProviderAndDuration(Appointment.AppointmentTblRow arow)
		{
			OdbcDataReader Reader = null;
			string sAptTarget = "";

			//  Build the target appointment id string starting with as many zeroes as needed
			//  to get to nine characters and appending the appointment id to the end.
			sAptTarget = arow.AppointmentID.ToString().PadLeft(9,'0');

			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder("SELECT ");
			//  For sql server the view is defined... we need the csv list of columns for Pervasive
			sbSelect.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(AppointmentColumns))));
			sbSelect.Append("FROM APPOINT ");
			sbSelect.Append("where strSessionCode = '" + sAptTarget + "'");
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			try
			{
				Reader = cmd.ExecuteReader();
				if (Reader.Read())
				{
					//  APT Resource
					arow.Resource_Code = Reader.GetString((int)AppointmentColumns.strResourceCode);
					// nMinutes becomes Duration, matching the "min" Duration_Units set earlier.
					arow.Duration = Reader.GetInt32((int)AppointmentColumns.nMinutes);
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				HL7Logging.WriteErrorLogFile("GetProviderAndDuration().  Appointment: " + sAptTarget + ", Error: " + e.Message);
				return false;
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
			GetProviderInfo(arow);
			return true;
		}

		/// <summary>
		/// Looks up the appointment's resource in LBRSRC. Type 1 resources go on to the provider
		/// table by ProviderCode; type 2 resources put their trimmed name in Resource_First_Name.
		/// Any other type, a missing row or an error leaves the name fields as they were.
		/// </summary>
		private void GetProviderInfo(Appointment.AppointmentTblRow arow)
		{
			OdbcDataReader Reader = null;
			string sAptTarget = "";
			string ProviderCode = "";
			// Set only for type 1 resources, so the provider query runs after this reader is
			// closed.
			bool DoIt = false;

			//  Build the target appointment id string starting with as many zeroes as needed
			//  to get to nine characters and appending the appointment id to the end.
			sAptTarget = arow.AppointmentID.ToString().PadLeft(9,'0');

			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder("SELECT ");
			//  For sql server the view is defined... we need the csv list of columns for Pervasive
			sbSelect.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(ResourceColumns))));
			sbSelect.Append("FROM LBRSRC ");
			sbSelect.Append("where strResourceCode = ?");
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			cmd.Parameters.AddWithValue("@ResourceCode", arow.Resource_Code ?? "");
			try
			{
				Reader = cmd.ExecuteReader();
				if (Reader.Read())
				{
					//  Resource type:   1=physician or something 2=another type of resource
					int ResourceType = Reader.GetInt32((int)ResourceColumns.nResource);
					//  1 is a physician, 2 is a resource, let em all pass
					if (ResourceType == 1)
					{
						DoIt = true;
						ProviderCode = Reader.GetString((int)ResourceColumns.ProviderCode);
					}
					else if (ResourceType == 2)
					{
						arow.Resource_Credentials = "";
						arow.Resource_First_Name = Reader.GetString((int)ResourceColumns.strResourceName).TrimEnd(TrimChars);
						arow.Resource_Last_Name = "";
						arow.Resource_Middle_Initial = "";
					}
					else
					{
						//  Should never happen
						HL7Logging.WriteErrorLogFile("An invalid resource was encountered for an appointment.  ApptID: " + sAptTarget);
						return;
					}
				}
			}
			catch (Exception e)
			{
				// Errors are swallowed here; the appointment keeps its empty provider fields.
				string s = e.Message;
				return;
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
			if (DoIt)
			{
				GetProviderInfo2(arow, ProviderCode);
			}
		}

		/// <summary>
		/// Copies the provider's suffix and name parts, trimmed of trailing spaces, into the
		/// appointment's resource fields. A missing row or an error leaves them unchanged.
		/// </summary>
		private void GetProviderInfo2(Appointment.AppointmentTblRow arow, string ProviderCode)
		{
			OdbcDataReader Reader = null;

			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder("SELECT ");
			//  For sql server the view is defined... we need the csv list of columns for Pervasive
			sbSelect.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(ProviderColumns))));
			sbSelect.Append("FROM LBPROVDR ");
			sbSelect.Append("where ProviderCode = ?");
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			cmd.Parameters.AddWithValue("@ProviderCode", ProviderCode ?? "");
			try
			{
				Reader = cmd.ExecuteReader();
				if (Reader.Read())
				{
					arow.Resource_Credentials = Reader.GetString((int)ProviderColumns.NameSuffix).TrimEnd(TrimChars);
					arow.Resource_First_Name = Reader.GetString((int)ProviderColumns.FirstName).TrimEnd(TrimChars);
					arow.Resource_Last_Name = Reader.GetString((int)ProviderColumns.LastName).TrimEnd(TrimChars);
					arow.Resource_Middle_Initial = Reader.GetString((int)ProviderColumns.MiddleInit).TrimEnd(TrimChars);
				}
			}
			catch (Exception e)
			{
				string s = e.Message;
				return;
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
		}

		/// <summary>
		/// Sets Reason to the trimmed Description50 of the visit code read from SCHSESS. A missing
		/// visit or an error leaves Reason as the empty string set earlier.
		/// </summary>
		private void GetReason(Appointment.AppointmentTblRow arow, string strVisitCode)
		{
			OdbcDataReader Reader = null;

			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder("SELECT ");
			//  For sql server the view is defined... we need the csv list of columns for Pervasive
			sbSelect.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(VisitColumns))));
			sbSelect.Append("FROM LBVISIT ");
			sbSelect.Append("where strVisitCode = ?");
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			cmd.Parameters.AddWithValue("@VisitCode", strVisitCode ?? "");
			try
			{
				Reader = cmd.ExecuteReader();
				if (Reader.Read())
				{
					//  Reason is the description of the visit code
					arow.Reason = Reader.GetString((int)VisitColumns.Description50).TrimEnd(TrimChars);
				}
			}
			catch (Exception e)
			{
				string s = e.Message;
				return;
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
		}

		/// <summary>
		/// Fills AppointmentIDs with the numeric IDs of sessions whose date and time fall after
		/// StartDate and no later than StartDate plus WindowWidthDays, among sessions with status
		/// below 3. The list is cleared first, so it holds only this call's results.
		/// </summary>
		public void GetSingleAppointmentList(DateTime StartDate, int WindowWidthDays, ArrayList AppointmentIDs)
		{
			OdbcDataReader Reader = null;

			//  Work out endDate-  startDate + Window
			DateTime endDate = StartDate.AddDays(WindowWidthDays);
			string strStartDate = Utils.PvDTString(StartDate);
			TimeSpan startTime = StartDate.TimeOfDay;
			string strEndDate = Utils.PvDTString(endDate);
			TimeSpan endTime = endDate.TimeOfDay;

			AppointmentIDs.Clear();
			//  Build the sql select string
			StringBuilder sbSelect = new StringBuilder("SELECT ");
			sbSelect.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(SessionColumns))));
			// The SQL filters by dtDate only; the time-of-day limits on the first and last days
			// are applied in the loop below.
			sbSelect.Append(" from SCHSESS where dtDate between '" + strStartDate + "' and '" + strEndDate + "'");
			sbSelect.Append(" and nSessionstatus<3");

			string sCommand = sbSelect.ToString();
			
			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			try
			{
				Reader = cmd.ExecuteReader();
				while (Reader.Read())
				{
					//  Appointment ids are character what with having to pad zeroes on the end so
					//  that the appt id will be 9 chars.  There may also be alpha characters in
					//  the appointment id to support non-numeric ids.  We are only interested in
					//  those that convert to integers.  The ones we are interested in should be
					//  zero padded.
					string ApptID = Reader.GetString((int)SessionColumns.strSessionCode);
					int i = 0;
					try
					{
						// Codes that do not parse as integers are skipped; "000000042" is added as
						// 42.
						i = int.Parse(ApptID);
					}
					catch(Exception e)
					{
						string abc = e.Message;
						continue;
					}
					DateTime Apt = Reader.GetDateTime((int)SessionColumns.dtDate);
					TimeSpan timePart = Reader.GetTime((int)SessionColumns.tmTime);
					//  Determine if it is inside the window
					if (Apt.Date == StartDate.Date && timePart <= startTime)
					{
						continue;
					}
					// On the last day, only sessions after the end time are excluded, so the
					// window includes its end.
					if (Apt.Date == endDate.Date && timePart > endTime)
					{
						continue;
					}
					AppointmentIDs.Add(i);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetSingleAppointmentList", e);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
		}

		/// <summary>
		/// Appends one CMessage per stored message for the appointment's trigger with EventType 2
		/// on the given connection. AptRepeatDate keeps its default when the column is null. The
		/// query runs on the practice connection.
		/// </summary>
		public void GetS12MessageData(int AptID, string ConnectionName, ArrayList Messages)
		{
			OdbcDataReader Reader = null;
			//  Configured FMT - Build the sql select string
			StringBuilder sbSelect = new StringBuilder();
			sbSelect.Append(" select AptRepeatDate, Message from HL7Messages m ");
			sbSelect.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
			sbSelect.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
			sbSelect.Append(" where t.IntID= " + AptID.ToString());
			sbSelect.Append(" and m.Connection=? ");
			sbSelect.Append(" and t.EventType=2");
			string sCommand = sbSelect.ToString();

			OdbcCommand cmd = new OdbcCommand(sCommand, OdbcPracticeConnection);
			cmd.Parameters.AddWithValue("@Connection", ConnectionName ?? "");
			try
			{
				Reader = cmd.ExecuteReader();
				while(Reader.Read())
				{
					CMessage cm = new CMessage();
					if (!Reader.IsDBNull(0))
					{
						cm.AptRepeatDate = Reader.GetDateTime(0);
					
					}
					cm.MessageData = Reader.GetString(1);
					Messages.Add(cm);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetS12MessageData", e);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
		}
	}

	public class CSharedData
	{
		static private CSharedData Instance = null;
		/// <summary>
		/// In-memory copy of ShareData.xml; most public methods reload it from disk before use.
		/// </summary>
		private SharedDb m_SharedDb;   // This dataset is where the data gets kept when being edited
		private string SharedPath = "";
		private CSharedData()
		{
			//  Hard code the file name for now
			m_SharedDb = new SharedDb();
			// The file always sits in the executable's directory, so every process started from
			// the same install shares it.
			SharedPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\ShareData.xml";
		}

		static public CSharedData GetSharedData()
		{
			if (Instance == null)
			{
				Instance = new CSharedData();
			}
			return Instance;
		}

		/// <summary>
		/// Deletes and rewrites the whole file, retrying after 200 ms pauses. With count++ &gt; 10,
		/// the twelfth failure shows a message box and returns without writing.
		/// </summary>
		private void WriteDataSet()
		{
			int count = 0;
			while (true)
			{
				//  Retry the operation several times before giving up.
				try
				{
					if (File.Exists(SharedPath))
					{
						File.Delete(SharedPath);
						Thread.Sleep(200);
					}
					m_SharedDb.WriteXml(SharedPath);
				}
				catch (Exception e) 
				{
					if (count++ > 10)
					{
						HL7MessageBox.Show("Error " + e.Message + " while writing to Shared Database: " + SharedPath);
						return;
					}
					Thread.Sleep(200);
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Clear runs before every attempt so rows are not duplicated across retries. After the
		/// twelfth failure the error is logged, and the dataset is left as the last attempt left
		/// it, possibly empty.
		/// </summary>
		private void ReadDataSet()
		{
			int count = 0;
			while (true)
			{
				//  Retry the operation several times before giving up.
				try
				{
					m_SharedDb.Clear();
					m_SharedDb.ReadXml(SharedPath);
				}
				catch (Exception e) 
				{
					if (count++ > 10)
					{
						HL7Logging.WriteErrorLogFile("Error " + e.Message + " while reading from Shared Database: " + SharedPath);
						return;
					}
					Thread.Sleep(200);
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Writes the current in-memory dataset only when the file is missing; an existing file is
		/// left untouched, and the result is true either way.
		/// </summary>
		public bool CreateSharedDb()
		{
			if (File.Exists(SharedPath))
			{
				return true;
			}
			//  File does not exist... create it.
			this.WriteDataSet();
			return true;
		}

		/// <summary>
		/// Reloads the file, marks the first row with a matching ID as deleted, and rewrites the
		/// file only when such a row was found.
		/// </summary>
		public void DeleteConnection(int id)
		{
			ReadDataSet();
			//  Loop through the Rows 
			bool found = false;
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (row.ID == id)
				{
					found = true;
					row.Delete();
				    break;
				}
			}
			if (found)
			{
				WriteDataSet();
			}
		}

		/// <summary>
		/// Reload, append and rewrite in one pass. The caller's ci receives the new ConnectionID
		/// and CreateDt.
		/// </summary>
		public void InsertConnection(CConnectionInfo ci)
		{
			ReadDataSet();
			SharedDb.HL7ConsRow newConRow = m_SharedDb.HL7Cons.NewHL7ConsRow();
			ci.ConnectionID = GetNextID();	//  Fetch the ID and bump the NextID
			ci.CreateDt = DateTime.Now;
			SetRowWithConnectionInfo(newConRow, ci);

			m_SharedDb.HL7Cons.AddHL7ConsRow(newConRow);
			WriteDataSet();			//  Write the file back
		}

		/// <summary>
		/// Copies every setting from ci into row. A SynchronizedDt of DateTime.MinValue is stored
		/// as null. The three lists are joined with Utils.BuildValueList, and
		/// SetConnectionInfoWithRow reads them back by splitting on commas.
		/// </summary>
		private void SetRowWithConnectionInfo(SharedDb.HL7ConsRow row, CConnectionInfo ci)
		{
			if (ci.SynchronizedDt == DateTime.MinValue)
			{
				row.SetSynchronizedDtNull();
			}
			else
			{
				row.SynchronizedDt = ci.SynchronizedDt;
			}
			row.ID = ci.ConnectionID;
			row.CreateDt = ci.CreateDt;
			row.Practice_Name = ci.PracticeName;
			row.Posting_Name = ci.PostingName;
			row.Server = ci.Server;
			row.Database = ci.Database;
			row.Connection_Name = ci.ConnectionName;
			row.PracticeID = ci.PracticeID;
			row.PartnerID = ci.PartnerID;
	
			row.TargetType = (int)ci.TargetSystemType; 
			row.TargetURL = ci.TargetURL;
			row.Sequence = ci.Sequence;
			row.TargetPortOut = ci.TargetOutputPort;
			row.TargetPortIn = ci.TargetInputPort;
			row.ConnectionTimeout = ci.ConnectionTimeout;
			row.TransportType = (int)ci.TransportType;
			row.FilePath = ci.FilePath;
			row.FileName = ci.FileRootName;
			row.FileOverwrite = ci.FileOverwrite;
			row.FileNameQualifier = (int)ci.FileNameQualifier;
			row.AppointmentWindow = ci.AppointmentWindow;
			row.IntervalType = (int)ci.SendIntervalType;
			row.Interval = ci.SendInterval;
			row.IntervalDays = Utils.BuildValueList(ci.SendIntervalDays);

			row.IntervalTime = ci.SendTime;
			// LastTransmission is reset to ten years before now on every insert and update, not
			// only when the row is created.
			row.LastTransmission = DateTime.Now.AddYears(-10);
			row.SendMessageTypes = Utils.BuildValueList(ci.MessageTypesToSend);
			row.ReceiveMessageTypes = Utils.BuildValueList(ci.MessageTypesToReceive);
			row.Status = (int)ci.Status;
			// UpdateDt gets its own DateTime.Now here, separate from any value the caller set on
			// ci.
			row.UpdateDt = DateTime.Now;
		}

		//  The Sharedb file uses a same table for core configuration and dynamic behavior data... to reduce concurrency
		//  issues within this table during simultaneous connection usage, we manage our own ID fields.
		private int GetNextID()
		{
			// Returns one more than the largest ID, or 0 for an empty table; IDs 0, 3 and 5 give
			// 6.
			int nextID = 0;
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (row.ID >= nextID)
				{
					nextID = row.ID + 1;
				}
			}
			return nextID;
		}

		/// <summary>
		/// Reloads the file and rewrites it only when a row with ci.ConnectionID exists; otherwise
		/// nothing is saved.
		/// </summary>
		public void UpdateConnection(CConnectionInfo ci)
		{
			ReadDataSet();
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (ci.ConnectionID == row.ID)
				{
					ci.UpdateDt = DateTime.Now;
					SetRowWithConnectionInfo(row, ci);
					WriteDataSet();
					break;
				}
			}
		}

		/// <summary>
		/// True only when the row exists and its UpdateDt differs from dtTime; a missing ID gives
		/// false.
		/// </summary>
		public bool CheckConnectionUpdated(int ID, DateTime dtTime)
		{
			ReadDataSet();
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (ID == row.ID)
				{
					if (dtTime != row.UpdateDt)
					{
						return true;
					}
					break;
				}
			}
			return false;
		}

		public void GetActivity(CActivityInfo Info)
		{
		}

		public void SetActivity(CActivityInfo Info)
		{
		}

		/// <summary>
		/// Reads the in-memory dataset without reloading the file. ci is replaced by a new object,
		/// so with no match the caller gets default settings; if several rows match, the last one
		/// wins.
		/// </summary>
		public void GetConnection(int ID, ref CConnectionInfo ci)
		{
			CConnectionInfo Temp = new CConnectionInfo();
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (row.ID == ID)
				{
					SetConnectionInfoWithRow(row, Temp);
				}
			}
			ci = Temp;
		}

		/// <summary>
		/// Only ID -1 is accepted. An empty Server returns every row; otherwise only rows whose
		/// Server matches exactly are returned, each as a new CConnectionInfo.
		/// </summary>
		public void GetConnections(string DatabaseName, string Server, int ID, ArrayList Connections)
		{
			ReadDataSet();
			if (ID != -1)
			{
				throw new HL7DBException("Operation Not supported");
			}

			//  Loop through the Rows 
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (Server != "" && row.Server != Server)
				{
					//  Skip this one because it is on the wrong Server
					continue;
				}
				CConnectionInfo ci = new CConnectionInfo();
				SetConnectionInfoWithRow(row, ci);
				Connections.Add(ci);
			}
		}

		/// <summary>
		/// Reverse of SetRowWithConnectionInfo. Nullable columns are read only when they hold a
		/// value, and IsSynchronized reflects whether SynchronizedDt is null.
		/// </summary>
		private void SetConnectionInfoWithRow(SharedDb.HL7ConsRow row, CConnectionInfo ci)
		{
			string[] lst = null;
			string strDelimiter = ",";
			char[] delimiter = strDelimiter.ToCharArray();

			ci.AppointmentWindow = row.AppointmentWindow;
			ci.ConnectionID = row.ID;
			ci.ConnectionName = row.Connection_Name;
			ci.ConnectionTimeout = row.ConnectionTimeout;
			ci.CreateDt = row.CreateDt;
			ci.Database = row.Database;
			ci.FileNameQualifier = (eFileNameQualifier)row.FileNameQualifier;
			ci.FileOverwrite = row.FileOverwrite;
			if (!row.IsFilePathNull())
			{
				ci.FilePath = row.FilePath;
			}
			if (!row.IsFileNameNull())
			{
				ci.FileRootName = row.FileName;
			}
			if (row.IsSynchronizedDtNull())
			{
				ci.IsSynchronized = false;
			}
			else
			{
				ci.IsSynchronized = true;
			}

			ci.LastTransmission = row.LastTransmission;
			if (!row.IsPosting_NameNull() )
			{
				ci.PostingName = row.Posting_Name;
			}
			ci.PracticeID = row.PracticeID;
			ci.PartnerID = row.PartnerID;
			ci.PracticeName = row.Practice_Name;
			ci.SendInterval = row.Interval;
			ci.SendIntervalType = (eSendInterval)row.IntervalType;
			ci.SendTime = row.IntervalTime;
			ci.Sequence = row.Sequence;
			ci.Server = row.Server;
			ci.Status = (eConnectionStatus)row.Status;
			if (!row.IsSynchronizedDtNull())
			{
				ci.SynchronizedDt = row.SynchronizedDt;
			}
			ci.TargetInputPort = row.TargetPortIn;
			ci.TargetOutputPort = row.TargetPortOut;
			ci.TargetSystemType = (eTargetSystem)row.TargetType;
			ci.TargetURL = row.TargetURL;
			ci.TransportType = (eTransportType)row.TransportType;
			ci.UpdateDt = row.UpdateDt;

			//  Fluff up the arraylists
			string theList = row.IntervalDays;
			// Each list is cleared first, and an empty column leaves it empty; "A,B" splits into
			// two entries, which are then trimmed by Utils.TrimWhiteOnStringArray.
			ci.SendIntervalDays.Clear();
			if (theList != "")
			{
				lst = theList.Split(delimiter);
				lst = Utils.TrimWhiteOnStringArray(lst);
				ci.SendIntervalDays.AddRange(lst);
			}
			//	MessageTypesToSend
			theList = row.SendMessageTypes;
			ci.MessageTypesToSend.Clear();
			if (theList != "")
			{
				lst = theList.Split(delimiter);
				lst = Utils.TrimWhiteOnStringArray(lst);
				ci.MessageTypesToSend.AddRange(lst);
			}
			//	MessageTypesToReceive
			theList = row.ReceiveMessageTypes;
			ci.MessageTypesToReceive.Clear();
			if (theList != "")
			{
				lst = theList.Split(delimiter);
				lst = Utils.TrimWhiteOnStringArray(lst);
				ci.MessageTypesToReceive.AddRange(lst);
			}
		}

		/// <summary>
		/// Reloads the file and compares PracticeID using ordinary case-sensitive string equality.
		/// </summary>
		public bool PracticeIDExists(string ID)
		{
			ReadDataSet();
			//  Loop through the Rows 
			foreach (SharedDb.HL7ConsRow row in m_SharedDb.HL7Cons.Rows)
			{
				if (row.PracticeID == ID)
				{
					return true;
				}
			}
			return false;
		}

	}

	public enum GuarantorColumns
	{
		GuarantorCode,
		LastName,
		FirstName,
		MiddleInit,
		Address1,
		Address2,
		City,
		State,
		ZipCode,
		HomePhone,
		WorkPhone,
		SSN,
		Gender,
		DateOfBirth
	}

	public enum InsuranceColumns
	{
		Submisorder,
		PatientAccount,
		PlanCode,
		GroupPolNumber,
		CardEffectDate,
		CardTermDate,
		GroupName,
		GuarantorCode,
		InsuredId
	}

	public enum AddressColumns
	{
		Code,
		Name,
		Last_Name,
		First_Name,
		Middle_Initial
	}

	public enum PlanColumns
	{
		PlanCode,
		Name,
		Address1,
		Address2,
		City,
		State,
		ZipCode,
		PhoneNum,
		Contact
	}

	public enum PatientColumns
	{
		PatientAccount,
		LastName,
		FirstName,
		MiddleInit,
		Dateofbirth,
		DateDeath,
		Gender,
		Address1,
		Address2,
		City,
		State,
		ZipCode,
		HomePhone,
		WorkPhone,
		MaritalStatus,
		ProviderCode,
		RefProvCode,
		SSN,
		PaymentGuarant
	}

	/// <summary>
	/// Declared order matters: the names build the SELECT column list, and (int) of each member is
	/// used as the reader ordinal. Reordering the members changes which column each value is read
	/// from.
	/// </summary>
	public enum AppointmentColumns
	{
		strSessionCode,
		strResourceCode,
		nMinutes
	}

	public enum ResourceColumns
	{
		strResourceCode,
		/// <summary>
		/// GetProviderInfo handles 1 and 2 and logs any other value.
		/// </summary>
		nResource,				//  Resource type:   1=physician or something 2=another type of resource
		strResourceName,
		ProviderCode
	}

	public enum ProviderColumns
	{
		ProviderCode,
		LastName,
		FirstName,
		MiddleInit,
		NameSuffix
	}

	/// <summary>
	/// Both GetSingleAppointment and GetSingleAppointmentList select these columns in this order
	/// and read them by ordinal.
	/// </summary>
	public enum SessionColumns
	{
		strSessionCode,
		dtDate,
		tmTime,
		strVisitCode,
		PatientAccount,
		nSessionStatus
	}

	/// <summary>
	/// Description50 is read by GetReason as the appointment's reason text.
	/// </summary>
	public enum VisitColumns
	{
		strVisitCode,
		Description50
	}
}
