// Stand-in for the Practice Choice "CommMgr" file-transfer client (CommMgrFileTransferClient).
// The real client's protocol is unknown and its server cannot be had, so this stand-in uses a plain
// protocol of its own, over HTTP:
//     UploadFile(name, stream)  ->  PUT http://<url>:<port>/<name>            body: the stream's bytes
//     UploadBulkFile(path)      ->  PUT http://<url>:<port>/bulk/<file name>  body: the file's bytes
// with Content-Type application/octet-stream. An upload succeeds when the server answers 2xx; a
// refused connection, a time-out or any other answer is a failure (false).
using System;
using System.IO;
using System.Net;

namespace CommMgrFileTransferClient
{
	/// <summary>
	/// Sends files to the CommMgr file-transfer server set by SetNetworkSettings.
	/// </summary>
	public static class API
	{
		private static string s_Url = string.Empty;
		private static uint s_Port = 0;
		private static readonly char[] s_Separators = new char[] { '\\', '/' };

		/// <summary>
		/// The server to send to: its host name or address, and its port.
		/// </summary>
		public static void SetNetworkSettings(string url, uint port)
		{
			s_Url = url;
			s_Port = port;
		}

		/// <summary>
		/// Sends the stream, from its current position to its end, as the file of this name.
		/// </summary>
		public static bool UploadFile(string fileName, Stream stream)
		{
			return Put(Uri.EscapeDataString(fileName), stream);
		}

		/// <summary>
		/// Sends the file at this path as a bulk file, under its own file name. The path may be
		/// written with "\" (the caller's own form) as well as "/".
		/// </summary>
		public static bool UploadBulkFile(string filePath)
		{
			string fileName = filePath.Substring(filePath.LastIndexOfAny(s_Separators) + 1);
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				return Put("bulk/" + Uri.EscapeDataString(fileName), stream);
			}
		}

		private static bool Put(string relativePath, Stream body)
		{
			Uri uri = new Uri(string.Format("http://{0}:{1}/{2}", s_Url, s_Port, relativePath));
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.Method = "PUT";
			request.ContentType = "application/octet-stream";
			try
			{
				using (Stream requestStream = request.GetRequestStream())
				{
					body.CopyTo(requestStream);
				}
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					int status = (int)response.StatusCode;
					return status >= 200 && status < 300;
				}
			}
			catch (WebException)
			{
				return false;
			}
		}
	}
}
