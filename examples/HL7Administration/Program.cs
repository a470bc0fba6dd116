using System;
using System.Drawing;
using System.Windows.Forms;
using BelriBex.Common;
using BelriBex.Common.DataSets.SharedDb;
using HL7.Administration;
using HL7.Administration.Controls;
using HL7.Administration.Forms;
using HL7.DataLayer.DLMain;

namespace Examples.HL7Administration
{
	/// <summary>
	/// The HL7 administration program's part for HL7.Administration.Forms:
	///   HL7Administration.exe SHAREDDATA.ADD PRACTICE
	/// opens the shared database on the Advantage stand-in as the Messenger does (making its shared
	/// HL7 tables), reads the practice's connections, and shows a window whose panel is
	/// CFormManager's host panel with NewConnectFrm in it. Ok saves the new connection and the
	/// panel turns to the list of the practice's connections, which is also printed.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: HL7Administration.exe SHAREDDATA.ADD PRACTICE");
				return 2;
			}
			CLoginInfo login = new CLoginInfo();
			login.Server = args[0];
			login.User = "SharedDataUser";
			login.Pass = string.Empty;
			login.ServerType = "LOCAL";
			DLMain.SetDB(DatabaseProvider.ADVANTAGE);
			IHL7Data db = DLMain.GetDB();
			db.SetSharedDataConnectionString(login);
			if (!db.TestSharedConnection(login))
			{
				Console.WriteLine("The shared database " + args[0] + " can't be opened.");
				return 1;
			}
			db.CreateSharedHL7Tables(login);

			CStateManager state = CStateManager.GetStateMgr();
			state.DatabaseType = DatabaseProvider.ADVANTAGE;
			state.Connection = CStateManager.CreateADVADOConnectString(login);
			state.ReadConnections(args[1], login.ServerType);

			Form window = new Form();
			window.Text = "HL7 Administration - " + args[1];
			window.ClientSize = new Size(460, 300);
			CFormManager forms = CFormManager.GetFormMgr();
			forms.m_HostPanel = new Panel();
			forms.m_HostPanel.Dock = DockStyle.Fill;
			window.Controls.Add(forms.m_HostPanel);
			forms.m_ConnectionsFrm = new ConnectionList();
			try
			{
				MakeEditor(forms);
			}
			catch (Exception e)
			{
				// Its library-sync page is WPF, which Mono lacks.
				Console.WriteLine("The connection editor can't be made here: " + e.Message);
			}
			window.Shown += delegate { forms.SetHostPanelContent(new NewConnectFrm()); };
			Application.Run(window);
			return 0;
		}

		static void MakeEditor(CFormManager forms)
		{
			forms.m_ConEditFrm = new ConEditFrm();
		}

		/// <summary>
		/// The administration window's list of the practice's connections, as CStateManager holds them.
		/// </summary>
		class ConnectionList : FormBase
		{
			readonly ListBox list = new ListBox();

			public ConnectionList()
			{
				list.Dock = DockStyle.Fill;
				Controls.Add(list);
			}

			public override void Initialize()
			{
				list.Items.Clear();
				foreach (SharedDb.HL7ConsRow row in CStateManager.GetStateMgr().dsConnections.HL7Cons.Rows)
				{
					string shown = row.ConnectionName + " (" + (eTargetSystem)row.TargetType + ", " + (eTransportType)row.TransportType + ")";
					list.Items.Add(shown);
					Console.WriteLine("Connection: " + shown);
				}
			}
		}
	}
}
