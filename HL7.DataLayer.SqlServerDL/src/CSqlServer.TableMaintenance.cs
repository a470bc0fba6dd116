/*
 * Performs upkeep on the HL7 trigger, message and message-data tables through the practice SQL
 * Server connection. It prunes older active triggers that have no messages, removes transferred
 * inbound messages with their data, clears and reindexes the tables, inserts rows into the Pending
 * Transaction table, and runs one statement against a connection re-pointed for a given login. The
 * query methods open and close `sqlPracticeConnection` themselves, so callers must not leave it
 * open. Scheduling and mapping calls are forwarded to the shared `CScheduling` and `CSharedData`
 * helpers, with `Parent` set to this instance first.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using BelriBex.Common;
using BelriBex.Common.HL7;
using BelriBex.Common.Logging;
using BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.Utilities;

namespace HL7.DataLayer.SqlServerDL
{
	public partial class CSqlServer : Component, IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack, IHL7SyncLibraries
	{
		/// <summary>
		/// Deletes the older active triggers for an ID that have no messages
		/// </summary>
		/// <param name="nIdFlag">Determines if ID is an IntID or a CharID</param>
		public void GetAndDeleteNonMessagesTriggers(string ID, int nIdFlag)
		{
			SqlDataReader sqlDataReader = null;
			string ID2;
			// IDs are only collected while the reader is open. They are checked and deleted in
			// `finally`, after the reader and connection are closed, because
			// `FindAnyExistingMessages` opens the same `sqlPracticeConnection`, and
			// `SqlConnection.Open` throws on a connection that is already open.
			ArrayList arrIDs = new ArrayList();
			// The trimmed copy is bound when matching `CharID`. The untrimmed `ID` is bound for
			// `IntID`.
			string ChkID = ID.Trim();
			// The outer query returns every active trigger for the ID except the newest one.
			// Example: triggers A, B and C for CharID "X" created at 10:00, 11:00 and 12:00, all
			// with Status 1 and TableType not 2. The subquery picks C, so A and B come back. If
			// the subquery finds no row, `!= NULL` is unknown in SQL and no rows are returned.
			string strSQL = "SELECT HL7Trigger.ID FROM HL7Trigger WHERE HL7Trigger.ID != ( SELECT TOP 1 T2.ID FROM HL7Trigger T2 WHERE ";
			// Flag 1 means a character ID, with IntID -1 as its marker. Any other flag matches on
			// `IntID` with an empty or null `CharID`.
			if (nIdFlag == 1)
			{
				strSQL += "T2.CharID = @ChkID " + "AND (T2.IntID = -1)";
			}
			else
			{
				strSQL += "T2.IntID = @ID " + "AND (T2.CharID is NULL or T2.CharID = '') ";
			}
			// The same Status and TableType filters are used in the subquery and in the outer
			// query, so the kept trigger is the newest of the same set that is being pruned.
			strSQL += " AND T2.Status = 1 AND T2.TableType != 2 ORDER BY T2.CreateDt DESC ) ";
			if (nIdFlag == 1)
			{
				strSQL += "AND HL7Trigger.CharID = @ChkID " + "AND (HL7Trigger.IntID = -1) ";
			}
			else
			{
				strSQL += "AND HL7Trigger.IntID = @ID " + "AND (HL7Trigger.CharID is NULL or HL7Trigger.CharID = '') ";
			}
			strSQL += "AND HL7Trigger.Status = 1 AND HL7Trigger.TableType != 2;";

			SqlCommand sqlCmd = new SqlCommand(strSQL, this.sqlPracticeConnection);
			// Only the parameter that the chosen branch references is added.
			if (nIdFlag == 1)
				sqlCmd.Parameters.AddWithValue("@ChkID", ChkID);
			else
				sqlCmd.Parameters.AddWithValue("@ID", ID);
			try
			{
				sqlCmd.Connection.Open();
				sqlDataReader = sqlCmd.ExecuteReader();
				while (sqlDataReader.Read())
				{
					if (!sqlDataReader.IsDBNull(0))
					{
						// `GetString` needs a string column. Any read error is caught below, and
						// the IDs gathered before it are still processed.
						ID2 = sqlDataReader.GetString(0);
						arrIDs.Add(ID2.Trim());
					}
				}
				return;
			}
			catch (Exception)
			{
				// Errors are swallowed and nothing is reported. The `finally` block still runs
				// after either return.
				return;
			}
			finally
			{
				if (sqlDataReader != null)
					sqlDataReader.Close();
				sqlCmd.Connection.Close();

				// A trigger is deleted only when no `HL7Messages` row references it. When the
				// count itself fails, `FindAnyExistingMessages` answers true, so that trigger is
				// kept.
				foreach (string strID in arrIDs)
				{
					if (!FindAnyExistingMessages(strID))
						DeleteTriggerByID(strID);
				}
			}
		}

		/// <summary>
		/// True if messages exist
		/// </summary>
		public bool FindAnyExistingMessages(string ID)
		{
			SqlDataReader sqlDataReader = null;
			bool retVal = false;
			int count = 0;
			// `COUNT(*)` always yields one row, so `count` stays 0 only when no message references
			// the trigger.
			string strSQL = "SELECT COUNT(*) FROM HL7Messages WHERE HL7Messages.TriggerID = @TriggerID";
			SqlCommand sqlCmd = new SqlCommand(strSQL, sqlPracticeConnection);
			sqlCmd.Parameters.AddWithValue("@TriggerID", ID.Trim());
			try
			{
				sqlCmd.Connection.Open();
				sqlDataReader = sqlCmd.ExecuteReader();
				while (sqlDataReader.Read())
				{
					if (!sqlDataReader.IsDBNull(0))
					{
						count = sqlDataReader.GetInt32(0);
					}
				}
			}
			catch (Exception)
			{
				// On failure the method answers "messages exist", which keeps callers such as
				// `GetAndDeleteNonMessagesTriggers` from deleting the trigger.
				retVal = true;
			}
			finally
			{
				if (sqlDataReader != null)
					sqlDataReader.Close();
				sqlCmd.Connection.Close();
			}
			if (count > 0)
				retVal = true;

			return retVal;
		}

		/// <summary>
		/// Deletes a trigger that is not used
		/// </summary>
		private void DeleteTriggerByID(string ID)
		{
			SqlCommand cmd = new SqlCommand();
			try
			{
				// The delete runs on its own connection, built from the connection string of the
				// `daTriggerByID` adapter's select command. It does not use
				// `sqlPracticeConnection`.
				SqlConnection sqlDeleteConnection = new SqlConnection(this.daTriggerByID.SelectCommand.Connection.ConnectionString);

				string strSQL = "DELETE FROM HL7Trigger WHERE HL7Trigger.ID = @ID";

				if (ApplicationSettings.appSettings().LogEvents)
					BelriBexLogging.WriteEventLogFile("Deleting from HL7Trigger table for messages: " + strSQL);

				cmd = new SqlCommand(strSQL, sqlDeleteConnection);
				cmd.Parameters.AddWithValue("@ID", ID.Trim());
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
			catch (Exception e)
			{
				// Failures are only logged, and the caller gets no result to check.
				BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7Trigger table for: " + e.Message + e.StackTrace);
			}
			finally
			{
				cmd.Connection.Close();
				cmd = null;
			}
		}

		/// <summary>
		/// Deletes the transferred inbound messages and their message data.
		/// Returns true if an error occurred
		/// </summary>
		public bool DeleteInboundMessages(string strMessageDataID, string strConnection)
		{
            // The message data is deleted first, and then the message rows. The data delete finds
            // its IDs through `HL7Messages.MessageDataID`, so reversing the order would leave
            // nothing to match.
            bool bError = false;
            string Sql = "";
            try
            {
                // An empty ID deletes the data of every matching message on the connection.
                // Otherwise only the given data row is deleted. A null ID throws at `Length`
                // inside the `try`; it is logged and the method returns true.
                if (strMessageDataID.Length == 0)
                {
                    // Rows qualify only with Direction 1, Status 1, a non-null `xFerDate`, and
                    // `TriggerID` equal to the empty string. Single quotes are doubled so that
                    // each value stays inside its SQL literal.
                    Sql = "DELETE FROM [HL7MessageData] WHERE [HL7MessageData].ID IN (SELECT [MessageDataID] FROM [HL7Messages] WHERE " +
                        " [Direction] = 1 AND [Status] = 1 AND [Connection] = '" + strConnection.Trim().Replace("'", "''") + "' AND (xFerDate IS NOT NULL) AND [TriggerID] = '')";
                }
                else
                {
                    Sql = "DELETE FROM [HL7MessageData] WHERE [HL7MessageData].ID = '" + strMessageDataID.Trim().Replace("'", "''") + "' AND EXISTS (" +
                    "SELECT * FROM [HL7Messages] WHERE " +
                    " [Direction] = 1 AND [Status] = 1 AND [Connection] = '" + strConnection.Trim().Replace("'", "''") + "' AND (xFerDate IS NOT NULL) AND [MessageDataID] = '" + strMessageDataID.Trim().Replace("'", "''") + "' AND [TriggerID] = '')";
                }
                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Deleting Inbound message from HL7MessageData table Sql: " + Sql);

                this.RunNonQuery(Sql, sqlPracticeConnection);
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting Inbound message from HL7MessageData table. " + e.Message + e.StackTrace);
                bError = true;
            }
            // The message rows are deleted only when the data delete succeeded, so messages stay
            // whenever their data could not be removed.
            if (!bError)
            {
                try
                {
                    if (strMessageDataID.Length == 0)
                    {
                        Sql = "DELETE FROM [HL7Messages] WHERE [Direction] = 1 AND [Status] = 1 AND (xFerDate IS NOT NULL) AND [Connection] = '" + strConnection.Trim().Replace("'", "''") + "' AND [TriggerID] = ''";
                    }
                    else
                    {
                        Sql = "DELETE FROM [HL7Messages] WHERE [Direction] = 1 AND [Status] = 1 AND [Connection] = '" + strConnection.Trim().Replace("'", "''") + "' AND (xFerDate IS NOT NULL) AND [MessageDataID] = '" + strMessageDataID.Trim().Replace("'", "''") + "' AND [TriggerID] = ''";
                    }

                    if (ApplicationSettings.appSettings().LogEvents)
                        BelriBexLogging.WriteEventLogFile("Deleting Inbound message from HL7Messages table Sql: " + Sql);

                    this.RunNonQuery(Sql, sqlPracticeConnection);
                }
                catch (Exception e)
                {
                    BelriBexLogging.WriteErrorLogFile("Error deleting Inbound message from HL7Messages table. " + e.Message + e.StackTrace);
                    bError = true;
                }
            }
            // True means an error occurred, not success.
            return bError;
		}

		/// <summary>
		/// Truncates the trigger table
		/// </summary>
		public bool CleanHL7TriggerTable()
		{
			string strSQL;
			try
			{
				// When `TRUNCATE` raises a `SqlException`, for example because the table is
				// referenced by a foreign key or the rights are missing, the code falls back to
				// `DELETE`. Other exceptions go to the last catch.
				strSQL = "TRUNCATE TABLE HL7Trigger";
				this.RunNonQuery(strSQL, sqlPracticeConnection);
				return true;
			}
			catch (SqlException)
			{
				try
				{
					strSQL = "DELETE FROM HL7Trigger";
					this.RunNonQuery(strSQL, sqlPracticeConnection);
                    return true;
				}
				catch (Exception e)
				{
					BelriBexLogging.WriteErrorLogFile("Error truncating and deleting trigger table. There is something wrong with the table structure. " + e.Message + e.StackTrace);
					// An exception thrown inside the `SqlException` handler is not caught by the
					// sibling `catch (Exception)`. It is logged here and rethrown.
					throw;
				}
			}
			catch (Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error cleaning trigger table. " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Deletes from the Messages table
		/// </summary>
		public bool CleanHL7MessagesTable()
		{
			try
			{
				// The method only ever returns true. Failures are logged and rethrown.
				// `HL7MessageData` rows are left as they are.
				string strSQL = "DELETE FROM HL7Messages";
				this.RunNonQuery(strSQL, sqlPracticeConnection);
				return true;
			}
			catch (Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error cleaning Messages table. " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Deletes from the MessageData table
		/// </summary>
		public bool CleanHL7MessageDataTable()
		{
			try
			{
				// The method only ever returns true. Failures are logged and rethrown.
				// `HL7Messages` rows are left as they are.
				string strSQL = "DELETE FROM HL7MessageData";
				this.RunNonQuery(strSQL, sqlPracticeConnection);
				return true;
			}
			catch (Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error cleaning MessageData table. " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Index the Trigger Table
		/// </summary>
		public bool IndexHL7TriggerTable()
		{
			try
			{
                // WelnenixVersion must parse as an integer, or FormatException goes to the catch and
                // is rethrown. Above 2008 the index is reorganized; otherwise DBCC DBREINDEX
                // rebuilds it with fill factor 80.
                if(int.Parse(ApplicationSettings.appSettings().WelnenixVersion) > 2008)
                {
                    string strSqlIndex = "ALTER INDEX \"HL7Trigger.Primary Key - HL7 Trigger Primary Key\" ON HL7Trigger REORGANIZE;";
                    RunNonQuery(strSqlIndex, sqlPracticeConnection);
                }
                else
                {
                    string strSqlIndex = "DBCC DBREINDEX(HL7Trigger,\"HL7Trigger.Primary Key - HL7 Trigger Primary Key\",80);";
                    RunNonQuery(strSqlIndex, sqlPracticeConnection);
                }
				return true;
			}
			catch (Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error indexing trigger table. " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Index the Messages Table
		/// </summary>
		public bool IndexHL7MessagesTable()
		{
			try
			{
                // The same version rule as for the trigger index applies: above 2008 the
                // `HL7Messages` primary key index is reorganized, otherwise it is rebuilt with
                // fill factor 80.
                if(int.Parse(ApplicationSettings.appSettings().WelnenixVersion) > 2008)
                {
                    string strSqlIndex = "ALTER INDEX \"PK_HL7Messages\" ON HL7Messages REORGANIZE;";
                    RunNonQuery(strSqlIndex, sqlPracticeConnection);
                }
                else
                {
                    string strSqlIndex = "DBCC DBREINDEX(HL7Messages,\"PK_HL7Messages\",80);";
                    RunNonQuery(strSqlIndex, sqlPracticeConnection);
                }
                return true;
			}
			catch (Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error indexing Messages table. " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Index the Message Data Table
		/// </summary>
		public bool IndexHL7MessageDataTable()
		{
			try
			{
                // The same version rule applies to the `HL7MessageData` primary key index. A
                // `WelnenixVersion` that does not parse is logged and rethrown.
                if(int.Parse(ApplicationSettings.appSettings().WelnenixVersion) > 2008)
                {
                    string strSqlIndex = "ALTER INDEX \"PK_HL7MessageData\" ON HL7MessageData REORGANIZE;";
                    RunNonQuery(strSqlIndex, sqlPracticeConnection);
                }
                else
                {
                    string strSqlIndex = "DBCC DBREINDEX(HL7MessageData,\"PK_HL7MessageData\",80);";
                    RunNonQuery(strSqlIndex, sqlPracticeConnection);
                }
				return true;
			}
			catch (Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error indexing MessageData table. " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Adds a call back method for update messages
		/// </summary>
		public void SetUpdateMessageCallBack(Utils.SetUpdateMessageEvent e)
		{
			// A handler registered before is removed first, so it is called once.
			this.t = (Utils.SetUpdateMessageEvent)Delegate.Combine(Delegate.Remove(this.t, e), e);
		}

		/// <summary>
		/// Runs a SQL statement and returns true if any rows were affected, false if not
		/// </summary>
		public bool RunScalar(CLoginInfo conn, string strSQL, bool sharedOrPractice)
		{
			// Despite the name, this method runs `ExecuteNonQuery`. Statements that report no
			// affected rows, such as DDL or anything under `SET NOCOUNT ON`, return -1 and so
			// yield false.
			SqlCommand cmd = null;
			// The current connection strings are saved because the Set*ConnectionString calls
			// change them, and the helpers', for conn's target; finally puts them back whatever
			// the outcome.
			string SqlSharedConnectionTemp = sqlSharedConnection.ConnectionString, SqlConnectionTemp = sqlPracticeConnection.ConnectionString;

			// True targets the shared-data connection, and false targets the practice connection.
			if (sharedOrPractice)
			{
				SetSharedDataConnectionString(conn);
				cmd = new SqlCommand(strSQL, sqlSharedConnection);
			}
			else
			{
				SetPracticeConnectionString(conn);
				cmd = new SqlCommand(strSQL, sqlPracticeConnection);
			}

			try
			{
				cmd.Connection.Open();
				int rowsAffected = cmd.ExecuteNonQuery();

				if (rowsAffected > 0)
					return true;
				else
					return false;
			}
			catch (Exception e)
			{
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                // The original exception is kept as the inner exception of the `HL7DBException`.
                throw new HL7DBException("RunScalar", e);
			}
			finally
			{
				// The connection is closed before the connection strings are reset, because
				// `SqlConnection.ConnectionString` cannot be changed while the connection is open.
				cmd.Connection.Close();
				// reset connection back after querying
				if (sharedOrPractice)
				{
					this.sqlSharedConnection.ConnectionString = SqlSharedConnectionTemp;
					CSharedData.GetSharedData().SetConnection(SqlSharedConnectionTemp);
				}
				else
				{
					// The practice branch resets three helpers to the saved string. The shared
					// branch resets only `CSharedData`.
					this.sqlPracticeConnection.ConnectionString = SqlConnectionTemp;
					CPatientDemographics.GetPDem().SetConnection(SqlConnectionTemp);
					CScheduling.GetSch().SetConnection(SqlConnectionTemp);
					CReports.GetReports().SetConnection(SqlConnectionTemp);
				}
			}
		}

		public void UpdateAppointment(CParsedMessage ParsedMessage)
		{
			// The shared scheduling helper is given this instance as `Parent` before each call, so
			// it reflects the most recent caller.
			CScheduling.GetSch().Parent = this;
			CScheduling.GetSch().UpdateAppointment(ParsedMessage);
		}


		public HL7SmackSettingsDataTable GetSmackSettings(eLibraries library)
		{
			// `Parent` is set on the shared-data singleton before the lookup, as in the other
			// mapping calls.
			CSharedData.GetSharedData().Parent = this;
			return CSharedData.GetSharedData().GetSmackSettings(library);
		}

		public HL7SmackDataTable GetSmackValue(eLibraries library, EProducts coreProduct)
		{
			// `EnableMapping` is nullable. When it is null or false, no lookup runs and callers
			// receive null instead of a table.
			if (EnableMapping != null && EnableMapping == true)
			{
				CSharedData.GetSharedData().Parent = this;
				return CSharedData.GetSharedData().GetSmackValue(library, coreProduct);
			}
			else
			{
				return null;
			}
		}

		public void SetSmackValue(string coreValue, string eMRValue, eLibraries library)
		{
			// Writes go through the same singleton with `Parent` set first.
			CSharedData.GetSharedData().Parent = this;
			CSharedData.GetSharedData().SetSmackValue(coreValue, eMRValue, library);
		}

		/// <summary>
		/// Inserts into the Pending Transaction table
		/// </summary>
		public bool PostTransaction(CHL7PostData PostData)
		{
			StringBuilder strFields = new StringBuilder();
			// The checksum comes from chart number, last name and HL7 ID joined together, so posts
			// with the same three values get the same checksum. A null piece is joined as empty
			// text.
			string strKey = PostData.szChartNumber + PostData.szLastName + PostData.szHL7ID;
			string strChecksum = Utils.MD5EncryptMsg(strKey, 20);

			// Each value must line up with the column list below. Here NEWID() goes to Unique ID,
			// the next two zeros to Post and Transaction Status, `@ChartNumber` to Chart Number,
			// and the fifth value, 0, to Billing.
			strFields.Append("NEWID(), ");
			strFields.Append("0, ");
			strFields.Append("0, ");
			strFields.Append("@ChartNumber, ");
			strFields.Append("0, ");
            
			// The provider is remapped only for QuestMedical with mapping enabled and
			// `SyncLibraries` on. `Smacker.SmackLibrary` rewrites `PostData.szProvider` by ref
			// before it is bound, and the lookups are also kept in the `SmackSettings` and
			// `smackedValues` fields.
			if (ConnectionType == eTargetSystem.QuestMedical)
			{
				if (EnableMapping != null)
				{
					if (EnableMapping != null && EnableMapping == true)
					{
						if (ApplicationSettings.appSettings().SyncLibraries)
						{
							SmackSettings = CSharedData.GetSharedData().GetSmackSettings(eLibraries.Providers);
							smackedValues = CSharedData.GetSharedData().GetSmackValue(eLibraries.Providers, EProducts.eMR);
							Smacker.SmackLibrary(ref PostData.szProvider, ref smackedValues, SmackSettings, EProducts.eMR, false, true);
						}
					}
				}
			}

			strFields.Append("@Provider, ");
			strFields.Append("@DateFrom, ");
			strFields.Append("@Diagnosis1, ");
			strFields.Append("@Diagnosis2, ");
			strFields.Append("@Diagnosis3, ");
			strFields.Append("@Diagnosis4, ");
			strFields.Append("@Diagnosis5, ");
			strFields.Append("@TranCode, ");
			strFields.Append("@Mod1, ");
			strFields.Append("@Mod2, ");
			strFields.Append("@Mod3, ");
			strFields.Append("@Mod4, ");
			strFields.Append("@Units, ");
			strFields.Append("@Order, ");
			strFields.Append("@LastName, ");
			strFields.Append("@FirstName, ");
			strFields.Append("@BirthDate, ");
			strFields.Append("@SocialSecurity, ");
			// The literal zeros fill Exception, Created By Application and, further down, Viewed.
			// Error Message gets an empty string and Modified Date gets NULL.
			strFields.Append("0, "); //exception
			strFields.Append("0, "); // createdbyapp
			strFields.Append("@HL7ID, ");
			strFields.Append("'', "); //Error Message
			strFields.Append("@CreatedDate, ");
			strFields.Append("NULL, "); //Modified date
			strFields.Append("0,");
			strFields.Append("@Checksum,");
			strFields.Append("@Diagnosis6, ");
			strFields.Append("@Diagnosis7, ");
			strFields.Append("@Diagnosis8, ");
			strFields.Append("@Diagnosis9, ");
			strFields.Append("@Diagnosis10, ");
			strFields.Append("@Diagnosis11, ");
			strFields.Append("@Diagnosis12");

			StringBuilder strInsert = new StringBuilder("INSERT INTO [Pending Transaction] ");

			strInsert.Append(" ([Unique ID], Post, [Transaction Status], [Chart Number], Billing, Provider, [Date From], [Diagnosis 1], [Diagnosis 2], [Diagnosis 3], [Diagnosis 4], [Diagnosis 5], [Transaction Code], [Modifier 1], [Modifier 2], [Modifier 3], [Modifier 4], Units, [Procedure Order], [Last Name], [First Name], [Birth Date], [Social Security], Exception, [Created By Application], [HL7 Message ID], [Error Message], [Created Date], [Modified Date], Viewed, [Checksum], [Diagnosis 6], [Diagnosis 7], [Diagnosis 8], [Diagnosis 9], [Diagnosis 10], [Diagnosis 11], [Diagnosis 12] )");

			strInsert.Append(" VALUES (" + strFields.ToString() + ")");

			string strSQL = strInsert.ToString();
           
			SqlCommand cmd = new SqlCommand(strSQL, this.sqlPracticeConnection);
			cmd.Parameters.AddWithValue("@ChartNumber", PostData.szChartNumber);
			cmd.Parameters.AddWithValue("@Provider", PostData.szProvider);
			// Dates are bound as strings from `Utils.SqlDTString`. Created Date takes the local
			// current time.
			cmd.Parameters.AddWithValue("@DateFrom", Utils.SqlDTString(PostData.DateFrom));
			cmd.Parameters.AddWithValue("@Diagnosis1", PostData.szDiagnosis1);
			cmd.Parameters.AddWithValue("@Diagnosis2", PostData.szDiagnosis2);
			cmd.Parameters.AddWithValue("@Diagnosis3", PostData.szDiagnosis3);
			cmd.Parameters.AddWithValue("@Diagnosis4", PostData.szDiagnosis4);
			cmd.Parameters.AddWithValue("@Diagnosis5", PostData.szDiagnosis5);
			cmd.Parameters.AddWithValue("@TranCode", PostData.szTranCode);
			// The modifiers, SSN and HL7 ID are coalesced to empty, because SqlClient treats a
			// parameter whose value is null as not supplied. The other strings are bound exactly
			// as given.
			cmd.Parameters.AddWithValue("@Mod1", PostData.szMod1 ?? "");
			cmd.Parameters.AddWithValue("@Mod2", PostData.szMod2 ?? "");
			cmd.Parameters.AddWithValue("@Mod3", PostData.szMod3 ?? "");
			cmd.Parameters.AddWithValue("@Mod4", PostData.szMod4 ?? "");
			cmd.Parameters.AddWithValue("@Units", PostData.Units);
			cmd.Parameters.AddWithValue("@Order", PostData.Order);
			cmd.Parameters.AddWithValue("@LastName", PostData.szLastName);
			cmd.Parameters.AddWithValue("@FirstName", PostData.szFirstName);
			cmd.Parameters.AddWithValue("@BirthDate", Utils.SqlDTString(PostData.BirthDate));
			cmd.Parameters.AddWithValue("@SocialSecurity", PostData.szSocialSecurity ?? "");
			cmd.Parameters.AddWithValue("@HL7ID", PostData.szHL7ID ?? "");
			cmd.Parameters.AddWithValue("@CreatedDate", Utils.SqlDTString(DateTime.Now));
			cmd.Parameters.AddWithValue("@Checksum", strChecksum);
			cmd.Parameters.AddWithValue("@Diagnosis6", PostData.szDiagnosis6);
			cmd.Parameters.AddWithValue("@Diagnosis7", PostData.szDiagnosis7);
			cmd.Parameters.AddWithValue("@Diagnosis8", PostData.szDiagnosis8);
			cmd.Parameters.AddWithValue("@Diagnosis9", PostData.szDiagnosis9);
			cmd.Parameters.AddWithValue("@Diagnosis10", PostData.szDiagnosis10);
			cmd.Parameters.AddWithValue("@Diagnosis11", PostData.szDiagnosis11);
			cmd.Parameters.AddWithValue("@Diagnosis12", PostData.szDiagnosis12);
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception e)
			{
				// Failure is reported only through the false result. Only the message is logged,
				// not the stack trace.
				BelriBexLogging.WriteErrorLogFile("Error inserting transaction. " + e.Message);
				return false;
			}
			finally
			{
				cmd.Connection.Close();
			}
		}

		/// <summary>
		/// This method uses the first column of the first row, unboxed as an `int`. For example, a
		/// `COUNT(*)` of 3 gives true and 0 gives false. A null or non-`int` result throws, and the
		/// exception is wrapped in `HL7DBException`.
		/// </summary>
		private bool RunScalar(string StrSQL)
		{
			SqlCommand cmd = new SqlCommand(StrSQL, this.sqlPracticeConnection);

			try
			{
				cmd.Connection.Open();
				int rowsAffected = (int)cmd.ExecuteScalar();

				if (rowsAffected > 0)
					return true;
				else
					return false;
			}
			catch (Exception e)
			{
				throw new HL7DBException("RunScalar", e);
			}
			finally
			{
				cmd.Connection.Close();
			}
		}
	}
}
