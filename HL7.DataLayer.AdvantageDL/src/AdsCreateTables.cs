/*
 * Creates the HL7 tables in an Advantage database when they are missing, by running SQL scripts
 * embedded in the assembly, and records the assembly's major and minor version in the HL7Version
 * table. Each public method first opens a connection, lists the existing table names to set one
 * "create" flag per table, and closes it again. It then passes that same connection to RunScripts,
 * which reopens and closes it around each script. Before a table script runs, any leftover table
 * file with that name next to the Server path is deleted. CreateSharedHL7Tables ends by calling
 * SetVersion, which inserts or updates the version row.
 */
using System;
using System.Reflection;
using System.IO;

using Advantage.Data.Provider;

using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

namespace HL7.DataLayer.AdvantageDL 
{
	public class AdsCreateTables
	{
		public AdsCreateTables()
		{

		}
		/// <summary>
		/// Runs the trigger, messages and message-data groups in that order. An AdsException inside
		/// a group is logged and the next group still runs. Any other exception is rethrown as
		/// HL7DBException.
		/// </summary>
		public void CreateHL7Tables( CLoginInfo Info )
		{                                       
			string Username = Info.User;
			string Password = Info.Pass;
			string Server = Info.Server;
			string Catalog = Info.Catalog;
			string servertype = Info.ServerType;

			AdsCommand adsCmd = new AdsCommand();	
			bool create_HL7Messages = true;
			bool create_HL7MessageData = true;

			// Data Source is quoted here, so a Server path containing spaces stays one value.
			string connectionString = string.Format("Data Source = \"{0}\"; User ID = \"{1}\"; Password = \"{2}\"; TableType = ADT; ServerType = {3}",
				Server, Username, Password, servertype );

			AdsConnection aConnection = new AdsConnection( connectionString );
			try
			{
				aConnection.Open();
				// Only exact, case-sensitive name matches clear a flag, so a differently cased
				// name counts as missing.
				string[] existingTables = aConnection.GetTableNames();
				foreach(string tableName in existingTables)
				{
					if(tableName == "HL7Messages")
						create_HL7Messages = false;
					if(tableName == "HL7MessageData")
						create_HL7MessageData = false;
				}

			}
			catch(Exception e)
			{
				throw new HL7DBException("CreateHL7Tables",e);
			}
			finally
			{
				// The connection is closed here but reused below, since RunScripts opens it again
				// for each script.
				aConnection.Close();
			}

            try
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("creating practice tables in advantage database.");
                }
                string xTableName = "";
                FileInfo fInfo = null;
                // The trigger table script runs before its index script; an AdsException from
                // either is only logged.
                try
                {
                    string[] preScript = { Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.TriggerTblCreate.txt", Assembly.GetExecutingAssembly()) };
                    RunScripts(preScript, aConnection);
                    string triggerIndexScript = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.TriggerIndexCreate.txt", Assembly.GetExecutingAssembly());
                    string[] postScript = { triggerIndexScript };
                    RunScripts(postScript, aConnection);
                }
                catch (AdsException ex)
                {
                    BelriBexLogging.WriteErrorLogFile("Error creating Trigger table index. The Trigger table is probably being used by Quadero. This is ok, the index will be built at a later execution. " + ex.Message + ex.StackTrace);
                }

                try
                {
                    if (create_HL7Messages)
                    {
                        // For example, a Server of C:\Data\practice.add gives
                        // C:\Data\HL7Messages.adt.
                        xTableName = Path.GetDirectoryName(Info.Server) + "\\HL7Messages.adt";

                        fInfo = new FileInfo(xTableName);
                        if (fInfo.Exists)
                        {
                            // The table was not listed, so a file with its name is treated as
                            // stale and removed, letting the create script write a new one.
                            File.Delete(xTableName);
                        }

                        string msgCreateTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.MessagesTblCreate.txt", Assembly.GetExecutingAssembly());
                        string[] msgCreateScript = { msgCreateTable };
                        RunScripts(msgCreateScript, aConnection);
                    }

                    // The index script runs even when the table already existed, so an index that
                    // failed on an earlier run is built now.
                    string msgCreateIndex = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.MessagesIndexCreate.txt", Assembly.GetExecutingAssembly());
                    string[] msgCreateIndexScript = { msgCreateIndex };
                    RunScripts(msgCreateIndexScript, aConnection);
                }
                catch (AdsException ex)
                {
                    BelriBexLogging.WriteErrorLogFile("Error creating Message table indexes. The Messages table is probably being used by Quadero. This is ok, the index will be built at a later execution. " + ex.Message + ex.StackTrace);
                }

                try
                {
                    if (create_HL7MessageData)
                    {
                        xTableName = Path.GetDirectoryName(Info.Server) + "\\HL7MessageData.adt";

                        fInfo = new FileInfo(xTableName);
                        if (fInfo.Exists)
                        {
                            File.Delete(xTableName);
                        }

                        // Both the .adt and .adm files of HL7MessageData are removed before the
                        // create script runs.
                        xTableName = Path.GetDirectoryName(Info.Server) + "\\HL7MessageData.adm";

                        fInfo = new FileInfo(xTableName);
                        if (fInfo.Exists)
                        {
                            File.Delete(xTableName);
                        }

                        string dataCreateTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.MessageDataTblCreate.txt", Assembly.GetExecutingAssembly());
                        string[] dataCreateScript = { dataCreateTable };
                        RunScripts(dataCreateScript, aConnection);
                    }
                    string dataCreateIndex = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.MessageDataIndexCreate.txt", Assembly.GetExecutingAssembly());
                    string[] dataCreateIndexScript = { dataCreateIndex };
                    RunScripts(dataCreateIndexScript, aConnection);
                }
                catch (AdsException ex)
                {
                    BelriBexLogging.WriteErrorLogFile("Error creating MessageData table and adding index. The MessageData table is probably being used by Quadero. This is ok, the index will be built at a later execution. " + ex.Message + ex.StackTrace);
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("All practice tables created successfully.");
                }
            }
            catch (Exception e)
            {
                // Only the message is kept; the original exception is not attached as the inner
                // exception.
                throw new HL7DBException("Unable to initialize HL7 practice tables.  Error: " + e.Message);
            }
		}

		/// <summary>
		/// Runs each non-empty script as a non-query on the given connection, opening it before and
		/// closing it after each one. A failing script's text is logged, and the AdsException is
		/// then rethrown to the caller. All callers here pass one-element arrays.
		/// </summary>
		private void RunScripts( string[] script, AdsConnection tempConnection )
		{
			AdsCommand temp = new AdsCommand();
			foreach(string s in script)
			{
				// An empty string, such as an empty embedded resource, is skipped without opening
				// the connection.
				if(s != "" )
				{
					try
					{
						temp.CommandText = s;
						temp.Connection = tempConnection;
						temp.Connection.Open();
						temp.ExecuteNonQuery();
					}
					catch(AdsException)
					{
                        BelriBexLogging.WriteErrorLogFile("Error running script: " + temp.CommandText);
						// The rethrow lets each caller decide whether to log and go on or to stop.
						throw;
					}
					finally
					{
						temp.Connection.Close();
						temp.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// Makes the shared HL7Activity and HL7Version tables when they are missing, then calls
		/// SetVersion. Unlike CreateHL7Tables, script errors are not caught here and reach the
		/// caller.
		/// </summary>
		public void CreateSharedHL7Tables( CLoginInfo Info )
		{                                       
			string Username = Info.User;
			string Password = Info.Pass;
			string Server   = Info.Server;
			string Catalog  = Info.Catalog;
			string servertype = Info.ServerType;

			AdsCommand adsCmd = new AdsCommand();	
			bool create_HL7Activity = true;
			bool create_HL7Version = true;
			string xTableName = "";
			FileInfo fInfo = null;

			// Data Source is not quoted here, unlike in CreateHL7Tables.
			string connectionString = string.Format("Data Source = {0}; User ID = \"{1}\"; Password = \"{2}\"; TableType = ADT; ServerType = {3}",
				Server, Username, Password, servertype );

			AdsConnection aConnection = new AdsConnection( connectionString );
			try
			{
				aConnection.Open();
				string[] existingTables = aConnection.GetTableNames();
				foreach(string tableName in existingTables)
				{
					if(tableName == "HL7Activity")
						create_HL7Activity = false;
					if(tableName == "HL7Version")
						create_HL7Version = false;
				}

			}
			catch(Exception e)
			{
				throw new HL7DBException("CreateSharedHL7Tables",e);
			}
			finally
			{
				aConnection.Close();
			}

			// The connections script runs on every call, whatever tables exist.
			string connectionCreateTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.ConnectionsTblCreate.txt", Assembly.GetExecutingAssembly());
			string[] connectionScript = { connectionCreateTable };
			RunScripts( connectionScript, aConnection );
			if(create_HL7Activity)
			{
				xTableName = Path.GetDirectoryName(Info.Server) + "\\HL7Activity.adt";

				fInfo = new FileInfo(xTableName);
				if(fInfo.Exists)
				{
					File.Delete(xTableName);
				}

				string activityCreateTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.ActivityTblCreate.txt", Assembly.GetExecutingAssembly());
				string[] activityScript = { activityCreateTable };
				RunScripts( activityScript, aConnection );
			}
			if(create_HL7Version)
			{
				xTableName = Path.GetDirectoryName(Info.Server) + "\\HL7Version.adt";

				fInfo = new FileInfo(xTableName);
				if(fInfo.Exists)
				{
					File.Delete(xTableName);
				}

				string versionCreateTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.VersionTblCreate.txt", Assembly.GetExecutingAssembly());
				string[] versionScript = { versionCreateTable };
				RunScripts( versionScript, aConnection );
			}
			// Runs last, after the version table script, so the table should exist when it is
			// read.
			SetVersion(aConnection);
		}

		/// <summary>
		/// Compares the first HL7Version row with the running assembly's version. It inserts a row
		/// when there is none, updates when either part differs, and does nothing when both match.
		/// For version 3.2, the values are "3" and "2".
		/// </summary>
		private void SetVersion( AdsConnection tempConnection )
		{
			string HL7Major = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();;
			string HL7Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();

			bool NewRec = false;
			bool UpdateRec = false;

			AdsDataReader drDataReader = null;
			string Query = "select MajorVersion, MinorVersion from [HL7Version]";
			AdsCommand cmDataMan = new AdsCommand(Query, tempConnection);
			// Any failure while reading leaves both flags false, so the method returns without
			// writing.
			try
			{		
				cmDataMan.Connection.Open();

				drDataReader = cmDataMan.ExecuteReader();

				// Only the first row is read; any further rows are not compared.
				if(drDataReader.Read())
				{
					string Major = drDataReader.GetString(0);
					string Minor = drDataReader.GetString(1);
					// Values are compared as strings, so "03" and "3" count as different.
					if( Major != HL7Major || Minor != HL7Minor )
					{
						UpdateRec = true;
					}
				}
				else
				{
					NewRec = true;
				}
			}
			catch
			{
			}
			finally
			{
				if(drDataReader != null)
				{
					drDataReader.Close();
				}
				cmDataMan.Connection.Close();
			}

			string SQL;

			if( UpdateRec )
			{
				// The UPDATE has no WHERE clause, so it rewrites every row in the table.
				SQL = "UPDATE [HL7Version] set MajorVersion='" + HL7Major + "', MinorVersion='" + HL7Minor + "'";
			}
			else if( NewRec )
			{
				// The last two columns are filled with empty strings.
				SQL = "INSERT into [HL7Version] values('" + HL7Major + "', '" + HL7Minor + "', '', '')";
			}
			else
			{
				return;
			}
			cmDataMan = new AdsCommand(SQL, tempConnection);
			try
			{		
				cmDataMan.Connection.Open();

				// Errors from the write are swallowed; the caller cannot tell if the version was
				// stored.
				cmDataMan.ExecuteNonQuery();
			}
			catch
			{
			}
			finally
			{
				cmDataMan.Connection.Close();
			}
		}
    }
}
