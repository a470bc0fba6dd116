using System.Collections;
using BelriBex.Common;
using BelriBex.Common.DataSets.SharedDb;
using HL7.DataLayer.DLMain;

namespace HL7.Administration
{
	/// <summary>
	/// The state the HL7 programs share: the connections read from the shared database (as the
	/// SharedDb DataSet), the connection being worked on, the shared database's type and connect
	/// string, and what the program is doing. Connections are read and written through
	/// DLMain.GetDB(), so DLMain.SetDB must have run first.
	/// </summary>
	public class CStateManager
	{
		private static readonly object _lock = new object();
		private static CStateManager _instance;

		private SharedDb m_dsConnections = new SharedDb();
		private string m_PracticeName = string.Empty;
		private string m_ServerName = string.Empty;

		private CStateManager()
		{
			ApplicationState = eApplicationState.NORMAL;
			DatabaseType = DatabaseProvider.None;
			Connection = string.Empty;
		}

		public static CStateManager GetStateMgr()
		{
			lock (_lock)
			{
				if (_instance == null)
				{
					_instance = new CStateManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The SQL Server connect string of a login, in the form the SQL data layer uses.
		/// </summary>
		public static string CreateSQLADOConnectString(CLoginInfo li)
		{
			return string.Format("packet size=4096;user id={0};password=\"{1}\";data source=\"{2}\";persist security info=True;initial catalog={3}", li.User, li.Pass, li.Server, li.Catalog);
		}

		/// <summary>
		/// The Advantage connect string of a login (Server is the data dictionary), in the form the
		/// Advantage data layer uses.
		/// </summary>
		public static string CreateADVADOConnectString(CLoginInfo li)
		{
			return string.Format("Data Source = \"{0}\"; User ID = \"{1}\"; Password = \"{2}\"; TableType = ADT; ServerType = {3}", li.Server, li.User, li.Pass, li.ServerType);
		}

		public eApplicationState ApplicationState { get; set; }

		/// <summary>
		/// The ConnectionID of the connection being worked on.
		/// </summary>
		public int CurrentConnection { get; set; }

		/// <summary>
		/// The type of the shared database.
		/// </summary>
		public DatabaseProvider DatabaseType { get; set; }

		/// <summary>
		/// The connect string of the shared database.
		/// </summary>
		public string Connection { get; set; }

		/// <summary>
		/// The connections read so far.
		/// </summary>
		public SharedDb dsConnections
		{
			get { return m_dsConnections; }
		}

		/// <summary>
		/// The practice database whose connections were read last.
		/// </summary>
		public string PracticeName
		{
			get { return m_PracticeName; }
		}

		/// <summary>
		/// The server of the practice database whose connections were read last.
		/// </summary>
		public string ServerName
		{
			get { return m_ServerName; }
		}

		public void ClearConnectionList()
		{
			m_dsConnections.Clear();
		}

		/// <summary>
		/// Adds the connections of one practice database to dsConnections. A connection read before
		/// is replaced by its stored state.
		/// </summary>
		public void ReadConnections(string database, string server)
		{
			m_PracticeName = database;
			m_ServerName = server;

			ArrayList connections = new ArrayList();
			DLMain.GetDB().GetConnections(database, server, connections);
			foreach (CConnectionInfo ci in connections)
			{
				SharedDb.HL7ConsRow oldRow = m_dsConnections.HL7Cons.FindByConnectionID(ci.ConnectionID);
				if (oldRow != null)
				{
					m_dsConnections.HL7Cons.RemoveHL7ConsRow(oldRow);
				}
				AddConnectionRow(ci);
			}
			m_dsConnections.AcceptChanges();
		}

		/// <summary>
		/// Reads the connections of the practice read last again, dropping all others.
		/// </summary>
		public void RefreshConnections()
		{
			ClearConnectionList();
			ReadConnections(m_PracticeName, m_ServerName);
		}

		/// <summary>
		/// Makes the connection of that name (as read) the current one; an unknown name leaves the
		/// current connection as it is.
		/// </summary>
		public void SetCurrentConnectionByName(string name)
		{
			foreach (SharedDb.HL7ConsRow row in m_dsConnections.HL7Cons.Rows)
			{
				if (row.ConnectionName == name)
				{
					CurrentConnection = row.ConnectionID;
					return;
				}
			}
		}

		/// <summary>
		/// The row of the current connection; null when it has not been read.
		/// </summary>
		public SharedDb.HL7ConsRow GetCurrentConnectionRow()
		{
			return m_dsConnections.HL7Cons.FindByConnectionID(CurrentConnection);
		}

		/// <summary>
		/// The target system of a connection that has been read.
		/// </summary>
		public eTargetSystem GetConnectionTarget(int connectionID)
		{
			return (eTargetSystem)m_dsConnections.HL7Cons.FindByConnectionID(connectionID).TargetType;
		}

		/// <summary>
		/// Switches a connection on or off in the shared database.
		/// </summary>
		public void SetConnectionEnable(int connectionID, eConnectionStatus status)
		{
			IHL7Data db = DLMain.GetDB();
			CConnectionInfo ci = null;
			db.GetConnection(connectionID, ref ci);
			ci.Status = status;
			db.UpdateConnection(ci);
		}

		private void AddConnectionRow(CConnectionInfo ci)
		{
			SharedDb.HL7ConsRow row = m_dsConnections.HL7Cons.NewHL7ConsRow();
			row.ConnectionID = ci.ConnectionID;
			row.ConnectionName = ci.ConnectionName;
			row.TargetType = (int)ci.TargetSystemType;
			row.TransportType = (int)ci.TransportType;
			row.PracticeID = ci.PracticeID;
			row.PartnerID = ci.PartnerID;
			row.TargetURL = ci.TargetURL;
			row.PPServiceDirectory = ci.PPServiceDirectory;
			row.Interval = ci.SendInterval;
			row.IntervalType = (int)ci.SendIntervalType;
			row.AppointmentWindow = ci.AppointmentWindow;
			row.IsSynchronized = ci.IsSynchronized;
			row.LibrarySyncDt = ci.LibrarySyncDt;
			if (ci.EnableMapping.HasValue)
			{
				row.EnableMapping = ci.EnableMapping.Value;
			}
			else
			{
				row.SetEnableMappingNull();
			}
			m_dsConnections.HL7Cons.AddHL7ConsRow(row);

			foreach (string messageType in ci.MessageTypesToSend)
			{
				SendMsgsTblRow sendRow = m_dsConnections.SendMsgsTbl.NewSendMsgsTblRow();
				sendRow.ConnectionID = ci.ConnectionID;
				sendRow.MessageType = messageType;
				m_dsConnections.SendMsgsTbl.AddSendMsgsTblRow(sendRow);
			}
			foreach (string messageType in ci.MessageTypesToReceive)
			{
				RcvMsgsTblRow rcvRow = m_dsConnections.RcvMsgsTbl.NewRcvMsgsTblRow();
				rcvRow.ConnectionID = ci.ConnectionID;
				rcvRow.MessageType = messageType;
				m_dsConnections.RcvMsgsTbl.AddRcvMsgsTblRow(rcvRow);
			}
			foreach (string day in ci.SendIntervalDays)
			{
				SendDaysTblRow dayRow = m_dsConnections.SendDaysTbl.NewSendDaysTblRow();
				dayRow.ConnectionID = ci.ConnectionID;
				dayRow.Day = day;
				m_dsConnections.SendDaysTbl.AddSendDaysTblRow(dayRow);
			}
		}
	}
}
