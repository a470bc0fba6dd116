/*
 * Runs a tray-resident HL7 messaging service. On first activation it reads settings, connects to a
 * shared database and refuses to run if another machine has been active against that database
 * recently; it then loads the connections and starts a heartbeat timer. Each 10-second tick
 * handles received messages, and every seventh tick runs the full cycle: registration and
 * connectivity checks, one-time synchronization, building HL7 messages from triggers, scheduled
 * transmission and reprocessing. The steps share the flags m_SessionEnding, m_ForceExportNow and
 * regSuccessful, and the singletons DLMain.GetDB() and CConnections.GetCon(). The connection type,
 * mapping and practice login on the DLMain.GetDB() singleton must be set before each data call.
 * UpdateDisplayedMessage pumps Windows messages, so menu clicks and Close can run in the middle of
 * a cycle.
 */
namespace HL7Messaging {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using Logging = BelriBex.Common.Logging;
	using Utils = BelriBex.Common.Utilities.Utils;
	using HL7.Administration;
	using HL7.DataLayer.DLMain;
	using BelriBex.Common.Utilities;
	using BelriBex.Common;
	using BelriBex.Common.HL7;

	public class MainForm : System.Windows.Forms.Form {
		/// <summary>
		/// Used only as the second argument to EnableThemeDialogTexture in OnVisibleChanged, whose
		/// meaning the skinning library defines.
		/// </summary>
		private const int SKIN_CHILDREN = 6;
		/// <summary>
		/// Keeps "Host" if the DNS lookup in MainForm_Activated throws.
		/// AreOtherMessagingAppsRunning compares this value with the machine stored in the shared
		/// activity record, and UpdateActivity writes it there, so both sides must use the same
		/// value.
		/// </summary>
		private string m_HostName = "Host";
		/// <summary>
		/// Assembly version string, or "Unknown" if reading it failed. It is written to the
		/// activity record and the logging context, and menuItem5 shows it.
		/// </summary>
		private string m_Version = "Unknown";
		private System.Windows.Forms.Timer HeartBeatTimer;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Activated fires every time the form gains focus, including after a tray double-click, so
		/// this flag limits the startup sequence to the first activation.
		/// </summary>
		private bool m_Initialized;
		private DateTime m_LastActivityTime = DateTime.Now;
		/// <summary>
		/// Position in the seven-tick heartbeat cycle. Only a tick that starts with the value 0
		/// runs the full processing pass; menuItem6 resets it to 0 to force one.
		/// </summary>
		private int m_HeartbeatCounter;
		/// <summary>
		/// True once the configuration screen was saved or cancelled. MainForm_Closing then returns
		/// at once, skipping the exit prompt and the listener shutdown, because startup stopped
		/// before any listeners were used.
		/// </summary>
		private bool m_JustConfigured;
		/// <summary>
		/// Set by WndProc when Windows asks whether the session may end, and cleared when the
		/// session goes on. While it is true, MainForm_Closing prompts only if the ShutDownReminder
		/// setting is on.
		/// </summary>
		private bool m_SystemTryingToShutDown;
		/// <summary>
		/// Stop flag shared by every processing step. The shutdown messages, the exit path in
		/// Closing, a license limit, the user declining synchronization and synchronization errors
		/// all set it. Loops that test it break, and the heartbeat returns early and stays stopped.
		/// </summary>
		private bool m_SessionEnding;
		/// <summary>
		/// Makes the initial-synchronization prompt appear at most once per run of the program,
		/// even when several unsynchronized connections are found.
		/// </summary>
		private bool m_SynchWarningMsgWasShown;
		/// <summary>
		/// When true, the next full cycle ignores every scheduler readiness check. It is set on
		/// first activation and by menuItem6, and cleared in the finally block of the full cycle.
		/// </summary>
		private bool m_ForceExportNow;
		/// <summary>
		/// Snapshot of LogEvents taken at startup. Some methods instead read
		/// ApplicationSettings.appSettings().LogEvents directly, which follows the config reload
		/// done on every tick.
		/// </summary>
		private bool m_logEvents;
		
		/// <summary>
		/// Built in MainForm_Activated from the startup path and assembly name. Every
		/// Utils.UpdateConfigFileString call writes to this file, so those calls depend on
		/// activation having set it.
		/// </summary>
		private string m_ConfigFile = "";
		/// <summary>
		/// Set after a connection finishes its initial synchronization, so the next event pass
		/// stamps CurrentTriggerProcessDate with the current time before it processes triggers.
		/// </summary>
		private bool m_ForceSynchTrigger = false;

		private System.Windows.Forms.NotifyIcon m_notifyicon;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel ViewLogLnk;
		private System.Windows.Forms.ContextMenu TrayContextMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.Label MemLbl;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		private System.Windows.Forms.MenuItem menuItem8;
		/// <summary>
		/// Reset by each SynchronizeConnections call and set when at least one enabled connection
		/// passes registration. The heartbeat runs the event, schedule and reprocess steps only
		/// while it is true.
		/// </summary>
		private bool regSuccessful = false;

		private System.Windows.Forms.LinkLabel ViewValidationLogLnk;
		/// <summary>
		/// Static and internal, so other code in the assembly can raise it. While it is set,
		/// CheckErrorLogAndUpdateTrayIcon shows the validation-log link and the error tray icon;
		/// clicking that link clears it.
		/// </summary>
		internal static bool s_bShowPracticeChoice_ValidationErrorLog = false;
		/// <summary>
		/// Filled by InitiateSharedDataAccess at startup. SynchronizeConnections reuses it to build
		/// the state manager's connection string for each connection.
		/// </summary>
		private CLoginInfo SharedLoginInfo;

		#region Windows Form Designer generated code

		public MainForm() {
			ApplicationSettings.CurrentBelriBex = eBelriBexs.PRACTICE_CHOICE;
				
			// The skin framework control is added and its skin loaded before InitializeComponent,
			// so it enters Controls ahead of the designer controls. MainForm_Closing removes it
			// again.
			if (BelriBex.Common.Utilities.Skinnerr.GetSkinner().UseSkinning) {
				
				((System.ComponentModel.ISupportInitialize)(BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework)).BeginInit();
				this.Controls.Add(BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework);
				((System.ComponentModel.ISupportInitialize)(BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework)).EndInit();
				BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework.LoadSkin(BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinLocation, BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinIni);
			}
			
			InitializeComponent();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region "Events"

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			// All three handlers are attached before the form is constructed, so exceptions and
			// failed assembly loads during construction are covered as well. Both exception
			// handlers log the error, show a message box and end the application.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			Application.Run(new MainForm());
		}
	 
		/// <summary>
		/// Serves dependent assemblies from resources embedded in this executable. For a request
		/// for "Foo, Version=…" and an executing assembly whose full name starts "App,", the stream
		/// looked up is "App.Components.Foo.dll". With no such resource it returns null, and the
		/// runtime fails the load as it would without the handler.
		/// </summary>
		private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, System.ResolveEventArgs args) {
			string resourceName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
			string executingAssemblyName = resourceName.Split(new char[] { ',' })[0];
			string assemblyShortName = new System.Reflection.AssemblyName(args.Name).Name;
			string assemblyResourceName = executingAssemblyName + ".Components." + assemblyShortName + ".dll";

			System.IO.Stream dllStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyResourceName);
			if (dllStream != null) {
				using (System.IO.Stream stream = dllStream) {
					byte[] assemblyBytes = new byte[dllStream.Length];
					dllStream.Read(assemblyBytes, 0, assemblyBytes.Length);
					return System.Reflection.Assembly.Load(assemblyBytes);
				}

				
			} else
				return null;
		}

       
		/// <summary>
		/// Handles exceptions that escape UI-thread event handlers. The finally block ends the
		/// application even when logging or the message box throws.
		/// </summary>
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
		  
			try {
				Logging.BelriBexLogging.WriteErrorLogFile("Error: " + e.Exception.Message + e.Exception.StackTrace);
				MessageBox.Show("Error running Comm Messenger. Please contact support for more information. " + e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			} finally {
				System.Windows.Forms.Application.Exit();
			}
		}

		/// <summary>
		/// Handles exceptions from any thread. Its finally block, like the UI-thread handler's,
		/// ends the application even if the logging or message box step fails.
		/// </summary>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			try {
				Exception ex = (Exception)e.ExceptionObject;
				Logging.BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
				MessageBox.Show("Error running Comm Messenger. Please contact support for more information. " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			} finally {
				System.Windows.Forms.Application.Exit();
			}
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			if (m.Msg == 17) {
				// Trying to shut down sends WM_QUERYENDSESSION (0x11)
				m_SystemTryingToShutDown = true;
			}

			if (m.Msg == 22) {  // 22=WM_ENDSESSION
				// m.WParam = True when system is shutting down.
				if (m.WParam.ToInt32() == 1) {
					// The listeners are stopped and m_SessionEnding set before messages are
					// pumped, so a heartbeat paused inside a DoEvents call sees the flag and
					// stops. A WM_ENDSESSION with WParam 0 means the shutdown was cancelled, so
					// the shutdown flag is cleared and later exits prompt as usual.
					ShutDownListeners();
					m_SessionEnding = true;
					Application.DoEvents();
					Application.Exit();
				} else
					m_SystemTryingToShutDown = false;
			}
			// Every message, including the two handled above, still reaches the default form
			// procedure.
			base.WndProc(ref m);
		}

		/// <summary>
		/// Runs for every close request: the tray Exit item, the window close box and session end.
		/// Returning without setting e.Cancel lets the close go ahead.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (m_JustConfigured) 
				return;

			// Removes the skin control added in the constructor before the form closes.
			if(BelriBex.Common.Utilities.Skinnerr.GetSkinner().UseSkinning)
			this.Controls.Remove(BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework);

			DialogResult dr;

			if (m_SystemTryingToShutDown) {
				// did windows query shutdown or are we shutting down?
				if (ApplicationSettings.appSettings().ShutDownReminder) {
					// Ticking "do not show again" writes ShutDownReminder=false to the config
					// file. The setting is reloaded from the file on each heartbeat tick.
					bool bDoNotShowAgain = false;
					dr = HL7MessageBox.Show("\r\nAre you sure you wish to EXIT?", "Exit?", MessageBoxButtons.OKCancel, System.Windows.Forms.HorizontalAlignment.Center, ref bDoNotShowAgain);
					if (bDoNotShowAgain) 
						Utils.UpdateConfigFileString("ShutDownReminder", "false", m_ConfigFile);
					
					if (dr == DialogResult.Cancel) {
						e.Cancel = true;
						return;
					} else {
						Logging.BelriBexLogging.WriteEventLogFile("********* COMMUNICATIONS MANAGER SHUTDOWN AT: " + DateTime.Now.ToString() + " *********");
					}
				}
			} else {
				// When the session is already ending, the prompt is skipped and only the shutdown
				// banner is logged. Examples are a WM_ENDSESSION message, the license limit or a
				// cancelled synchronization.
				if (m_SessionEnding == false) {
					dr = HL7MessageBox.Show("\r\nAre you sure you wish to EXIT?", "Exit?", MessageBoxButtons.OKCancel, System.Windows.Forms.HorizontalAlignment.Center);
					if (dr == DialogResult.Cancel) {
						e.Cancel = true;
						return;
					}
				}
				Logging.BelriBexLogging.WriteEventLogFile("********* COMMUNICATIONS MANAGER SHUTDOWN AT: " + DateTime.Now.ToString() + " *********");
			}
			// The flag is set before pumping messages so that a heartbeat still running inside a
			// DoEvents call stops at its next check. The 500 pumps give pending UI work a chance
			// to finish before the listeners are shut down.
			m_SessionEnding = true;
			label1.Text = "Shutting down processes...";
			for (int i = 0; i < 500; i++)
				Application.DoEvents();

			ShutDownListeners();
	
		}

		/// <summary>
		/// Messages that have already arrived are processed before the listeners are killed, so
		/// inbound data is handled rather than dropped. WndProc and MainForm_Closing can both call
		/// this during one shutdown.
		/// </summary>
		private void ShutDownListeners() {
			Receive.CReceiveProcessor receiveProcessor = Receive.CReceiveProcessor.GetReceiveProcessor();
			receiveProcessor.ProcessReceivedMessages();
			receiveProcessor.KillListeners();
			// The tray icon goes with the listeners; it does not exist before the first cycle.
			if (m_notifyicon != null)
				m_notifyicon.Dispose();
		}

		private void MainForm_Activated(object sender, System.EventArgs e) {
			// The window handle is stored on every activation, before the run-once guard.
			StoreWindowHandle();
			if (m_Initialized)
				return;
			// The flag is set before the long startup work because its DoEvents calls can raise
			// Activated again, which would otherwise re-enter this method. Setting
			// m_ForceExportNow makes the first full cycle skip the schedule checks.
			m_Initialized = true;
			m_ForceExportNow = true;

			DisplayUtils displayUtils = new DisplayUtils(eBelriBexs.PRACTICE_CHOICE);
			displayUtils.IconToSet = base.Icon;
			displayUtils.MenuItemToSet = this.menuItem8;
			displayUtils.Version = ApplicationSettings.appSettings().Version;
			// A failure to set the background and icons is only logged; startup continues.
			if (!displayUtils.SetBackgroundAndIcons(ApplicationSettings.appSettings().CoreProduct))
			Logging.BelriBexLogging.WriteErrorLogFile(displayUtils.Error);
				
			base.Icon = displayUtils.IconToSet;
			
			// For these two core products the background-toggle item is taken out of the tray menu
			// and the field nulled. menuItem8_Click, which writes menuItem8.Text, can therefore
			// only run while the item is still present.
			if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == EProducts.PRACTICE_CHOICE.ToString().ToUpper()) {
				TrayContextMenu.MenuItems.Remove(this.menuItem8);
				this.menuItem8 = null; 
			}

			if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == EProducts.EAGLESOFT.ToString().ToUpper()) {
				TrayContextMenu.MenuItems.Remove(this.menuItem8);
				this.menuItem8 = null; 
			}


			// Get parameters from app.config
			m_logEvents = ApplicationSettings.appSettings().LogEvents;
			// DefineLoggingPaths must run before the startup banner below so that the banner and
			// all later log lines go to the product-specific folder.
			DefineLoggingPaths();

			// Read xml config file. Display the configure screen if CommMgr is being run for the first time.
			Logging.BelriBexLogging.WriteEventLogFile("********* COMMUNICATIONS MANAGER STARTED AT: " + System.DateTime.Now.ToString() + " *********");
			string sAppDir = System.Windows.Forms.Application.StartupPath;
			Logging.BelriBexLogging.StartupPath = sAppDir;
			// For a startup path C:\App and an assembly named M this gives C:\App\M.exe.config.
			// All config updates in this class write to that file.
			m_ConfigFile = sAppDir + "\\" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".exe.config";
			if (m_logEvents)
				Logging.BelriBexLogging.WriteEventLogFile( "Config file location: " + m_ConfigFile);
			// Places the window in the bottom-right corner of the primary screen, 10 px from the
			// right edge and 40 px from the bottom. On a 1920×1080 screen with a form W wide and H
			// tall, the top-left corner is (1910 − W, 1040 − H).
			Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right - this.Width - 10, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom - this.Height - 40);
			Visible = true;
			// These pumps let the freshly shown window paint before the blocking startup work
			// begins.
			for (int i = 0; i < 100; i++)
				Application.DoEvents();

			// Only the first argument is checked, and it must equal "-Configure" exactly, case
			// included. It clears Configured in memory only, which forces the configuration screen
			// for this run.
			string[] args = Environment.GetCommandLineArgs();
			string sArg = "";
			if (args.Length > 1)
				sArg = args[1];

			if (sArg == "-Configure")
				ApplicationSettings.appSettings().Configured = false;

			if (m_logEvents) {
				Logging.BelriBexLogging.WriteEventLogFile("m_Configured: " + ApplicationSettings.appSettings().Configured);
				Logging.BelriBexLogging.WriteEventLogFile("m_DatabaseType: " + ApplicationSettings.appSettings().DatabaseType);
				Logging.BelriBexLogging.WriteEventLogFile("m_SharedServer: " + ApplicationSettings.appSettings().SharedServer);
			}
				

			// After the configuration screen the program always exits, and saved settings apply on
			// the next start. m_JustConfigured, set when saving or cancelling, lets Closing skip its
			// prompt.
			if (ApplicationSettings.appSettings().Configured == false) {
				ShowConfigurationScreen();
				Logging.BelriBexLogging.WriteEventLogFile("Communication Manager HL7 Error: need to be configure. The application will exit at : " + System.DateTime.Now.ToString());
				Application.Exit();
				return;
			}

			// When using Advantage, make sure that Quadero has been run at least once on this PC.
			if (CheckQuaderoHasRunOnce() == false) {
				Application.Exit();
				return;
			}

			try {
				try {
					// If the host name or version lookup throws, the error is ignored and the
					// defaults "Host" and "Unknown" stay. Those defaults then take part in the
					// activity-record comparison.
					UpdateDisplayedMessage("Resolving Machine Name");
					m_HostName = System.Net.Dns.GetHostName();
					System.Reflection.Assembly thisExe;
					thisExe = System.Reflection.Assembly.GetExecutingAssembly();
					m_Version = thisExe.GetName().Version.ToString();

				} catch (System.Exception) {
				}
				Application.DoEvents();

				UpdateDisplayedMessage("Initiating Shared Data Access");
				// This must come before any other use of DLMain.GetDB(), because
				// InitiateSharedDataAccess chooses the database provider through DLMain.SetDB.
				if (InitiateSharedDataAccess() == false) {
					HL7MessageBox.Show("Error: Unable to connect to shared database. The application will exit.");
					Logging.BelriBexLogging.WriteEventLogFile("Communication Manager HL7 Error: Unable to connect to shared database. The application will exit at : " + System.DateTime.Now.ToString());
					Application.Exit();
					return;
				}
				if (m_logEvents) {					
					Logging.BelriBexLogging.WriteEventLogFile("Correct log path set: " + Logging.BelriBexLogging.LogPath);			
				}
				
				// Exit if there appears to be another HL7 app running.
				if (AreOtherMessagingAppsRunning()) {
					Logging.BelriBexLogging.WriteEventLogFile("Communication Manager HL7 - Another computer running against this shared database, will warn user and exit. The application will exit at : " + System.DateTime.Now.ToString());
					Application.Exit();
					return;
				}

				UpdateDisplayedMessage("Getting Connections");
				CConnections.GetCon().GetConnections();

				// The reminder is shown once: afterwards ConnectionsReminder=false is written to
				// the config file.
				if (CConnections.GetCon().EnabledConnectionCount == 0 && ApplicationSettings.appSettings().ConnectionsReminder) {
					StringBuilder sb = new StringBuilder();
					sb.Append("\r\nThe Communications Messenger is currently running ");
					sb.Append("but no Connections have been enabled.  Messages ");
					sb.Append("will not be exported until a connection has been ");
					sb.Append("created and enabled.  Use the Communications Manager ");
					sb.Append("to create, configure and enable connections.");
					HL7MessageBox.Show(sb.ToString(), "No Connections", MessageBoxButtons.OK, System.Windows.Forms.HorizontalAlignment.Center);

					Utils.UpdateConfigFileString("ConnectionsReminder", "false", m_ConfigFile);
				}
				
				// All processing runs on this UI thread, so lowering its priority lowers the
				// priority of the whole service.
				Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

				// The designer sets a 5-second interval; it is replaced with 10 seconds here. The
				// first tick is then run directly. The timer is never enabled elsewhere during
				// startup: the tick's last line switches it on, so this call also starts the
				// heartbeat.
				HeartBeatTimer.Interval = 10000;
				UpdateDisplayedMessage("Running Heartbeat");
				HeartBeatTimer_Tick(null, null);

				// If the first cycle ended the session, startup stops here with the window still
				// visible and no tray icon created.
				if (m_SessionEnding) {
					HeartBeatTimer.Enabled = false;
					return;
				}

				ShowInTaskbar = false;

			} catch (HL7Exception hl7x) {

				Logging.BelriBexLogging.WriteEventLogFile("Communication Manager HL7 Error with exception: " + hl7x.ExceptionText + ". The application will exit at : " + System.DateTime.Now.ToString());
				HL7MessageBox.Show(hl7x.ExceptionText);
				Application.Exit();
				return;
			} catch (Exception ex) {
				HL7MessageBox.Show(ex.Message);
				Logging.BelriBexLogging.WriteEventLogFile("Communication Manager HL7 Error with exception: " + ex.Message + ". The application will exit at : " + System.DateTime.Now.ToString());
				Application.Exit();
				return;
			}

			try {
				// The tray icon is created only after the first cycle. It shows the error icon
				// when an error log exists or a validation error is pending.
				m_notifyicon = new System.Windows.Forms.NotifyIcon();
				m_notifyicon.Text = "Communications Messenger";
				m_notifyicon.Visible = true;
				if (Logging.BelriBexLogging.ErrorLogExists() || s_bShowPracticeChoice_ValidationErrorLog) {
					m_notifyicon.Icon = new System.Drawing.Icon(this.GetType(), "TrayError.ico");
				} else {
                    m_notifyicon.Icon = new System.Drawing.Icon(this.GetType(), "Tray.ico");
				}
				m_notifyicon.ContextMenu = this.TrayContextMenu;
				m_notifyicon.DoubleClick += new System.EventHandler(this.m_notifyicon_DoubleClick);
			} catch (Exception) {
				HL7MessageBox.Show("Unable to create Tray Icon.");
				Logging.BelriBexLogging.WriteEventLogFile("Communication Manager HL7 Error: Unable to create Tray Icon. The application will exit at : " + System.DateTime.Now.ToString());
				Application.Exit();
				return;
			}
			// After startup the window is hidden. It is reached again by double-clicking the tray
			// icon or through the Show menu item.
			this.Visible = false;

		}

		private void DefineLoggingPaths() {

			// Set Logging path
			string sCurrentCoreProduct = ApplicationSettings.appSettings().CoreProduct;
			string sVersion = String.Empty;
			// The Resource.Quadero match is tested first, so a CoreProduct containing both names
			// takes QuaderoVersion.
			if (sCurrentCoreProduct.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(BelriBex.Common.Resource.Quadero.ToUpper(System.Globalization.CultureInfo.CurrentCulture))) {
				sVersion = ApplicationSettings.appSettings().QuaderoVersion;
			}
			else if (sCurrentCoreProduct.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(BelriBex.Common.Resource.Welnenix.ToUpper(System.Globalization.CultureInfo.CurrentCulture))) {
				sVersion =ApplicationSettings.appSettings().WelnenixVersion.ToString() ;
			}

			// Example: a CoreProduct P containing Resource.Welnenix, with WelnenixVersion "2009", gives
			// <CommonApplicationData>\P\2009\HL7\. Products are matched as substrings, ignoring
			// case. If neither name matches, the version part is empty and the path holds a double
			// backslash.
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + sCurrentCoreProduct + "\\" + sVersion + "\\HL7\\";
			Logging.BelriBexLogging.LogPath = path;

		 if ( m_logEvents)
		 {

			Logging.BelriBexLogging.WriteEventLogFile("Database type: " + DLMain.GetDatabaseType());
			Logging.BelriBexLogging.WriteEventLogFile("BelriBexLogging.LogPath: " + Logging.BelriBexLogging.LogPath);
			}
		}

		/// <summary>
		/// Store the handle of this window in the Registry.
		/// </summary>
		private void StoreWindowHandle() {
			// Runs on every activation and overwrites the stored handle in the current user's
			// hive. A failure is shown in a message box rather than logged, and activation
			// continues.
			try {
				Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Communications Manager");
				if (rkey != null) {
					rkey.SetValue("MessengerHandle", this.Handle);
					rkey.Close();
				}
			} catch (Exception e) {
				MessageBox.Show("An error occured: " + e.Message);
			}
		}

        private void HeartBeatTimer_Tick(object sender, System.EventArgs e) {
			// Defaults to the time the tick started. It is replaced only when the event step runs,
			// and it feeds the "Last Process Activity" text shown on idle ticks.
			DateTime TempCurrentTriggerProcessDate = DateTime.Now;
			int ticks = 0;
			// The tick switches the timer off for its whole run because UpdateDisplayedMessage
			// calls Application.DoEvents, and a pending tick could otherwise start inside this
			// one. Only the last line turns it back on. Every return from inside the try below
			// therefore leaves the heartbeat stopped, which is how a license limit or
			// m_SessionEnding halts all later processing.
			HeartBeatTimer.Enabled = false;
			
			UpdateDisplayedMessage("Processing...");
			// CurrentTriggerProcessDate is kept at DateTime.MaxValue outside the event pass. The
			// full cycle sets it to the current time and puts MaxValue back once events are done.
			DLMain.GetDB().CurrentTriggerProcessDate = DateTime.MaxValue;

			if (m_logEvents)
			Logging.BelriBexLogging.WriteEventLogFile("HeartBeatTimer_Tick():DateTime.MaxValue = DLMain.GetDB().CurrentTriggerProcessDate = " + DLMain.GetDB().CurrentTriggerProcessDate.ToString() );

			// With the counter at 0 this tick runs the full cycle. The other six ticks of the
			// cycle only handle received messages.
			if (m_HeartbeatCounter == 0) {
				UpdateDisplayedMessage("Getting Connections");
				VisualDelay(1.5);
				DLMain.GetDB().CurrentTriggerProcessDate = DateTime.Now;

				if (m_logEvents)
				Logging.BelriBexLogging.WriteEventLogFile("HeartBeatTimer_Tick():DateTime.Now = DLMain.GetDB().CurrentTriggerProcessDate = " + DLMain.GetDB().CurrentTriggerProcessDate.ToString() );


				try {
					/*
					 *  Check registration limit
					 */
					if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.PERVASIVE) {
						// The license limit is checked only for the PERVASIVE provider. Reaching
						// it ends the session, and the finally block then shows the "Session
						// Ended" text.
						CConceptRegistration RegPervasive = new CConceptRegistration();
						eRegistrationCount eCount = RegPervasive.CheckRegistrationLimit();
						if (eCount == eRegistrationCount.AtLimit) {
							HL7MessageBox.Show("Your license key does not support the number of connections that you have enabled.  Exiting.");
							m_SessionEnding = true;
							return;
						}
					}
					// The cycle goes on only when there is at least one connection. With
					// m_ForceExportNow any connection is enough; otherwise at least one connection
					// must report IsConnectionReadyToTransmit.
					bool bSyncStepCompleted = false;
					CConnections.GetCon().GetConnections();
					if (CConnections.GetCon().ConnectionCount > 0) {
						if (m_ForceExportNow)
							bSyncStepCompleted = true;
						else {
							for (int i = 0; i < CConnections.GetCon().ConnectionCount; i++) {
								CConnectionInfo Con = CConnections.GetCon()[i];
								if (Con.IsConnectionReadyToTransmit()) {
									bSyncStepCompleted = true;
									break;
								}
							}
						}
					}
					if (bSyncStepCompleted) {
						UpdateDisplayedMessage("Testing Practice Connectivity");
						VisualDelay(0.5);
						TestPracticeConnectivity();
						UpdateDisplayedMessage("Refreshing Listeners");
						Receive.CReceiveProcessor.GetReceiveProcessor().RefreshListeners();
						UpdateDisplayedMessage("Processing Connection Synchronization");
						VisualDelay(1.5);
						// A failed synchronization is logged by the catch below, and the heartbeat
						// goes on.
						SynchronizeConnections();
						if (m_SessionEnding)
							return;
						// If no connection passed registration in SynchronizeConnections, the
						// event, schedule, reprocess and tray-icon steps are skipped for this
						// cycle.
						if (regSuccessful == true) {
							UpdateDisplayedMessage("Processing Events");
							VisualDelay(1.5);

							// After a connection finishes its initial synchronization, the trigger
							// date is re-stamped once with the current time, and the flag is
							// cleared.
							if (m_ForceSynchTrigger) {
								DLMain.GetDB().CurrentTriggerProcessDate = DateTime.Now;
								m_ForceSynchTrigger = false;
							}
							TempCurrentTriggerProcessDate = DLMain.GetDB().CurrentTriggerProcessDate;
							if (ApplicationSettings.appSettings().LogEvents)
								Logging.BelriBexLogging.WriteEventLogFile("Process Trigger...activity: TempCurrentTriggerProcessDate = " + TempCurrentTriggerProcessDate.ToString());

							UpdateDisplayedMessage("Check/Processing any Triggers...");

							// false means a normal pass: the scheduler, forced export or batching
							// decides which connections are serviced.
							ProcessAllTriggers(false);
							if (m_SessionEnding)
								return;
							UpdateDisplayedMessage("Check/Processing any Scheduled Outbound Messages");
							VisualDelay(1.5);

							ProcessScheduledMessages(false);
							if (m_SessionEnding)
								return;

							UpdateActivity();
							ReprocessPreviousReceivedMessages();

							CheckErrorLogAndUpdateTrayIcon();

							// Restores the "outside the event pass" value.
							DLMain.GetDB().CurrentTriggerProcessDate = DateTime.MaxValue;
						}
					}
				} catch (Exception x) {
					Logging.BelriBexLogging.WriteErrorLogFile("Error in HeartBeatTimer_Tick: " + x.Message + x.StackTrace);
				} finally {
					// Resets the interval to 10 seconds, which undoes the 10 ms interval set by
					// menuItem6.
					HeartBeatTimer.Interval = 10000;
					m_ForceExportNow = false;
					if (m_SessionEnding)
						UpdateDisplayedMessage("Session Ended. You can safely close Communication Manager.");
					// Exit clicked during the cycle closed the form inside one of its DoEvents calls,
					// which swallows the message loop's quit, so the program ends here (and below).
					if (IsDisposed)
						Environment.Exit(0);
				}
			}
			// The counter goes 0→1 on a full-cycle tick and then counts up. For example, after a
			// full cycle the counter is 1 and the label reads "6 …"; the counter then rises to 6
			// with the label reaching "1 …". On the next tick it passes 6 and wraps to 0, and the
			// label shows Idle. The tick after that runs the full cycle again, so a full cycle
			// happens every seventh tick, about every 70 seconds.
			if (++m_HeartbeatCounter > 6)
				m_HeartbeatCounter = 0;
			else {
				ticks = 7 - m_HeartbeatCounter;
				UpdateDisplayedMessage(ticks.ToString() + " Checking/Processing any received messages...");
			}

			// Make sure the most recent Registry params are in use.
			ApplicationSettings.ForceReloadOfConfig();

			// Received messages are handled on every tick, including full-cycle ticks.
			Receive.CReceiveProcessor.GetReceiveProcessor().ProcessReceivedMessages();

			m_LastActivityTime = DateTime.Now;
			if (m_HeartbeatCounter == 0)
				label1.Text = "...Idle\r\nLast Process Activity: " + TempCurrentTriggerProcessDate.ToString();

			// This final pump can process a pending Close. If the form is gone, the process ends
			// instead of re-enabling a timer on a disposed form.
			Application.DoEvents();
			if (IsDisposed)
				Environment.Exit(0);
			else
				HeartBeatTimer.Enabled = true;
		}

		private void ReprocessPreviousReceivedMessages() {
			// The connection count is read once at the start of the loop. Each enabled connection
			// is logged in to its practice database before its messages are read, because
			// GetMessages works against the practice connection that SetPracticeLogin set on the
			// shared DB object.
			for (int i = 0, j = CConnections.GetCon().ConnectionCount; i < j; i++) {
				CConnectionInfo Con = CConnections.GetCon()[i];
				if (Con.Status == eConnectionStatus.ENABLED && SetPracticeLogin(Con)) {
					ArrayList Messages = new ArrayList();
					// ConnectionType and EnableMapping are set on the singleton before GetMessages
					// so that the call uses this connection's settings.
					DLMain.GetDB().ConnectionType = Con.TargetSystemType;
					DLMain.GetDB().EnableMapping = Con.EnableMapping;
					DLMain.GetDB().GetMessages(eMessageStatus.PROCESSED, eMessageDirection.INBOUNDDELAYED, false, Messages, -1, Con.ConnectionName);
					UpdateDisplayedMessage("Check/Reprocessing any received message marked to retransmit.");
					foreach (CMessage msg in Messages) {
						HL7Messaging.Receive.CReceiveProcessor.GetReceiveProcessor().ReprocessPreviousReceivedMessage(Con, msg);
					}
				}
			}
		}

		/// <summary>
		/// Any enabled connection whose practice database cannot be reached is marked DISABLED in
		/// memory, so the later steps of this cycle skip it. This method does not save that change.
		/// </summary>
		private void TestPracticeConnectivity() {
			for (int i = 0, j = CConnections.GetCon().ConnectionCount; i < j; i++) {
				CConnectionInfo Con = CConnections.GetCon()[i];
				if (Con.Status == eConnectionStatus.ENABLED) {
					if (SetPracticeLogin(Con) == false) {
						Con.Status = eConnectionStatus.DISABLED;
						Logging.BelriBexLogging.WriteErrorLogFile("Unable to Connect to practice: " + Con.PracticeName + ", Connection: " + Con.ConnectionName + " will not be serviced.");
					}
				}
			}
		}

		/// <summary>
		/// Returns false, which makes startup exit, when the Advantage file is missing, SQL
		/// credentials cannot be read, or the shared connection test fails. Other exceptions reach
		/// the catch blocks in MainForm_Activated.
		/// </summary>
		private bool InitiateSharedDataAccess() {
			UpdateDisplayedMessage("Initiating Shared Data Access");
			string database = ApplicationSettings.appSettings().SharedDatabase;

			if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.ADVANTAGE) {
				// For ADVANTAGE, SharedServer holds a file path, and that file must exist.
				if (System.IO.File.Exists(ApplicationSettings.appSettings().SharedServer) == false) {
					HL7MessageBox.Show("The Advantage database file could not be found.  Exiting.", "Error");
					return false;
				}
			}

			SharedLoginInfo = new CLoginInfo();
			SharedLoginInfo.Server = ApplicationSettings.appSettings().SharedServer;
			if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.SQL) {
				try {
					// The SQL user comes from the Key and the password from the Value of the
					// credential pair read from the install path. The pair is fetched twice, once
					// for each field.
					SharedLoginInfo.User = WelnenixDecrypt.GetDBCredentials(ApplicationSettings.appSettings().InstallPath).Key;
					SharedLoginInfo.Pass = WelnenixDecrypt.GetDBCredentials(ApplicationSettings.appSettings().InstallPath).Value;
					SharedLoginInfo.Catalog = database;
				} catch (HL7Exception) {
					UpdateDisplayedMessage("Failed to get sql password");
					return false;
				}
				DLMain.SetDB(DatabaseProvider.SQL);
				UpdateDisplayedMessage("Setting up Data layer");
			} else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.ADVANTAGE) {
				SharedLoginInfo.User = "SharedDataUser";
				SharedLoginInfo.Catalog = database;
				SharedLoginInfo.Pass = "<shared-data-password>";
				// From LastCon.cfg file.
				string sFilePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\LastCon.cfg";
				// In LastCon.cfg, only a Type value exactly equal to "Remote" selects REMOTE; any
				// other value selects LOCAL. Without that file, the presence of adsloc32.dll next
				// to the executable selects LOCAL.
				if (System.IO.File.Exists(sFilePath)) {
					HL7IniFile HL7ini = new HL7IniFile(sFilePath);
					string ConType = HL7ini.IniReadValue("Connection", "Type");
					if (ConType == "Remote")
						SharedLoginInfo.ServerType = "REMOTE";
					else
						SharedLoginInfo.ServerType = "LOCAL";
				} else {
					string LocalPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\adsloc32.dll";
					if (System.IO.File.Exists(LocalPath))
						SharedLoginInfo.ServerType = "LOCAL";
					else
						SharedLoginInfo.ServerType = "REMOTE";
				}
				DLMain.SetDB(DatabaseProvider.ADVANTAGE);
			} else {
				DLMain.SetDB(DatabaseProvider.PERVASIVE);
			}
			IHL7Data db = DLMain.GetDB();
			// The connection string is set before it is tested. The shared HL7 tables are created
			// only after a successful test, and an exception from creating them propagates to the
			// caller.
			db.SetSharedDataConnectionString(SharedLoginInfo);
			bool bSuccess = db.TestSharedConnection(SharedLoginInfo);
			if (bSuccess) {
				db.CreateSharedHL7Tables(SharedLoginInfo);
			}
			return bSuccess;
		}

		/// <summary>
		/// This routine will copy any new records that may be waiting in the Practice
		/// database to the shared database so that they may be sent to the third party system.
		/// </summary>
		private void SynchronizeConnections() {
			int ConnCount = CConnections.GetCon().ConnectionCount;
			CStateManager stateMgr = CStateManager.GetStateMgr();
			// The state manager's list is cleared and then rebuilt with one ReadConnections call
			// for each enabled connection on every pass.
			stateMgr.ClearConnectionList();
			// Events are processed when any connection is registered; a connection that is not
			// registered is marked DISABLED in memory, so the later steps of this cycle skip it.
			regSuccessful = false;
			string sPPServerDirectory = "";
			for (int j = 0; j < ConnCount; j++) {
				CConnectionInfo Con = CConnections.GetCon()[j];
				if (Con.Status == eConnectionStatus.ENABLED) {
					stateMgr.ReadConnections(Con.Database, Con.Server);

					stateMgr.ApplicationState = eApplicationState.NORMAL;
					if (ApplicationSettings.appSettings().LogEvents)
						Logging.BelriBexLogging.WriteEventLogFile("Checking registration before synchronization.");

					stateMgr.CurrentConnection = Con.ConnectionID;
					if (Con.DBType == DatabaseProvider.SQL) {
						stateMgr.DatabaseType = DatabaseProvider.SQL;
						stateMgr.Connection = CStateManager.CreateSQLADOConnectString(SharedLoginInfo);
					} else if (Con.DBType == DatabaseProvider.ADVANTAGE) {
						stateMgr.DatabaseType = DatabaseProvider.ADVANTAGE;
						stateMgr.Connection = CStateManager.CreateADVADOConnectString(SharedLoginInfo);
					}

					Registration reg = new Registration();
					bool bRegistered = false;
					// Connections targeting eTargetSystem.PRACTICE_CHOICE are checked by comparing
					// organization ids read from the connection's file. Every other target goes
					// through Registration.Invoke against the state manager set up above.
					eTargetSystem eTS = stateMgr.GetConnectionTarget(Con.ConnectionID);
					string sConPara = stateMgr.Connection;
					if (eTS == eTargetSystem.PRACTICE_CHOICE) {
						uint nRegisteredOrgID = 0;

						if (!String.IsNullOrEmpty(Con.PracticeID) && !String.IsNullOrEmpty(Con.FilePath) && uint.TryParse(Con.PracticeID, out nRegisteredOrgID)) {
							PracticeChoiceInterop.OrgIdVerifier oIdVerifier = new PracticeChoiceInterop.OrgIdVerifier(Con.FilePath);
							// A PRACTICE_CHOICE target with an empty PracticeID or FilePath, or a
							// PracticeID that is not a uint, is not registered.
							bRegistered = (oIdVerifier.OrgId == nRegisteredOrgID);
						}
						if (ApplicationSettings.appSettings().LogEvents)
							Logging.BelriBexLogging.WriteEventLogFile("Organization Verify - Registration result: " + bRegistered);
					} else {
						//individual check each cmdb
						bRegistered = reg.Invoke(stateMgr, eTS);
						if (ApplicationSettings.appSettings().LogEvents)
							Logging.BelriBexLogging.WriteEventLogFile("Registration result: " + bRegistered);
					}
					if (bRegistered) {
						regSuccessful = true;
						stateMgr.SetConnectionEnable(Con.ConnectionID, eConnectionStatus.ENABLED);
						// Initial synchronization runs only for connections that are not yet
						// synchronized. Cancelling the one-time prompt, or any exception, ends the
						// session and leaves the loop, so later connections are not handled in
						// this cycle.
						if (!Con.IsSynchronized) {
							// Do some additional processing.
							try {
								if (!m_SynchWarningMsgWasShown) {
									m_SynchWarningMsgWasShown = true;
									StringBuilder sb = new StringBuilder();
									sb.Append("The Communications Messenger is attempting to perform the inital patient synchronization process.\r\n");
									sb.Append("This process can take minutes, or hours depending on the number of patients in each practice.\r\n");
									sb.Append("This is a one time process that occurs for each connection and must be completed\r\n");
									sb.Append("once for normal Messaging to continue over time.\r\n\r\n");
									sb.Append("Do you wish to continue with the synchronization process at this time?\r\n");
									
									DialogResult r = HL7MessageBox.Show(sb.ToString(), "Communications Messenger", MessageBoxButtons.OKCancel);
									if (r == DialogResult.Cancel) {
										UpdateDisplayedMessage("Program Halted by User.  Synchronization process not completed.  Program Halted.");
										m_SessionEnding = true;
										break;
									}
								}
								// j is passed as the current position (zero-based) and ConnCount
								// as the total connection count.
								SynchronizeConnectionTriggers(Con, ConnCount, j);
								if (m_SessionEnding)
									break;

								// Signals the next event pass to re-stamp the trigger date.
								m_ForceSynchTrigger = true;
							} catch (HL7Exception sqlx) {
								Logging.BelriBexLogging.WriteErrorLogFile("Synchronization Error: " + sqlx.ExceptionText);
								HL7MessageBox.Show("A critical error occured during the synchronization process: " + sqlx.ExceptionText);
								m_SessionEnding = true;
								break;
							} catch (Exception x) {
								Logging.BelriBexLogging.WriteErrorLogFile("Synchronization Error: " + x.Message);
								HL7MessageBox.Show("A critical error occured during the synchronization process: " + x.Message);
								m_SessionEnding = true;
								break;
							}
						}

						bool bSynchLibrary = false;
						// This is an exact match of the upper-cased product against the resource
						// value, unlike the substring match in DefineLoggingPaths. A match also
						// sets the global SyncLibraries setting.
						if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == Resource.Welnenix || ApplicationSettings.appSettings().CoreProduct.ToUpper() == Resource.Quadero) 
						{
							bSynchLibrary = true;
							ApplicationSettings.appSettings().SyncLibraries = true;
						}
						if (bSynchLibrary) {
							if (Con.TargetSystemType == eTargetSystem.CROSSFIRE || Con.TargetSystemType == eTargetSystem.XFIRE_BBD || Con.TargetSystemType == eTargetSystem.XFIRE_SPAIN) {
								// Library synchronization runs only for the three XFire-family
								// targets whose send list still contains a library type.
								// SynchronizeLibraries removes those types after it succeeds, so
								// this branch does not run again for that connection.
								if (Con.MessageTypesToSend.Contains(Resource.DiagnosisCodes) || Con.MessageTypesToSend.Contains(Resource.Providers) || Con.MessageTypesToSend.Contains(Resource.ProcedureCodes) || Con.MessageTypesToSend.Contains(Resource.Facilities)) {
									try {
										string sPPServiceDirectory = Con.PPServiceDirectory.Trim();
										if (ApplicationSettings.appSettings().LogEvents)
											Logging.BelriBexLogging.WriteEventLogFile("sPPServiceDirectory ->" + Con.PPServiceDirectory);

										// An empty or blank PPServiceDirectory falls back to
										// P:\ppart\; otherwise a backslash is appended. For
										// example, " X:\pp " becomes "X:\pp\". Index 0 of the
										// result is shown as the drive being searched.
										if ((sPPServiceDirectory.Length == 0) || (sPPServiceDirectory == "")) {
											sPPServerDirectory = "P:\\ppart\\";
										} else {
											sPPServerDirectory = Con.PPServiceDirectory.Trim() + "\\";
										}
										ApplicationSettings.appSettings().PPServerDirectory = sPPServerDirectory.Trim();
										
										SynchronizeLibraries(Con);
										
										UpdateDisplayedMessage("Finding CrossFire application..." + Environment.NewLine + "Searching " + sPPServerDirectory[0].ToString() + " drive...");
										FileUtilities fileutil = new FileUtilities();
										// XFire.exe is searched for under the server directory
										// first and under C:\ppart\ only if nothing was found.
										// When several copies are found, the last entry in
										// FilesFound is started.
										fileutil.GetLocationOfFile(sPPServerDirectory, "XFire.exe");
										List<string> fileLocation = fileutil.FilesFound;
										// Could be more than one instance of XFire found.
										if (fileLocation.Count <= 0) {
											UpdateDisplayedMessage("Finding CrossFire application..." + Environment.NewLine + "Searching C drive...");
											fileutil.GetLocationOfFile(@"C:\ppart\", "XFire.exe");
											fileLocation = fileutil.FilesFound;
											if (fileLocation.Count > 0) {
												string XF = string.Empty;
												if (fileLocation.Count > 1) {
													XF = fileLocation[fileLocation.Count - 1];
												} else {
													XF = fileLocation[0];
												}
												UpdateDisplayedMessage("Found CrossFire application...");
												Process pp = new Process();
												pp.StartInfo.UseShellExecute = true;
												// The program starts in its own folder with the ini
												// file of the same folder as its argument. For
												// C:\ppart\XFire.exe the working directory is
												// C:\ppart and the argument is C:\ppart\XFire.ini.
												pp.StartInfo.WorkingDirectory = XF.Substring(0, XF.LastIndexOf("\\"));
												string XIni = XF.Replace("XFire.exe", "XFire.ini");
												pp.StartInfo.Arguments = XIni;
												pp.StartInfo.FileName = XF;
												pp.Start();
											}
										} else {
											string XF = string.Empty;
											if (fileLocation.Count > 0) {
												XF = fileLocation[fileLocation.Count - 1];
											} else {
												XF = fileLocation[0];
											}
											UpdateDisplayedMessage("Found CrossFire application...");
											Process pp = new Process();
											pp.StartInfo.UseShellExecute = true;
											pp.StartInfo.WorkingDirectory = XF.Substring(0, XF.LastIndexOf("\\")) + "\\";
											string XIni = XF.Replace("XFire.exe", "XFire.ini");
											pp.StartInfo.Arguments = XIni;
											pp.StartInfo.FileName = XF;
											if (ApplicationSettings.appSettings().LogEvents) {
												Logging.BelriBexLogging.WriteEventLogFile("Found CrossFire application...at ->" + XF);
												Logging.BelriBexLogging.WriteEventLogFile("Found CrossFire application...Working Dir ->" + pp.StartInfo.WorkingDirectory);
												Logging.BelriBexLogging.WriteEventLogFile("Found CrossFire INI...at ->" + XIni);
											}
											pp.Start();
										}
									} catch (Exception e1) {
										// A library or launch failure is shown to the user, and
										// synchronization of the remaining connections carries on.
										HL7MessageBox.Show("An error occurred during the library synchronization process. Please review the Error log for more details. Error:" + Environment.NewLine + e1.Message);
									}
								}
							}
						}
					} else
						Con.Status = eConnectionStatus.DISABLED;
				}
			}
		}

		private void ProcessAllTriggers(bool synchronizing) {
			bool BatchSiu = false;
			bool BatchAdt = false;
			// Enabled connections are grouped by upper-cased Server followed by Database. For
			// example, "srv"/"db1" and "SRV"/"DB1" share the key "SRVDB1" and so share one
			// practice database pass.
			Hashtable ConList = new Hashtable();
			IHL7Data DB = DLMain.GetDB();
			int ConnCount = CConnections.GetCon().ConnectionCount;
			if (ConnCount == 0) {
				UpdateDisplayedMessage("No connections to Service");
				VisualDelay(1.5);
				return;
			}

			for (int i = 0; i < ConnCount; i++) {
				CConnectionInfo Con = CConnections.GetCon()[i];
				if (Con.Status == eConnectionStatus.ENABLED) {
					string Lookup = Con.Server.ToUpper() + Con.Database.ToUpper();
					if (ConList.ContainsKey(Lookup)) {
						ArrayList Cons = (ArrayList)ConList[Lookup];
						Cons.Add(Con);
					} else {
						ArrayList Cons = new ArrayList();
						Cons.Add(Con);
						ConList.Add(Lookup, Cons);
					}
				}
			}
			foreach (ArrayList Cons in ConList.Values) {
				// The whole group logs in with its first connection, since all of its members use
				// the same practice database. If that login fails, the group is skipped for this
				// cycle.
				if (SetPracticeLogin((CConnectionInfo)Cons[0])) {
					try {
						// Create a collection of messages to write at the end of this loop.
						ArrayList MessagesToWrite = new ArrayList();
						Hashtable SharedMessages = new Hashtable();
						int ConnCntr = 0;
						// Only the connections that send ADT or SIU are counted, so the last of them
						// marks the group's triggers.
						int ConnInPrac = 0;
						foreach (CConnectionInfo Con in Cons)
							if (Con.MessageTypesToSend.IndexOf("ADT") != -1 || Con.MessageTypesToSend.IndexOf("SIU") != -1)
								ConnInPrac++;
						bool HasSIU = false;
						bool HasADT = false;
						bool SendSIU = false;
						bool SendADT = false;
						BatchSiu = false;
						// A group with more than one connection is batched, and batching makes
						// each member process triggers whatever its schedule says.
						if (Cons.Count > 1) {
							BatchSiu = true;
						}

						foreach (CConnectionInfo Con in Cons) {

							if (Con.MessageTypesToSend.IndexOf("ADT") != -1 || Con.MessageTypesToSend.IndexOf("SIU") != -1) {

								ConnCntr++;

								CScheduler Scheduler = new CScheduler();
								// Scheduler readiness, forced export, synchronization and batching
								// each allow the connection to be processed.
								if (Scheduler.IsConnectionReady(Con) || m_ForceExportNow || synchronizing || BatchSiu) {
									ArrayList Triggers = new ArrayList();
									try {
										DLMain.GetDB().ConnectionsInPractice = ConnInPrac;
										DLMain.GetDB().CurrentConnectionCount = ConnCntr;

										DB.ConnectionType = Con.TargetSystemType;
										BatchAdt = false;
										// When a delete-appointment trigger exists, BatchAdt is
										// passed to the cleanup and trigger reads below.
										if (DB.HasDeleteApptTrigger()){
											BatchAdt = true;
										}

									
										
										// A true result from the cleanup is treated as an error,
										// and this connection's trigger work is skipped.
										if (DB.CleanHL7TriggersWithInSameCycle(BatchAdt)) {
											Logging.BelriBexLogging.WriteEventLogFile("ProcessAllTriggers() ---- error occurred in CleanHL7TriggersWithInSameCycle()");
											continue;
										}

										UpdateDisplayedMessage("Processing...getting messages...");
										// Triggers waiting for related data are read first and the
										// plain waiting ones are appended to the same list.
										DB.GetTriggers(eTriggerStatus.WAITINGFORRELATEDDATA, Triggers, BatchAdt);
										DB.GetTriggers(eTriggerStatus.WAITING, Triggers, BatchAdt);
										if (ApplicationSettings.appSettings().LogEvents)
											Logging.BelriBexLogging.WriteEventLogFile("ProcessAllTriggers() trigger count = " + Triggers.Count.ToString());
									} catch (Exception ex) {
										Logging.BelriBexLogging.WriteEventLogFile("ProcessAllTriggers() Exception " + ex.Message + ex.StackTrace);
										continue;
									}
									HL7Messaging.Triggers.CTriggerProcessing.GetTrig().SetUpdateMessageCallBack(new HL7Messaging.Triggers.SetUpdateMessageEvent(UpdateDisplayedMessage));
									UpdateDisplayedMessage("Processing...messages...");
									foreach (CTrigger t in Triggers) {
										DateTime dtNow = System.DateTime.Now;
										// Repeat-appointment deletes on the "welnenix" core product
										// go through ProcessRepeatTrigger, and only for
										// connections that send SIU.
										if (t.TableType == eTriggerTableType.REPEAT_APPOINTMENT && t.EventType == eHL7EventType.DELETE && ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix") {
											if (Con.MessageTypesToSend.IndexOf("SIU") != -1) {
												if (ApplicationSettings.appSettings().LogEvents)
													Logging.BelriBexLogging.WriteEventLogFile("Info: Process Delete Repeat Appointment(s): t.IntID = " + t.IntID );

												HL7Messaging.Triggers.CTriggerProcessing.GetTrig().ProcessRepeatTrigger(t, Con, MessagesToWrite, ref dtNow);
											}
										} else {
											if (ApplicationSettings.appSettings().LogEvents)
												Logging.BelriBexLogging.WriteEventLogFile("Calling ProcessTrigger()->Add == t.EventType " + t.EventType.ToString() + " t.IntID = " + t.IntID + " t.TableType = " + t.TableType.ToString());

											HL7Messaging.Triggers.CTriggerProcessing.GetTrig().ProcessTrigger(t, Con, MessagesToWrite);
										}
									}
									// The connection record is saved after its triggers are
									// processed, using this connection's type and mapping.
									DLMain.GetDB().ConnectionType = Con.TargetSystemType;
									DLMain.GetDB().EnableMapping = Con.EnableMapping;
									DB.UpdateConnection(Con);
									UpdateDisplayedMessage("Processing...create and writing messages to table...");
									DLMain.GetDB().ConnectionsInPractice = ConnInPrac;
									DLMain.GetDB().CurrentConnectionCount = ConnCntr;

									// The messages are written and the list cleared, so the next
									// connection in the group starts with an empty list.
									WriteMessages(MessagesToWrite, Con.TargetSystemType);
									MessagesToWrite.Clear();
									UpdateDisplayedMessage("Processing...marking messages...");
									//Now just mark the connection's messages as ready to process.
									ArrayList Triggers2 = new ArrayList();
									DB.ConnectionType = Con.TargetSystemType;
									DB.GetTriggers(eTriggerStatus.WAITINGFORRELATEDDATA, Triggers2, BatchAdt);
									DB.GetTriggers(eTriggerStatus.WAITING, Triggers2, BatchAdt);
									// Triggers are marked READYTOPROCESS only while the last
									// connection of the group that sends ADT or SIU is handled
									// (ConnCntr == ConnInPrac). Each earlier connection on the same
									// practice database therefore still reads them as waiting and
									// builds its own messages. If the cleanup or the trigger read
									// of that last connection fails (a continue above), no trigger
									// of the group is marked in this cycle.
									foreach (CTrigger t in Triggers2) {
										if (t.TableType == eTriggerTableType.REPEAT_APPOINTMENT && t.EventType == eHL7EventType.DELETE && ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix") {
											if (ConnCntr == ConnInPrac && Con.MessageTypesToSend.IndexOf("SIU") != -1)
												DB.SetTriggerStatus(t.ID, eTriggerStatus.READYTOPROCESS);
										} else {
											// HasSIU, HasADT, SendSIU and SendADT are declared per
											// group and build up across its connections. For
											// example, take A sending "ADT" and B sending "SIU".
											// When B, the last connection, meets an ADT trigger it
											// does not send itself, HasADT and SendADT are already
											// true from A's pass, so the trigger is marked
											// READYTOPROCESS.
											string sCaseType = "SIU";
											string sPatType = "ADT";
											if (Con.MessageTypesToSend.IndexOf(sCaseType) > -1)
												HasSIU = true;
											if (Con.MessageTypesToSend.IndexOf(sPatType) > -1)
												HasADT = true;

											string sMessageType = t.HL7MsgType.ToString();
											if (Con.MessageTypesToSend.IndexOf(sMessageType) > -1) {
												if (t.HL7MsgType == eHL7MessageType.SIU)
													SendSIU = true;
												if (t.HL7MsgType == eHL7MessageType.ADT)
													SendADT = true;
											}
											// Only the last connection of the group marks
											// triggers. A trigger whose type that connection sends
											// is always marked. Any other trigger is marked when
											// an earlier connection both sends and saw its type,
											// or when its type is MRG.
											if (ConnCntr == ConnInPrac) {
												if (Con.MessageTypesToSend.IndexOf(sMessageType) == -1) {
													if (!((sMessageType == "SIU" && HasSIU == false && SendSIU == false) || (sMessageType == "ADT" && HasADT == false && SendADT == false))) {
														if (HasSIU == true && SendSIU != false) {
															DB.SetTriggerStatus(t.ID, eTriggerStatus.READYTOPROCESS);
														} else if (HasADT == true && SendADT != false) {
															DB.SetTriggerStatus(t.ID, eTriggerStatus.READYTOPROCESS);
														} else if (sMessageType == "MRG") {
															DB.SetTriggerStatus(t.ID, eTriggerStatus.READYTOPROCESS);
														}
													}
												} else {
													DB.SetTriggerStatus(t.ID, eTriggerStatus.READYTOPROCESS);
												}
											}
										}
									}
								}
							}
						}

					} catch (ApplicationException) {
					} catch (Exception ex) {
						// An ApplicationException ends the group's processing without logging;
						// other exceptions are logged. In either case the next group is still
						// processed.
						Logging.BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the practice connection test succeeds. Every path that touches a
		/// practice database calls this first, because the practice connection string lives on the
		/// shared DB object and the last call decides which practice later calls reach.
		/// </summary>
		private bool SetPracticeLogin(CConnectionInfo Con) {
			bool bSuccess = false;
			try {
				// SQL takes its credentials from the install path, and Advantage uses a fixed
				// login and chooses its server type the same way as InitiateSharedDataAccess. Any
				// other provider keeps the login already stored on the connection.
				if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.SQL) {
					Con.LoginName = WelnenixDecrypt.GetDBCredentials(ApplicationSettings.appSettings().InstallPath).Key;
					Con.LoginPassword = WelnenixDecrypt.GetDBCredentials(ApplicationSettings.appSettings().InstallPath).Value;
				} else if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.ADVANTAGE) {
					Con.LoginName = "HL7User";
					Con.LoginPassword = "<practice-db-password>";
					// From LastCon.cfg file.
					string sFilePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\LastCon.cfg";
					if (System.IO.File.Exists(sFilePath)) {
						HL7IniFile HL7ini = new HL7IniFile(sFilePath);
						string ConType = HL7ini.IniReadValue("Connection", "Type");
						if (ConType == "Remote")
							Con.ServerType = "REMOTE";
						else
							Con.ServerType = "LOCAL";
					} else {
						string LocalPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\adsloc32.dll";
						if (System.IO.File.Exists(LocalPath))
							Con.ServerType = "LOCAL";
						else
							Con.ServerType = "REMOTE";
					}
				}
				// This is the best place to set the logging connection name typee for log files.
				Logging.BelriBexLogging.CurrentPracticeName = Con.Server + " : " + Con.Database + " : " + Con.PracticeName;
				Logging.BelriBexLogging.CurrentVersion = m_Version;

				CLoginInfo practiceLoginInfo = new CLoginInfo();

				practiceLoginInfo.Server = Con.Server;
				practiceLoginInfo.Catalog = Con.Database;
				practiceLoginInfo.User = Con.LoginName;
				practiceLoginInfo.Pass = Con.LoginPassword;
				practiceLoginInfo.ServerType = Con.ServerType;
				

				if (ApplicationSettings.appSettings().LogEvents) {
					Logging.BelriBexLogging.WriteEventLogFile("Setting practice login information:");
					Logging.BelriBexLogging.WriteEventLogFile("Server:     " + practiceLoginInfo.Server);
					Logging.BelriBexLogging.WriteEventLogFile("Catalog:    " + practiceLoginInfo.Catalog);
					Logging.BelriBexLogging.WriteEventLogFile("ServerType: " + practiceLoginInfo.ServerType);
					Logging.BelriBexLogging.WriteEventLogFile("Testing Practice Connectivity");
				}

				DLMain.GetDB().SetPracticeConnectionString(practiceLoginInfo);
				UpdateDisplayedMessage("Testing Practice Connectivity: " + Con.ConnectionName);
				VisualDelay(0.3);
				bSuccess = DLMain.GetDB().TestPracticeConnection(practiceLoginInfo);

				// The HL7 tables are created on every successful login, using this connection's
				// type and mapping.
				if (bSuccess) {
					UpdateDisplayedMessage("Creating Practice Tables");
					DLMain.GetDB().ConnectionType = Con.TargetSystemType;
					DLMain.GetDB().EnableMapping = Con.EnableMapping;
					DLMain.GetDB().CreateHL7Tables(practiceLoginInfo);
					UpdateDisplayedMessage("Practice Table Creation Successful for connection: " + Con.ConnectionName);
				}
			} catch (ApplicationException appx) {
				// An ApplicationException is shown on the label for three seconds and not logged;
				// other exceptions are logged. Either way the method returns false.
				UpdateDisplayedMessage("Error in SetPracticeLogin: " + appx.Message);
				VisualDelay(3.0);
				bSuccess = false;
			} catch (Exception x) {
				Logging.BelriBexLogging.WriteErrorLogFile("Error: " + x.Message + x.StackTrace);
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Writes each message through the shared DB object. Messages with the same MessageData are
		/// found with a hash table keyed on that text.
		/// </summary>
		private void WriteMessages(ArrayList HL7Messages, eTargetSystem ConnectionType) {
			int iSynchronizeBreak = 50;
			bool bDuplicateInBatch = false;
			IHL7Data DB = DLMain.GetDB();
			Hashtable onlyStoreOnce = new Hashtable();
			int x = 0;
			foreach (CMessage TheMessage in HL7Messages) {
				x++;

				bDuplicateInBatch = false;
				//Check to see if this message is the same as the last one.
				//Hash check to see if in list
				string msgKey = TheMessage.MessageData;
				// For two messages with identical data, the first gets a MessageDataID from
				// CreateMessage and that ID is recorded. The second is given that ID before its
				// own CreateMessage call, and its key is not recorded again.
				if (onlyStoreOnce.ContainsKey(msgKey)) {
					bDuplicateInBatch = true;
					TheMessage.MessageDataID = (String)(onlyStoreOnce[msgKey]);
				}

				UpdateDisplayedMessage("Saving Message " + x.ToString() + " to Database for connection: " + TheMessage.Connection);
				DB.ConnectionType = ConnectionType;
				DB.CreateMessage(TheMessage);
				if (!bDuplicateInBatch) {
					onlyStoreOnce.Add(msgKey, TheMessage.MessageDataID);
				}

				// The session flag is checked after each write, so the current message is stored
				// before the loop stops.
				if (m_SessionEnding)
					break;

				// The activity record is refreshed after the 50th message and then after every
				// 100th. A long write thus keeps renewing the record that
				// AreOtherMessagingAppsRunning reads on other machines.
				if (--iSynchronizeBreak < 1) {
					iSynchronizeBreak = 100;
					UpdateActivity();
				}
			}
		}

		/// <summary>
		/// Blocks the UI thread in 100 ms sleeps without pumping messages. Seconds×10 is truncated:
		/// 1.5 gives 15 steps (1.5 s), 0.3 gives 3 steps, and 0.25 gives 2 steps (0.2 s).
		/// </summary>
		private void VisualDelay(double Seconds) {
			int WaitSteps = (int)(Seconds * 10);
			for (int i = 0; i < WaitSteps; i++)
				System.Threading.Thread.Sleep(100);
		}

		/// <summary>
		/// Sends scheduled outbound messages for each connection, grouped by practice database as
		/// in ProcessAllTriggers. With no connections it shows a notice and the loops simply do
		/// nothing.
		/// </summary>
		private void ProcessScheduledMessages(bool synchronizing) {
			Hashtable ConList = new Hashtable();
			bool BatchSiu = false;
			int ConnCount = CConnections.GetCon().ConnectionCount;
			if (ConnCount == 0) {
				UpdateDisplayedMessage("No Connections to process.");
				VisualDelay(1.5);
			}

			for (int i = 0; i < ConnCount; i++) {
				CConnectionInfo Con = CConnections.GetCon()[i];
				if (Con.Status == eConnectionStatus.ENABLED) {
					string Lookup = Con.Server.ToUpper() + Con.Database.ToUpper();
					if (ConList.ContainsKey(Lookup)) {
						ArrayList Cons = (ArrayList)ConList[Lookup];
						Cons.Add(Con);
					} else {
						ArrayList Cons = new ArrayList();
						Cons.Add(Con);
						ConList.Add(Lookup, Cons);
					}
				}
			}

			foreach (ArrayList Cons in ConList.Values) {
				int ConnCntr = 0;
				// Here the group size counts every member, and batching again makes every member
				// of a multi-connection group process regardless of schedule.
				int ConnInPrac = Cons.Count;
				BatchSiu = false;
				if (ConnInPrac > 1) {
					BatchSiu = true;
				}
				DLMain.GetDB().ConnectionsInPractice = ConnInPrac;
				foreach (CConnectionInfo Con in Cons) {
					ConnCntr++;
					UpdateDisplayedMessage("Reviewing Connection: " + Con.ConnectionName);
					VisualDelay(1.5);
					if (Con.Status != eConnectionStatus.ENABLED) {
						UpdateDisplayedMessage("Connection " + Con.ConnectionName + " is not enabled.");
						VisualDelay(1.5);
						continue;
					}
					CScheduler Scheduler = new CScheduler();
					if (Scheduler.IsConnectionReady(Con) || m_ForceExportNow || synchronizing || BatchSiu) {
						UpdateDisplayedMessage("Processing Scheduled Connection " + Con.ConnectionName);
						VisualDelay(2.0);
						// Unlike trigger processing, each connection logs in separately before
						// transmitting. A failed login skips only that connection.
						if (SetPracticeLogin(Con) == false) {
							UpdateDisplayedMessage("Failed to set practice Login");
							VisualDelay(3.0);
							continue;
						}
						try {
							HL7Messaging.Transmit.CTransmit Transmit = new HL7Messaging.Transmit.CTransmit();
							Transmit.SetUpdateMessageCallBack(new HL7Messaging.Transmit.SetUpdateMessageEvent(UpdateDisplayedMessage));
							UpdateDisplayedMessage("Transmitting");
							// The send receives the number of enabled connections across all
							// groups and this connection's one-based position within its group.
							Transmit.SendMessages(Con, CConnections.GetCon().EnabledConnectionCount, ConnCntr, Con.ConnectionName);
							// Set only when the send did not throw, and saved with the connection.
							Con.LastTransmission = DateTime.Now;

							// For file transport, the listeners are refreshed after sending so
							// that file-based replies are picked up.
							if (Con.TransportType == eTransportType.FILE) {
								UpdateDisplayedMessage("Receiving file based messages for connection: " + Con.ConnectionName);
								VisualDelay(2.0);
								Receive.CReceiveProcessor.GetReceiveProcessor().RefreshListeners();
							}

						} catch (ApplicationException appx) {
							Logging.BelriBexLogging.WriteErrorLogFile("Error: " + appx.Message + appx.StackTrace + "\r\n");
						} catch (Exception ex) {
							UpdateDisplayedMessage("Error: " + ex.Message);
							Logging.BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace + "\r\n");
						}
						// The connection is saved even when the send failed. A failed save moves
						// on to the next connection.
						try {
							DLMain.GetDB().ConnectionType = Con.TargetSystemType;
							DLMain.GetDB().EnableMapping = Con.EnableMapping;
							DLMain.GetDB().UpdateConnection(Con);
						} catch (ApplicationException) {
							continue;
						} catch (Exception ex) {
							Logging.BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace + "\r\n");
							continue;
						}
					}
				}
			}
		}

		private void SynchronizeLibraries(CConnectionInfo Con) {
			UpdateDisplayedMessage("Synchronizing Libraries...");
			// If the login fails, nothing happens and no error is raised.
			if (SetPracticeLogin(Con)) {
				try {
					HL7Messaging.Transmit.CTransmit Transmit = new HL7Messaging.Transmit.CTransmit();
					Transmit.SetUpdateMessageCallBack(new HL7Messaging.Transmit.SetUpdateMessageEvent(UpdateDisplayedMessage));
					Transmit.SynchronizeLibraries(Con);
					Con.LibrarySyncDt = DateTime.Now;
					//We don't want to accidentally resend these over and over if they are already synched.
					Con.MessageTypesToSend.Remove(Resource.Providers); //Provider Library
					// Removing the library types means SynchronizeConnections no longer selects
					// this connection for library synchronization. The change lasts because
					// UpdateConnection saves the connection below.
					Con.MessageTypesToSend.Remove(Resource.ProcedureCodes); //Procedure Library
					Con.MessageTypesToSend.Remove(Resource.Facilities); //Location
					Con.MessageTypesToSend.Remove(Resource.DiagnosisCodes); //Diagnosis Codes
					// ConnectionType and EnableMapping must be set before UpdateConnection so that
					// the save uses this connection's settings.
					DLMain.GetDB().ConnectionType = Con.TargetSystemType;
					DLMain.GetDB().EnableMapping = Con.EnableMapping;
					DLMain.GetDB().UpdateConnection(Con);
				} catch (Exception) {
					throw;
				}
			}
		}


		private void SynchronizeConnectionTriggers(CConnectionInfo Con, int ConnCount, int CurrentConn) {
			// Practice Choice connections are synchronized separately.
			if (Con.TargetSystemType == eTargetSystem.PRACTICE_CHOICE) {
				SynchronizeConnectionTriggersForPracticeChoice(Con, ConnCount, CurrentConn);
				return;
			}
			// Starts at 50. Because the check uses the value before it is decremented,
			// UpdateActivity runs on the 51st trigger and then on every 51st patient trigger;
			// after the appointment reset to 100, every 101st trigger.
			int iSynchronizeBreak = 50;
			UpdateDisplayedMessage("Synchronizing..");
			String sType = "Synchronization";
			if (SetPracticeLogin(Con) == false) {
				return;
			}
			System.Collections.ArrayList MessagesToWrite = new System.Collections.ArrayList(1000);
			IHL7Data db = DLMain.GetDB();
			CTrigger trigger = new CTrigger();

			CHL7Create hl7Create = new CHL7Create();

			UpdateDisplayedMessage("Updating Event Table.");

			// During synchronization, ConnectionsInPractice receives the total connection count
			// rather than a group size.
			DLMain.GetDB().ConnectionsInPractice = ConnCount;
			DLMain.GetDB().CurrentConnectionCount = CurrentConn;
			DLMain.GetDB().ConnectionType = Con.TargetSystemType;
			DLMain.GetDB().EnableMapping = Con.EnableMapping;
			DLMain.GetDB().StartSynchronization();
			CTrigger SynchRecord = new CTrigger();
			DLMain.GetDB().GetTrigger(sType, ref SynchRecord);
			// An empty ID means no "Synchronization" trigger was found, so one is created with
			// status READYTOPROCESS.
			if (SynchRecord.ID == "") {
				UpdateDisplayedMessage("Creating Synchronization Trigger for connection: " + Con.ConnectionName);
				trigger.ID = sType;
				trigger.Status = eTriggerStatus.READYTOPROCESS;
				trigger.CreatedBy = eTargetSystem.ACE;
				DLMain.GetDB().CreateTrigger(trigger);
			}

			// The setting is compared as text, ignoring case, against "true" when messages are
			// written below.
			string BA = ApplicationSettings.appSettings().BAData.ToString();

				try {
					UpdateDisplayedMessage("Retrieving Patient Data for Connection " + Con.ConnectionName);
					// Patient caching is switched on for the synchronization pass; the finally
					// block switches it off on every exit from the try.
					DLMain.GetDB().CachePatientData(true);

					if (Con.MessageTypesToSend.IndexOf("ADT") != -1) {
						System.Collections.Specialized.StringCollection newPatients = new System.Collections.Specialized.StringCollection();
						DLMain.GetDB().GetPatientList(newPatients);
						int NumOfPts = newPatients.Count;
						int PatientErrorCounter = 0;

						if (m_logEvents)
						Logging.BelriBexLogging.WriteEventLogFile("Total Number of Patients to Synchronize: " + newPatients.Count + " for connection: " + Con.ConnectionName);

						
						// Each patient gets one ADT ADD trigger with status WAITING. The messages
						// themselves are built later by ProcessAllTriggers, which reads waiting
						// triggers.
						foreach (string ID in newPatients) {
								if (m_SessionEnding)
									break;
								NumOfPts--;
								UpdateDisplayedMessage("Synchronizing Patient " + ID.PadLeft(12, '.') + ".  (" + NumOfPts.ToString() + " left) for connection: " + Con.ConnectionName);

							trigger = new CTrigger();
							trigger.CaseID = -1;
							trigger.CharID = ID;
							trigger.HL7MsgType = eHL7MessageType.ADT;
							trigger.EventType = eHL7EventType.ADD;
							trigger.ErrorMsg = "";
							trigger.TableType = eTriggerTableType.PATIENT;
							if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix") {
								trigger.IntID = -1;
							}
							trigger.Status = eTriggerStatus.WAITING;
							trigger.LastProcessedDt = System.DateTime.MinValue;
							trigger.CreatedBy = eTargetSystem.ACE;
							try {
								DLMain.GetDB().CreateTrigger(trigger);
								if (iSynchronizeBreak-- < 1) {
									iSynchronizeBreak = 50;
									UpdateActivity();
								}
							} catch (Exception SyncError) {
								PatientErrorCounter++;
								// Failures are measured against the whole patient list. With 200
								// patients, the 21st failure gives 21/200 = 0.105, which is over
								// 0.1, so the session ends; the first 20 failures are only logged.
								if (((float)PatientErrorCounter / (float)(newPatients.Count)) > 0.1f) {
									m_SessionEnding = true;
									break;
								} else
									Logging.BelriBexLogging.WriteErrorLogFile("Error processing Patient: " + ID + ".  Error: " + SyncError.Message);
							}
						}
						// Returning here leaves IsSynchronized unset, so the connection is not
						// marked synchronized.
						if (m_SessionEnding)
							return;
					}
					if (Con.MessageTypesToSend.IndexOf("SIU") != -1) {
						ArrayList newAppts = new ArrayList();
						// Single appointments are listed from now across the connection's
						// AppointmentWindow, each becoming a WAITING SIU add-appointment trigger.
						// A failure on one appointment is logged, and there is no failure limit.
						DLMain.GetDB().GetSingleAppointmentList(System.DateTime.Now, Con.AppointmentWindow, newAppts);
						int numOfAppts = newAppts.Count;
						if (m_logEvents)
						Logging.BelriBexLogging.WriteEventLogFile("Total Number of Single Appointment messages to Synchronize: " + newAppts.Count);
						foreach (int ID in newAppts) {
							if (m_SessionEnding)
								return;
							UpdateDisplayedMessage("Synchronizing Appointment ID " + ID + ". (" + numOfAppts + " left) for connection: " + Con.ConnectionName);
							numOfAppts--;
							trigger = new CTrigger();
							trigger.CaseID = -1;
							trigger.CharID = "";
							trigger.HL7MsgType = eHL7MessageType.SIU;
							trigger.EventType = eHL7EventType.ADD_APPOINTMENT;
							trigger.ErrorMsg = "";
							trigger.TableType = eTriggerTableType.APPOINTMENT;
							trigger.IntID = ID;
							trigger.Status = eTriggerStatus.WAITING;
							trigger.LastProcessedDt = System.DateTime.MinValue;
							trigger.CreatedBy = eTargetSystem.ACE;
							try {
								DLMain.GetDB().CreateTrigger(trigger);
								if (iSynchronizeBreak-- < 1) {
									iSynchronizeBreak = 100;
									UpdateActivity();
								}
							} catch (Exception SyncError) {
								Logging.BelriBexLogging.WriteErrorLogFile("Error processing Appointment: " + ID.ToString() + ".  Error: " + SyncError.Message);
							}
						}
						//We didn't send any persons in previous step so we must load them from here.
						ArrayList bt = new ArrayList();
						DLMain.GetDB().GetTriggers(eTriggerStatus.WAITING, bt, false);
					}
				} catch (Exception ex) {
					throw ex;
				} finally {
					DLMain.GetDB().CachePatientData(false);
				}

				UpdateDisplayedMessage("Writing Synchronization Messages to Database for connection: " + Con.ConnectionName);
				// With the BAData setting "true", the list is written in one CreateBigAssMessage
				// call; otherwise it goes through WriteMessages one message at a time.
				if (BA.ToLower() == "true") {
					db.CreateBigAssMessage(MessagesToWrite);
				} else {
					if (m_logEvents)
					Logging.BelriBexLogging.WriteEventLogFile("Beginning writing messages: " + System.DateTime.Now.ToLongTimeString());
						WriteMessages(MessagesToWrite, Con.TargetSystemType);
					if (m_logEvents)
					Logging.BelriBexLogging.WriteEventLogFile("Finished writing messages: " + System.DateTime.Now.ToLongTimeString());

				}


			// Saving IsSynchronized means later cycles skip initial synchronization for this
			// connection.
			Con.IsSynchronized = true;
			Con.Sequence = MessagesToWrite.Count;
			Con.SynchronizedDt = DateTime.Now;
			DLMain.GetDB().ConnectionType = Con.TargetSystemType;
			DLMain.GetDB().EnableMapping = Con.EnableMapping;
			DLMain.GetDB().UpdateConnection(Con);
		}

		/// <summary>
		/// Unlike the general synchronization, this builds the patient messages in memory with
		/// CHL7Create instead of creating triggers. The patient list passed to GetPatientList is
		/// filtered by the connection's LibrarySyncDt.
		/// </summary>
		private void SynchronizeConnectionTriggersForPracticeChoice(CConnectionInfo Con, int ConnCount, int CurrentConn) {
			int iSynchronizeBreak = 50;

			UpdateDisplayedMessage("Synchronizing..");
			if (SetPracticeLogin(Con) == false) {
				return;
			}

			List<CMessage> MessagesToWrite = new List<CMessage>();
			IHL7Data db = DLMain.GetDB();
			CHL7Create hl7Create = new CHL7Create();

			try {
				UpdateDisplayedMessage("Retrieving Patient Data for Connection " + Con.ConnectionName);
				DLMain.GetDB().CachePatientData(true);

				if (Con.MessageTypesToSend.IndexOf("ADT") != -1) {
					System.Collections.Specialized.StringCollection newPatients = new System.Collections.Specialized.StringCollection();
					DLMain.GetDB().GetPatientList(newPatients, Con.LibrarySyncDt);

					int NumOfPts = newPatients.Count;
					int PatientErrorCounter = 0;

					if (m_logEvents)
						Logging.BelriBexLogging.WriteEventLogFile("Total Number of Patients to Synchronize: " + newPatients.Count + " for connection: " + Con.ConnectionName);

					CTrigger triggerCp;
					CMessage patientMessage;
					bool isValidationException;

					foreach (string ID in newPatients) {
						if (m_SessionEnding)
							break;
						NumOfPts--;
						UpdateDisplayedMessage("Synchronizing Patient " + ID.PadLeft(12, '.') + ".  (" + NumOfPts.ToString() + " left) for connection: " + Con.ConnectionName);

						triggerCp = new CTrigger();
						triggerCp.CaseID = -1;
						triggerCp.CharID = ID;
						triggerCp.HL7MsgType = eHL7MessageType.ADT;
						triggerCp.EventType = eHL7EventType.ADD;
						triggerCp.ErrorMsg = string.Empty;
						triggerCp.TableType = eTriggerTableType.PATIENT;

						if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix") {
							triggerCp.IntID = -1;
						}

						triggerCp.Status = eTriggerStatus.WAITING;
						triggerCp.LastProcessedDt = System.DateTime.MinValue;
						triggerCp.CreatedBy = eTargetSystem.ACE;

						try {
							//Give the ID to Trigger
							if (triggerCp.ID == "")
								triggerCp.ID = Utils.CreateGUID();

							patientMessage = null;

							//Make the HL7 message
							patientMessage = hl7Create.CreatePatientMessage(triggerCp, Con);

							// Same activity refresh as in SynchronizeConnectionTriggers: first
							// after 51 patients, then every 51st.
							if (iSynchronizeBreak-- < 1) {
								iSynchronizeBreak = 50;
								UpdateActivity();
							}

							if (patientMessage != null)
								MessagesToWrite.Add(patientMessage);
						} catch (Exception SyncError) {
							// Exceptions whose message starts with "Failed to validate" are
							// neither counted nor logged here. All others count toward the same
							// 10% limit as the general synchronization.
							isValidationException = SyncError.Message.StartsWith("Failed to validate");

							if (!isValidationException) {
								PatientErrorCounter++;

								if (((float)PatientErrorCounter / (float)(newPatients.Count)) > 0.1f) {
									m_SessionEnding = true;
									break;
								} else
									Logging.BelriBexLogging.WriteErrorLogFile("Error processing Patient: " + ID + ".  Error: " + SyncError.Message);
							}
						}
					}

					if (m_SessionEnding)
						return;
				}
			} catch (Exception ex) {
				throw ex;
			} finally {
				DLMain.GetDB().CachePatientData(false);
			}

			UpdateDisplayedMessage("Writing Synchronization Messages to Database for connection: " + Con.ConnectionName);

			if (m_logEvents)
				Logging.BelriBexLogging.WriteEventLogFile("Beginning writing messages: " + System.DateTime.Now.ToLongTimeString());

			bool bBulkFileUploaded = false;
			bool bHasMessages = false;

			// Bulk upload is on unless the CommMgr registry value Choice_SendBulkFile says
			// otherwise, the default being true.
			bool bTransferAsBulkFile = Yaulw.Registry.RegKey.GetKey<bool>("CommMgr", "Choice_SendBulkFile", true);

			string orgID = Con.PracticeID;
			// Write out to local directory.
			string tempDirectory = Yaulw.Tools.PathNaming.PathEndsWithNoSlash(System.IO.Path.GetTempPath());
			// For PracticeID "123" the file is Bulk_Demographics_Data_for_Org_123.txt in the temp
			// folder. Each message's data is written as one line, and the local file is deleted
			// after the upload attempt.
			string bulkFileName = string.Format("Bulk_Demographics_Data_for_Org_{0}", orgID);
			string bulkFileExt = "txt";
			string bulkFile = string.Format(@"{0}\{1}.{2}", tempDirectory, bulkFileName, bulkFileExt);
			var bulkFileWriter = new Yaulw.File.FileWriter(bulkFileName, bulkFileExt, tempDirectory, true);
			// Write Each Patient
			foreach (var message in MessagesToWrite) {
				bHasMessages = true;
				bulkFileWriter.WriteLineA(message.MessageData);
			}

			// Keep a copy of the file when a bulk path is configured.
			try
			{
				string filecp;
				// A copy is kept only when Choice_BulkPath is set; the folder is created if
				// needed. Any failure while copying is ignored.
				filecp = Yaulw.Registry.RegKey.GetKey<string>("CommMgr", "Choice_BulkPath", string.Empty);
				if (!string.IsNullOrEmpty(filecp))
				{
					filecp = Yaulw.Tools.PathNaming.PathEndsWithSlash(filecp);
					if (!System.IO.Directory.Exists(filecp))
						System.IO.Directory.CreateDirectory(filecp);
					System.IO.File.Copy(bulkFile, filecp + bulkFileName + "." + bulkFileExt, true);
				}
			}
			catch (Exception)
			{

			}

			try {
				// The upload runs only when bulk transfer is on and at least one message was
				// built. An upload error is logged only when event logging is on.
				if (bTransferAsBulkFile) {
					if (bHasMessages) {
						int nPort = ApplicationSettings.appSettings().Choice_Port;
						string url = ApplicationSettings.appSettings().Choice_Url;
						CommMgrFileTransferClient.API.SetNetworkSettings(url, (uint)nPort);
						bBulkFileUploaded = CommMgrFileTransferClient.API.UploadBulkFile(bulkFile);
					}
				}
			}
			catch (Exception exxx) {
				if (m_logEvents)
					Logging.BelriBexLogging.WriteErrorLogFile(string.Format("Error occured when bulk uploading Practice Choice Demographics for org id {0} message {1}", orgID, exxx.Message), false);
			}

			// Delete the local file
			if (System.IO.File.Exists(bulkFile))
				System.IO.File.Delete(bulkFile);

			if (m_logEvents) {
				if (bBulkFileUploaded)
					Logging.BelriBexLogging.WriteEventLogFile("Finished writing messages: " + System.DateTime.Now.ToLongTimeString());
			}

			// && binds tighter than ||, so the connection is marked synchronized when the upload
			// succeeded, or when bulk transfer is off and messages exist. With no patient
			// messages, or a failed upload, it stays unsynchronized and the next full cycle tries
			// again.
			if (bBulkFileUploaded || !bTransferAsBulkFile && bHasMessages) {
				Con.IsSynchronized = true;
				Con.Sequence = MessagesToWrite.Count;
				Con.SynchronizedDt = DateTime.Now;
				DLMain.GetDB().ConnectionType = Con.TargetSystemType;
				DLMain.GetDB().EnableMapping = Con.EnableMapping;
				DLMain.GetDB().UpdateConnection(Con);
			}
		}

		/// <summary>
		/// Reads the shared activity record, sets this machine's name and version, and writes it
		/// back. Other fields keep the values just read. This record is what
		/// AreOtherMessagingAppsRunning inspects on other machines.
		/// </summary>
		private void UpdateActivity() {
			CActivityInfo Activity = new CActivityInfo();
			DLMain.GetDB().GetActivity(Activity);
			Activity.AppVersion = m_Version;
			Activity.Machine = m_HostName;
			DLMain.GetDB().SetActivity(Activity);
		}

		/// <summary>
		/// Every status update pumps messages. Tray menu clicks, Close and activation handlers can
		/// therefore run in the middle of any processing step that calls this. The heartbeat stops
		/// its own timer while it runs, so a second tick cannot start inside it.
		/// </summary>
		private void UpdateDisplayedMessage(String message) {
			label1.Text = message;
			Application.DoEvents();
		}

		private void m_notifyicon_DoubleClick(object sender, System.EventArgs e) {
			Visible = true;
			WindowState = FormWindowState.Normal;
			this.BringToFront();
			Activate();
			Application.DoEvents();
			// Showing and pumping first lets the window take its size before it is moved back to
			// the bottom-right corner.
			Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right - this.Width - 10, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom - this.Height- 40);
			
		}

		private void MainForm_Resize(object sender, System.EventArgs e){
			FormWindowState state = WindowState;
		}

		/// <summary>
		/// Both links are hidden first, then each is shown again if its condition still holds. The
		/// tray icon is only ever switched to the error icon here; the link handlers switch it
		/// back. Exceptions, such as the tray icon not existing yet, are ignored.
		/// </summary>
		private void CheckErrorLogAndUpdateTrayIcon() {
			try {
				ViewLogLnk.Visible = false;
                ViewValidationLogLnk.Visible = false;
				bool bIconIsError = false;

				if (Logging.BelriBexLogging.ErrorLogExists()) {
					ViewLogLnk.Visible = true;
					bIconIsError = true;
				}

				if (s_bShowPracticeChoice_ValidationErrorLog) {
					ViewValidationLogLnk.Visible = true;
					bIconIsError = true;
				}

				if (bIconIsError)
					m_notifyicon.Icon = new System.Drawing.Icon(this.GetType(), "TrayError.ico");
			} catch (Exception) { }
		}

		private void ViewLogLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ViewLogLnk.Visible = false;
			Logging.BelriBexLogging.ShowErrorLogFile();
			try {
				// The normal icon comes back only when no validation error is also pending.
				if (!s_bShowPracticeChoice_ValidationErrorLog)
					m_notifyicon.Icon = new System.Drawing.Icon(this.GetType(), "Tray.ico");
			} catch (Exception) { }
		}

		/// <summary>
		/// When using Advantage, make sure that Quadero has created features.dbf files "This
		/// needs to happen to prevent errors with the Advantage engine if no user data has been
		/// entered into the Quadero program".
		/// </summary>
		/// <returns>
		/// Returns true if Advantage is not being used or if the file has been found or can be created.
		/// </returns>
		private bool CheckQuaderoHasRunOnce() {
			// Only for ADVANTAGE, and only when the HKCU registry subkey exists but has no
			// "Current Practice" value, is false returned after a message. A missing subkey counts
			// as success.
			if (ApplicationSettings.appSettings().DatabaseType == DatabaseProvider.ADVANTAGE) {
				Microsoft.Win32.RegistryKey mrkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Quadero");
				if (mrkey != null) {
					string curPract = (string)mrkey.GetValue("Current Practice");
					mrkey.Close();
					if (curPract == null) {
						StringBuilder sb = new StringBuilder();
						sb.Append("It appears that Quadero has never run on this computer.\r\n");
						sb.Append("Please run Quadero at least once.  This will create\r\n");
						sb.Append("the necessary components required for the Communications\r\n");
						sb.Append("Messenger to run correctly.  Exiting Program.");
						HL7MessageBox.Show(sb.ToString());
						return false;
					}
				}
			}
			return true;
		}

		private bool AreOtherMessagingAppsRunning () {
			// Exit if there appears to be another HL7 app running.
			CActivityInfo Activity = new CActivityInfo();
			DLMain.GetDB().GetActivity(Activity);
			char[] charsToTrim = {' '};
			// The record's machine name is compared with trailing spaces trimmed. A record written
			// by this same machine never blocks startup.
			if (Activity.Machine.TrimEnd(charsToTrim) == m_HostName) {
				return false;
			}
			// Both times come from the activity record, so the local clock plays no part. A gap of
			// 2 minutes means another machine is active and this one exits; a gap of 5 minutes
			// lets startup continue.
			System.TimeSpan tsTest = Activity.ServerTime.Subtract(Activity.LastUpdateTime);
			if (tsTest.TotalMinutes < 3.0) {
				StringBuilder sb = new StringBuilder();
				sb.Append("It appears another HL7 messaging application has been active and connected to your database.\r\n");
				sb.Append("The HL7 messaging application can be run from 1 location only.\r\n");
				sb.Append("This application will now exit.");
				HL7MessageBox.Show(sb.ToString());
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the configuration screen to get the shared database connection properties.
		/// </summary>
		private void ShowConfigurationScreen() {
			// The dialog repeats until the user cancels or saves a valid location. Any dialog
			// result other than OK or Cancel leaves the loop without setting m_JustConfigured.
			bool bDone = false;
			this.Visible = false;
			CUserConfig configForm = new CUserConfig();
			switch (ApplicationSettings.appSettings().DatabaseType) {
				case DatabaseProvider.NONE:
					configForm.DatabaseType = "None";
					break;
				case DatabaseProvider.ADVANTAGE:
					configForm.DatabaseType = "ADVANTAGE";
					break;
				case DatabaseProvider.SQL:
					configForm.DatabaseType = "SQLSERVER";
					break;
				case DatabaseProvider.PERVASIVE:
					configForm.DatabaseType = "PERVASIVE";
					break;
			}
			configForm.SharedLocation = ApplicationSettings.appSettings().SharedServer;
			while (!bDone) {
				DialogResult r = configForm.ShowDialog(this);
				if (r == DialogResult.Cancel) {
					HL7MessageBox.Show("The application will not run until configured.  Exiting.", "Required Action", MessageBoxButtons.OK);
					m_JustConfigured = true;
					bDone = true;
				} else if (r == DialogResult.OK) {
					// For ADVANTAGE the location must contain "SHAREDDATA.ADD", ignoring case, or
					// the dialog is shown again.
					if (configForm.DatabaseType == "ADVANTAGE" && configForm.SharedLocation.ToUpper().IndexOf("SHAREDDATA.ADD") == -1) {
						HL7MessageBox.Show("This does not appear to be a valid Shared Server Location.  Please locate SharedData.add", "Incorrect File");
					} else {
						// Update config file.
						Utils.UpdateConfigFileString("SharedServer", configForm.SharedLocation, m_ConfigFile);
						Utils.UpdateConfigFileString("DatabaseType", configForm.DatabaseType, m_ConfigFile);
						Utils.UpdateConfigFileString("Configured", "true", m_ConfigFile);
						m_JustConfigured = true;
						bDone = true;
					}
				} else {
					bDone = true;
				}
			}
		}
        #endregion Events

        #region Menu items on tray

        /// <summary>
        /// Shows the window and clears the Keep On Top state set by menuItem7.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e) {
			m_notifyicon_DoubleClick(sender, e);
			TopMost = false;
		}

		/// <summary>
		/// Close goes through MainForm_Closing, with its prompt and listener shutdown.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Reconfigure writes SharedServer and DatabaseType only, without the Advantage file check.
		/// The running data layer keeps the connection made at startup, because
		/// InitiateSharedDataAccess reads these keys only during the first activation.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e) {
			CUserConfig configForm = new CUserConfig();
			switch (ApplicationSettings.appSettings().DatabaseType) {
				case DatabaseProvider.NONE:
					configForm.DatabaseType = "None";
					break;
				case DatabaseProvider.ADVANTAGE:
					configForm.DatabaseType = "ADVANTAGE";
					break;
				case DatabaseProvider.SQL:
					configForm.DatabaseType = "SQLSERVER";
					break;
				case DatabaseProvider.PERVASIVE:
					configForm.DatabaseType = "PERVASIVE";
					break;
			}
			configForm.SharedLocation = ApplicationSettings.appSettings().SharedServer;
			DialogResult r = configForm.ShowDialog(this);
			if (r != DialogResult.Cancel) {
				// Update config file.
				Utils.UpdateConfigFileString("SharedServer", configForm.SharedLocation, m_ConfigFile);
				Utils.UpdateConfigFileString("DatabaseType", configForm.DatabaseType, m_ConfigFile);
			}
		}

		private void menuItem4_Click(object sender, System.EventArgs e) {
			Logging.BelriBexLogging.ShowErrorLogArchiveFile();
		}

		private void menuItem5_Click(object sender, System.EventArgs e) {
			HL7MessageBox.Show("Communications Messenger Version: " + m_Version);
		}

		/// <summary>
		/// A 10 ms interval with the counter at 0 makes the next tick run a full cycle with
		/// schedule checks bypassed. That cycle's finally block puts the 10-second interval back.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e) {
			m_notifyicon_DoubleClick(sender, e);
			HeartBeatTimer.Interval = 10;
			m_ForceExportNow = true;
			m_HeartbeatCounter = 0;
		}
		/// <summary>
		/// TopMost stays set until menuItem1 clears it.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e) {
			this.BringToFront();
			TopMost = true;
		}

		/// <summary>
		/// Toggle the background color of the running app.
		/// Clicked from menu on try.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem8_Click(object sender, System.EventArgs e) {
			// Check for Welnenix.
			if (BackColor == Color.LightSteelBlue) {
				// Check for Welnenix (shows Welnenix Background.)
				if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == Resource.Welnenix) {

					// A LightSteelBlue form has no background image. The image is shown only for
					// WelnenixVersion "2009" here or Version "15" below; other versions leave the
					// form unchanged.
					if (ApplicationSettings.appSettings().WelnenixVersion == "2009") {
						this.BackgroundImage = BelriBex.Common.Resource.WelnenixMessengerBackground;
						this.BackColor = System.Drawing.Color.White;

						this.label1.BackColor = System.Drawing.Color.Transparent;
						this.MemLbl.BackColor = System.Drawing.Color.Transparent;

						this.menuItem8.Text = "Hide Welnenix Background";
						
						this.m_notifyicon_DoubleClick(sender, e);
					}

				}
				else if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == Resource.Quadero && ApplicationSettings.appSettings().Version == "15")
				{
					this.BackgroundImage = BelriBex.Common.Resource.Quadero15Messenger;
					this.BackColor = System.Drawing.Color.White;

					this.label1.BackColor = System.Drawing.Color.Transparent;
					this.MemLbl.BackColor = System.Drawing.Color.Transparent;

					this.menuItem8.Text = "Hide Quadero Background";

					this.m_notifyicon_DoubleClick(sender, e);
				}
			} else {
				// From a non-LightSteelBlue state, only the Resource.Quadero product returns to
				// the plain colored form; for other products the click changes nothing.
				if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == Resource.Quadero) {
					this.BackgroundImage = null;
					this.BackColor = System.Drawing.Color.LightSteelBlue;

					this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
					this.MemLbl.BackColor = System.Drawing.Color.LightSteelBlue;

					this.menuItem8.Text = "Show Quadero Background";

					this.m_notifyicon_DoubleClick(sender, e);
				}
			}
		}
        #endregion Menu items on tray


		/// <summary>
		/// Each time the form becomes visible with CoreProduct "welnenix", the skin is applied to
		/// the window handle and the back color is taken from the skin's button-face color.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);

			if (this.Visible) {
				if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix") {
					BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework.ApplyWindow(this.Handle.ToInt32());
					BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework.EnableThemeDialogTexture(this.Handle.ToInt32(), SKIN_CHILDREN);

					this.BackColor = BelriBex.Common.Utilities.Skinnerr.GetSkinner().SkinFramework.GetColor(XtremeSkinFramework.XTPColorManagerColor.COLOR_BTNFACE);
				}
			}
		}

		#region "Windows Form Designer generated code "

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.HeartBeatTimer = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.ViewLogLnk = new System.Windows.Forms.LinkLabel();
			this.TrayContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.MemLbl = new System.Windows.Forms.Label();
			this.ViewValidationLogLnk = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// HeartBeatTimer
			// 
			this.HeartBeatTimer.Interval = 5000;
			this.HeartBeatTimer.Tick += new System.EventHandler(this.HeartBeatTimer_Tick);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(346, 80);
			this.label1.TabIndex = 3;
			this.label1.Text = " Processing...";
			// 
			// ViewLogLnk
			// 
			this.ViewLogLnk.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ViewLogLnk.Location = new System.Drawing.Point(16, 64);
			this.ViewLogLnk.Name = "ViewLogLnk";
			this.ViewLogLnk.Size = new System.Drawing.Size(104, 16);
			this.ViewLogLnk.TabIndex = 4;
			this.ViewLogLnk.TabStop = true;
			this.ViewLogLnk.Text = "View Error Log";
			this.ViewLogLnk.Visible = false;
			this.ViewLogLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ViewLogLnk_LinkClicked);
			// 
			// TrayContextMenu
			// 
			this.TrayContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItem1,
																						this.menuItem8,
																						this.menuItem7,
																						this.menuItem2,
																						this.menuItem3,
																						this.menuItem4,
																						this.menuItem5,
																						this.menuItem6});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Show";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "Show Welnenix Background";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "Keep On Top";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "Exit";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "Reconfigure";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "View Error log Archive";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 6;
			this.menuItem5.Text = "Version Number";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 7;
			this.menuItem6.Text = "Export Now (override scheduled interval)";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// MemLbl
			// 
			this.MemLbl.BackColor = System.Drawing.Color.LightSteelBlue;
			this.MemLbl.Location = new System.Drawing.Point(168, 64);
			this.MemLbl.Name = "MemLbl";
			this.MemLbl.Size = new System.Drawing.Size(168, 16);
			this.MemLbl.TabIndex = 7;
			this.MemLbl.Visible = false;
			// 
			// ViewValidationLogLnk
			// 
			this.ViewValidationLogLnk.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ViewValidationLogLnk.Location = new System.Drawing.Point(124, 64);
			this.ViewValidationLogLnk.Name = "ViewValidationLogLnk";
			this.ViewValidationLogLnk.Size = new System.Drawing.Size(187, 16);
			this.ViewValidationLogLnk.TabIndex = 8;
			this.ViewValidationLogLnk.TabStop = true;
			this.ViewValidationLogLnk.Text = "View Practice Choice Validation Log";
			this.ViewValidationLogLnk.Visible = false;
			this.ViewValidationLogLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ViewValidationLogLnk_LinkClicked);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(346, 80);
			this.Controls.Add(this.ViewValidationLogLnk);
			this.Controls.Add(this.MemLbl);
			this.Controls.Add(this.ViewLogLnk);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Communications Messenger";
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears the pending validation flag before opening the log file with its default shell
		/// handler. The normal tray icon is restored only when no error log exists; failures, such
		/// as a missing file, are ignored.
		/// </summary>
		private void ViewValidationLogLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			ViewValidationLogLnk.Visible = false;
			s_bShowPracticeChoice_ValidationErrorLog = false;

			try {
				System.Diagnostics.Process.Start(Yaulw.Tools.PathNaming.PathEndsWithSlash(Logging.BelriBexLogging.LogPath) + "PracticeChoice_ValidationErrors.log");
				
				if (!Logging.BelriBexLogging.ErrorLogExists())
					m_notifyicon.Icon = new System.Drawing.Icon(this.GetType(), "Tray.ico");
			} catch (Exception) { }
		}
	}

}
