/*
 * Reads and writes rows of a shared Advantage database: HL7 connection settings in HL7Cons, the
 * activity record in HL7Activity, and smack settings and values through stored procedures named in
 * BelriBex.Common.Resource. One process-wide instance comes from GetSharedData, and SetConnection
 * must be called on it before any other method, because every command is built on the
 * AdsConnection it stores. Each method opens that connection, runs one statement or reader, and
 * closes it again in a finally block, so the connection does not stay open between calls.
 * GetConnection builds on GetConnections, while InsertConnection, UpdateConnection,
 * CheckPortConflicts and CheckConnectionUpdated work on the same HL7Cons rows. Database failures
 * are rethrown as HL7DBException around the original error, except in SetSmackValues, which logs
 * and rethrows as is.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using BelriBex.Common.DataSets.SharedDb;
namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// This layer provides access to the shared Advantage database
	/// that holds the connection settings, activity and smack values.
	/// </summary>
	/// 
	public class CSharedData 
	{
		
		/// <summary>
		/// Shared by every command this class creates; stays null until SetConnection runs, so any
		/// query before that fails when it calls Connection.Open.
		/// </summary>
		AdsConnection adsSharedConnection;
		/// <summary>
		/// Holds the single instance handed out by GetSharedData; created on first request and kept
		/// for the life of the process.
		/// </summary>
		private static CSharedData Instance;
        /// <summary>
        /// Read by GetSmackValue to decide whether mapping is on, so it must be assigned before
        /// that method is called.
        /// </summary>
        public CAdvantage Parent { get; set; }

        /// <summary>
        /// Lists the fields of a smack row in the order GetSmackValue reads them, ordinals 0 to 4.
        /// </summary>
        public enum SmackColumns
        {
            ID,
            Library,
            CoreProduct,
            CoreValue,
            EMRValue
        };

		/// <summary>
		/// Lists the fields of a smack settings row in the same order as the ordinals 0 to 4 read
		/// in GetSmackSettings.
		/// </summary>
		public enum SmackSettingsColumns
		{
			ID,
			Library,
			QuaderoSize,
			WelnenixSize,
			PracticePartnerSize
		};
		
		/// <summary>
		/// Its names, in declaration order, build the SELECT list for HL7Cons, so a member's
		/// position is also its reader ordinal: ID is 0, Server 7, Database 8, TargetPortOut 14,
		/// TransportType 17, FilePathIn 36, PPServiceDirectory 40. Inserting or moving a member
		/// shifts every hard-coded ordinal in GetConnections and CheckPortConflicts.
		/// </summary>
		public enum ConnectionsColumns
		{
		ID,
		Practice_Name,
		PostingName,
		CreateDt,
		UpdateDt,
		SynchronizedDt,
		Sequence,
		Server,
		Database,
		Connection_Name,
		PracticeID,
		PartnerID,
		TargetType,
		TargetURL,
		TargetPortOut,
		TargetPortIn,
		ConnectionTimeout,
		TransportType,
		FilePath,
		FileName,
		FileOverwrite,
		FileNameQualifier,
		AppointmentWindow,
		SendAppointments,
		IntervalType,
		Interval,
		IntervalDays,
		IntervalTime,
		LastTransmission,
		SendMessageTypes,
		ReceiveMessageTypes,
		ExtraChar1,
		ExtraChar2,
		ExtraInt1,
		ExtraInt2,
		Status,
		FilePathIn,
        LibrarySyncDt,
        SyncFileLocation,
        EnableMapping,
        PPServiceDirectory
	};

        /// <summary>
        /// Replaced by a new table on each GetSmackSettings call and exposed through SmackSettings;
        /// null until that method has run once.
        /// </summary>
        private HL7SmackSettingsDataTable smackSettings;
        public HL7SmackSettingsDataTable SmackSettings
        {
            get { return smackSettings; }
        }
       
		/// <summary>
		/// Private, so GetSharedData is the only way to obtain an instance.
		/// </summary>
		CSharedData()
		{
		}

		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call.
		/// </summary>
		public static CSharedData GetSharedData()
		{
			if (Instance == null)
			{
				Instance = new CSharedData();
			}
			return Instance;
		}


		public void SetConnection(string Con)
		{
            // Only builds the connection object; it is not opened here, since each method opens
            // and closes it around its own command.
            adsSharedConnection = new AdsConnection(Con);
			if (ApplicationSettings.appSettings().LogEvents)
			{   BelriBexLogging.WriteEventLogFile("Setting connection ... ");
			}
		}

		public void DeleteConnection(int id)
		{
			// Removes the single HL7Cons row whose ID matches; an ID with no row deletes nothing
			// and raises no error.
			StringBuilder strSQL = new StringBuilder("DELETE FROM [HL7Cons] ");
			strSQL.Append(" WHERE ID=" + id);
			string mySQL = strSQL.ToString();

			if (ApplicationSettings.appSettings().LogEvents)
			{   BelriBexLogging.WriteEventLogFile("deleting connection: " + mySQL);
			}
			AdsCommand adsDelete = new AdsCommand(mySQL, adsSharedConnection);
			try
			{adsDelete.Connection.Open();
				adsDelete.ExecuteNonQuery();
			}
			catch (Exception ex)
			{	throw new HL7DBException("DeleteConnection", ex);
			}
			finally
			{	adsDelete.Connection.Close();
				adsDelete.Dispose();
			}
		}

		/// <summary>
		/// Returns true and fills OtherServer when an active row for a different server or database
		/// already uses the same output port as ci; otherwise returns false and leaves OtherServer
		/// untouched.
		/// </summary>
		public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
		{
			AdsDataReader dr = null;
			StringBuilder strSQL = new StringBuilder("SELECT ");
			strSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))));
			strSQL.Append(" FROM [HL7Cons] ");
			// A row counts as "other" when its Database or its Server differs from ci's, so rows
			// on the same server and database, such as ci's own row, are never reported.
			strSQL.Append(" where (not [Database] = '" + SqlText(ci.Database) + "'");
			strSQL.Append(" or not [Server] = '" + SqlText(ci.Server) + "')");
			// Only rows with TransportType 0 and Status 0 are compared; rows with any other stored
			// transport or status value cannot conflict.
			strSQL.Append(" and [TransportType] = 0");
			strSQL.Append(" and [Status] = 0");
			string mySQL = strSQL.ToString();

			if (ApplicationSettings.appSettings().LogEvents)
			{   BelriBexLogging.WriteEventLogFile("Checking port conflict: " + mySQL);
			}
			AdsCommand adsPort = new AdsCommand(mySQL, adsSharedConnection);
			try
			{	// check ports
				adsPort.Connection.Open();
				dr = adsPort.ExecuteReader();
				while (dr.Read())
				{
					// A NULL column reads as empty, a NULL port as 0.
					string Server = "";
					string DB = "";
					string ConnectionName = "";
					int OutPort = 0;
					// The ordinals follow ConnectionsColumns: 7 Server, 8 Database, 9
					// Connection_Name and 14 TargetPortOut.
					if (!dr.IsDBNull(7))
					{	Server = dr.GetString(7).TrimEnd();  }
					if (!dr.IsDBNull(8))
					{	DB = dr.GetString(8).TrimEnd();  }
					if (!dr.IsDBNull(9))
					{	ConnectionName = dr.GetString(9).TrimEnd();  }
					if (!dr.IsDBNull(14))
					{	OutPort = dr.GetInt32(14);  }
					// Stops at the first match. Example: ci on server A, database X, port 5000,
					// and a row on server B, database Y, port 5000 gives "Connection: name,
					// Server: B, Database: Y" and true.
					if (OutPort == ci.TargetOutputPort)
					{	OtherServer = "Connection: " + ConnectionName + ", Server: " + Server + ", Database: " + DB;
							return true;
					}
				}

			}
			catch (Exception ex)
			{	throw new HL7DBException("Error in CheckPortConflicts().", ex);
			}
			finally
			{	dr?.Close();
				adsPort.Connection.Close();
			}

			
			// Reached only after every selected row has been read without a port match.
			return false;
		}
			
		/// <summary>
		/// Builds one positional VALUES list with no column names, so the values must stay in the
		/// physical column order of HL7Cons, after DEFAULT for the ID.
		/// </summary>
		public void InsertConnection(CConnectionInfo ci)
		{
			StringBuilder InsertClause = new StringBuilder();
            // SqlText doubles quotes in each text value; a null property concatenates as an empty
            // string, so it is stored as '' rather than NULL.
            InsertClause.Append("'" + SqlText(ci.PracticeName) + "', ");
            InsertClause.Append("'" + SqlText(ci.PostingName) + "', ");
            // CreateDt and UpdateDt both start at the current local time.
            InsertClause.Append("'" + Utils.AdvDTString(DateTime.Now) + "', ");
            InsertClause.Append("'" + Utils.AdvDTString(DateTime.Now) + "', ");

            //SynchronizedDt is null, Sequence is 0 when connection is inserted.
            InsertClause.Append("NULL, ");
            InsertClause.Append("0, ");
            // Server and Database are stored upper-cased; GetConnections compares against the
            // upper-cased form as well as the trimmed one, so lookups still match.
            InsertClause.Append("'" + SqlText(ci.Server.ToUpper()) + "', ");
            InsertClause.Append("'" + SqlText(ci.Database.ToUpper()) + "', ");
            InsertClause.Append("'" + SqlText(ci.ConnectionName) + "', ");
            InsertClause.Append("'" + SqlText(ci.PracticeID) + "', ");
            InsertClause.Append((int)ci.TargetSystemType + ", ");
            InsertClause.Append("'" + SqlText(ci.TargetURL) + "', ");
            InsertClause.Append(ci.TargetOutputPort + ", ");
            InsertClause.Append(ci.TargetInputPort + ", ");
            InsertClause.Append(ci.ConnectionTimeout + ", ");
            InsertClause.Append((int)ci.TransportType + ", ");
            // FilePath, FileRootName and FilePathIn are the text fields that become SQL NULL when
            // null, instead of an empty string.
            if (ci.FilePath == null)  InsertClause.Append("NULL, ");
            else    InsertClause.Append("'" + SqlText(ci.FilePath) + "', ");
            if (ci.FileRootName == null)  InsertClause.Append("NULL, ");
            else    InsertClause.Append("'" + SqlText(ci.FileRootName) + "', ");
            // Booleans are written as the literals true and false here, while UpdateConnection
            // writes 1 and 0 for the same columns.
            if (ci.FileOverwrite)   InsertClause.Append("true, ");
            else InsertClause.Append("false, ");
            InsertClause.Append((int)ci.FileNameQualifier + ", ");
            InsertClause.Append(ci.AppointmentWindow + ", ");
            if (ci.SendAppointments)   InsertClause.Append("true, ");
            else InsertClause.Append("false, ");
            InsertClause.Append((int)ci.SendIntervalType + ", ");
            InsertClause.Append(ci.SendInterval + ", ");
            // The day and message-type lists are flattened by Utils.BuildValueList; GetConnections
            // splits those columns back apart on commas.
            string sendDays = Utils.BuildValueList(ci.SendIntervalDays);
            InsertClause.Append("'" + SqlText(sendDays) + "', ");
            InsertClause.Append("'" + Utils.AdvDTString(ci.SendTime) + "', ");
            // LastTransmission starts ten years before the insert time.
            InsertClause.Append("'" + Utils.AdvDTString(DateTime.Now.AddYears(-10)) + "', ");
            string messageTypes = Utils.BuildValueList(ci.MessageTypesToSend);
            InsertClause.Append("'" + SqlText(messageTypes) + "', ");
            string resultTypes = Utils.BuildValueList(ci.MessageTypesToReceive);
            InsertClause.Append("'" + SqlText(resultTypes) + "', ");
            InsertClause.Append("'" + SqlText(ci.ExtraChar1) + "', ");
            InsertClause.Append("'" + SqlText(ci.ExtraChar2) + "', ");
            InsertClause.Append(ci.ExtraInt1.ToString() + ", ");
            InsertClause.Append(ci.ExtraInt2.ToString() + ", ");
            InsertClause.Append((int)ci.Status + ", ");
            // The values from here on match the FilePathIn, PartnerID, LibrarySyncDt,
            // SyncFileLocation, EnableMapping and PPServiceDirectory slots in turn.
            if (ci.FilePathIn == null)  InsertClause.Append("NULL,");
            else InsertClause.Append("'" + SqlText(ci.FilePathIn) + "',");
            InsertClause.Append("'" + SqlText(ci.PartnerID) + "',");
            InsertClause.Append("'" + Utils.AdvDTString(ci.LibrarySyncDt) + "',");
            InsertClause.Append("'" + SqlText(ci.SyncFileLocation.Trim()) + "',");
            // EnableMapping is a nullable flag: true gives 1, false gives 0, and no value gives
            // NULL, which GetSmackValue later treats as off.
            if (ci.EnableMapping == true)
                InsertClause.Append("1");
            else if (ci.EnableMapping == false)
                InsertClause.Append("0");
            else
                InsertClause.Append("NULL");
            InsertClause.Append(",'" + SqlText(ci.PPServiceDirectory.Trim()) + "'");
		
			StringBuilder strSQL = new StringBuilder("INSERT INTO [HL7Cons] ");
			strSQL.Append(" VALUES (DEFAULT," + InsertClause.ToString() +")");
			
			string mySQL = strSQL.ToString();

			if (ApplicationSettings.appSettings().LogEvents)
			{   BelriBexLogging.WriteEventLogFile("inserting connection: " + mySQL);
			}
			AdsCommand adsInsert = new AdsCommand(mySQL, adsSharedConnection);
			try
			{	
				adsInsert.Connection.Open();
				adsInsert.ExecuteNonQuery();
			}
			catch (Exception ex)
			{	throw new HL7DBException("Error inserting new Connection.", ex);
			}
			finally
			{	adsInsert.Connection.Close();
				adsInsert.Dispose();
			}
		}

		/// <summary>
		/// Overwrites the row whose ID equals ci.ConnectionID with the values in ci; a nonexistent
		/// ID updates nothing and raises no error.
		/// </summary>
		public void UpdateConnection(CConnectionInfo ci)
		{
			StringBuilder strSet = new StringBuilder();
            // UpdateDt always becomes the current time, which is the value CheckConnectionUpdated
            // later compares against.
            strSet.Append("UpdateDt='" + Utils.AdvDTString(DateTime.Now) + "', ");
			// An unsynchronized connection has its SynchronizedDt cleared to NULL, which
			// GetConnections reads back as IsSynchronized false.
			if (ci.IsSynchronized)
			{	strSet.Append("SynchronizedDt='" + Utils.AdvDTString(ci.SynchronizedDt) + "', ");  }
			else
			{	strSet.Append("SynchronizedDt=NULL,"); }
            strSet.Append("Sequence=" + ci.Sequence + ", ");
			strSet.Append("Server='" + SqlText(ci.Server.ToUpper()) + "', ");
			strSet.Append("PostingName='" + SqlText(ci.PostingName) + "', ");
            strSet.Append("[Database]='" + SqlText(ci.Database.ToUpper()) + "', ");
			// The target column here is written "Connection Name" with a space and square
			// brackets, not as spelled in ConnectionsColumns.
			strSet.Append("[Connection Name]='" + SqlText(ci.ConnectionName) + "', ");
			strSet.Append("PracticeID='" + SqlText(ci.PracticeID) + "', ");
			strSet.Append("PartnerID='" + SqlText(ci.PartnerID) + "', ");
			strSet.Append("TargetURL='" + SqlText(ci.TargetURL) + "', ");
			strSet.Append("TargetPortOut=" + ci.TargetOutputPort + ", ");
			strSet.Append("TargetPortIn=" + ci.TargetInputPort + ", ");
			strSet.Append("ConnectionTimeout=" + ci.ConnectionTimeout + ", ");
			strSet.Append("TransportType=" + (int)ci.TransportType + ", ");
			// When FilePath, FilePathIn or FileRootName is null, the column is left out of the SET
			// list, so the stored value remains as it was.
			if (ci.FilePath != null)  strSet.Append("FilePath='" + SqlText(ci.FilePath) + "', ");
			if (ci.FilePathIn != null)  strSet.Append("FilePathIn='" + SqlText(ci.FilePathIn) + "', ");
			if (ci.FileRootName != null)  strSet.Append("FileName='" + SqlText(ci.FileRootName) + "', ");
			if (ci.FileOverwrite)  strSet.Append("FileOverwrite=1, ");
			else strSet.Append("FileOverwrite=0, ");
			strSet.Append("FileNameQualifier=" + (int)ci.FileNameQualifier + ", ");
			strSet.Append("AppointmentWindow=" + ci.AppointmentWindow + ", ");
			if (ci.SendAppointments)  strSet.Append("SendAppointments=1, ");
			else strSet.Append("SendAppointments=0, ");
			strSet.Append("IntervalType=" + (int)ci.SendIntervalType + ", ");
			strSet.Append("Interval=" + ci.SendInterval + ", ");
			strSet.Append("IntervalDays='" + SqlText(Utils.BuildValueList(ci.SendIntervalDays)) + "', ");
			strSet.Append("IntervalTime='" + Utils.AdvDTString(ci.SendTime) + "', ");
			// LastTransmission is written from ci, so passing back a ConnectionInfo read earlier
			// keeps the stored transmission time.
			strSet.Append("LastTransmission='" + Utils.AdvDTString(ci.LastTransmission) + "', ");
			strSet.Append("SendMessageTypes='" + SqlText(Utils.BuildValueList(ci.MessageTypesToSend)) + "', ");
			strSet.Append("ReceiveMessageTypes='" + SqlText(Utils.BuildValueList(ci.MessageTypesToReceive)) + "', ");
			strSet.Append("ExtraChar1='" + SqlText(ci.ExtraChar1) + "', ");
			strSet.Append("ExtraChar2='" + SqlText(ci.ExtraChar2) + "', ");
			strSet.Append("ExtraInt1=" + ci.ExtraInt1 + ", ");
			strSet.Append("ExtraInt2=" + ci.ExtraInt2 + ", ");
			strSet.Append("Status=" + (int)ci.Status + ", ");
            strSet.Append("LibrarySyncDt='" + Utils.AdvDTString(ci.LibrarySyncDt) + "',");
            strSet.Append("SyncFileLocation='" + SqlText(ci.SyncFileLocation.Trim()) + "',");
            // Same three-way mapping as in InsertConnection: true to 1, false to 0, no value to
            // NULL.
            if (ci.EnableMapping == true)
                strSet.Append("EnableMapping=1");
            else if (ci.EnableMapping == false)
                strSet.Append("EnableMapping=0");
            else
                strSet.Append("EnableMapping=NULL");
            strSet.Append(", PPServiceDirectory='" + SqlText(ci.PPServiceDirectory.Trim()) + "'");
			
			StringBuilder strSQL = new StringBuilder("UPDATE [HL7Cons] ");
			strSQL.Append(" SET " + strSet.ToString());
			// The WHERE clause is appended after the whole SET list, so the SET list must not end
			// with a comma.
			strSQL.Append(" WHERE ID=" + ci.ConnectionID);
			string mySQL = strSQL.ToString();

			if (ApplicationSettings.appSettings().LogEvents)
			{   BelriBexLogging.WriteEventLogFile("inserting connection: " + mySQL);
			}
			AdsCommand adsUpdate = new AdsCommand(mySQL, adsSharedConnection);
			try
			{	
				adsUpdate.Connection.Open();
				adsUpdate.ExecuteNonQuery();
			}
			catch (Exception ex)
			{	throw new HL7DBException("Error Updating Connection.", ex);
			}
			finally
			{	adsUpdate.Connection.Close();
				adsUpdate.Dispose();
			}
		}
		   
		/// <summary>
		/// Returns false when the stored UpdateDt equals dtTime exactly, and true for any
		/// difference. Example: a caller holding the UpdateDt it read earlier gets true once
		/// UpdateConnection has stamped a newer time.
		/// </summary>
		public bool CheckConnectionUpdated(int ID, DateTime dtTime)
		{
			AdsDataReader dr = null;
			StringBuilder strSQL = new StringBuilder("select UpdateDt ");
			strSQL.Append(" from [HL7Cons]");
			strSQL.Append(" WHERE ID=" + ID);
			string mySQL = strSQL.ToString();

			AdsCommand adsUpdate = new AdsCommand(mySQL, adsSharedConnection);
			try
			{	
				adsUpdate.Connection.Open();
				dr = adsUpdate.ExecuteReader();
				if (dr.Read())
				{	DateTime dbDt = dr.GetDateTime(0);
					if (dtTime == dbDt)
						return false;
					else return true;
				}
				else
				{	 // connectoin doesn't exist
					// Thrown inside the try block, so the catch below wraps it in a second
					// HL7DBException; the caller sees the "does not exist" message as the inner
					// exception.
					throw new HL7DBException("Connection does not exist. ID: " + ID);
				}
			}
			catch (Exception ex)
			{	throw new HL7DBException("Error checking Connection Updates.", ex);
			}
			finally
			{	dr?.Close();
				adsUpdate.Connection.Close();
				adsUpdate.Dispose();
			}
		}
		/// <summary>
		/// Fetches the single row with this ID through GetConnections and replaces ci with it. When
		/// no row matches, the list is empty and the ArrayList indexer throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void GetConnection(int ID, ref CConnectionInfo ci)
		{
			ArrayList connections = new ArrayList();
			GetConnections("", "", ID, connections);
			ci = (CConnectionInfo)connections[0];
		}

		/// <summary>
		/// Fills Info from the row with the latest LastUpdateTime; when HL7Activity has no rows,
		/// Info is left exactly as passed in.
		/// </summary>
		public void GetActivity(CActivityInfo Info)
		{
				AdsDataReader dr = null;
				StringBuilder strSQL = new StringBuilder("SELECT LastUpdateTime, LastLogView, Machine, AppVersion, ");
				// Current_TimeStamp() returns the database server's own clock with the row, which
				// becomes Info.ServerTime.
				strSQL.Append("iAdditional1, sAdditional1, Current_TimeStamp()");
				strSQL.Append(" FROM [HL7Activity] ");
				strSQL.Append(" order by LastUpdateTime DESC");
				string mySQL = strSQL.ToString();

				AdsCommand adsRoll = new AdsCommand(mySQL, adsSharedConnection);
				try
				{
					adsRoll.Connection.Open();
					dr = adsRoll.ExecuteReader();
					// Only the first row is read, so with several rows the most recently updated
					// one wins.
					if (dr.Read())
					{
						// The first four columns and the timestamp are read without null checks;
						// only iAdditional1 and sAdditional1 may be NULL.
						Info.LastUpdateTime = dr.GetDateTime(0);
						Info.LastLogView = dr.GetDateTime(1);
						Info.Machine = dr.GetString(2);
						Info.AppVersion = dr.GetString(3);
						if (!dr.IsDBNull(4))
						{	Info.iAdditional1 = dr.GetInt32(4);  }
						if (!dr.IsDBNull(5))
						{	Info.sAdditional1 = dr.GetString(5);  }	
						Info.ServerTime = dr.GetDateTime(6);
					}
				}
				catch (Exception ex)
				{
					throw new HL7DBException("Error retrieving Activity: ", ex);
				}
				finally
				{
				    dr?.Close();
				    adsRoll.Connection.Close();
				    adsRoll.Dispose();
				}
		}
		/// <summary>
		/// Writes Info as the activity record, inserting when none appears to exist and updating
		/// otherwise.
		/// </summary>
		public void SetActivity(CActivityInfo Info)
		{
			StringBuilder strSQL = new StringBuilder();
			StringBuilder setSQL = new StringBuilder();
			CActivityInfo infoOld = new CActivityInfo();
			// infoOld starts as a fresh CActivityInfo, and GetActivity changes it only when a row
			// was found.
			GetActivity(infoOld);
			// now we know if insert or update to do
			if (infoOld.AppVersion == "")
			{	// do insert
				// The insert stores the caller's LastUpdateTime, while the update branch stamps
				// the server's current time instead.
				setSQL.Append("'" + Utils.AdvDTString(Info.LastUpdateTime) + "',");
				setSQL.Append("'" + Utils.AdvDTString(Info.LastLogView) + "',");
				setSQL.Append("'" + SqlText(Info.Machine) + "',");
				setSQL.Append("'" + SqlText(Info.AppVersion) + "',");
				setSQL.Append(Info.iAdditional1 + ",");
				setSQL.Append("'" + SqlText(Info.sAdditional1) + "'");
				strSQL.Append("INSERT INTO [HL7Activity] ");
				strSQL.Append("(LastUpdateTime, LastLogView, Machine, AppVersion, iAdditional1, sAdditional1)");
				strSQL.Append(" VALUES (" + setSQL.ToString() +")");
			}
			else
			{	// do update
				// The update has no WHERE clause, so it rewrites every row in HL7Activity.
				setSQL.Append("LastUpdateTime = Current_TimeStamp()," );
				setSQL.Append("LastLogView = '" + Utils.AdvDTString(Info.LastLogView) + "'," );
				setSQL.Append("Machine = '" + SqlText(Info.Machine) + "'," );
				setSQL.Append("AppVersion = '" + SqlText(Info.AppVersion) + "'," );
				setSQL.Append("iAdditional1 = " + Info.iAdditional1 + "," );
				setSQL.Append("sAdditional1 = '" + SqlText(Info.sAdditional1) + "'" );
				strSQL.Append("UPDATE [HL7Activity] SET ");
				strSQL.Append(setSQL.ToString());
			}
			
			string mySQL = strSQL.ToString();
			AdsCommand adsCmd = new AdsCommand(mySQL, adsSharedConnection);
			try
			{	
				adsCmd.Connection.Open();
				adsCmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{	throw new HL7DBException("Error inserting new Activity", ex);
			}
			finally
			{	adsCmd.Connection.Close();
				adsCmd.Dispose();
			}
		}

        /// <summary>
        /// Appends one ConnectionInfo per matching HL7Cons row to Connections, ordered by CreateDt.
        /// An empty DatabaseName or Server skips that filter, and ID -1 selects all IDs; the list
        /// passed in is not cleared first.
        /// </summary>
        public void GetConnections(string DatabaseName, string Server, int ID, ArrayList Connections)
        {
            AdsDataReader dr = null;
            string stringSeparators = ",";
            char[] ch = stringSeparators.ToCharArray();
            // Fixed-width text columns come back padded, so trailing spaces and commas are
            // trimmed: "SERVER1   " becomes "SERVER1".
            char[] trimarray2 = { ' ', ',' };
            StringBuilder strSQL = new StringBuilder("SELECT ");
            strSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))));
            strSQL.Append(" FROM [HL7Cons] ");
            if (ID != -1)
                strSQL.Append(" where ID=" + ID);
            else
                strSQL.Append(" where not ID=-1");
            if (DatabaseName != "")
                strSQL.Append(" and ([Database] = '" + SqlText(DatabaseName.ToUpper()) + "' OR [Database] = '" + SqlText(DatabaseName.Trim()) + "') ");
            if (Server != "")
                strSQL.Append(" and ([Server] = '" + SqlText(Server.ToUpper()) + "' OR [Server] = '" + SqlText(Server.Trim()) + "')");
            strSQL.Append("  order by CreateDt");
            string mySQL = strSQL.ToString();

            AdsCommand adsRoll = new AdsCommand(mySQL, adsSharedConnection);
            try
            {
                adsRoll.Connection.Open();
                dr = adsRoll.ExecuteReader();
                while (dr.Read())
                {
                    CConnectionInfo ci = new CConnectionInfo();
                    // Every connection read here is marked as ADS, whatever its target system.
                    ci.DBType = DatabaseProvider.ADS;		// for cache no longer mean anything
                    ci.IsSynchronized = false;
                    // A non-null SynchronizedDt is what marks the connection as synchronized; NULL
                    // leaves IsSynchronized false.
                    if (!dr.IsDBNull(5))
                    {
                        ci.SynchronizedDt = dr.GetDateTime(5);
                        ci.IsSynchronized = true;
                    }
                    if (!dr.IsDBNull(1))
                        ci.PracticeName = dr.GetString(1).TrimEnd(trimarray2);		// may not matter
                    if (!dr.IsDBNull(2))
                        ci.PostingName = dr.GetString(2).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(0))
                        ci.ConnectionID = dr.GetInt32(0);
                    if (!dr.IsDBNull(3))
                        ci.CreateDt = dr.GetDateTime(3);
                    if (!dr.IsDBNull(4))
                        ci.UpdateDt = dr.GetDateTime(4);
                    if (!dr.IsDBNull(6))
                        ci.Sequence = dr.GetInt64(6);
                    if (!dr.IsDBNull(7))
                        ci.Server = dr.GetString(7).TrimEnd(trimarray2);
                    // Database always gets a value, even when the column is NULL; the other text
                    // fields keep whatever default ConnectionInfo gives them.
                    if (!dr.IsDBNull(8))
                        ci.Database = dr.GetString(8).TrimEnd(trimarray2);
                    else
                        ci.Database = "";  // always need default as string cant be null
                    if (!dr.IsDBNull(9))
                        ci.ConnectionName = dr.GetString(9).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(10))
                        ci.PracticeID = dr.GetString(10).TrimEnd(trimarray2);
                    // TargetSystemType is read before TransportType on purpose, because the
                    // transport mapping below depends on it.
                    if (!dr.IsDBNull(12))
                        ci.TargetSystemType = (eTargetSystem)dr.GetInt32(12);
                    if (!dr.IsDBNull(13))
                        ci.TargetURL = dr.GetString(13).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(14))
                        ci.TargetOutputPort = dr.GetInt32(14);
                    if (!dr.IsDBNull(15))
                        ci.TargetInputPort = dr.GetInt32(15);
                    if (!dr.IsDBNull(16))
                        ci.ConnectionTimeout = dr.GetInt32(16);
                    if (!dr.IsDBNull(17))
                    {   // account for older system where Both was TwoWayTCP
                        int transtype = dr.GetInt32(17);
                        // For these target systems the stored number is mapped rather than cast: 0
                        // becomes File and every other value, 1 included, becomes TwoWayTCP. All
                        // other systems cast the stored number straight to eTransportType.
                        if (ci.TargetSystemType == eTargetSystem.Aesculine
                            || ci.TargetSystemType == eTargetSystem.Concord
                            || ci.TargetSystemType == eTargetSystem.AcuMed
                            || ci.TargetSystemType == eTargetSystem.AcuMedTCP
                            || ci.TargetSystemType == eTargetSystem.ADS
                            || ci.TargetSystemType == eTargetSystem.IMedicaAdv
                            || ci.TargetSystemType == eTargetSystem.IMedica
                            || ci.TargetSystemType == eTargetSystem.IMedicaAdvTCP
                            )
                        {   switch (transtype)  // account for old transtypes stored in db
                            {   case 0:  // old file name used for Acumed
                                    ci.TransportType = eTransportType.File;
                                    break;
                            case 1:   // no support of one way anymore, but it should be everywhere
                                    ci.TransportType = eTransportType.TwoWayTCP;
                                    break;
                                default: 
                                    ci.TransportType = eTransportType.TwoWayTCP;
                                    break;
                            }
                        }
                        else
                            ci.TransportType = (eTransportType)dr.GetInt32(17);
                    }
                    if (!dr.IsDBNull(18))
                        ci.FilePath = dr.GetString(18).TrimEnd(trimarray2);
                    // FilePathIn sits at ordinal 36 because it was listed after Status in
                    // ConnectionsColumns, not next to FilePath.
                    if (!dr.IsDBNull(36))
                        ci.FilePathIn = dr.GetString(36).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(19))
                        ci.FileRootName = dr.GetString(19).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(11))
                        ci.PartnerID = dr.GetString(11).TrimEnd(trimarray2);
                    // Ordinals 20 to 25, 27 and 28 are read without null checks, so those columns
                    // must be non-NULL for every row or the whole read fails.
                    ci.FileNameQualifier = (eFileNameQualifier)dr.GetInt32(21);
                    ci.FileOverwrite = dr.GetBoolean(20);
                    ci.AppointmentWindow = dr.GetInt32(22);
                    ci.SendAppointments = dr.GetBoolean(23);
                    ci.SendIntervalType = (eSendInterval)dr.GetInt32(24);
                    ci.SendInterval = dr.GetInt32(25);
                    ci.LastTransmission = dr.GetDateTime(28);
                    ci.SendTime = dr.GetDateTime(27);

                    if (!dr.IsDBNull(31))
                        ci.ExtraChar1 = dr.GetString(31).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(32))
                        ci.ExtraChar2 = dr.GetString(32).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(33))
                        ci.ExtraInt1 = dr.GetInt32(33);
                    if (!dr.IsDBNull(34))
                        ci.ExtraInt2 = dr.GetInt32(34);

                    if (!dr.IsDBNull(35))
                        ci.Status = (eConnectionStatus)dr.GetInt32(35);

                    string[] words;
                    // SendIntervalDays is cleared for every row, while the two message-type lists
                    // below are cleared only when their column is not NULL.
                    ci.SendIntervalDays.Clear();
                    if (!dr.IsDBNull(26))
                    {
                        // A comma-separated value such as "Mon, Wed," is trimmed, split on commas
                        // and stripped of white space to give Mon and Wed.
                        string daysOfWeek = dr.GetString(26).TrimEnd(trimarray2);
                        if (daysOfWeek != "")
                        {   words = daysOfWeek.Split(ch);
                            words = Utils.TrimWhiteOnStringArray(words);
                            ci.SendIntervalDays.AddRange(words);
                        }
                    }
                    if (!dr.IsDBNull(29))
                    {
                        string sendStr = dr.GetString(29).TrimEnd(trimarray2);
                        ci.MessageTypesToSend.Clear();
                        if (sendStr != "")
                        {   words = sendStr.Split(ch);
                            words = Utils.TrimWhiteOnStringArray(words);
                            ci.MessageTypesToSend.AddRange(words);
                            // SendApptStatus, and ReceiveApptStatus below, are set to true only
                            // when the list holds the Resource.SendReceiveApptStatus entry; they
                            // are never set to false here.
                            if (ci.MessageTypesToSend.Contains(BelriBex.Common.Resource.SendReceiveApptStatus))
                                ci.SendApptStatus = true;
                        }
                    }
                    if (!dr.IsDBNull(30))
                    {
                        string receiveStr = dr.GetString(30).TrimEnd(trimarray2);
                        ci.MessageTypesToReceive.Clear();
                        if (receiveStr != "")
                        {   words = receiveStr.Split(ch);
                            words = Utils.TrimWhiteOnStringArray(words);
                            ci.MessageTypesToReceive.AddRange(words);
                            if (ci.MessageTypesToReceive.Contains(BelriBex.Common.Resource.SendReceiveApptStatus))
                                ci.ReceiveApptStatus = true;
                        }
                    }
                    if (!dr.IsDBNull(37))
                        ci.LibrarySyncDt = dr.GetDateTime(37);

                    // SyncFileLocation and PPServiceDirectory are stored as read, without
                    // trimming, while Insert and UpdateConnection trim them before writing.
                    if (!dr.IsDBNull(38))
                        ci.SyncFileLocation = dr.GetString(38);
                    // A NULL EnableMapping leaves the property at its default, which GetSmackValue
                    // treats as mapping off.
                    if (!dr.IsDBNull(39))
                        ci.EnableMapping = dr.GetBoolean(39);

                    if (!dr.IsDBNull(40))
                        ci.PPServiceDirectory = dr.GetString(40);
                    
                    Connections.Add(ci);
                }

            }
            catch (Exception ex)
            {
                // Any read or conversion failure discards the row and stops the loop; rows already
                // appended remain in Connections.
                throw new HL7DBException("Error retrieving Connections.  Practice: " + DatabaseName, ex);
            }
            finally
            {
                dr?.Close();
                adsRoll.Connection.Close();
                adsRoll.Dispose();
            }
        }

		/// <summary>
		/// True when at least one HL7Cons row has exactly this PracticeID; the count comes from
		/// RunScalar.
		/// </summary>
		public bool PracticeIDExists(String ID)
		{
			StringBuilder strSQL = new StringBuilder("SELECT count(*)");
			strSQL.Append(" FROM [HL7Cons] ");
			strSQL.Append(" where PracticeID='" + SqlText(ID) + "'");
			string mySQL = strSQL.ToString();

			if (ApplicationSettings.appSettings().LogEvents)
			{   BelriBexLogging.WriteEventLogFile("Checking if practice Id exists: " + mySQL);
			}
			return (RunScalar(mySQL));
		}


		/// <summary>
		/// Runs a statement that returns one integer and reports whether it is above zero. Example:
		/// a count of 2 gives true, 0 gives false.
		/// </summary>
		bool RunScalar(string StrSQL)
		{
			AdsCommand cmd = new AdsCommand(StrSQL, adsSharedConnection);
			int iRecs;

			try
			{
				cmd.Connection.Open();
				// The scalar is cast straight to int, so the statement must return an integer
				// value; anything else fails the cast and ends up as HL7DBException.
				iRecs = (int)cmd.ExecuteScalar();
				if (iRecs > 0)
					return true;
				else
					return false;
			}
			catch (Exception ex)
			{
				throw new HL7DBException("RunScalar: " + ex.Message, ex);
				
			}
			finally
			{   cmd.Connection.Close();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can be placed inside a quoted SQL literal.
		/// </summary>
		static string SqlText(string value)
		{
			// A null value stays null, which string concatenation then turns into an empty literal
			// ''. Example: O'Neil becomes O''Neil.
			if (value == null)
				return null;
			return value.Replace("'", "''");
		}

        /// <summary>
        /// Retrieves all of the smack settings for the current product library. 
        /// </summary>
        /// <param name="library"></param>
        /// <returns></returns>
        public HL7SmackSettingsDataTable GetSmackSettings(eLibraries library)
        {
            // Passes the library name to the stored procedure named in Resource.GetSmackSettings
            // and copies each returned row into a new smackSettings table.
            AdsDataReader dr = null;
            AdsCommand cmd = new AdsCommand(BelriBex.Common.Resource.GetSmackSettings, adsSharedConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new AdsParameter("Library", library.ToString()));
            
            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();
                
                // The field is replaced before the rows are read, so after a failure SmackSettings
                // holds the partly filled new table, not the previous one.
                smackSettings = new HL7SmackSettingsDataTable();
                while (dr.Read())
                {
                    HL7SmackSettingsRow ssr = smackSettings.NewHL7SmackSettingsRow();
                    ssr.ID = dr.GetInt32(0);
                    ssr.Library = dr.GetString(1);
                    // Columns 2 to 4 are read as integers without null checks, so the procedure
                    // must return values for all three.
                    ssr.QuaderoSize = dr.GetInt32(2);
                    ssr.WelnenixSize = dr.GetInt32(3);
                    ssr.PracticePartnerSize = dr.GetInt32(4);
                    smackSettings.AddHL7SmackSettingsRow(ssr);
                }

                return smackSettings;
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error retrieving smack settings. ", ex);
            }
            finally
            {
                dr?.Close();
                cmd.Connection.Close();
                
            }
        }
		
        /// <summary>
        /// Retrieves the smack values of the library from the database, whatever the core product.
        /// </summary>
        /// <param name="library"></param>
        /// <param name="coreProduct"></param>
        /// <returns></returns>
        public HL7SmackDataTable GetSmackValue(eLibraries library, EProducts coreProduct)
        {
            // Only an EnableMapping of true runs the query; false or no value returns null, so
            // callers must handle a null table.
            if (Parent.EnableMapping == true)
            {
                AdsDataReader dr = null;
                AdsCommand cmd = new AdsCommand(BelriBex.Common.Resource.GetSmackValue, adsSharedConnection);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new AdsParameter("Library", library.ToString()));
                // Values are saved under CORE (SetSmackValue), so they are read under it too.
                cmd.Parameters.Add(new AdsParameter("CoreProduct", EProducts.CORE.ToString()));

                try
                {
                    cmd.Connection.Open();
                    dr = cmd.ExecuteReader();

                    // A new table is built on every call and nothing is cached, unlike
                    // GetSmackSettings.
                    HL7SmackDataTable hsdt = new HL7SmackDataTable();
                    while (dr.Read())
                    {
                        HL7SmackRow smackRow = hsdt.NewHL7SmackRow();
                        smackRow.ID = dr.GetInt32(0);
                        smackRow.Library = dr.GetString(1);
                        smackRow.CoreProduct = dr.GetString(2);
                        smackRow.CoreValue = dr.GetString(3);
                        smackRow.EMRValue = dr.GetString(4);
                        hsdt.AddHL7SmackRow(smackRow);
                    }

                    return hsdt;
                }
                catch (Exception ex)
                {
                    throw new HL7DBException("Error retrieving smacked value. ", ex);
                }
                finally
                {
                    dr?.Close();
                    cmd.Connection.Close();
                    // Setting cmd to null only drops the local reference; the command is not
                    // disposed here.
                    cmd = null;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Saves a single smack value.
        /// </summary>
        /// <param name="library">Product library</param>
        /// <param name="coreValue">Value from the loaded source table.</param>
        /// <param name="eMRValue">Mapped EMR value.</param>
        public void SetSmackValue(string coreValue, string eMRValue, eLibraries library)
        {
            // Saves one CoreValue/EMRValue pair for the library, always under the CORE product,
            // through the procedure named in Resource.SetSmackValue.
            AdsCommand cmd = new AdsCommand(BelriBex.Common.Resource.SetSmackValue, adsSharedConnection);
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();
                // Parameters are added after the connection is opened; the order does not matter
                // because the command only runs at ExecuteNonQuery.
                cmd.Parameters.Add(new AdsParameter("Library", library.ToString()));
                cmd.Parameters.Add(new AdsParameter("CoreProduct", EProducts.CORE.ToString()));
                cmd.Parameters.Add(new AdsParameter("CoreValue", coreValue));
                cmd.Parameters.Add(new AdsParameter("EMRValue", eMRValue));
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error saving smacked value. ", ex);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// Saves the new smack values. Will create any values that do not already exist.
        /// These values are not versioned, and if a key exists already, the value may have
        /// already been manually set.
        /// </summary>
        /// <param name="e"></param>
        public void SetSmackValues(UpdateSmackTableEventArgs e)
        {
            // One command is reused for all pairs, with the connection opened once and closed
            // after the last pair.
            AdsCommand cmd  = new AdsCommand(BelriBex.Common.Resource.SetSmackValue, adsSharedConnection);

            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();
                // A null or empty ValuesToAdd writes nothing, though the connection is still
                // opened and closed.
                if (e.ValuesToAdd != null && e.ValuesToAdd.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvp in e.ValuesToAdd)
                    {
                        cmd.Parameters.Add(new AdsParameter("Library", e.Library.ToString()));
                        cmd.Parameters.Add(new AdsParameter("CoreProduct", EProducts.CORE.ToString()));
                        // Keys and values are trimmed before saving, so " 123 " is stored as
                        // "123".
                        cmd.Parameters.Add(new AdsParameter("CoreValue", kvp.Key.Trim()));
                        cmd.Parameters.Add(new AdsParameter("EMRValue", kvp.Value.Trim()));
                        cmd.ExecuteNonQuery();
                        // Clearing after each call stops the next pair from adding a second set of
                        // parameters to the same command.
                        cmd.Parameters.Clear();
                    }
                }
            }
            catch(Exception ex)
            {
                // The error and stack trace go to the error log first, then the plain throw
                // rethrows the original exception without wrapping; pairs saved before the failure
                // stay saved.
                BelriBexLogging.WriteErrorLogFile("Error saving Dem Sch crossref file values to smack table in database. " 
                    + ex.Message + ex.StackTrace );
                throw;
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }
	}
}
