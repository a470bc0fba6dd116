using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

using BelriBex.Common;
using BelriBex.Common.Logging;

namespace HL7Messaging.Transmit
{
	/// <summary>
	/// Sends each message as the body of an HTTP(S) POST to the connection's TargetURL (on
	/// TargetOutputPort when the URL names no port).
	/// </summary>
	public class HTTPSTransmit : ITransmit
	{
		public event TransmitMessageResultEvent TransmitMessageResult;
		public event TransmitLibrarySyncResultEvent TransmitLibrarySyncResult;

		public HTTPSTransmit()
		{
		}

		/// <summary>
		/// A message is Transmitted when the server answers with a success status and, if its
		/// answer holds an acknowledgement (MSA), that acknowledgement accepts it.
		/// </summary>
		public void Transmit(CConnectionInfo ci, ArrayList HL7Messages)
		{
			foreach (CMessage m in HL7Messages)
			{
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TargetUri(ci));
					request.Method = "POST";
					request.ContentType = "x-application/hl7-v2+er7";
					if (ci.ConnectionTimeout > 0)
					{
						request.Timeout = ci.ConnectionTimeout * 1000;
					}
					byte[] body = Encoding.UTF8.GetBytes(m.MessageData);
					request.ContentLength = body.Length;
					using (Stream requestStream = request.GetRequestStream())
					{
						requestStream.Write(body, 0, body.Length);
					}
					string answer;
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					{
						answer = reader.ReadToEnd();
					}
					string error = answer.Contains("MSA") ? CTCPTransmit.AckError(answer) : null;
					m.Status = error == null ? eMessageStatus.Transmitted : eMessageStatus.Fault;
					m.ErrorMsg = error ?? "";
				}
				catch (Exception e)
				{
					// GetResponse throws for an error status (WebException) as well.
					m.Status = eMessageStatus.Fault;
					m.ErrorMsg = e.Message;
					BelriBexLogging.WriteErrorLogFile("Error in HTTPSTransmit for connection " + ci.ConnectionName + ": " + e.Message);
				}

				if (TransmitMessageResult != null)
				{
					TransmitMessageResult(m);
				}
			}
		}

		public void Transmit(Libraries librariesToTransmit, CConnectionInfo con)
		{
			// CTransmit.SynchronizeLibraries always uses CFILETransmit.
			throw new NotImplementedException("Library synchronization not available via HTTPS.");
		}

		private static Uri TargetUri(CConnectionInfo ci)
		{
			string url = ci.TargetURL.Contains("://") ? ci.TargetURL : "https://" + ci.TargetURL;
			UriBuilder builder = new UriBuilder(url);
			if (builder.Uri.IsDefaultPort && ci.TargetOutputPort > 0)
			{
				builder.Port = ci.TargetOutputPort;
			}
			return builder.Uri;
		}
	}
}
