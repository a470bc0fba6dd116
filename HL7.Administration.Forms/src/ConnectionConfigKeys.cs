namespace HL7.Administration.Forms
{
	/// <summary>
	/// Keys of a connection's settings as the connection panels show them.
	/// </summary>
	public class ConnectionConfigKeys
	{
		/// <summary>
		/// HL7Cons.TransportType by the names of the protocol list; the numbers are those of
		/// BelriBex.Common.eTransportType.
		/// </summary>
		public enum eTransportType
		{
			TCP = 0,
			SFTP = 1,
			HTTPS = 2,
			FILE = 3,
			FTP = 4
		}
	}
}
