/*
 * Builds COUNT(*) queries over the HL7Messages and HL7Trigger tables of a practice database and
 * runs them all through one helper. GetReports hands out one lazily created instance, and
 * SetConnection must be called before any count because RunCount opens the connection it stores.
 * Each public method moves the start date back a day, appends filters chosen by its flags, and
 * passes the finished text to RunCount. RunCount binds only the parameters that text names. Status
 * and direction codes are written into the SQL as numbers from the shared enums, while caller
 * values travel as parameters.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using BelriBex.Common;

namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// Message counts for the reports, read from the practice database.
    /// </summary>
    public class CReports
    {
        /// <summary>
        /// Set by SetConnection; RunCount opens it before each query and closes it afterwards, so
        /// it is only open while a count runs.
        /// </summary>
        SqlConnection sqlPracticeConnection;
        /// <summary>
        /// Created on the first GetReports call; the constructor is private, so GetReports is the
        /// way to get an instance.
        /// </summary>
        static CReports Instance = null;

        private CReports()
        {
        }

        public static CReports GetReports()
        {
            if (Instance == null)
            {
                Instance = new CReports();
            }
            return Instance;
        }

        /// <summary>
        /// Each call replaces the stored connection with a new, unopened one, so counts that follow
        /// use the last string given.
        /// </summary>
        public void SetConnection(string Con)
        {
            sqlPracticeConnection = new SqlConnection(Con);
        }

        /// <summary>
        /// Counts inbound messages by their trigger's creation time, from the day before Sd up to
        /// Ed. An empty ConName counts every connection.
        /// </summary>
        public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
        {
            StringBuilder sb = new StringBuilder();
            // BETWEEN includes both ends, so Sd = day 10 and Ed = day 12 is queried as day 9
            // through day 12.
            Sd = Sd.AddDays(-1);

            sb.Append("SELECT COUNT(*) FROM [HL7Messages] m");
            sb.Append(" INNER JOIN [HL7Trigger] t ON m.TriggerID = t.ID");
            // Only inbound messages are counted; the enum value goes into the SQL text as a
            // number.
            sb.Append(" WHERE m.Direction = " + Convert.ToInt16(eHL7Direction.eHL7DirFromExt).ToString());
            // The filter is appended only for a non-empty name, and RunCount binds @ConName only
            // when the text contains it, so the two stay in step.
            if (ConName != "")
                sb.Append(" AND m.Connection = @ConName");
            sb.Append(" AND t.CreateDt BETWEEN @Sd AND @Ed");
            // Successful means exactly the successful status, and failed means any status above
            // it, so statuses below it are in neither count.
            if (SuccessfulFlag == true)
                sb.Append(" AND m.Status = " + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());
            else
                sb.Append(" AND m.Status > " + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());

            // Direction and event type are passed as 0 because this query names neither, so
            // RunCount never binds them.
            return RunCount("GetMessageTransferCount", sb.ToString(), Sd, Ed, ConName, 0, 0);
        }

        /// <summary>
        /// Inbound counts go by the trigger's creation time (failures by the trigger, with a
        /// ConName only those with a message on that connection); outbound counts go by the
        /// message's transfer date.
        /// </summary>
        public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
        {
            StringBuilder sb = new StringBuilder();
            Sd = Sd.AddDays(-1);

            // Direction is compared with the inbound enum value as a number; any other value takes
            // the outbound branch.
            if (Direction == Convert.ToInt16(eHL7Direction.eHL7DirFromExt))
            {
                if (SuccessfulFlag == true)
                {
                    sb.Append("SELECT COUNT(*) FROM [HL7Messages] m");
                    sb.Append(" INNER JOIN [HL7Trigger] t ON m.TriggerID = t.ID");
                    sb.Append(" WHERE m.Direction = @Direction");
                    if (ConName != "")
                        sb.Append(" AND m.Connection = @ConName");
                    // Successful inbound conversions have a processed trigger, or an unprocessed
                    // trigger whose table type is received.
                    sb.Append(" AND ((t.Status = " + Convert.ToInt16(eTriggerStatus.eTriggerStatusProcessed).ToString() + ") OR");
                    sb.Append(" (t.Status = " + Convert.ToInt16(eTriggerStatus.eTriggerStatusNotProcessed).ToString() + " AND t.TableType = " + Convert.ToInt16(eTableType.eTableTypeReceived).ToString() + "))");
                    sb.Append(" AND t.EventType = @eType");
                    sb.Append(" AND t.CreateDt BETWEEN @Sd AND @Ed");
                }
                else
                {
                    sb.Append("SELECT COUNT(*) FROM [HL7Trigger] t");
                    // This branch counts triggers, not messages, so a trigger with several
                    // messages on the connection counts once.
                    sb.Append(" WHERE t.Status > " + Convert.ToInt16(eTriggerStatus.eTriggerStatusProcessed).ToString());
                    if (ConName != "")
                        sb.Append(" AND t.ID IN (SELECT m.TriggerID FROM [HL7Messages] m WHERE m.Connection = @ConName)");
                    sb.Append(" AND t.EventType = @eType");
                    sb.Append(" AND t.CreateDt BETWEEN @Sd AND @Ed");
                }
            }
            else
            {
                // Outbound counts do not filter on eType; it is still passed on, but RunCount
                // binds @eType only when the text names it, which this branch never does.
                sb.Append("SELECT COUNT(*) FROM [HL7Messages] m");
                sb.Append(" WHERE m.Direction = @Direction");
                if (ConName != "")
                    sb.Append(" AND m.Connection = @ConName");
                if (SuccessfulFlag == true)
                    sb.Append(" AND m.Status = " + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());
                else
                    sb.Append(" AND m.Status > " + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());
                // Outbound messages are dated by xferDate rather than by trigger creation time.
                sb.Append(" AND m.xferDate BETWEEN @Sd AND @Ed");
            }

            return RunCount("GetMessageConversionCount", sb.ToString(), Sd, Ed, ConName, Direction, eType);
        }

        /// <summary>
        /// Runs a COUNT(*) query with the date range and, when the query names them, the
        /// connection, direction and event type.
        /// </summary>
        private int RunCount(string Caller, string sqlCommand, DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType)
        {
            // @Sd and @Ed are bound unconditionally because every query built above filters on
            // both.
            SqlCommand dbCommand = new SqlCommand(sqlCommand, this.sqlPracticeConnection);
            dbCommand.Parameters.AddWithValue("@Sd", Sd);
            dbCommand.Parameters.AddWithValue("@Ed", Ed);
            // Binding follows the text, so a builder that adds one of these filters needs only to
            // write its placeholder.
            if (sqlCommand.Contains("@ConName"))
                dbCommand.Parameters.AddWithValue("@ConName", ConName);
            if (sqlCommand.Contains("@Direction"))
                dbCommand.Parameters.AddWithValue("@Direction", Direction);
            if (sqlCommand.Contains("@eType"))
                dbCommand.Parameters.AddWithValue("@eType", (int)eType);
            try
            {
                // COUNT(*) yields an int, so the cast holds; any failure, including the open, is
                // rethrown as HL7DBException carrying the caller's name.
                dbCommand.Connection.Open();
                return (int)dbCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new HL7DBException(Caller, ex);
            }
            finally
            {
                // Closing in finally releases the connection whether the count succeeded or threw,
                // so the next count can open it again.
                dbCommand.Connection.Close();
                dbCommand.Dispose();
            }
        }
    }
}
