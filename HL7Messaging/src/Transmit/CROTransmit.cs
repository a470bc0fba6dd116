using System;
using System.Collections;
using System.IO;

using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using CommMgrFileTransferClient;
using Yaulw.Registry;
using Yaulw.Tools;

namespace HL7Messaging.Transmit
{
	/// <summary>
	/// Class sends messages via the CommMgr Remote Objects API.
	/// </summary>
	public class CROTransmit : ITransmit
	{
		//Transmit event
		public event TransmitMessageResultEvent TransmitMessageResult;
		private string ConnectErrorMsg="";

		public event TransmitLibrarySyncResultEvent TransmitLibrarySyncResult;
		
		public CROTransmit()
		{ 
		
		}

		/// <summary>
		/// Every message in the list gets a status and raises TransmitMessageResult, even when the
		/// upload fails. An empty list sends nothing and raises no events.
		/// </summary>
		public void Transmit(CConnectionInfo ci, ArrayList HL7Messages)
		{
			try
			{
				// One temp file is reused for all messages, so each message overwrites it before
				// it is read. It is deleted only after the loop, so an exception outside the
				// per-message try leaves it behind.
				string path = System.IO.Path.GetTempFileName();
				int ErrorCount = 0;
				string LastErrorMessage="";
				foreach (CMessage m in HL7Messages)
				{
					// The stream must be opened after this write and closed before the next
					// message writes the file again.
					File.WriteAllText(path, m.MessageData);

					using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						try
						{
							// First check if we need to copy to a local directory
							string outputPath = Guid.NewGuid() + ".txt";
							string localDir;
							try
							{
								localDir = RegKey.GetKey<string>("CommMgr", "Choice_Path", string.Empty);
							}
							catch
							{
								// A missing or unreadable registry value counts as "no local copy"
								// rather than as a failure.
								localDir = string.Empty;
							}
							if (!string.IsNullOrEmpty(localDir))
							{
								try
								{
									localDir = PathNaming.PathEndsWithSlash(localDir);
									if (!System.IO.Directory.Exists(localDir))
									{
										System.IO.Directory.CreateDirectory(localDir);
									}
									// A failure to copy locally is ignored, so the upload still
									// runs and the message status is unaffected.
									File.Copy(path, localDir + outputPath, true);
								}
								catch
								{
								}
							}
							
							// Send the file to CommMgr. First check if we need to send it
							// If the file is not being sent and we are simply making a local copy set status
							// to Transmit so the message is not resent later.
							bool sendFile = RegKey.GetKey<bool>("CommMgr", "Choice_SendFiles", true);
							if (sendFile)
							{
								int port = ApplicationSettings.appSettings().Choice_Port;
								string url = ApplicationSettings.appSettings().Choice_Url;

								API.SetNetworkSettings(url, (uint) port);
								// The stream is still at position 0 here because File.Copy above
								// used the path, not the stream.
								bool result = API.UploadFile(outputPath, stream);

								if (result)
								{
									m.Status = eMessageStatus.Transmitted;
								}
								else
								{
									ErrorCount++;
									m.Status = eMessageStatus.Fault;					
								}
							}
							else
							{
								// Not sending the file, fabricate a success code
								m.Status = eMessageStatus.Transmitted;					
							}

						} 
						catch(Exception exc)
						{
							// A false result from UploadFile is counted above, an exception here;
							// both are logged below.
							ErrorCount++;
							m.Status = eMessageStatus.Fault;					
							m.ErrorMsg = exc.Message;
							LastErrorMessage=exc.Message;
						}
					} // using (FileStream.....

					// Return message to main
					if (TransmitMessageResult!=null)
					{
						TransmitMessageResult(m);	
					}
				}

				if (ErrorCount>0)
				{
					BelriBexLogging.WriteErrorLogFile(String.Format("{2} Error(s) occured when uploading Practice Choice Demographics for org id {0} message {1}", ci.PracticeID, LastErrorMessage, ErrorCount), false);
				}

				if (File.Exists(path)) File.Delete(path);
			}
			catch(Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error in CROTransmit: " + e.Message + e.StackTrace);
				
			}			
		}		
	
		public void Transmit(Libraries librariesToTransmit, CConnectionInfo con)
		{
			// CTransmit.SynchronizeLibraries always uses CFILETransmit, so this overload is not
			// reached from there.
			throw new NotImplementedException("Library synchronization not available via Remote Objects protocol.");
		}
	}
}
