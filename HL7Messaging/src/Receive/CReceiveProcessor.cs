using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using BelriBex.Common;
using BelriBex.Common.HL7;
using BelriBex.Common.HL7.SegmentParsers;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

using HL7.DataLayer.DLMain;
using HL7Messaging.Transmit;

namespace HL7Messaging.Receive
{
	/// <summary>
	/// Receives the inbound messages of the enabled connections that receive any message type: a
	/// TCP listener on TargetInputPort for a TCP connection (MLLP framing, each message
	/// acknowledged with AA as soon as it has arrived), the files of the FilePathIn folder for a
	/// File connection. The messages wait in memory until ProcessReceivedMessages stores each as an
	/// inbound message of its connection, parses it and posts it back to the practice database:
	/// an SIU updates the appointment's status (when the connection receives appointment status),
	/// a DFT posts its charges (when the connection receives DFT). The stored message then gets
	/// PROCESSED, or Fault with the reason. Listener threads only queue; all database work runs on
	/// the caller's thread. A lazy singleton, like CTriggerProcessing.
	/// </summary>
	public class CReceiveProcessor
	{
		private static CReceiveProcessor Instance;

		private readonly object m_Lock = new object();
		private readonly Queue<CReceived> m_Received = new Queue<CReceived>();
		private readonly HashSet<string> m_QueuedFiles = new HashSet<string>();
		private readonly Dictionary<int, CListener> m_Listeners = new Dictionary<int, CListener>();

		/// <summary>
		/// A message received over TCP (Text), or an inbound file not yet read (FilePath).
		/// </summary>
		private class CReceived
		{
			public CConnectionInfo Con;
			public string Text;
			public string FilePath;
		}

		private CReceiveProcessor()
		{
		}

		public static CReceiveProcessor GetReceiveProcessor()
		{
			if (Instance == null)
			{
				Instance = new CReceiveProcessor();
			}
			return Instance;
		}

		/// <summary>
		/// Brings the listeners in line with the connections last read by CConnections: starts a
		/// listener for each TCP port wanted, hands a running one the connection's fresh object,
		/// stops those no longer wanted, and queues the files now waiting in the inbound folders.
		/// </summary>
		public void RefreshListeners()
		{
			Dictionary<int, CConnectionInfo> ports = new Dictionary<int, CConnectionInfo>();
			for (int i = 0; i < CConnections.GetCon().ConnectionCount; i++)
			{
				CConnectionInfo Con = CConnections.GetCon()[i];
				if (Con.Status != eConnectionStatus.ENABLED || Con.MessageTypesToReceive.Count == 0)
				{
					continue;
				}
				if (Con.TransportType == eTransportType.TCP && Con.TargetInputPort > 0)
				{
					ports[Con.TargetInputPort] = Con;
				}
				else if (Con.TransportType == eTransportType.File && !String.IsNullOrEmpty(Con.FilePathIn) && Directory.Exists(Con.FilePathIn))
				{
					QueueFiles(Con);
				}
			}

			lock (m_Lock)
			{
				foreach (int port in new List<int>(m_Listeners.Keys))
				{
					if (!ports.ContainsKey(port))
					{
						m_Listeners[port].Stop();
						m_Listeners.Remove(port);
					}
				}
				foreach (KeyValuePair<int, CConnectionInfo> wanted in ports)
				{
					CListener listener;
					if (m_Listeners.TryGetValue(wanted.Key, out listener))
					{
						listener.Con = wanted.Value;
						continue;
					}
					try
					{
						m_Listeners[wanted.Key] = new CListener(this, wanted.Key, wanted.Value);
					}
					catch (Exception e)
					{
						BelriBexLogging.WriteErrorLogFile("Unable to listen on port " + wanted.Key + " for connection " + wanted.Value.ConnectionName + ": " + e.Message);
					}
				}
			}
		}

		/// <summary>
		/// Stores, parses and posts back every message received so far. An inbound file is deleted
		/// once its messages are stored; a file that fails stays and is read again later.
		/// </summary>
		public void ProcessReceivedMessages()
		{
			List<CReceived> received;
			lock (m_Lock)
			{
				received = new List<CReceived>(m_Received);
				m_Received.Clear();
			}
			foreach (CReceived r in received)
			{
				try
				{
					if (r.FilePath != null)
					{
						foreach (string text in SplitMessages(File.ReadAllText(r.FilePath)))
						{
							StoreAndProcess(r.Con, text);
						}
						File.Delete(r.FilePath);
					}
					else
					{
						StoreAndProcess(r.Con, r.Text);
					}
				}
				catch (Exception e)
				{
					BelriBexLogging.WriteErrorLogFile("Error processing a message received for connection " + r.Con.ConnectionName + ": " + e.Message + e.StackTrace);
				}
				finally
				{
					if (r.FilePath != null)
					{
						lock (m_Lock)
						{
							m_QueuedFiles.Remove(r.FilePath);
						}
					}
				}
			}
		}

		public void KillListeners()
		{
			lock (m_Lock)
			{
				foreach (CListener listener in m_Listeners.Values)
				{
					listener.Stop();
				}
				m_Listeners.Clear();
			}
		}

		/// <summary>
		/// Parses and posts back a message held back earlier (INBOUNDDELAYED) again. The caller has
		/// pointed the data layer at the connection's practice. The message becomes an ordinary
		/// inbound message with its new status.
		/// </summary>
		public void ReprocessPreviousReceivedMessage(CConnectionInfo Con, CMessage msg)
		{
			Process(Con, msg);
			msg.Direction = eMessageDirection.INBOUND;
			DLMain.GetDB().UpdateMessage(msg, true);
		}

		private void Enqueue(CReceived r)
		{
			lock (m_Lock)
			{
				m_Received.Enqueue(r);
			}
		}

		private void QueueFiles(CConnectionInfo Con)
		{
			string[] files = Directory.GetFiles(Con.FilePathIn);
			Array.Sort(files, StringComparer.Ordinal);
			lock (m_Lock)
			{
				foreach (string path in files)
				{
					if (m_QueuedFiles.Add(path))
					{
						CReceived r = new CReceived();
						r.Con = Con;
						r.FilePath = path;
						m_Received.Enqueue(r);
					}
				}
			}
		}

		private void StoreAndProcess(CConnectionInfo Con, string text)
		{
			CLoginInfo login = new CLoginInfo();
			login.Server = Con.Server;
			login.Catalog = Con.Database;
			login.User = Con.LoginName;
			login.Pass = Con.LoginPassword;
			login.ServerType = Con.ServerType;
			IHL7Data db = DLMain.GetDB();
			db.SetPracticeConnectionString(login);
			db.ConnectionType = Con.TargetSystemType;
			db.EnableMapping = Con.EnableMapping;

			// Inbound messages have no trigger; the data layer removes them once processed.
			CMessage msg = new CMessage();
			msg.Connection = Con.ConnectionName;
			msg.MessageData = text;
			msg.Direction = eMessageDirection.INBOUND;
			msg.Status = eMessageStatus.Working;
			msg.ID = db.CreateMessage(msg);

			Process(Con, msg);
			db.UpdateMessage(msg, true);
		}

		/// <summary>
		/// Sets the message's status from the result of parsing and posting it back.
		/// </summary>
		private void Process(CConnectionInfo Con, CMessage msg)
		{
			string error;
			try
			{
				error = PostBack(Con, msg.MessageData);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			msg.Status = error == null ? eMessageStatus.PROCESSED : eMessageStatus.Fault;
			msg.ErrorMsg = error ?? "";
			msg.xferDate = DateTime.Now;
			msg.xferCount++;
		}

		/// <summary>
		/// Null when the message was parsed and posted back (an acknowledgement needs no posting),
		/// else why not.
		/// </summary>
		private string PostBack(CConnectionInfo Con, string text)
		{
			CHL7Parse parser = new CHL7Parse(text);
			parser.EMR = Con.TargetSystemType;
			CParsedMessage parsed = new CParsedMessage();
			if (!parser.Parse(parsed))
			{
				return parser.ErrorMsg;
			}
			switch (parser.MessageType)
			{
				case eHL7MessageType.Scheduler:
					if (!Con.ReceiveApptStatus)
					{
						return "Connection " + Con.ConnectionName + " does not receive appointment status.";
					}
					if (parsed.SCHSegment == null)
					{
						return "The message has no schedule segment (SCH).";
					}
					DLMain.GetDB().UpdateAppointment(parsed);
					return null;
				case eHL7MessageType.Financial:
					if (!Con.MessageTypesToReceive.Contains("DFT"))
					{
						return "Connection " + Con.ConnectionName + " does not receive transactions (DFT).";
					}
					return PostTransactions(parsed);
				default:
					return null;
			}
		}

		/// <summary>
		/// Posts one pending transaction for each charge (FT1), with the patient of the PID
		/// segment, the message control ID (MSH-10), and the charge's own diagnoses followed by
		/// those of the DG1 segments after it (12 at most).
		/// </summary>
		private string PostTransactions(CParsedMessage parsed)
		{
			string[] msh = RawSegment(parsed.Message, "MSH");
			string[] pid = RawSegment(parsed.Message, "PID");
			char component = msh.Length > 1 && msh[1].Length > 0 ? msh[1][0] : '^';
			foreach (CHL7Segment segment in parsed.Segments)
			{
				CFinancialTransactionSegment ft1 = segment as CFinancialTransactionSegment;
				if (ft1 == null)
				{
					continue;
				}
				CHL7PostData pd = new CHL7PostData();
				pd.szChartNumber = Component(pid, 3, 1, component);
				if (pd.szChartNumber.Length == 0)
				{
					pd.szChartNumber = Component(pid, 2, 1, component);
				}
				pd.szLastName = Component(pid, 5, 1, component);
				pd.szFirstName = Component(pid, 5, 2, component);
				string birthDate = Component(pid, 7, 1, component);
				if (birthDate.Length > 0)
				{
					pd.BirthDate = Utils.HL7TimeStampToDT(birthDate);
				}
				pd.szSocialSecurity = Component(pid, 19, 1, component);
				// In the header, element n holds MSH-(n+1): element 9 is MSH-10.
				pd.szHL7ID = Component(msh, 9, 1, component);
				pd.szProvider = ft1.Provider;
				pd.szFacility = ft1.Facility;
				pd.DateFrom = ft1.TransactionDate;
				pd.szTranCode = ft1.ProcedureCode;
				pd.Units = ft1.Units;
				pd.Order = ft1.ProcessingOrder;
				for (int i = 0; i < ft1.Modifiers.Count && i < 4; i++)
				{
					typeof(CHL7PostData).GetField("szMod" + (i + 1)).SetValue(pd, ft1.Modifiers[i]);
				}
				List<string> diagnoses = new List<string>(ft1.DiagnosisCodes);
				foreach (CHL7Segment other in parsed.Segments)
				{
					CDiagnosisSegment dg1 = other as CDiagnosisSegment;
					if (dg1 != null && dg1.ParentSequenceNumber == ft1.ProcessingOrder && dg1.DiagnosisCode.Length > 0 && !diagnoses.Contains(dg1.DiagnosisCode))
					{
						diagnoses.Add(dg1.DiagnosisCode);
					}
				}
				for (int i = 0; i < diagnoses.Count && i < 12; i++)
				{
					typeof(CHL7PostData).GetField("szDiagnosis" + (i + 1)).SetValue(pd, diagnoses[i]);
				}
				if (!DLMain.GetDB().PostTransaction(pd))
				{
					return "Failed to post the transaction of FT1 " + ft1.ProcessingOrder + ".";
				}
			}
			return null;
		}

		/// <summary>
		/// The fields of the first segment with this ID, split on the message's field separator
		/// (MSH-1); empty when there is none.
		/// </summary>
		private static string[] RawSegment(string message, string id)
		{
			string[] segments = message.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			char field = segments.Length > 0 && segments[0].StartsWith("MSH") && segments[0].Length > 3 ? segments[0][3] : '|';
			foreach (string segment in segments)
			{
				if (segment.StartsWith(id + field))
				{
					return segment.Split(field);
				}
			}
			return new string[0];
		}

		private static string Component(string[] fields, int n, int c, char component)
		{
			if (n >= fields.Length)
			{
				return string.Empty;
			}
			string[] components = fields[n].Split(component);
			return c <= components.Length ? components[c - 1].Trim() : string.Empty;
		}

		/// <summary>
		/// The messages of an inbound file: each starts at an MSH segment, and what comes before
		/// the first one (batch headers) is left out.
		/// </summary>
		private static List<string> SplitMessages(string text)
		{
			List<string> messages = new List<string>();
			StringBuilder current = null;
			foreach (string segment in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (segment.StartsWith("MSH"))
				{
					if (current != null)
					{
						messages.Add(current.ToString());
					}
					current = new StringBuilder();
				}
				if (current != null)
				{
					current.Append(segment).Append('\r');
				}
			}
			if (current != null)
			{
				messages.Add(current.ToString());
			}
			return messages;
		}

		/// <summary>
		/// The acknowledgement (AA) of a received message, addressed back to its sender.
		/// </summary>
		private static string Acknowledgement(string message)
		{
			string[] msh = RawSegment(message, "MSH");
			char component = msh.Length > 1 && msh[1].Length > 0 ? msh[1][0] : '^';
			// Element n holds MSH-(n+1).
			string[] f = new string[12];
			for (int i = 0; i < f.Length; i++)
			{
				f[i] = i < msh.Length ? msh[i] : string.Empty;
			}
			string evt = Component(msh, 8, 2, component);
			return "MSH|^~\\&|" + f[4] + "|" + f[5] + "|" + f[2] + "|" + f[3] + "|" + Utils.HL7TimeStamp(DateTime.Now) + "||ACK" + (evt.Length > 0 ? "^" + evt : "") + "|" + Utils.CreateGUID().Substring(0, 20) + "|" + f[10] + "|" + f[11] + "\r"
				+ "MSA|AA|" + f[9] + "\r";
		}

		/// <summary>
		/// A TCP listener on one port, with a thread accepting connections and one reading each.
		/// </summary>
		private class CListener
		{
			private readonly CReceiveProcessor m_Owner;
			private readonly TcpListener m_Listener;
			private readonly List<TcpClient> m_Clients = new List<TcpClient>();
			private volatile bool m_Stopped;

			/// <summary>
			/// The connection whose messages arrive here.
			/// </summary>
			public volatile CConnectionInfo Con;

			public CListener(CReceiveProcessor owner, int port, CConnectionInfo con)
			{
				m_Owner = owner;
				Con = con;
				m_Listener = new TcpListener(IPAddress.Any, port);
				m_Listener.Start();
				Thread accept = new Thread(Accept);
				accept.IsBackground = true;
				accept.Start();
			}

			public void Stop()
			{
				m_Stopped = true;
				m_Listener.Stop();
				lock (m_Clients)
				{
					foreach (TcpClient client in m_Clients)
					{
						client.Close();
					}
					m_Clients.Clear();
				}
			}

			private void Accept()
			{
				try
				{
					while (!m_Stopped)
					{
						TcpClient client = m_Listener.AcceptTcpClient();
						lock (m_Clients)
						{
							m_Clients.Add(client);
						}
						Thread serve = new Thread(Serve);
						serve.IsBackground = true;
						serve.Start(client);
					}
				}
				catch (Exception e)
				{
					if (!m_Stopped)
					{
						BelriBexLogging.WriteErrorLogFile("Listener for connection " + Con.ConnectionName + " stopped: " + e.Message);
					}
				}
			}

			private void Serve(object state)
			{
				TcpClient client = (TcpClient)state;
				try
				{
					NetworkStream stream = client.GetStream();
					string message;
					while ((message = CTCPTransmit.ReadFrame(stream)) != null)
					{
						CReceived r = new CReceived();
						r.Con = Con;
						r.Text = message;
						m_Owner.Enqueue(r);
						CTCPTransmit.WriteFrame(stream, Acknowledgement(message));
					}
				}
				catch (Exception e)
				{
					if (!m_Stopped)
					{
						BelriBexLogging.WriteErrorLogFile("Error receiving for connection " + Con.ConnectionName + ": " + e.Message);
					}
				}
				finally
				{
					client.Close();
					lock (m_Clients)
					{
						m_Clients.Remove(client);
					}
				}
			}
		}
	}
}
