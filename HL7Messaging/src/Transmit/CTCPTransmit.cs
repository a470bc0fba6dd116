using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Text;

using BelriBex.Common;
using BelriBex.Common.Logging;

namespace HL7Messaging.Transmit
{
	/// <summary>
	/// Sends messages over TCP to TargetURL:TargetOutputPort with the Minimal Lower Layer Protocol
	/// (each message framed by 0x0B ... 0x1C 0x0D) and reads the acknowledgement of each.
	/// </summary>
	public class CTCPTransmit : ITransmit
	{
		internal const char StartBlock = (char)0x0B;
		internal const char EndBlock = (char)0x1C;
		internal const char CarriageReturn = (char)0x0D;

		public event TransmitMessageResultEvent TransmitMessageResult;
		public event TransmitLibrarySyncResultEvent TransmitLibrarySyncResult;

		public CTCPTransmit()
		{
		}

		/// <summary>
		/// One connection serves the whole list. A message whose acknowledgement is AA or CA is
		/// Transmitted; any other answer, or none, is a Fault. When the connection breaks, the
		/// messages left are Faults as well.
		/// </summary>
		public void Transmit(CConnectionInfo ci, ArrayList HL7Messages)
		{
			TcpClient client = null;
			NetworkStream stream = null;
			string connectError = null;
			try
			{
				client = new TcpClient();
				int timeout = (ci.ConnectionTimeout > 0 ? ci.ConnectionTimeout : 30) * 1000;
				client.SendTimeout = timeout;
				client.ReceiveTimeout = timeout;
				client.Connect(ci.TargetURL, ci.TargetOutputPort);
				stream = client.GetStream();
			}
			catch (Exception e)
			{
				connectError = "Unable to connect to " + ci.TargetURL + ":" + ci.TargetOutputPort + ". " + e.Message;
				BelriBexLogging.WriteErrorLogFile("Error in CTCPTransmit for connection " + ci.ConnectionName + ": " + connectError);
			}

			foreach (CMessage m in HL7Messages)
			{
				if (connectError != null)
				{
					m.Status = eMessageStatus.Fault;
					m.ErrorMsg = connectError;
				}
				else
				{
					try
					{
						WriteFrame(stream, m.MessageData.TrimEnd('\n'));
						string error = AckError(ReadFrame(stream));
						m.Status = error == null ? eMessageStatus.Transmitted : eMessageStatus.Fault;
						m.ErrorMsg = error ?? "";
					}
					catch (Exception e)
					{
						connectError = e.Message;
						m.Status = eMessageStatus.Fault;
						m.ErrorMsg = e.Message;
						BelriBexLogging.WriteErrorLogFile("Error in CTCPTransmit for connection " + ci.ConnectionName + ": " + e.Message);
					}
				}

				if (TransmitMessageResult != null)
				{
					TransmitMessageResult(m);
				}
			}

			if (client != null)
			{
				client.Close();
			}
		}

		public void Transmit(Libraries librariesToTransmit, CConnectionInfo con)
		{
			// CTransmit.SynchronizeLibraries always uses CFILETransmit.
			throw new NotImplementedException("Library synchronization not available via TCP.");
		}

		/// <summary>
		/// Writes one framed message, a byte a character (ISO-8859-1), as ReadFrame reads it.
		/// </summary>
		internal static void WriteFrame(Stream stream, string message)
		{
			byte[] frame = Encoding.GetEncoding(28591).GetBytes(StartBlock + message + EndBlock + CarriageReturn);
			stream.Write(frame, 0, frame.Length);
			stream.Flush();
		}

		/// <summary>
		/// Reads one framed message; what comes before the start block is skipped. Null when the
		/// other end closes the connection first.
		/// </summary>
		internal static string ReadFrame(Stream stream)
		{
			StringBuilder sb = new StringBuilder();
			bool started = false;
			int b;
			while ((b = stream.ReadByte()) != -1)
			{
				if (!started)
				{
					started = b == StartBlock;
				}
				else if (b == EndBlock)
				{
					stream.ReadByte();
					return sb.ToString();
				}
				else
				{
					sb.Append((char)b);
				}
			}
			return null;
		}

		/// <summary>
		/// Null when the acknowledgement accepts the message (MSA-1 AA or CA), else why not.
		/// </summary>
		internal static string AckError(string ack)
		{
			if (ack == null)
			{
				return "No acknowledgement received.";
			}
			foreach (string segment in ack.Split('\r', '\n'))
			{
				if (segment.StartsWith("MSA"))
				{
					string[] fields = segment.Split('|');
					string code = fields.Length > 1 ? fields[1] : "";
					if (code == "AA" || code == "CA")
					{
						return null;
					}
					return "Message not accepted: " + code + (fields.Length > 3 ? " " + fields[3] : "");
				}
			}
			return "The acknowledgement has no MSA segment.";
		}
	}
}
