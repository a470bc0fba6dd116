/*
 * Reads and writes the shared SQL Server tables for connections, activity and smack values through
 * one SqlConnection held by a lazily created instance. SetConnection must be called first. Each
 * method then opens that connection, runs its command and closes it in a finally block, and most
 * wrap failures in HL7DBException. GetConnections turns HL7Cons rows into CConnectionInfo objects
 * by column position, and GetConnection reuses it for one ID; InsertConnection and
 * UpdateConnection write those objects back. Parameters go through AddParameter and AddDate, so
 * nulls become NULL and dates go as datetime2. GetSmackValue needs Parent to be set.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using BelriBex.Common.DataSets.SharedDb;

namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// This layer provides access to the shared SQL Server database
    /// that holds the connection settings, activity and smack values.
    /// </summary>
    public class CSharedData
    {
        /// <summary>
        /// Set by SetConnection and shared by every command in this class; each method opens it
        /// before its query and closes it after.
        /// </summary>
        SqlConnection sqlSharedConnection;
        /// <summary>
        /// Created on the first GetSharedData call; the constructor is private by default.
        /// </summary>
        private static CSharedData Instance;
        /// <summary>
        /// Read by GetSmackValue for its EnableMapping flag, so it must be assigned before that
        /// call.
        /// </summary>
        public CSqlServer Parent { get; set; }

        /// <summary>
        /// The SELECT list of HL7Cons. The readers below go by these positions.
        /// </summary>
        public enum ConnectionsColumns
        {
            /// <summary>
            /// The member order is the SELECT list order that GetConnections and CheckPortConflicts
            /// index by number: ID is 0, SynchronizedDt 5, TransportType 17, Status 35,
            /// PPServiceDirectory 40. Reordering or inserting a member shifts every later index.
            /// </summary>
            ID,
            Practice_Name,
            PostingName,
            CreateDt,
            UpdateDt,
            SynchronizedDt,
            Sequence,
            Server,
            Database,
            /// <summary>
            /// The INSERT and UPDATE statements spell this column [Connection Name], and
            /// Practice_Name as [Practice Name].
            /// </summary>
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

        CSharedData()
        {
        }

        /// <summary>
        /// Every caller gets the same instance, so a SetConnection call through it affects all of
        /// them.
        /// </summary>
        public static CSharedData GetSharedData()
        {
            if (Instance == null)
            {
                Instance = new CSharedData();
            }
            return Instance;
        }

        /// <summary>
        /// Must run before any query method; the connection is not opened here.
        /// </summary>
        public void SetConnection(string Con)
        {
            sqlSharedConnection = new SqlConnection(Con);
            // Only the fact of the change is logged, not the connect string.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Setting connection ... ");
            }
        }

        /// <summary>
        /// A null value is sent as NULL.
        /// </summary>
        static void AddParameter(SqlCommand cmd, string name, object value)
        {
            // AddWithValue with a plain null would leave the parameter without a value;
            // DBNull.Value sends SQL NULL instead, which keeps three-state values such as
            // EnableMapping intact.
            cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Dates go as datetime2, so an unset DateTime.MinValue is stored as it is.
        /// </summary>
        static void AddDate(SqlCommand cmd, string name, DateTime value)
        {
            cmd.Parameters.Add(name, SqlDbType.DateTime2).Value = value;
        }

        /// <summary>
        /// An ID with no row deletes nothing and raises no error.
        /// </summary>
        public void DeleteConnection(int id)
        {
            string mySQL = "DELETE FROM [HL7Cons] WHERE [ID] = @ID";

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("deleting connection: " + id);
            }
            SqlCommand sqlDelete = new SqlCommand(mySQL, sqlSharedConnection);
            AddParameter(sqlDelete, "@ID", id);
            try
            {
                sqlDelete.Connection.Open();
                sqlDelete.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new HL7DBException("DeleteConnection", ex);
            }
            finally
            {
                sqlDelete.Connection.Close();
                sqlDelete.Dispose();
            }
        }

        /// <summary>
        /// Returns true and fills OtherServer with the first enabled connection on another server
        /// or database whose output port equals ci.TargetOutputPort; with no match it returns false
        /// and leaves OtherServer as it was.
        /// </summary>
        public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
        {
            SqlDataReader dr = null;
            StringBuilder strSQL = new StringBuilder("SELECT ");
            // The column list comes from the ConnectionsColumns names, which is why the reader
            // below can index columns by casting enum members.
            strSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))));
            strSQL.Append(" FROM [HL7Cons] ");
            // Every enabled TCP connection on another server or database is compared.
            strSQL.Append(" WHERE (NOT [Database] = @Database OR NOT [Server] = @Server)");
            strSQL.Append(" AND [TransportType] = 0");
            strSQL.Append(" AND [Status] = 0");
            string mySQL = strSQL.ToString();

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Checking port conflict: " + mySQL);
            }
            SqlCommand sqlPort = new SqlCommand(mySQL, sqlSharedConnection);
            // The inequality is per column, so a row on the same server but in another database is
            // still compared.
            AddParameter(sqlPort, "@Database", ci.Database);
            AddParameter(sqlPort, "@Server", ci.Server);
            try
            {
                string Server = "";
                string DB = "";
                string ConnectionName = "";
                int OutPort = 0;

                sqlPort.Connection.Open();
                dr = sqlPort.ExecuteReader();
                while (dr.Read())
                {
                    if (!dr.IsDBNull((int)ConnectionsColumns.Server))
                    {
                        Server = dr.GetString((int)ConnectionsColumns.Server).TrimEnd();
                    }
                    if (!dr.IsDBNull((int)ConnectionsColumns.Database))
                    {
                        DB = dr.GetString((int)ConnectionsColumns.Database).TrimEnd();
                    }
                    if (!dr.IsDBNull((int)ConnectionsColumns.Connection_Name))
                    {
                        ConnectionName = dr.GetString((int)ConnectionsColumns.Connection_Name).TrimEnd();
                    }
                    if (!dr.IsDBNull((int)ConnectionsColumns.TargetPortOut))
                    {
                        OutPort = dr.GetInt32((int)ConnectionsColumns.TargetPortOut);
                    }
                    // Only the output port is compared; the input port plays no part.
                    if (OutPort == ci.TargetOutputPort)
                    {
                        // The message names the other connection, for example "Connection: Lab,
                        // Server: SRV1, Database: PRACTICE".
                        OtherServer = "Connection: " + ConnectionName + ", Server: " + Server + ", Database: " + DB;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error in CheckPortConflicts().", ex);
            }
            finally
            {
                // Because finally also runs on the early return from inside the loop, the reader
                // is closed before the connection in every case.
                if (dr != null)
                    dr.Close();
                sqlPort.Connection.Close();
            }

            return false;
        }

        /// <summary>
        /// Writes a new HL7Cons row from ci. The ID column is not in the list and ci.ConnectionID
        /// is not changed.
        /// </summary>
        public void InsertConnection(CConnectionInfo ci)
        {
            string mySQL = "INSERT INTO [HL7Cons] ([Practice Name], [PostingName], [CreateDt], [UpdateDt], [SynchronizedDt], [Sequence],"
                + " [Server], [Database], [Connection Name], [PracticeID], [TargetType], [TargetURL], [TargetPortOut], [TargetPortIn],"
                + " [ConnectionTimeout], [TransportType], [FilePath], [FileName], [FileOverwrite], [FileNameQualifier], [AppointmentWindow],"
                + " [SendAppointments], [IntervalType], [Interval], [IntervalDays], [IntervalTime], [LastTransmission], [SendMessageTypes],"
                + " [ReceiveMessageTypes], [ExtraChar1], [ExtraChar2], [ExtraInt1], [ExtraInt2], [Status], [FilePathIn], [PartnerID],"
                + " [LibrarySyncDt], [SyncFileLocation], [EnableMapping], [PPServiceDirectory])"
                + " VALUES (@PracticeName, @PostingName, @Now, @Now, NULL, 0,"
                + " @Server, @Database, @ConnectionName, @PracticeID, @TargetType, @TargetURL, @TargetPortOut, @TargetPortIn,"
                + " @ConnectionTimeout, @TransportType, @FilePath, @FileName, @FileOverwrite, @FileNameQualifier, @AppointmentWindow,"
                + " @SendAppointments, @IntervalType, @Interval, @IntervalDays, @IntervalTime, @LastTransmission, @SendMessageTypes,"
                + " @ReceiveMessageTypes, @ExtraChar1, @ExtraChar2, @ExtraInt1, @ExtraInt2, @Status, @FilePathIn, @PartnerID,"
                + " @LibrarySyncDt, @SyncFileLocation, @EnableMapping, @PPServiceDirectory)";

            // Only the connection name is logged, not the SQL or its values.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("inserting connection: " + ci.ConnectionName);
            }
            SqlCommand sqlInsert = new SqlCommand(mySQL, sqlSharedConnection);
            AddParameter(sqlInsert, "@PracticeName", ci.PracticeName);
            AddParameter(sqlInsert, "@PostingName", ci.PostingName);
            // CreateDt and UpdateDt both start at the current local time; SynchronizedDt is NULL
            // and Sequence 0 until the first synchronization.
            AddDate(sqlInsert, "@Now", DateTime.Now);
            // Server and Database are stored in upper case; GetConnections matches the upper-cased
            // name for that reason.
            AddParameter(sqlInsert, "@Server", ci.Server.ToUpper());
            AddParameter(sqlInsert, "@Database", ci.Database.ToUpper());
            AddParameter(sqlInsert, "@ConnectionName", ci.ConnectionName);
            AddParameter(sqlInsert, "@PracticeID", ci.PracticeID);
            AddParameter(sqlInsert, "@TargetType", (int)ci.TargetSystemType);
            AddParameter(sqlInsert, "@TargetURL", ci.TargetURL);
            // TargetOutputPort is the value CheckPortConflicts compares against other connections.
            AddParameter(sqlInsert, "@TargetPortOut", ci.TargetOutputPort);
            AddParameter(sqlInsert, "@TargetPortIn", ci.TargetInputPort);
            AddParameter(sqlInsert, "@ConnectionTimeout", ci.ConnectionTimeout);
            AddParameter(sqlInsert, "@TransportType", (int)ci.TransportType);
            AddParameter(sqlInsert, "@FilePath", ci.FilePath);
            AddParameter(sqlInsert, "@FileName", ci.FileRootName);
            AddParameter(sqlInsert, "@FileOverwrite", ci.FileOverwrite);
            AddParameter(sqlInsert, "@FileNameQualifier", (int)ci.FileNameQualifier);
            AddParameter(sqlInsert, "@AppointmentWindow", ci.AppointmentWindow);
            AddParameter(sqlInsert, "@SendAppointments", ci.SendAppointments);
            AddParameter(sqlInsert, "@IntervalType", (int)ci.SendIntervalType);
            AddParameter(sqlInsert, "@Interval", ci.SendInterval);
            // GetConnections reads these list columns back by splitting on commas, so the format
            // written here must agree with that split.
            AddParameter(sqlInsert, "@IntervalDays", Utils.BuildValueList(ci.SendIntervalDays));
            AddDate(sqlInsert, "@IntervalTime", ci.SendTime);
            // The last transmission starts at ten years before the current time rather than NULL,
            // because GetConnections reads column 28 without a NULL check.
            AddDate(sqlInsert, "@LastTransmission", DateTime.Now.AddYears(-10));
            AddParameter(sqlInsert, "@SendMessageTypes", Utils.BuildValueList(ci.MessageTypesToSend));
            AddParameter(sqlInsert, "@ReceiveMessageTypes", Utils.BuildValueList(ci.MessageTypesToReceive));
            AddParameter(sqlInsert, "@ExtraChar1", ci.ExtraChar1);
            AddParameter(sqlInsert, "@ExtraChar2", ci.ExtraChar2);
            AddParameter(sqlInsert, "@ExtraInt1", ci.ExtraInt1);
            AddParameter(sqlInsert, "@ExtraInt2", ci.ExtraInt2);
            AddParameter(sqlInsert, "@Status", (int)ci.Status);
            AddParameter(sqlInsert, "@FilePathIn", ci.FilePathIn);
            AddParameter(sqlInsert, "@PartnerID", ci.PartnerID);
            AddDate(sqlInsert, "@LibrarySyncDt", ci.LibrarySyncDt);
            // SyncFileLocation and PPServiceDirectory are trimmed before sending, so both must be
            // non-null on ci; a null would throw before any SQL runs.
            AddParameter(sqlInsert, "@SyncFileLocation", ci.SyncFileLocation.Trim());
            // EnableMapping has three states: true, false and no value (NULL).
            AddParameter(sqlInsert, "@EnableMapping", ci.EnableMapping);
            AddParameter(sqlInsert, "@PPServiceDirectory", ci.PPServiceDirectory.Trim());
            try
            {
                sqlInsert.Connection.Open();
                sqlInsert.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any database error, such as a constraint violation, reaches the caller wrapped
                // in HL7DBException.
                throw new HL7DBException("Error inserting new Connection.", ex);
            }
            finally
            {
                sqlInsert.Connection.Close();
                sqlInsert.Dispose();
            }
        }

        /// <summary>
        /// Rewrites the row with ci.ConnectionID, setting UpdateDt to now. Every column except
        /// Practice Name, CreateDt and TargetType is rewritten, although the file columns are
        /// optional.
        /// </summary>
        public void UpdateConnection(CConnectionInfo ci)
        {
            // Parameters are added as each SET clause is appended; the command text and connection
            // are attached only after the full text is built.
            SqlCommand sqlUpdate = new SqlCommand();
            StringBuilder strSet = new StringBuilder();
            strSet.Append("[UpdateDt] = @UpdateDt, ");
            AddDate(sqlUpdate, "@UpdateDt", DateTime.Now);
            // SynchronizedDt follows IsSynchronized: set when true, cleared to NULL when false.
            // GetConnections derives IsSynchronized from whether this column is non-NULL.
            if (ci.IsSynchronized)
            {
                strSet.Append("[SynchronizedDt] = @SynchronizedDt, ");
                AddDate(sqlUpdate, "@SynchronizedDt", ci.SynchronizedDt);
            }
            else
            {
                strSet.Append("[SynchronizedDt] = NULL, ");
            }
            strSet.Append("[Sequence] = @Sequence, [Server] = @Server, [PostingName] = @PostingName, [Database] = @Database, ");
            strSet.Append("[Connection Name] = @ConnectionName, [PracticeID] = @PracticeID, [PartnerID] = @PartnerID, [TargetURL] = @TargetURL, ");
            strSet.Append("[TargetPortOut] = @TargetPortOut, [TargetPortIn] = @TargetPortIn, [ConnectionTimeout] = @ConnectionTimeout, ");
            strSet.Append("[TransportType] = @TransportType, ");
            AddParameter(sqlUpdate, "@Sequence", ci.Sequence);
            AddParameter(sqlUpdate, "@Server", ci.Server.ToUpper());
            AddParameter(sqlUpdate, "@PostingName", ci.PostingName);
            AddParameter(sqlUpdate, "@Database", ci.Database.ToUpper());
            AddParameter(sqlUpdate, "@ConnectionName", ci.ConnectionName);
            AddParameter(sqlUpdate, "@PracticeID", ci.PracticeID);
            AddParameter(sqlUpdate, "@PartnerID", ci.PartnerID);
            AddParameter(sqlUpdate, "@TargetURL", ci.TargetURL);
            AddParameter(sqlUpdate, "@TargetPortOut", ci.TargetOutputPort);
            AddParameter(sqlUpdate, "@TargetPortIn", ci.TargetInputPort);
            AddParameter(sqlUpdate, "@ConnectionTimeout", ci.ConnectionTimeout);
            AddParameter(sqlUpdate, "@TransportType", (int)ci.TransportType);
            // The three file columns are written only when their value is not null, so null keeps
            // what the row already holds.
            if (ci.FilePath != null)
            {
                strSet.Append("[FilePath] = @FilePath, ");
                AddParameter(sqlUpdate, "@FilePath", ci.FilePath);
            }
            if (ci.FilePathIn != null)
            {
                strSet.Append("[FilePathIn] = @FilePathIn, ");
                AddParameter(sqlUpdate, "@FilePathIn", ci.FilePathIn);
            }
            if (ci.FileRootName != null)
            {
                strSet.Append("[FileName] = @FileName, ");
                AddParameter(sqlUpdate, "@FileName", ci.FileRootName);
            }
            strSet.Append("[FileOverwrite] = @FileOverwrite, [FileNameQualifier] = @FileNameQualifier, [AppointmentWindow] = @AppointmentWindow, ");
            strSet.Append("[SendAppointments] = @SendAppointments, [IntervalType] = @IntervalType, [Interval] = @Interval, ");
            strSet.Append("[IntervalDays] = @IntervalDays, [IntervalTime] = @IntervalTime, [LastTransmission] = @LastTransmission, ");
            strSet.Append("[SendMessageTypes] = @SendMessageTypes, [ReceiveMessageTypes] = @ReceiveMessageTypes, ");
            strSet.Append("[ExtraChar1] = @ExtraChar1, [ExtraChar2] = @ExtraChar2, [ExtraInt1] = @ExtraInt1, [ExtraInt2] = @ExtraInt2, ");
            strSet.Append("[Status] = @Status, [LibrarySyncDt] = @LibrarySyncDt, [SyncFileLocation] = @SyncFileLocation, ");
            // This clause has no trailing comma, so any optional clause added later must be placed
            // before it.
            strSet.Append("[EnableMapping] = @EnableMapping, [PPServiceDirectory] = @PPServiceDirectory");
            AddParameter(sqlUpdate, "@FileOverwrite", ci.FileOverwrite);
            AddParameter(sqlUpdate, "@FileNameQualifier", (int)ci.FileNameQualifier);
            AddParameter(sqlUpdate, "@AppointmentWindow", ci.AppointmentWindow);
            AddParameter(sqlUpdate, "@SendAppointments", ci.SendAppointments);
            AddParameter(sqlUpdate, "@IntervalType", (int)ci.SendIntervalType);
            AddParameter(sqlUpdate, "@Interval", ci.SendInterval);
            AddParameter(sqlUpdate, "@IntervalDays", Utils.BuildValueList(ci.SendIntervalDays));
            AddDate(sqlUpdate, "@IntervalTime", ci.SendTime);
            // Unlike InsertConnection, LastTransmission comes from ci, so an edit stores whatever
            // time the caller holds.
            AddDate(sqlUpdate, "@LastTransmission", ci.LastTransmission);
            AddParameter(sqlUpdate, "@SendMessageTypes", Utils.BuildValueList(ci.MessageTypesToSend));
            AddParameter(sqlUpdate, "@ReceiveMessageTypes", Utils.BuildValueList(ci.MessageTypesToReceive));
            AddParameter(sqlUpdate, "@ExtraChar1", ci.ExtraChar1);
            AddParameter(sqlUpdate, "@ExtraChar2", ci.ExtraChar2);
            AddParameter(sqlUpdate, "@ExtraInt1", ci.ExtraInt1);
            AddParameter(sqlUpdate, "@ExtraInt2", ci.ExtraInt2);
            AddParameter(sqlUpdate, "@Status", (int)ci.Status);
            AddDate(sqlUpdate, "@LibrarySyncDt", ci.LibrarySyncDt);
            AddParameter(sqlUpdate, "@SyncFileLocation", ci.SyncFileLocation.Trim());
            AddParameter(sqlUpdate, "@EnableMapping", ci.EnableMapping);
            AddParameter(sqlUpdate, "@PPServiceDirectory", ci.PPServiceDirectory.Trim());

            // An ID with no row updates nothing and raises no error.
            string mySQL = "UPDATE [HL7Cons] SET " + strSet.ToString() + " WHERE [ID] = @ID";
            AddParameter(sqlUpdate, "@ID", ci.ConnectionID);

            if (ApplicationSettings.appSettings().LogEvents)
            {
                // The logged text holds only placeholders, not the values bound to them.
                BelriBexLogging.WriteEventLogFile("updating connection: " + mySQL);
            }
            sqlUpdate.CommandText = mySQL;
            sqlUpdate.Connection = sqlSharedConnection;
            try
            {
                sqlUpdate.Connection.Open();
                sqlUpdate.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error Updating Connection.", ex);
            }
            finally
            {
                sqlUpdate.Connection.Close();
                sqlUpdate.Dispose();
            }
        }

        /// <summary>
        /// Returns true when the stored UpdateDt differs from dtTime, false on an exact match. A
        /// missing row throws.
        /// </summary>
        public bool CheckConnectionUpdated(int ID, DateTime dtTime)
        {
            SqlDataReader dr = null;
            SqlCommand sqlSelect = new SqlCommand("SELECT [UpdateDt] FROM [HL7Cons] WHERE [ID] = @ID", sqlSharedConnection);
            AddParameter(sqlSelect, "@ID", ID);
            try
            {
                sqlSelect.Connection.Open();
                dr = sqlSelect.ExecuteReader();
                if (dr.Read())
                {
                    DateTime dbDt = dr.GetDateTime(0);
                    // The comparison is exact: a caller passing the UpdateDt it read gets false
                    // until another update rewrites the column.
                    if (dtTime == dbDt)
                        return false;
                    else
                        return true;
                }
                else
                {
                    // This is caught by the catch below and wrapped again, so callers see it as
                    // the inner exception of the general error.
                    throw new HL7DBException("Connection does not exist. ID: " + ID);
                }
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error checking Connection Updates.", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                sqlSelect.Connection.Close();
                sqlSelect.Dispose();
            }
        }

        /// <summary>
        /// Empty database and server names drop those filters, so only the ID selects. An ID with
        /// no row leaves the list empty, and connections[0] then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void GetConnection(int ID, ref CConnectionInfo ci)
        {
            ArrayList connections = new ArrayList();
            GetConnections("", "", ID, connections);
            ci = (CConnectionInfo)connections[0];
        }

        /// <summary>
        /// Reads the most recent HL7Activity row by LastUpdateTime, together with the server clock;
        /// with no rows, Info keeps the values it had.
        /// </summary>
        public void GetActivity(CActivityInfo Info)
        {
            SqlDataReader dr = null;
            string mySQL = "SELECT [LastUpdateTime], [LastLogView], [Machine], [AppVersion], [iAdditional1], [sAdditional1], GETDATE()"
                + " FROM [HL7Activity] ORDER BY [LastUpdateTime] DESC";

            SqlCommand sqlRoll = new SqlCommand(mySQL, sqlSharedConnection);
            try
            {
                sqlRoll.Connection.Open();
                dr = sqlRoll.ExecuteReader();
                if (dr.Read())
                {
                    // The first four columns are read without NULL checks, so a NULL in any of
                    // them fails the read.
                    Info.LastUpdateTime = dr.GetDateTime(0);
                    Info.LastLogView = dr.GetDateTime(1);
                    Info.Machine = dr.GetString(2);
                    Info.AppVersion = dr.GetString(3);
                    if (!dr.IsDBNull(4))
                    {
                        Info.iAdditional1 = dr.GetInt32(4);
                    }
                    if (!dr.IsDBNull(5))
                    {
                        Info.sAdditional1 = dr.GetString(5);
                    }
                    // ServerTime is the database server's current time, not a value stored in the
                    // row.
                    Info.ServerTime = dr.GetDateTime(6);
                }
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error retrieving Activity: ", ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                sqlRoll.Connection.Close();
                sqlRoll.Dispose();
            }
        }

        public void SetActivity(CActivityInfo Info)
        {
            string mySQL;
            CActivityInfo infoOld = new CActivityInfo();
            // An empty AppVersion on the freshly read object means no activity row exists yet.
            GetActivity(infoOld);
            // A new CActivityInfo evidently starts with an empty AppVersion, since this test is
            // what chooses between INSERT and UPDATE.
            if (infoOld.AppVersion == "")
            {
                mySQL = "INSERT INTO [HL7Activity] ([LastUpdateTime], [LastLogView], [Machine], [AppVersion], [iAdditional1], [sAdditional1])"
                    + " VALUES (@LastUpdateTime, @LastLogView, @Machine, @AppVersion, @iAdditional1, @sAdditional1)";
            }
            else
            {
                // The single activity row is rewritten; LastUpdateTime takes the server clock.
                mySQL = "UPDATE [HL7Activity] SET [LastUpdateTime] = GETDATE(), [LastLogView] = @LastLogView, [Machine] = @Machine,"
                    + " [AppVersion] = @AppVersion, [iAdditional1] = @iAdditional1, [sAdditional1] = @sAdditional1";
            }

            // Both statements receive the same parameters. The UPDATE takes its time from
            // GETDATE() rather than @LastUpdateTime, and it has no WHERE clause, so it applies to
            // every row of HL7Activity.
            SqlCommand sqlCmd = new SqlCommand(mySQL, sqlSharedConnection);
            AddDate(sqlCmd, "@LastUpdateTime", Info.LastUpdateTime);
            AddDate(sqlCmd, "@LastLogView", Info.LastLogView);
            AddParameter(sqlCmd, "@Machine", Info.Machine);
            AddParameter(sqlCmd, "@AppVersion", Info.AppVersion);
            AddParameter(sqlCmd, "@iAdditional1", Info.iAdditional1);
            AddParameter(sqlCmd, "@sAdditional1", Info.sAdditional1);
            try
            {
                sqlCmd.Connection.Open();
                sqlCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error inserting new Activity", ex);
            }
            finally
            {
                sqlCmd.Connection.Close();
                sqlCmd.Dispose();
            }
        }

        /// <summary>
        /// Appends one CConnectionInfo per matching HL7Cons row to Connections in CreateDt order.
        /// An ID of -1 means any ID, and an empty DatabaseName or Server drops that filter. Nothing
        /// already in the list is removed.
        /// </summary>
        public void GetConnections(string DatabaseName, string Server, int ID, ArrayList Connections)
        {
            SqlDataReader dr = null;
            string stringSeparators = ",";
            char[] ch = stringSeparators.ToCharArray();
            char[] trimarray2 = { ' ', ',' };
            StringBuilder strSQL = new StringBuilder("SELECT ");
            strSQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))));
            strSQL.Append(" FROM [HL7Cons] ");
            SqlCommand sqlRoll = new SqlCommand();
            // A WHERE clause is always written so that each optional filter below can start with
            // AND.
            if (ID != -1)
            {
                strSQL.Append(" WHERE [ID] = @ID");
                AddParameter(sqlRoll, "@ID", ID);
            }
            else
                strSQL.Append(" WHERE NOT [ID] = -1");
            if (DatabaseName != "")
            {
                // Matches either the upper-cased name, as the insert and update store it, or the
                // name with outer spaces removed.
                strSQL.Append(" AND ([Database] = @DatabaseUpper OR [Database] = @DatabaseTrim)");
                AddParameter(sqlRoll, "@DatabaseUpper", DatabaseName.ToUpper());
                AddParameter(sqlRoll, "@DatabaseTrim", DatabaseName.Trim());
            }
            if (Server != "")
            {
                strSQL.Append(" AND ([Server] = @ServerUpper OR [Server] = @ServerTrim)");
                AddParameter(sqlRoll, "@ServerUpper", Server.ToUpper());
                AddParameter(sqlRoll, "@ServerTrim", Server.Trim());
            }
            strSQL.Append(" ORDER BY [CreateDt]");
            sqlRoll.CommandText = strSQL.ToString();
            sqlRoll.Connection = sqlSharedConnection;

            try
            {
                sqlRoll.Connection.Open();
                dr = sqlRoll.ExecuteReader();
                while (dr.Read())
                {
                    CConnectionInfo ci = new CConnectionInfo();
                    ci.DBType = DatabaseProvider.SQL;
                    // IsSynchronized starts false and becomes true only when SynchronizedDt
                    // (column 5) is non-NULL.
                    ci.IsSynchronized = false;
                    if (!dr.IsDBNull(5))
                    {
                        ci.SynchronizedDt = dr.GetDateTime(5);
                        ci.IsSynchronized = true;
                    }
                    // TrimEnd removes trailing spaces and commas, so "MAIN, " becomes "MAIN".
                    if (!dr.IsDBNull(1))
                        ci.PracticeName = dr.GetString(1).TrimEnd(trimarray2);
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
                    if (!dr.IsDBNull(8))
                        ci.Database = dr.GetString(8).TrimEnd(trimarray2);
                    else
                        ci.Database = "";  // always need default as string cant be null
                    if (!dr.IsDBNull(9))
                        ci.ConnectionName = dr.GetString(9).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(10))
                        ci.PracticeID = dr.GetString(10).TrimEnd(trimarray2);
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
                        // For the listed target systems, a stored 0 becomes File and any other
                        // value TwoWayTCP; other systems cast the stored number directly. This
                        // depends on TargetSystemType having been read from column 12 above.
                        if (ci.TargetSystemType == eTargetSystem.Aesculine
                            || ci.TargetSystemType == eTargetSystem.Concord
                            || ci.TargetSystemType == eTargetSystem.AcuMed
                            || ci.TargetSystemType == eTargetSystem.AcuMedTCP
                            || ci.TargetSystemType == eTargetSystem.ADS
                            || ci.TargetSystemType == eTargetSystem.IMedicaAdv
                            || ci.TargetSystemType == eTargetSystem.IMedica
                            || ci.TargetSystemType == eTargetSystem.IMedicaAdvTCP
                            )
                        {
                            if (transtype == 0)
                                ci.TransportType = eTransportType.File;
                            else
                                ci.TransportType = eTransportType.TwoWayTCP;
                        }
                        else
                            ci.TransportType = (eTransportType)transtype;
                    }
                    if (!dr.IsDBNull(18))
                        ci.FilePath = dr.GetString(18).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(36))
                        ci.FilePathIn = dr.GetString(36).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(19))
                        ci.FileRootName = dr.GetString(19).TrimEnd(trimarray2);
                    if (!dr.IsDBNull(11))
                        ci.PartnerID = dr.GetString(11).TrimEnd(trimarray2);
                    // Columns 20 to 25, 27 and 28 are read without NULL checks, so a NULL in any
                    // of them throws and, through the catch, fails the whole read.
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
                    // The days list is cleared for every row. The message type lists are cleared
                    // only when their column is non-NULL, so a NULL column leaves whatever a new
                    // CConnectionInfo starts with.
                    ci.SendIntervalDays.Clear();
                    if (!dr.IsDBNull(26))
                    {
                        string daysOfWeek = dr.GetString(26).TrimEnd(trimarray2);
                        if (daysOfWeek != "")
                        {
                            // For example, "Mon, Tue," is trimmed to "Mon, Tue", split into "Mon"
                            // and " Tue", and the pieces are then passed through
                            // Utils.TrimWhiteOnStringArray.
                            words = daysOfWeek.Split(ch);
                            words = Utils.TrimWhiteOnStringArray(words);
                            ci.SendIntervalDays.AddRange(words);
                        }
                    }
                    if (!dr.IsDBNull(29))
                    {
                        string sendStr = dr.GetString(29).TrimEnd(trimarray2);
                        ci.MessageTypesToSend.Clear();
                        if (sendStr != "")
                        {
                            words = sendStr.Split(ch);
                            words = Utils.TrimWhiteOnStringArray(words);
                            ci.MessageTypesToSend.AddRange(words);
                            // Having the appointment-status type in the list also sets
                            // SendApptStatus; nothing here sets it false.
                            if (ci.MessageTypesToSend.Contains(BelriBex.Common.Resource.SendReceiveApptStatus))
                                ci.SendApptStatus = true;
                        }
                    }
                    if (!dr.IsDBNull(30))
                    {
                        string receiveStr = dr.GetString(30).TrimEnd(trimarray2);
                        ci.MessageTypesToReceive.Clear();
                        if (receiveStr != "")
                        {
                            words = receiveStr.Split(ch);
                            words = Utils.TrimWhiteOnStringArray(words);
                            ci.MessageTypesToReceive.AddRange(words);
                            if (ci.MessageTypesToReceive.Contains(BelriBex.Common.Resource.SendReceiveApptStatus))
                                ci.ReceiveApptStatus = true;
                        }
                    }
                    // These four columns keep the CConnectionInfo defaults when NULL, and the two
                    // strings are stored without trimming.
                    if (!dr.IsDBNull(37))
                        ci.LibrarySyncDt = dr.GetDateTime(37);
                    if (!dr.IsDBNull(38))
                        ci.SyncFileLocation = dr.GetString(38);
                    if (!dr.IsDBNull(39))
                        ci.EnableMapping = dr.GetBoolean(39);
                    if (!dr.IsDBNull(40))
                        ci.PPServiceDirectory = dr.GetString(40);

                    // Each object is added only after every column of its row has been read, so a
                    // failing row adds nothing.
                    Connections.Add(ci);
                }
            }
            catch (Exception ex)
            {
                // The message names only DatabaseName, which is empty when the call comes through
                // GetConnection.
                throw new HL7DBException("Error retrieving Connections.  Practice: " + DatabaseName, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                sqlRoll.Connection.Close();
                sqlRoll.Dispose();
            }
        }

        /// <summary>
        /// True when any HL7Cons row, on any server or database, has this PracticeID.
        /// </summary>
        public bool PracticeIDExists(String ID)
        {
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM [HL7Cons] WHERE [PracticeID] = @PracticeID", sqlSharedConnection);
            AddParameter(cmd, "@PracticeID", ID);

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Checking if practice Id exists: " + ID);
            }
            try
            {
                cmd.Connection.Open();
                // COUNT(*) yields an int, so the cast holds.
                return (int)cmd.ExecuteScalar() > 0;
            }
            catch (Exception ex)
            {
                throw new HL7DBException("RunScalar: " + ex.Message, ex);
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Retrieves all of the smack settings for the given product library.
        /// </summary>
        public HL7SmackSettingsDataTable GetSmackSettings(eLibraries library)
        {
            SqlDataReader dr = null;
            // The stored procedure name comes from the shared resources, and the library is passed
            // by its enum name.
            SqlCommand cmd = new SqlCommand(BelriBex.Common.Resource.GetSmackSettings, sqlSharedConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            AddParameter(cmd, "@Library", library.ToString());

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                HL7SmackSettingsDataTable smackSettings = new HL7SmackSettingsDataTable();
                while (dr.Read())
                {
                    HL7SmackSettingsRow ssr = smackSettings.NewHL7SmackSettingsRow();
                    // Columns are read by position, as ID, library and then three sizes, without
                    // NULL checks.
                    ssr.ID = dr.GetInt32(0);
                    ssr.Library = dr.GetString(1);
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
                if (dr != null)
                    dr.Close();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Retrieves the smack values of the library, whatever the core product. With mapping not enabled on
        /// the parent no query runs and null is returned.
        /// </summary>
        public HL7SmackDataTable GetSmackValue(eLibraries library, EProducts coreProduct)
        {
            // With mapping off no query runs and the result is null, so callers must handle null
            // as well as an empty table.
            if (Parent.EnableMapping == true)
            {
                SqlDataReader dr = null;
                SqlCommand cmd = new SqlCommand(BelriBex.Common.Resource.GetSmackValue, sqlSharedConnection);
                cmd.CommandType = CommandType.StoredProcedure;
                AddParameter(cmd, "@Library", library.ToString());
                // Values are saved under CORE (SetSmackValue), so they are read under it too.
                AddParameter(cmd, "@CoreProduct", EProducts.CORE.ToString());

                try
                {
                    cmd.Connection.Open();
                    dr = cmd.ExecuteReader();

                    HL7SmackDataTable hsdt = new HL7SmackDataTable();
                    while (dr.Read())
                    {
                        HL7SmackRow smackRow = hsdt.NewHL7SmackRow();
                        // Columns are read by position: ID, library, core product, core value, EMR
                        // value.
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
                    if (dr != null)
                        dr.Close();
                    cmd.Connection.Close();
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Saves a single smack value. The core product is always saved as CORE.
        /// </summary>
        public void SetSmackValue(string coreValue, string eMRValue, eLibraries library)
        {
            SqlCommand cmd = new SqlCommand(BelriBex.Common.Resource.SetSmackValue, sqlSharedConnection);
            try
            {
                // Parameter setup sits inside the try, so a failure there is also wrapped in
                // HL7DBException.
                cmd.CommandType = CommandType.StoredProcedure;
                AddParameter(cmd, "@Library", library.ToString());
                AddParameter(cmd, "@CoreProduct", EProducts.CORE.ToString());
                AddParameter(cmd, "@CoreValue", coreValue);
                AddParameter(cmd, "@EMRValue", eMRValue);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new HL7DBException("Error saving smacked value. ", ex);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Saves the new smack values. The stored procedure creates any values that do not already
        /// exist.
        /// </summary>
        public void SetSmackValues(UpdateSmackTableEventArgs e)
        {
            // One command and one open connection serve every pair, which avoids reopening the
            // connection per value.
            SqlCommand cmd = new SqlCommand(BelriBex.Common.Resource.SetSmackValue, sqlSharedConnection);

            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();
                // A null or empty ValuesToAdd still opens and closes the connection but runs
                // nothing.
                if (e.ValuesToAdd != null && e.ValuesToAdd.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvp in e.ValuesToAdd)
                    {
                        AddParameter(cmd, "@Library", e.Library.ToString());
                        AddParameter(cmd, "@CoreProduct", EProducts.CORE.ToString());
                        // Each key is saved as the core value and each value as the EMR value,
                        // both trimmed at both ends.
                        AddParameter(cmd, "@CoreValue", kvp.Key.Trim());
                        AddParameter(cmd, "@EMRValue", kvp.Value.Trim());
                        cmd.ExecuteNonQuery();
                        // Clearing after each call lets the next pair add parameters under the
                        // same names; without it the second Add would duplicate @Library.
                        cmd.Parameters.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this logs the failure and rethrows the original
                // exception unchanged instead of wrapping it.
                BelriBexLogging.WriteErrorLogFile("Error saving Dem Sch crossref file values to smack table in database. "
                    + ex.Message + ex.StackTrace);
                throw;
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
    }
}
