using System.Collections;

using BelriBex.Common;

namespace HL7Messaging.Transmit
{
	/// <summary>
	/// Raised once for each message a transmitter has tried to send, with Status (and ErrorMsg on
	/// failure) set.
	/// </summary>
	public delegate void TransmitMessageResultEvent(CMessage m);

	/// <summary>
	/// Raised for each library item sent: the library, the connection and the library's size.
	/// </summary>
	public delegate void TransmitLibrarySyncResultEvent(string libraryType, string connectionName, int totalCount);

	/// <summary>
	/// A progress text for the Messenger's window.
	/// </summary>
	public delegate void SetUpdateMessageEvent(string updatemessage);

	/// <summary>
	/// A transport that sends a connection's outbound messages (and, for some, its code
	/// libraries).
	/// </summary>
	public interface ITransmit
	{
		event TransmitMessageResultEvent TransmitMessageResult;
		event TransmitLibrarySyncResultEvent TransmitLibrarySyncResult;

		void Transmit(CConnectionInfo ci, ArrayList HL7Messages);
		void Transmit(Libraries librariesToTransmit, CConnectionInfo con);
	}
}
