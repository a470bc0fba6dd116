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
	/// Uploads each message as a file to the FTP server of the connection's TargetURL (on
	/// TargetOutputPort when the URL names no port), into the URL's folder, named FileRootName plus a
	/// new GUID, with the extension ".hl7". A user and password in the URL are used to log in;
	/// otherwise the login is anonymous.
	/// </summary>
	public class CFTPTransmit : ITransmit
	{
		public event TransmitMessageResultEvent TransmitMessageResult;
		public event TransmitLibrarySyncResultEvent TransmitLibrarySyncResult;

		public CFTPTransmit()
		{
		}

		public void Transmit(CConnectionInfo ci, ArrayList HL7Messages)
		{
			foreach (CMessage m in HL7Messages)
			{
				try
				{
					Uri folder = FolderUri(ci);
					FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(folder, (ci.FileRootName ?? "") + Guid.NewGuid().ToString("N") + ".hl7"));
					request.Method = WebRequestMethods.Ftp.UploadFile;
					if (folder.UserInfo.Length > 0)
					{
						string[] login = Uri.UnescapeDataString(folder.UserInfo).Split(new char[] { ':' }, 2);
						request.Credentials = new NetworkCredential(login[0], login.Length > 1 ? login[1] : "");
					}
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
					using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
					{
						m.Status = response.StatusCode == FtpStatusCode.ClosingData || response.StatusCode == FtpStatusCode.FileActionOK ? eMessageStatus.Transmitted : eMessageStatus.Fault;
						m.ErrorMsg = m.Status == eMessageStatus.Transmitted ? "" : response.StatusDescription;
					}
				}
				catch (Exception e)
				{
					m.Status = eMessageStatus.Fault;
					m.ErrorMsg = e.Message;
					BelriBexLogging.WriteErrorLogFile("Error in CFTPTransmit for connection " + ci.ConnectionName + ": " + e.Message);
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
			throw new NotImplementedException("Library synchronization not available via FTP.");
		}

		private static Uri FolderUri(CConnectionInfo ci)
		{
			string url = ci.TargetURL.Contains("://") ? ci.TargetURL : "ftp://" + ci.TargetURL;
			UriBuilder builder = new UriBuilder(url);
			if (builder.Uri.IsDefaultPort && ci.TargetOutputPort > 0)
			{
				builder.Port = ci.TargetOutputPort;
			}
			if (!builder.Path.EndsWith("/"))
			{
				builder.Path += "/";
			}
			return builder.Uri;
		}
	}
}
