/*
 * Sends the pending outbound HL7 messages of one connection, and synchronizes code libraries,
 * through a transmitter chosen per transport. SendMessages loads the connection's Working outbound
 * messages into the shared list, picks an ITransmit implementation and subscribes
 * Transmitter_TransmitMessageResult, which the transmitter raises per message to bump its transfer
 * count, save it and report progress. After the transmitter returns, triggers whose messages came
 * back Transmitted are marked Transmitted. SynchronizeLibraries gathers the enabled libraries and
 * hands them to the file transmitter. Progress text goes to UpdateMessageEvent listeners, counted
 * by m_SessionTransferCount, which each session resets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using BelriBex.Common;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;

using HL7.DataLayer.DLMain;

namespace HL7Messaging.Transmit
{
	public class CTransmit
	{
		/// <summary>
		/// The messages of the current SendMessages call; each call starts it afresh.
		/// </summary>
		ArrayList HL7Messages;
		
		/// <summary>
		/// Bit values of the WinINet connection-state flags that InternetGetConnectedState writes
		/// back.
		/// </summary>
		[Flags]
		private enum InternetConnectionState : int
		{
			INTERNET_CONNECTION_MODEM = 0x1,
				INTERNET_CONNECTION_LAN = 0x2,
				INTERNET_CONNECTION_PROXY = 0x4,
				INTERNET_RAS_INSTALLED = 0x10,
				INTERNET_CONNECTION_OFFLINE = 0x20,
				INTERNET_CONNECTION_CONFIGURED = 0x40
		}
		
		/// <summary>
		/// WinINet autodial options; only INTERNET_AUTODIAL_FORCE_ONLINE is passed below.
		/// </summary>
		[Flags]
		private enum InternetAutoDialFlags : int
		{
			INTERNET_AUTODIAL_FORCE_ONLINE = 1, //Forces dialing, even if the system thinks it's already online.
				INTERNET_AUTODIAL_FORCE_UNATTENDED = 2, //Force dialing. If the connection fails for any reason (including the requirement for credentials), no user interface will be presented.
				INTERNET_AUTODIAL_FAILIFSECURITYCHECK = 4, //Fails if the user doesn't already have the appropriate permissions.
		}
		
		/// <summary>
		/// Returns whether the system reports a connection and writes the connection flags into its
		/// ref argument; the second argument is reserved and passed as 0.
		/// </summary>
		[DllImport("WININET",CharSet=CharSet.Auto)]
		private static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);
		
		/// <summary>
		/// Dials the default connection; a zero window handle is passed as parent.
		/// </summary>
		[DllImport("wininet.dll",SetLastError=true)]
		private static extern bool InternetAutodial(InternetAutoDialFlags dwFlags, IntPtr hwndParent);
		
		public event SetUpdateMessageEvent UpdateMessageEvent;

		/// <summary>
		/// The "Transfer Count" shown; it starts at 0 for each connection and library sync.
		/// </summary>
		private int m_SessionTransferCount;
		/// <summary>
		/// Total messages in the current SendMessages session, shown as the "of N" part of the
		/// progress text.
		/// </summary>
		private int m_MessageCount;
	    /// <summary>
	    /// Connection index given to SendMessages, copied onto the data layer before each message
	    /// is saved.
	    /// </summary>
	    private int currentConn;
		public CTransmit()
		{
			HL7Messages = new ArrayList();
		}

		/// <summary>
		/// Builds a Libraries value holding only the lists whose resource types the connection
		/// sends, then transmits them with CFILETransmit whatever the connection's transport type.
		/// Providers also need EnableMapping to be set and true; a null list from the data layer
		/// leaves that property null. Failures are logged and then rethrown to the caller.
		/// </summary>
		public void SynchronizeLibraries(CConnectionInfo con)
		{
			ITransmit Transmitter = null;

			try
			{
				// Sync up the libraries which are enabled
				Libraries libs = new Libraries();
				// Connection type and mapping are set on the data layer before its Get calls
				// below.
				DLMain.GetDB().ConnectionType = con.TargetSystemType;

				DLMain.GetDB().EnableMapping = con.EnableMapping;
				if( con.MessageTypesToSend.Contains(Resource.Providers) &&
					con.EnableMapping != null && con.EnableMapping.Value )
				{
				    List<ProviderInfo> pl = DLMain.GetDB().GetAllProviders();
				    if (pl != null)
				    {
				        libs.Providers = pl;
				    }
				}
                if (con.MessageTypesToSend.Contains(Resource.Facilities))
                {
                    List<Facility> fl = DLMain.GetDB().GetAllFacilities();
                    if (fl != null)
                    {
                        libs.Facilities = fl;
                    }
				}
                if (con.MessageTypesToSend.Contains(Resource.ProcedureCodes))
                {
                    List<ProcedureCode> pc = DLMain.GetDB().GetAllProcedureCodes();
                    if (pc != null)
                    {
                        libs.ProcedureCodes = pc;
                    }
                }
                if (con.MessageTypesToSend.Contains(Resource.DiagnosisCodes))
                {
                    List<DiagnosisCode> dc = DLMain.GetDB().GetAllDiagnosisCodes();
                    if (dc != null)
                    {
                        libs.DiagnosisCodes = dc;
                    }
                }
                Transmitter = new CFILETransmit();
                
				// Set things up for reporting the libraries transmitted to the log screen
				m_MessageCount = 0;
				m_SessionTransferCount = 0;
				// Each library the transmitter reports bumps m_SessionTransferCount through this
				// handler.
				Transmitter.TransmitLibrarySyncResult += new TransmitLibrarySyncResultEvent(transmitter_TransmitLibrarySyncResult);

				// Send!
				Transmitter.Transmit(libs, con);
			}
			catch(Exception e)
			{
				BelriBexLogging.WriteErrorLogFile("Error synchronizing libraries: " + e.Message + e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Progress for library sync: the total comes from the event, not from m_MessageCount, so
		/// with totalCount 4 the third report reads "Transfer Count: 3 of 4". The count rises only
		/// while someone listens to UpdateMessageEvent.
		/// </summary>
		private void transmitter_TransmitLibrarySyncResult(string libraryType, string connectionName, int totalCount)
		{
			if (UpdateMessageEvent != null)
			{
				m_SessionTransferCount++;
				UpdateMessageEvent("Transmitting " + libraryType + " library. Transfer Count: " + m_SessionTransferCount.ToString() + " of " + totalCount + " for connection: " + connectionName);
			}
		}
        /// <summary>
        /// The shared HL7Messages list is cleared and refilled on each call, so the transmitter
        /// sees only this connection's Working outbound messages. An empty list returns before any
        /// connection attempt or status change.
        /// </summary>
        public void SendMessages(CConnectionInfo ci, int ConCount, int currentConnection, String Name)
        {
            currentConn = currentConnection;
            ITransmit Transmitter = null;

            HL7Messages.Clear();
            GetHL7Messages(ci, HL7Messages, ConCount, Name);
            if (HL7Messages.Count == 0) return;
            m_MessageCount = HL7Messages.Count;
            m_SessionTransferCount = 0;

            // For CommMgr, TCP and HTTPS a failed internet connection leaves Transmitter null, so
            // the method returns without sending and without touching statuses; only FTP throws.
            // File transport needs no connection check, and an unknown transport type throws.
            switch (ci.TransportType)
            {
                case eTransportType.CommMgr:
                {
                    if (this.EstablishInternetConnection())
                    {
                        Transmitter = new CROTransmit();
                    }
                    break;
                }
                case eTransportType.FTP:
                {
                    if (this.EstablishInternetConnection())
                    {
                        Transmitter = new CFTPTransmit();
                    }
                    else
                    {
                        throw new HL7Exception("Failed to establish internet Connection.");
                    }
                    break;
                }
                case eTransportType.TCP:
                {
                    if (this.EstablishInternetConnection())
                    {
                        Transmitter = new CTCPTransmit();
                    }
                    break;
                }
                case eTransportType.HTTPS:
                {
                    if (this.EstablishInternetConnection())
                    {
                        Transmitter = new HTTPSTransmit();
                    }
                    break;
                }
                case eTransportType.File:
                {
                    Transmitter = new CFILETransmit();
                    break;
                }
                default:
                    throw new HL7Exception("Invalid Transport Type for Connection.");
            }

            if (Transmitter != null)
            {
                Transmitter.TransmitMessageResult += new TransmitMessageResultEvent(Transmitter_TransmitMessageResult);

                try
                {
                    if (ApplicationSettings.appSettings().LogEvents)
                        BelriBexLogging.WriteEventLogFile("Begining to transmit messages; message count: " + HL7Messages.Count);

                    // The transmitter sets each message's Status; the list is read afterwards to
                    // decide which triggers to close.
                    Transmitter.Transmit(ci, HL7Messages);

                    // Set trigger to transmitted status
                    var Triggers = new ArrayList();
                    IHL7Data dataBase = DLMain.GetDB();

                    // Only the triggers of this connection's messages that were transmitted are
                    // marked Transmitted.
                    ArrayList SentTriggerIDs = new ArrayList();
                    foreach (CMessage m in HL7Messages)
                        if (m.Status == eMessageStatus.Transmitted)
                            SentTriggerIDs.Add(m.TriggerID);
                    // New and Scheduled triggers are gathered into one list; triggers in any other
                    // status are not changed here.
                    dataBase.GetTriggers(eTriggerStatus.New, Triggers, false);
                    dataBase.GetTriggers(eTriggerStatus.Scheduled, Triggers, false);

                    foreach (CTrigger trigger in Triggers)
                    {
                        if (!SentTriggerIDs.Contains(trigger.ID))
                            continue;
                        // Schedule triggers are closed here only for S26 events; other schedule
                        // event types keep their status even when their message was sent.
                        if (trigger.HL7MsgType == eHL7MessageType.Schedule)
                        {
                            if (trigger.EventType == eHL7EventType.S26)
                                dataBase.SetTriggerStatus(trigger.ID, eTriggerStatus.Transmitted);
                        }
                        else
                        {
                            dataBase.SetTriggerStatus(trigger.ID, eTriggerStatus.Transmitted);
                        }
                    }
                    
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown, so the caller carries on; any
                    // trigger updates after the failing point are skipped.
                    BelriBexLogging.WriteErrorLogFile("Error Sending Messages for connection: " + ci.ConnectionName + " Error: " + e.Message);
                }
            }
        }
		/// <summary>
		/// Loads Working outbound messages through the data layer, with ConCount and Name passed on
		/// unchanged, then keeps only those whose Connection equals ci.ConnectionName. Results are
		/// appended to the list given, which SendMessages clears beforehand.
		/// </summary>
		private void GetHL7Messages(CConnectionInfo ci, ArrayList HL7Messages,int ConCount, String Name)
		{
			ArrayList arrMessages = new ArrayList();
		
			DLMain.GetDB().ConnectionType = ci.TargetSystemType;
		
			DLMain.GetDB().EnableMapping = ci.EnableMapping;
			DLMain.GetDB().GetMessages(eMessageStatus.Working, eMessageDirection.Out, false, arrMessages, ConCount, Name);
			foreach(CMessage m in arrMessages)
			{
				if (m.Connection == ci.ConnectionName)
				{
					HL7Messages.Add(m);
				}
			}
		}

		/// <summary>
		/// Handler for each message the transmitter reports. The lock on this instance covers the
		/// transfer count, date and database save; the progress counter outside it rises only while
		/// UpdateMessageEvent has listeners. With three messages the reports read 1 of 3, 2 of 3,
		/// then 3 of 3.
		/// </summary>
		private void Transmitter_TransmitMessageResult(CMessage m)
		{
			lock(this)
			{
				m.xferCount++;
				m.xferDate = DateTime.Now;

                // Set just before UpdateMessage so the save sees the index given to SendMessages.
                DLMain.GetDB().CurrentConnectionCount = currentConn;
				DLMain.GetDB().UpdateMessage(m, true);
			}

			if (UpdateMessageEvent != null)
			{
				m_SessionTransferCount++;
				UpdateMessageEvent("Transmitting Messages. Transfer Count: " + m_SessionTransferCount.ToString() + " of " + m_MessageCount + " for connection: " + m.Connection);
			}			
		}		
  
		/// <summary>
		/// Adds the handler on every call, so registering the same handler twice makes it receive
		/// each progress message twice.
		/// </summary>
		public void SetUpdateMessageCallBack(SetUpdateMessageEvent UpdateMessageEvent)
		{
			this.UpdateMessageEvent += UpdateMessageEvent;
		}

        /// <summary>
        /// Returns true when WinINet reports a connection or an autodial succeeds; an exception
        /// from either call, such as a missing wininet library, is logged and counts as no
        /// connection.
        /// </summary>
        private bool EstablishInternetConnection()
        {

            // get the connected state
            InternetConnectionState state = (InternetConnectionState) (InternetConnectionState.INTERNET_CONNECTION_LAN | InternetConnectionState.INTERNET_CONNECTION_MODEM | InternetConnectionState.INTERNET_CONNECTION_PROXY);
            
            // variable to receive return
            InternetAutoDialFlags flags = InternetAutoDialFlags.INTERNET_AUTODIAL_FORCE_ONLINE;

            bool connected = false;

            // try to connect
            try
            {
                // The call overwrites state with the current connection flags; only its bool
                // result is used.
                connected = InternetGetConnectedState(ref state, 0);
                if (!connected)
                {
                    if (InternetAutodial(flags, new IntPtr(0)))
                    {
                        connected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Unable to establish Connection to Internet. " + ex.Message);
            }

            return connected;
        }    
    }
}
