using BelriBex.Common;

namespace HL7Messaging
{
	/// <summary>
	/// Tells whether a connection is due to send.
	/// </summary>
	public class CScheduler
	{
		/// <summary>
		/// True when the connection is enabled and its send interval (or its daily send time) has
		/// come since its last transmission.
		/// </summary>
		public bool IsConnectionReady(CConnectionInfo Con)
		{
			return Con.IsConnectionReadyToTransmit();
		}
	}
}
