using System.Collections;

using BelriBex.Common;

using HL7.DataLayer.DLMain;

namespace HL7Messaging
{
	/// <summary>
	/// The connections of the shared database, read again by each GetConnections. A lazy
	/// singleton, like CTriggerProcessing.
	/// </summary>
	public class CConnections
	{
		private static CConnections Instance;
		private ArrayList m_Connections = new ArrayList();

		private CConnections()
		{
		}

		public static CConnections GetCon()
		{
			if (Instance == null)
			{
				Instance = new CConnections();
			}
			return Instance;
		}

		/// <summary>
		/// Reads every connection (all practices) from the shared database, oldest first.
		/// </summary>
		public void GetConnections()
		{
			ArrayList connections = new ArrayList();
			DLMain.GetDB().GetConnections("", "", connections);
			m_Connections = connections;
		}

		public int ConnectionCount
		{
			get { return m_Connections.Count; }
		}

		public int EnabledConnectionCount
		{
			get
			{
				int count = 0;
				foreach (CConnectionInfo con in m_Connections)
				{
					if (con.Status == eConnectionStatus.ENABLED)
					{
						count++;
					}
				}
				return count;
			}
		}

		public CConnectionInfo this[int index]
		{
			get { return (CConnectionInfo)m_Connections[index]; }
		}
	}
}
