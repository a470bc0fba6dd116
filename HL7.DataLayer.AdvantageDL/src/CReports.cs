/*
 * Counts HL7 messages over a date range for reporting, through one shared instance that holds a
 * single Advantage database connection. Callers get the instance from GetReports and call
 * SetConnection with a connection string before either count method, since both build their
 * commands on that connection. Each count method appends SQL text to a StringBuilder and binds the
 * optional connection name as a parameter. It then opens the connection and reads one scalar, and
 * its finally block closes the connection and disposes the command. Any failure is rethrown as
 * HL7DBException, which carries the method's name.
 */
using System;
using System.Text;
using BelriBex.Common;
using System.Data.Odbc;
using BelriBex.Common.Utilities;
using Advantage;
using Advantage.Data.Provider;

namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// Summary description for CReports.
	/// </summary>
	public class CReports
	{
		AdsConnection adsPracticeConnection;
		/// <summary>
		/// Created lazily on the first GetReports call and reused afterwards; the private
		/// constructor keeps other code from making more.
		/// </summary>
		static CReports Instance = null;
		private CReports()
		{
		}
		//-----------------------------------------------------------------------
		// GetReports
		//-----------------------------------------------------------------------
		public static CReports GetReports()
		{
			if (Instance == null)
			{
				Instance = new CReports();
			}
			return Instance;
		}

		public void SetConnection(string Con)
		{
			// Replaces any earlier connection object, and later counts use the new one.
			adsPracticeConnection = new AdsConnection(Con);
		}
		//-----------------------------------------------------------------------
		// GetMessageTransferCount
		//-----------------------------------------------------------------------
		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
		{
			int result = 0;
			AdsDataReader dr = null;
			StringBuilder sb = new StringBuilder();
			// Start off by subtracting a day from the start
			// date.  This we be used later in the actual query
			// with a less than start date.
			Sd = Sd.AddDays(-1);
			string sd = Utils.AdvDTString(Sd);
			string ed = Utils.AdvDTString(Ed);

			sb.Append("select count(*) from [HL7Messages] m");
			sb.Append(" inner join [HL7Trigger] t");
			sb.Append(" on m.TriggerID=t.ID");
			sb.Append(" where m.Direction=" + Convert.ToInt16(eHL7Direction.eHL7DirFromExt).ToString());
			// An empty ConName drops the connection filter and counts across all connections.
			if (ConName != "")
				sb.Append(" and m.Connection=:ConName");
			// BETWEEN includes both ends, and the start has already been moved back a day, so a
			// request for days 5 to 7 covers day 4 through day 7 of trigger creation time.
			sb.Append(" and t.CreateDt between '" + sd + "' and '" + ed + "'");
			// True counts only the successful status, while false counts every status numerically
			// above it, so statuses below successful fall in neither count.
			if (SuccessfulFlag == true)
				sb.Append(" and m.Status=" + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());
			else
				sb.Append(" and m.Status>" + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());

			string sqlCommand = sb.ToString();

			AdsCommand dbCommand = new AdsCommand(sqlCommand, this.adsPracticeConnection);
			if (ConName != "")
				dbCommand.Parameters.Add(new AdsParameter("ConName", ConName));
			try
			{
				dbCommand.Connection.Open();
				// count(*) must come back boxed as an int, since another type makes the cast
				// throw, which the catch below wraps.
				result = (int)dbCommand.ExecuteScalar();
			}
			catch (Exception ex)
			{
				throw new HL7DBException("GetMessageTransferCount", ex);
			}
			finally
			{
				if (dr != null)
					dr.Close();
				dbCommand.Connection.Close();
				dbCommand.Dispose();
			}
			return result;
		}

		//-----------------------------------------------------------------------
		// GetMessageConversionCount
		//-----------------------------------------------------------------------
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
		{
			int result = 0;
			AdsDataReader dr = null;
			StringBuilder sb = new StringBuilder();
			// Start off by subtracting a day from the start
			// date.  This we be used later in the actual query
			// with a less than start date.
			Sd = Sd.AddDays(-1);
			string sd = Utils.AdvDTString(Sd);
			string ed = Utils.AdvDTString(Ed);

			// Inbound messages are judged by their trigger rows, and all other directions by the
			// message rows alone.
			if (Direction == Convert.ToInt16(eHL7Direction.eHL7DirFromExt))
			{
				if (SuccessfulFlag == true)
				{
					// For messages coming in that went through an
					// interface and they were good and they were normal
					// only
					sb.Append("select count(*) from [HL7Messages] m");
					sb.Append(" inner join [HL7Trigger] t");
					sb.Append(" on m.TriggerID=t.ID");
					sb.Append(" where m.Direction=" + Direction.ToString());
					if (ConName != "")
						sb.Append(" and m.Connection=:ConName");
					// A success is a processed trigger, or an unprocessed one whose table type is
					// received.
					sb.Append(" and ((t.Status=" + Convert.ToInt16(eTriggerStatus.eTriggerStatusProcessed).ToString() + ") or");
					sb.Append(" (t.Status=" + Convert.ToInt16(eTriggerStatus.eTriggerStatusNotProcessed).ToString() + " and t.TableType=" + Convert.ToInt16(eTableType.eTableTypeReceived).ToString() + "))");
					sb.Append(" and t.EventType=" + Convert.ToInt32(eType).ToString());
					sb.Append(" and t.CreateDt between '" + sd + "' and '" + ed + "'");
				}
				else
				{
					// Failures are counted from triggers; with a ConName, only those with a message
					// on that connection.
					sb.Append("select count(*) from [HL7Trigger] t");
					sb.Append(" where t.Status>" + Convert.ToInt16(eTriggerStatus.eTriggerStatusProcessed).ToString());
					if (ConName != "")
						sb.Append(" and t.ID in (select m.TriggerID from [HL7Messages] m where m.Connection=:ConName)");
					sb.Append(" and t.EventType=" + Convert.ToInt32(eType).ToString());
					sb.Append(" and t.CreateDt between '" + sd + "' and '" + ed + "'");
				}
			}
			else
			{
				sb.Append("select count(*) from [HL7Messages] m");
				sb.Append(" where m.Direction=" + Direction.ToString());
				if (ConName != "")
					sb.Append(" and m.Connection=:ConName");
				if (SuccessfulFlag == true)
					sb.Append(" and m.Status=" + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());
				else
					sb.Append(" and m.Status>" + Convert.ToInt16(eHL7MessageStatus.eHL7MsgStatusSuccessful).ToString());
				// This branch filters on the message transfer date instead of trigger creation
				// time, still inclusive and still starting one day early.
				sb.Append(" and m.xferDate between '" + sd + "' and '" + ed + "'");
			}

			string sqlCommand = sb.ToString();

			AdsCommand dbCommand = new AdsCommand(sqlCommand, this.adsPracticeConnection);
			// The parameter is added only when the query text uses it.
			if (ConName != "" && sqlCommand.Contains(":ConName"))
				dbCommand.Parameters.Add(new AdsParameter("ConName", ConName));
			try
			{
				dbCommand.Connection.Open();
				result = (int)dbCommand.ExecuteScalar();
			}
			catch (Exception ex)
			{
				throw new HL7DBException("GetMessageConversionCount", ex);
			}
			finally
			{
				if (dr != null)
					dr.Close();
				dbCommand.Connection.Close();
				dbCommand.Dispose();
			}
			return result;
		}
	}
}
