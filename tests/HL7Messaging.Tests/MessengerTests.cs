/*
 * Drives the Messenger's trigger processing, file and TCP transmitters, TCP receiver, HL7 parser
 * and heartbeat cycle against the PracticeDatabase fixture shared by the "DLMain" collection.
 * Tests create triggers and connections through DLMain.GetDB(), run the Messenger code directly or
 * through private MainForm methods called by reflection, then check trigger statuses with SQL,
 * written files or framed bytes. Network tests use loopback ports 18721 to 18723 and MLLP framing
 * built by WriteFrame and read by ReadFrame. Rows made by one test stay in the shared databases
 * for later tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using BelriBex.Common;
using HL7.Administration;
using HL7.DataLayer.DLMain;
using HL7DataLayer.Tests;
using HL7Messaging.Receive;
using HL7Messaging.Transmit;
using HL7Messaging.Triggers;
using Xunit;

namespace HL7Messaging.Tests
{
	/// <summary>
	/// xUnit builds one PracticeDatabase for every class in this collection and does not run those
	/// classes in parallel, which the single DLMain backend needs.
	/// </summary>
	[CollectionDefinition("DLMain")]
	public class DLMainCollection : ICollectionFixture<PracticeDatabase>
	{
	}

	/// <summary>
	/// The Messenger's jobs through the parts MainForm drives, on a shared and a practice database
	/// reached through DLMain (one backend per process, so one collection). Network peers are
	/// listeners on 127.0.0.1 that the tests start.
	/// </summary>
	[Collection("DLMain")]
	public class MessengerTests
	{
		/// <summary>
		/// MLLP framing bytes: block start, block end, and the carriage return that follows the
		/// block end.
		/// </summary>
		const char SB = (char)0x0B, EB = (char)0x1C, CR = (char)0x0D;
		readonly PracticeDatabase db;

		/// <summary>
		/// xUnit makes a new instance for each test, so the backend's connection type and practice
		/// connection string are reset before every test.
		/// </summary>
		public MessengerTests(PracticeDatabase db)
		{
			this.db = db;
			// The practice program made the changes; the Messenger works for another system.
			DLMain.GetDB().ConnectionType = eTargetSystem.WelnenixMD;
			DLMain.GetDB().SetPracticeConnectionString(db.Practice);
		}

		/// <summary>
		/// Builds a connection in memory only; it reaches the database just when a caller passes it
		/// to CreateConnection.
		/// </summary>
		static CConnectionInfo Connection(string name, eTransportType transport)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.ConnectionName = name;
			ci.PracticeName = "Main Street Clinic";
			ci.PracticeID = "1234567";
			ci.TargetSystemType = eTargetSystem.WelnenixMD;
			ci.TransportType = transport;
			ci.MessageTypesToSend.Add("ADT");
			ci.MessageTypesToSend.Add("SIU");
			ci.Status = eConnectionStatus.Enabled;
			return ci;
		}

		/// <summary>
		/// Stores the trigger at once; ADT maps to the PATIENT table type and every other message
		/// type to APPOINTMENT.
		/// </summary>
		static CTrigger Trigger(string id, eHL7MessageType type, eHL7EventType eventType, string chart, int intID)
		{
			CTrigger t = new CTrigger();
			t.ID = id;
			t.HL7MsgType = type;
			t.EventType = eventType;
			t.TableType = type == eHL7MessageType.ADT ? eTriggerTableType.PATIENT : eTriggerTableType.APPOINTMENT;
			t.CharID = chart;
			t.IntID = intID;
			t.CaseID = -1;
			t.CreatedBy = eTargetSystem.Quadero;
			DLMain.GetDB().CreateTrigger(t);
			return t;
		}

		/// <summary>
		/// The id goes straight into the SQL text; the ids used here are fixed literals.
		/// </summary>
		int TriggerStatus(string id)
		{
			return db.Scalar("SELECT Status FROM HL7Trigger WHERE ID = '" + id + "'");
		}

		/// <summary>
		/// Stores a connection to the practice database, synchronized, and reads the stored
		/// connections back as MainForm does.
		/// </summary>
		CConnectionInfo StoredConnection(string name, string folder, params string[] types)
		{
			CConnectionInfo ci = Connection(name, eTransportType.File);
			ci.MessageTypesToSend.Clear();
			ci.MessageTypesToSend.AddRange(types);
			// Both Server and Database point at the practice database file.
			ci.Server = ci.Database = db.Practice.Server;
			ci.FilePath = Path.Combine(db.Folder, folder);
			DLMain.GetDB().CreateConnection(ci);
			// Reloads the stored connections and takes the listed object with this name, so the
			// later update goes through the object the connection list holds; with duplicate names
			// the last match wins.
			CConnections.GetCon().GetConnections();
			for (int i = 0; i < CConnections.GetCon().ConnectionCount; i++)
				if (CConnections.GetCon()[i].ConnectionName == name)
					ci = CConnections.GetCon()[i];
			ci.IsSynchronized = true;
			ci.SynchronizedDt = DateTime.Now;
			DLMain.GetDB().UpdateConnection(ci);
			return ci;
		}

		/// <summary>
		/// A name that matches no private instance method makes GetMethod return null and the call
		/// throw; an exception inside the method arrives wrapped in TargetInvocationException.
		/// </summary>
		static void Run(MainForm form, string method, params object[] args)
		{
			typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		[Fact]
		public void PatientAndAppointmentTriggersBecomeAdtAndSiuMessages()
		{
			db.RunOnPractice("INSERT INTO MWPAT ([Chart Number], [Last Name], [First Name], Sex, [Date of Birth], Inactive) VALUES ('ROEMA000', 'Roe', 'Mary', 'Female', '1975-03-02', 'False')");
			// The note contains '|', the field separator, so the SIU must carry it escaped as \F\
			// (checked below).
			db.RunOnPractice("INSERT INTO OHAPP (ID, Date, [Start Time], Length, Provider, [Chart Number], Note, Status) VALUES (4242, :p0, '09:30:00', 30, 'DR1', 'ROEMA000', 'Checkup|fasting', '0')", DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"));
			// These triggers are built in memory and never stored; ProcessTrigger is handed them
			// directly.
			CTrigger patient = new CTrigger();
			patient.HL7MsgType = eHL7MessageType.ADT;
			patient.EventType = eHL7EventType.A04;
			patient.TableType = eTriggerTableType.PATIENT;
			patient.CharID = "ROEMA000";
			patient.IntID = -1;
			patient.CaseID = -1;
			CTrigger appointment = new CTrigger();
			appointment.HL7MsgType = eHL7MessageType.SIU;
			appointment.EventType = eHL7EventType.S12;
			appointment.TableType = eTriggerTableType.APPOINTMENT;
			// IntID links the trigger to the OHAPP row with ID 4242; the appointment supplies the
			// chart number for the PID segment.
			appointment.IntID = 4242;

			CConnectionInfo con = Connection("Outbox", eTransportType.File);
			ArrayList messages = new ArrayList();
			CTriggerProcessing.GetTrig().ProcessTrigger(patient, con, messages);
			CTriggerProcessing.GetTrig().ProcessTrigger(appointment, con, messages);

			Assert.True(messages.Count == 2, "messages: " + messages.Count + "; " + patient.ErrorMsg + "; " + appointment.ErrorMsg);
			string adt = ((CMessage)messages[0]).MessageData;
			string siu = ((CMessage)messages[1]).MessageData;
			// Splitting MSH on '|' shifts fields by one because MSH-1 is the separator itself:
			// index 0 is "MSH", 1 the encoding characters, and index 8 is MSH-9, the message type.
			Assert.Equal("ADT^A04", adt.Split('|')[8]);
			Assert.Contains("\rPID|1|ROEMA000|||Roe^Mary^", adt);
			// PID-29, the death date, is empty for a living patient.
			Assert.Equal("", Array.Find(adt.Split('\r'), seg => seg.StartsWith("PID|")).Split('|')[29]);
			Assert.Equal("SIU^S12", siu.Split('|')[8]);
			Assert.Contains("\rSCH|4242A|", siu);
			Assert.Contains("\rNTE||Checkup\\F\\fasting|", siu);
			Assert.Contains("\rPID|1|ROEMA000|||Roe^Mary^", siu);
		}

		[Fact]
		public void FileTransmitterWritesEachConnectionsWaitingMessagesAndMarksTheirTriggers()
		{
			IHL7Data hl7 = DLMain.GetDB();
			CConnectionInfo[] cons = new CConnectionInfo[2];
			CMessage[] messages = new CMessage[2];
			for (int i = 0; i < 2; i++)
			{
				Trigger("FILEOUT000000000000000000000000" + i, eHL7MessageType.ADT, eHL7EventType.A04, "ROEMA000", -1);
				cons[i] = Connection("FileOut" + i, eTransportType.File);
				cons[i].FilePath = Path.Combine(db.Folder, "out" + i);
				messages[i] = new CMessage();
				messages[i].TriggerID = "FILEOUT000000000000000000000000" + i;
				messages[i].Connection = cons[i].ConnectionName;
				messages[i].Direction = eMessageDirection.Out;
				messages[i].Status = eMessageStatus.Working;
				messages[i].MessageData = "MSH|^~\\&|COMMUNICATIONS MANAGER|SEND FAC||RECV FAC|20260101||ADT^A04|0000000" + i + "|P|2.4\rPID|1|ROEMA000|Roe^Mary\r";
				hl7.CreateMessage(messages[i]);
			}
			// As a cycle does: triggers up to now, one connection on the practice.
			hl7.CurrentTriggerProcessDate = DateTime.Now;
			// Each connection's message is Working and Out, writing to its own folder.
			hl7.ConnectionsInPractice = 1;
			CTransmit transmit = new CTransmit();

			transmit.SendMessages(cons[0], 1, 1, cons[0].ConnectionName);
			// After the first connection sends, only its message's trigger has status 1; the other
			// stays 0 until its own connection sends.
			Assert.Equal(new[] { 1, 0 }, new[] { TriggerStatus(messages[0].TriggerID), TriggerStatus(messages[1].TriggerID) });
			transmit.SendMessages(cons[1], 1, 1, cons[1].ConnectionName);

			for (int i = 0; i < 2; i++)
			{
				// Exactly one .hl7 file per folder, holding the message text unchanged.
				string file = Assert.Single(Directory.GetFiles(cons[i].FilePath, "*.hl7"));
				Assert.Equal(messages[i].MessageData, File.ReadAllText(file));
				ArrayList waiting = new ArrayList();
				// No Working outbound message is left for the connection, so sending changed the
				// message's status.
				hl7.GetMessages(eMessageStatus.Working, eMessageDirection.Out, false, waiting, 1, cons[i].ConnectionName);
				Assert.Empty(waiting);
			}
			Assert.Equal(1, TriggerStatus(messages[1].TriggerID));
		}

		[Fact]
		public void TcpTransmitterSendsToTheListenerAndTakesItsAck()
		{
			string received;
			CMessage result = SendOverTcp(18721, "AA", out received);

			// The message was given a trailing "\n"; the peer's frame lacks it, so it is not sent.
			Assert.Equal("MSH|^~\\&|CM|FAC||RECV|20260101||ADT^A04|00000007|P|2.4\rPID|1|ROEMA000", received);
			Assert.Equal(eMessageStatus.Transmitted, result.Status);
		}

		[Fact]
		public void TcpTransmitterMarksARefusedMessageFault()
		{
			string received;
			CMessage result = SendOverTcp(18722, "AE", out received);

			Assert.Equal(eMessageStatus.Fault, result.Status);
			Assert.Contains("AE", result.ErrorMsg);
		}

		/// <summary>
		/// Sends one message as CTransmit does to a listener that answers with the given MSA-1.
		/// </summary>
		static CMessage SendOverTcp(int port, string ackCode, out string received)
		{
			// Fixed port per test, so two tests never share a listener.
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			try
			{
				// The peer accepts one client, reads one frame and answers with an ACK whose MSA-1
				// is the given code and MSA-2 the control ID 00000007.
				Task<string> peer = Task.Run(() =>
				{
					using (TcpClient client = listener.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						string text = ReadFrame(stream);
						WriteFrame(stream, "MSH|^~\\&|LAB||CM||20260101||ACK^A04|9|P|2.4\rMSA|" + ackCode + "|00000007\r");
						return text;
					}
				});
				CConnectionInfo con = Connection("TcpOut", eTransportType.TCP);
				con.TargetURL = "127.0.0.1";
				con.TargetOutputPort = port;
				con.ConnectionTimeout = 10;
				CMessage message = new CMessage();
				message.Connection = con.ConnectionName;
				message.MessageData = "MSH|^~\\&|CM|FAC||RECV|20260101||ADT^A04|00000007|P|2.4\rPID|1|ROEMA000\n";
				CMessage result = null;
				CTCPTransmit transmitter = new CTCPTransmit();
				// The result arrives through this event; the NotNull check below requires it to
				// have fired before Transmit returns.
				transmitter.TransmitMessageResult += m => result = m;

				transmitter.Transmit(con, new ArrayList { message });

				// Waits up to 10 seconds for the peer; received is null if it has not finished.
				received = peer.Wait(10000) ? peer.Result : null;
				Assert.NotNull(result);
				return result;
			}
			finally
			{
				// Stopping in finally frees the port even when an assertion fails.
				listener.Stop();
			}
		}

		[Fact]
		public void ReceivedChargeIsParsedAndPostedToThePractice()
		{
			// The receiver posts charges into this table, which the fixture does not create.
			db.RunOnPractice("CREATE TABLE MWUTC ([ID], [Post], [Transaction_Status], [Chart_Number], [Case_Number], [Provider], [Date_From], [Diagnosis_Code_1], [Diagnosis_Code_2], [Diagnosis_Code_3], [Diagnosis_Code_4], [Procedure_Code], [Modifier_1], [Modifier_2], [Modifier_3], [Modifier_4], [Units], [Procedure_Order], [Patient_Last_Name], [Patient_First_Name], [Birth_Date], [SSN], [Exception], [Facility], [Creating_App], [Amount], [HL7MessageID], [ErrorMsg], [Date_Created], [Date_Modified], [Viewed], [Claim_Status], [Checksum], [Diagnosis_Code_5], [Diagnosis_Code_6], [Diagnosis_Code_7], [Diagnosis_Code_8], [Diagnosis_Code_9], [Diagnosis_Code_10], [Diagnosis_Code_11], [Diagnosis_Code_12], [Immunization Batch Number], [Mobile Notes])");
			CConnectionInfo stored = Connection("Inbound", eTransportType.TCP);
			stored.Server = db.Practice.Server;
			stored.Database = db.Practice.Server;
			stored.TargetInputPort = 18723;
			stored.MessageTypesToReceive.Add("DFT");
			DLMain.GetDB().CreateConnection(stored);
			// Reloading the connections lets RefreshListeners see the stored connection and listen
			// on port 18723.
			CConnections.GetCon().GetConnections();
			CReceiveProcessor receiver = CReceiveProcessor.GetReceiveProcessor();
			receiver.RefreshListeners();
			try
			{
				string ack;
				using (TcpClient client = new TcpClient())
				{
					// Keeps ReadFrame from blocking indefinitely if no ACK comes.
					client.ReceiveTimeout = 10000;
					client.Connect(IPAddress.Loopback, 18723);
					// FT1-4 is the date, FT1-7 the procedure 99213, FT1-10 the quantity 2, FT1-19
					// diagnosis J45.909 and FT1-20 DR1; the final assertion expects these in
					// Procedure_Code, Units, Diagnosis_Code_1 and Provider.
					WriteFrame(client.GetStream(), "MSH|^~\\&|EMR|CLINIC|CM|PRACTICE|20260101120000||DFT^P03|MSG00042|P|2.4\r"
						+ "PID|1||DOEJB000||Doe^John||19700101|M\r"
						+ "FT1|1|||20260105|||99213|||2|||||||||J45.909|DR1\r");
					ack = ReadFrame(client.GetStream());
				}
				// The ACK accepts and echoes MSH-10 before anything is posted to the practice.
				Assert.Contains("\rMSA|AA|MSG00042", ack);

				receiver.ProcessReceivedMessages();
			}
			finally
			{
				// Stops the listeners so port 18723 is free for any later test.
				receiver.KillListeners();
			}

			Assert.Equal(1, db.Scalar("SELECT COUNT(*) FROM MWUTC WHERE Chart_Number = 'DOEJB000' AND Patient_Last_Name = 'Doe' AND Procedure_Code = '99213' AND Units = 2 AND Diagnosis_Code_1 = 'J45.909' AND Provider = 'DR1' AND HL7MessageID = 'MSG00042'"));
		}

		[Theory]
		[InlineData("MSH|^~\\&|LAB|CLINIC|CM|PRACTICE|20260101||ORU^R01|1|P|2.4\rPID|1||DOEJB000")]
		[InlineData("MSH|^~\\&|LAB|CLINIC|CM|PRACTICE|20260101||^|1|P|2.4\rPID|1||DOEJB000")]
		public void ParserRefusesUnsupportedTypeAndHeaderWithoutType(string message)
		{
			// The first header carries an unsupported ORU^R01, the second a type of only "^";
			// Parse must return false for both.
			Assert.False(new CHL7Parse(message).Parse(new CParsedMessage()));
		}

		[Fact]
		public void TriggerCycleMarksTheProcessedTriggersAndLeavesTheFaultedOnes()
		{
			db.RunOnPractice("INSERT INTO MWPAT ([Chart Number], [Last Name], [First Name], Sex, [Date of Birth], Inactive) VALUES ('DOEJA000', 'Doe', 'Jane', 'Female', '1980-01-01', 'False')");
			StoredConnection("Sender", "sender", "ADT", "SIU");
			// The practice's last connection sends neither ADT nor SIU.
			StoredConnection("Receiver", "receiver", "DFT");
			// Disables, in the in-memory list, every connection left by other tests whose name
			// does not end in "er", leaving Sender and Receiver active.
			for (int i = 0; i < CConnections.GetCon().ConnectionCount; i++)
				if (!CConnections.GetCon()[i].ConnectionName.EndsWith("er"))
					CConnections.GetCon()[i].Status = eConnectionStatus.DISABLED;
			// An existing patient, a chart with no MWPAT row, and an SIU with no appointment
			// (IntID 0).
			Trigger("CYCLEPATIENT", eHL7MessageType.ADT, eHL7EventType.A04, "DOEJA000", -1);
			Trigger("CYCLEMISSING", eHL7MessageType.ADT, eHL7EventType.A04, "NOBODY00", -1);
			Trigger("CYCLENOAPPT", eHL7MessageType.SIU, eHL7EventType.S14, "", 0);
			DLMain.GetDB().CurrentTriggerProcessDate = DateTime.Now;

			using (MainForm form = new MainForm())
				Run(form, "ProcessAllTriggers", false);

			// Only the trigger whose patient exists is made ready; the two that cannot be built
			// are marked Fault.
			Assert.Equal(new[] { (int)eTriggerStatus.READYTOPROCESS, (int)eTriggerStatus.Fault, (int)eTriggerStatus.Fault },
				new[] { TriggerStatus("CYCLEPATIENT"), TriggerStatus("CYCLEMISSING"), TriggerStatus("CYCLENOAPPT") });
		}

		[Fact]
		public void ConfiguredCycleSendsNothingWhileRegistrationRefuses()
		{
			CConnectionInfo con = StoredConnection("Gate", "gate", "ADT", "SIU");
			Trigger("GATE", eHL7MessageType.ADT, eHL7EventType.A04, "ROEMA000", -1);
			try
			{
				using (MainForm form = new MainForm())
				{
					// What the start-up has set before the first heartbeat.
					typeof(MainForm).GetField("SharedLoginInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, db.Shared);
					Run(form, "HeartBeatTimer_Tick", null, null);
				}
			}
			finally
			{
				CReceiveProcessor.GetReceiveProcessor().KillListeners();
			}

			// No folder means the connection wrote no file, and the trigger stays WAITING.
			Assert.False(Directory.Exists(con.FilePath));
			Assert.Equal((int)eTriggerStatus.WAITING, TriggerStatus("GATE"));
		}

		static void WriteFrame(Stream stream, string text)
		{
			// Encoding.ASCII turns any non-ASCII character into '?'.
			byte[] frame = Encoding.ASCII.GetBytes(SB + text + EB + CR);
			stream.Write(frame, 0, frame.Length);
		}

		static string ReadFrame(Stream stream)
		{
			StringBuilder text = new StringBuilder();
			int b;
			// Reads byte by byte until the block end or the end of the stream, dropping the block
			// start; each byte becomes one char.
			while ((b = stream.ReadByte()) != -1 && b != EB)
			{
				if (b != SB)
					text.Append((char)b);
			}
			// Consumes the CR after the block end; at the end of the stream this just returns -1.
			stream.ReadByte();
			return text.ToString();
		}
	}
}
