/*
 * Makes sure the interface's SQL Server tables and stored procedures exist, creating only what is
 * missing. Each script is one batch in which every CREATE TABLE is guarded by IF OBJECT_ID(...) IS
 * NULL, and each procedure is created inside EXEC because CREATE PROCEDURE must otherwise start
 * its own batch. CreateHL7Tables targets a practice database and CreateSharedHL7Tables the shared
 * one. Both log when event logging is on and hand their script to RunScript, which opens a
 * connection from the login info, runs the script once and wraps any failure in HL7DBException.
 * The class keeps no state, so calls may come in any order and may be repeated.
 */
using System;
using System.Data.SqlClient;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// Creates the interface tables in the SQL Server databases when they are missing. Tables that
    /// exist are left as they are.
    /// </summary>
    public class SqlCreateTables
    {
        /// <summary>
        /// The HL7 tables of the practice database, and the procedure that keeps the newest pending
        /// trigger of each appointment in a cycle and marks the others processed. The primary key
        /// names are the ones the IndexHL7*Table methods reorganize.
        /// </summary>
        private const string HL7TablesScript =
            "IF OBJECT_ID(N'[HL7Trigger]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7Trigger] (\r\n" +
            "	[ID] varchar(32) NOT NULL CONSTRAINT [HL7Trigger.Primary Key - HL7 Trigger Primary Key] PRIMARY KEY,\r\n" +
            "	[HL7MsgType] int NOT NULL DEFAULT 0,\r\n" +
            "	[EventType] int NOT NULL DEFAULT 0,\r\n" +
            "	[CreateDt] datetime NULL DEFAULT GETDATE(),\r\n" +
            "	[CharID] varchar(15) NULL,\r\n" +
            "	[IntID] int NOT NULL DEFAULT 0,\r\n" +
            "	[CaseID] int NOT NULL DEFAULT 0,\r\n" +
            "	[TableType] int NOT NULL DEFAULT 0,\r\n" +
            "	[ErrorMsg] varchar(80) NULL,\r\n" +
            "	[Status] int NOT NULL DEFAULT 0,\r\n" +
            "	[LastProcessedDt] datetime NULL,\r\n" +
            "	[Merge Sequence] int NULL,\r\n" +
            "	[Merge Reference] varchar(48) NULL,\r\n" +
            "	[CreatedBy] int NULL);\r\n" +
            "IF OBJECT_ID(N'[HL7Messages]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7Messages] (\r\n" +
            "	[ID] int IDENTITY(1,1) NOT NULL CONSTRAINT [PK_HL7Messages] PRIMARY KEY,\r\n" +
            "	[TriggerID] varchar(32) NULL,\r\n" +
            "	[MessageDataID] varchar(32) NULL,\r\n" +
            "	[Connection] varchar(40) NULL,\r\n" +
            "	[AptRepeatDate] datetime NULL,\r\n" +
            "	[ErrorMsg] varchar(80) NULL,\r\n" +
            "	[xferDate] datetime NULL,\r\n" +
            "	[xferCount] int NOT NULL DEFAULT 0,\r\n" +
            "	[Direction] tinyint NOT NULL DEFAULT 0,\r\n" +
            "	[Ignore] tinyint NOT NULL DEFAULT 0,\r\n" +
            "	[Status] int NOT NULL DEFAULT 0);\r\n" +
            "IF OBJECT_ID(N'[HL7MessageData]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7MessageData] (\r\n" +
            "	[ID] char(32) NOT NULL CONSTRAINT [PK_HL7MessageData] PRIMARY KEY,\r\n" +
            "	[Message] varchar(2500) NULL);\r\n" +
            "IF OBJECT_ID(N'[spCleanUpApptInOneCycle]', N'P') IS NULL\r\n" +
            "EXEC(N'CREATE PROCEDURE [spCleanUpApptInOneCycle] @CurProcessDate datetime AS\r\n" +
            "UPDATE T SET [Status] = 1, [LastProcessedDt] = GETDATE() FROM [HL7Trigger] T\r\n" +
            "WHERE (T.[CharID] IS NULL OR T.[CharID] = '''') AND T.[Status] = 0 AND T.[TableType] <> 2\r\n" +
            "	AND T.[CreateDt] <= @CurProcessDate AND T.[LastProcessedDt] IS NULL\r\n" +
            "	AND (T.[Merge Reference] IS NULL OR T.[Merge Reference] = '''')\r\n" +
            "	AND T.[ID] <> (SELECT TOP 1 N.[ID] FROM [HL7Trigger] N\r\n" +
            "		WHERE N.[IntID] = T.[IntID] AND (N.[CharID] IS NULL OR N.[CharID] = '''') AND N.[Status] = 0 AND N.[TableType] <> 2\r\n" +
            "			AND N.[CreateDt] <= @CurProcessDate AND N.[LastProcessedDt] IS NULL\r\n" +
            "			AND (N.[Merge Reference] IS NULL OR N.[Merge Reference] = '''')\r\n" +
            "		ORDER BY N.[CreateDt] DESC)');";

        /// <summary>
        /// The connection settings and activity tables of the shared database, and the code
        /// mapping (smack) tables with their procedures, as the Advantage layer makes them. The
        /// dates are datetime2, so an unset DateTime.MinValue can be stored.
        /// </summary>
        private const string SharedTablesScript =
            "IF OBJECT_ID(N'[HL7Cons]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7Cons] (\r\n" +
            "	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,\r\n" +
            "	[Practice Name] varchar(255) NULL,\r\n" +
            "	[PostingName] varchar(255) NULL,\r\n" +
            "	[CreateDt] datetime2 NULL,\r\n" +
            "	[UpdateDt] datetime2 NULL,\r\n" +
            "	[SynchronizedDt] datetime2 NULL,\r\n" +
            "	[Sequence] bigint NULL,\r\n" +
            "	[Server] varchar(255) NULL,\r\n" +
            "	[Database] varchar(255) NULL,\r\n" +
            "	[Connection Name] varchar(255) NULL,\r\n" +
            "	[PracticeID] varchar(255) NULL,\r\n" +
            "	[PartnerID] varchar(255) NULL,\r\n" +
            "	[TargetType] int NULL,\r\n" +
            "	[TargetURL] varchar(255) NULL,\r\n" +
            "	[TargetPortOut] int NULL,\r\n" +
            "	[TargetPortIn] int NULL,\r\n" +
            "	[ConnectionTimeout] int NULL,\r\n" +
            "	[TransportType] int NULL,\r\n" +
            "	[FilePath] varchar(255) NULL,\r\n" +
            "	[FileName] varchar(255) NULL,\r\n" +
            "	[FileOverwrite] bit NOT NULL DEFAULT 0,\r\n" +
            "	[FileNameQualifier] int NOT NULL DEFAULT 0,\r\n" +
            "	[AppointmentWindow] int NOT NULL DEFAULT 0,\r\n" +
            "	[SendAppointments] bit NOT NULL DEFAULT 0,\r\n" +
            "	[IntervalType] int NOT NULL DEFAULT 0,\r\n" +
            "	[Interval] int NOT NULL DEFAULT 0,\r\n" +
            "	[IntervalDays] varchar(255) NULL,\r\n" +
            "	[IntervalTime] datetime2 NOT NULL,\r\n" +
            "	[LastTransmission] datetime2 NOT NULL,\r\n" +
            "	[SendMessageTypes] varchar(2000) NULL,\r\n" +
            "	[ReceiveMessageTypes] varchar(2000) NULL,\r\n" +
            "	[ExtraChar1] varchar(255) NULL,\r\n" +
            "	[ExtraChar2] varchar(255) NULL,\r\n" +
            "	[ExtraInt1] int NULL,\r\n" +
            "	[ExtraInt2] int NULL,\r\n" +
            "	[Status] int NULL,\r\n" +
            "	[FilePathIn] varchar(255) NULL,\r\n" +
            "	[LibrarySyncDt] datetime2 NULL,\r\n" +
            "	[SyncFileLocation] varchar(255) NULL,\r\n" +
            "	[EnableMapping] bit NULL,\r\n" +
            "	[PPServiceDirectory] varchar(255) NULL);\r\n" +
            "IF OBJECT_ID(N'[HL7Activity]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7Activity] (\r\n" +
            "	[LastUpdateTime] datetime2 NOT NULL,\r\n" +
            "	[LastLogView] datetime2 NOT NULL,\r\n" +
            "	[Machine] varchar(255) NOT NULL,\r\n" +
            "	[AppVersion] varchar(50) NOT NULL,\r\n" +
            "	[iAdditional1] int NULL,\r\n" +
            "	[sAdditional1] varchar(255) NULL);\r\n" +
            "IF OBJECT_ID(N'[HL7Smack]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7Smack] (\r\n" +
            "	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,\r\n" +
            "	[Library] varchar(20) NULL,\r\n" +
            "	[CoreProduct] varchar(20) NULL,\r\n" +
            "	[CoreValue] varchar(50) NULL,\r\n" +
            "	[EMRValue] varchar(50) NULL);\r\n" +
            "IF OBJECT_ID(N'[HL7SmackSettings]', N'U') IS NULL\r\n" +
            "CREATE TABLE [HL7SmackSettings] (\r\n" +
            "	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,\r\n" +
            "	[Library] varchar(20) NULL,\r\n" +
            "	[QuaderoSize] int NOT NULL DEFAULT 0,\r\n" +
            "	[WelnenixSize] int NOT NULL DEFAULT 0,\r\n" +
            "	[PracticePartnerSize] int NOT NULL DEFAULT 0);\r\n" +
            "IF OBJECT_ID(N'[GetSmackSettings]', N'P') IS NULL\r\n" +
            "EXEC(N'CREATE PROCEDURE [GetSmackSettings] @Library varchar(20) AS\r\n" +
            "SELECT [ID], [Library], [QuaderoSize], [WelnenixSize], [PracticePartnerSize] FROM [HL7SmackSettings] WHERE [Library] = @Library ORDER BY [ID]');\r\n" +
            "IF OBJECT_ID(N'[GetSmackValue]', N'P') IS NULL\r\n" +
            "EXEC(N'CREATE PROCEDURE [GetSmackValue] @Library varchar(20), @CoreProduct varchar(20) AS\r\n" +
            "SELECT [ID], [Library], [CoreProduct], [CoreValue], [EMRValue] FROM [HL7Smack] WHERE [Library] = @Library AND [CoreProduct] = @CoreProduct ORDER BY [ID]');\r\n" +
            "IF OBJECT_ID(N'[SetSmackValue]', N'P') IS NULL\r\n" +
            "EXEC(N'CREATE PROCEDURE [SetSmackValue] @Library varchar(20), @CoreProduct varchar(20), @CoreValue varchar(50), @EMRValue varchar(50) AS\r\n" +
            "IF NOT EXISTS (SELECT 1 FROM [HL7Smack] WHERE [Library] = @Library AND [CoreProduct] = @CoreProduct AND [CoreValue] = @CoreValue)\r\n" +
            "	INSERT INTO [HL7Smack] ([Library], [CoreProduct], [CoreValue], [EMRValue]) VALUES (@Library, @CoreProduct, @CoreValue, @EMRValue)');";

        /// <summary>
        /// Nothing to set up: each call builds and closes its own connection.
        /// </summary>
        public SqlCreateTables()
        {
        }

        /// <summary>
        /// Creates HL7Trigger, HL7Messages, HL7MessageData and spCleanUpApptInOneCycle in the
        /// practice database Info names.
        /// </summary>
        public void CreateHL7Tables(CLoginInfo Info)
        {
            // The setting is read on every call, so a change to LogEvents takes effect without a
            // new instance; the log line is written before the script runs, so it appears even
            // when the script fails.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("creating practice tables in sql server database.");
            }
            // Inside the script, spCleanUpApptInOneCycle marks as processed (Status 1,
            // LastProcessedDt now) every pending trigger that has no CharID, no Merge Reference
            // and a TableType other than 2, and that was created by @CurProcessDate, except the
            // newest such trigger for each IntID; the doubled quotes in its EXEC string become
            // empty-string tests. For example, with pending triggers for one IntID made at times
            // T1 < T2 < T3 and a cut-off between T2 and T3, the T2 trigger is kept, the T1 trigger
            // is marked, and the T3 trigger is not looked at.
            RunScript("CreateHL7Tables", Info, HL7TablesScript);
        }

        /// <summary>
        /// Creates HL7Cons, HL7Activity, the smack tables and their procedures in the shared
        /// database Info names.
        /// </summary>
        public void CreateSharedHL7Tables(CLoginInfo Info)
        {
            // Same order as for the practice tables: log first, then run.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("creating shared tables in sql server database.");
            }
            // A table that is already present is not altered, so a column added to this script
            // never reaches an existing HL7Cons. SetSmackValue inserts only when no row has the
            // same Library, CoreProduct and CoreValue, so calling it twice with different
            // EMRValues keeps the first; both Get procedures return rows in ID order. IntervalTime
            // and LastTransmission are NOT NULL with no default, so every insert into HL7Cons must
            // supply them.
            RunScript("CreateSharedHL7Tables", Info, SharedTablesScript);
        }

        /// <summary>
        /// Runs one script on a connection built from Info alone, in the form
        /// CSqlServer.SetPracticeConnectionString builds.
        /// </summary>
        private void RunScript(string Caller, CLoginInfo Info, string Script)
        {
            // Server, user and password come from Info, with the server and the password in double
            // quotes; no pooling or timeout setting is given, so the SqlClient defaults apply.
            string connectionString = string.Format("packet size=4096;user id={0};password=\"{1}\";data source=\"{2}\";persist security info=True;initial catalog=", Info.User, Info.Pass, Info.Server);
            // Catalog decides which database the OBJECT_ID checks look in, so the same script run
            // with another catalog creates the objects there.
            connectionString = connectionString + Info.Catalog;

            SqlConnection sqlConnection = new SqlConnection(connectionString);
            // The whole script is one command text; it has no GO separators, which SqlClient would
            // not accept, so it runs as one batch.
            SqlCommand cmd = new SqlCommand(Script, sqlConnection);
            try
            {
                // Open can fail, for example when the server is unreachable or the login is
                // refused, and it sits inside the try so that failure is logged and wrapped like a
                // script error.
                sqlConnection.Open();
                // No transaction wraps the batch: objects created before a failing statement stay,
                // and the next run skips them through their IF OBJECT_ID guards. The default
                // command timeout of 30 seconds applies.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logged here, before the exception is wrapped, with the stack trace of the
                // original failure.
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                // Caller names the public method, so the exception shows which script failed; the
                // original exception is passed along with it.
                throw new HL7DBException(Caller, e);
            }
            finally
            {
                // Runs on success and on failure; Close on a connection that never opened does
                // nothing, so a failed Open reaches this point without raising a second error.
                sqlConnection.Close();
                cmd.Dispose();
            }
        }
    }
}
