using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using BelriBex.Common;
using BelriBex.Common.Logging;

namespace HL7Messaging.Transmit
{
	/// <summary>
	/// Sends messages as files: each message is written to a file of its own in the connection's
	/// FilePath folder, named FileRootName plus a new GUID, with the extension ".hl7".
	/// </summary>
	public class CFILETransmit : ITransmit
	{
		public event TransmitMessageResultEvent TransmitMessageResult;
		public event TransmitLibrarySyncResultEvent TransmitLibrarySyncResult;

		public CFILETransmit()
		{
		}

		public void Transmit(CConnectionInfo ci, ArrayList HL7Messages)
		{
			foreach (CMessage m in HL7Messages)
			{
				try
				{
					string dir = PathEnd(ci.FilePath);
					Directory.CreateDirectory(dir);
					File.WriteAllText(dir + (ci.FileRootName ?? "") + Guid.NewGuid().ToString("N") + ".hl7", m.MessageData);
					m.Status = eMessageStatus.Transmitted;
				}
				catch (Exception e)
				{
					m.Status = eMessageStatus.Fault;
					m.ErrorMsg = e.Message;
					BelriBexLogging.WriteErrorLogFile("Error writing message file for connection " + ci.ConnectionName + ": " + e.Message);
				}

				if (TransmitMessageResult != null)
				{
					TransmitMessageResult(m);
				}
			}
		}

		/// <summary>
		/// Writes each requested library to "&lt;library&gt;.txt" in the connection's
		/// SyncFileLocation (FilePath when that is empty), one item a line with its fields
		/// separated by '|'. Each item written is reported against the number of items of all the
		/// libraries being sent.
		/// </summary>
		public void Transmit(Libraries librariesToTransmit, CConnectionInfo con)
		{
			string dir = PathEnd(String.IsNullOrEmpty(con.SyncFileLocation) ? con.FilePath : con.SyncFileLocation);
			Directory.CreateDirectory(dir);
			int totalCount = CountOf(librariesToTransmit.Providers) + CountOf(librariesToTransmit.Facilities) +
				CountOf(librariesToTransmit.ProcedureCodes) + CountOf(librariesToTransmit.DiagnosisCodes);
			WriteLibrary(dir, Resource.Providers, librariesToTransmit.Providers, con, totalCount);
			WriteLibrary(dir, Resource.Facilities, librariesToTransmit.Facilities, con, totalCount);
			WriteLibrary(dir, Resource.ProcedureCodes, librariesToTransmit.ProcedureCodes, con, totalCount);
			WriteLibrary(dir, Resource.DiagnosisCodes, librariesToTransmit.DiagnosisCodes, con, totalCount);
		}

		private static int CountOf(ICollection items)
		{
			return items == null ? 0 : items.Count;
		}

		private void WriteLibrary<T>(string dir, string libraryType, List<T> items, CConnectionInfo con, int totalCount)
		{
			if (items == null)
			{
				return;
			}
			FieldInfo[] fields = typeof(T).GetFields();
			using (StreamWriter writer = new StreamWriter(dir + libraryType + ".txt", false))
			{
				foreach (T item in items)
				{
					string[] values = new string[fields.Length];
					for (int i = 0; i < fields.Length; i++)
					{
						values[i] = Convert.ToString(fields[i].GetValue(item));
					}
					writer.WriteLine(String.Join("|", values));
					if (TransmitLibrarySyncResult != null)
					{
						TransmitLibrarySyncResult(libraryType, con.ConnectionName, totalCount);
					}
				}
			}
		}

		private static string PathEnd(string path)
		{
			return Yaulw.Tools.PathNaming.PathEndsWithSlash(path);
		}
	}
}
