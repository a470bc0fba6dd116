/*
 * Collects a connection name, a target type and, for some types, an ID and a verifier, then
 * creates a new HL7 connection for the current practice. Initialize builds the type list from the
 * types enabled in application settings, drops types the practice already has, and records in
 * ppconnection whether an earlier TCP-client-type or Standard-type connection exists.
 * ConnectionTypeCb_SelectedIndexChanged shows or hides the ID fields for the chosen type.
 * OkBtn_Click validates the input and builds a CConnectionInfo with type-specific transport and
 * defaults. It then saves the connection, refreshes the state manager's connections, selects the
 * new one and switches the host panel. OkBtn_Click relies on Initialize having run first, because
 * ppconnection is only set there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using BelriBex.Common.Utilities;
using HL7.DataLayer;
using HL7.DataLayer.DLMain;
using XtremeSkinFramework;
using HL7.Administration.Controls;
using PracticeChoiceInterop;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Summary description for NewConnectFrm.
	/// </summary>
	public class NewConnectFrm : FormBase
	{
		private Label label1;
		private Label label2;
		private Button OkBtn;
		private Button CancelBtn;
		private ComboBox ConnectionTypeCb;
		private TextBox ConnectionNameEb;
		private Label WarningLbl;
		private Label PracticeIDLbl;
		private TextBox PracticeIDEb;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Passed unchanged to EnableThemeDialogTexture in OnVisibleChanged each time the skinned
		/// form becomes visible.
		/// </summary>
		private const int SKIN_CHILDREN = 6;
		
		/// <summary>
		/// True when any existing connection has one of the two TCP-client types or one of the two
		/// Standard types. Only Initialize sets it, and nothing shown here sets it back to false,
		/// so it stays true on this instance once set.
		/// </summary>
		private bool ppconnection = false;
		private Panel panel1;
		private Label lblOrgIDVerifier;
		private TextBox OrgVerifierEb;	

		/// <summary>
		/// Constructor
		/// </summary>
		public NewConnectFrm() : base()
		{			
			// These match the AutoScaleBaseSize of 5 by 13 set in InitializeComponent.
			DesignTimeAutoScaleWidth = (5);
			DesignTimeAutoScaleHeight = (13);

			// The skin control is added before InitializeComponent, so it sits in Controls ahead
			// of panel1; InitializeComponent then calls SetChildIndex(panel1, 0) to bring the
			// panel to the front.
			if (Skinnerr.GetSkinner().UseSkinning)
			{
				((System.ComponentModel.ISupportInitialize)(Skinnerr.GetSkinner().SkinFramework)).BeginInit();
				this.Controls.Add(Skinnerr.GetSkinner().SkinFramework);
				((System.ComponentModel.ISupportInitialize)(Skinnerr.GetSkinner().SkinFramework)).EndInit();
				Skinnerr.GetSkinner().SkinFramework.LoadSkin(Skinnerr.GetSkinner().SkinLocation, Skinnerr.GetSkinner().SkinIni);
			}
            
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base form
		/// release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Rebuilds the type list each time it runs, so it reflects connections added since the
		/// form was last shown.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize ();
			
			// Most flags start false and are turned on only by their settings. The shared-database
			// and organization-ID flags start true because neither has a setting.
			bool showMNotes = false;
			bool showSpring = false;
			bool showInsSoft = false;
			bool showPracticePartner = false;			
			bool showLMD = false;
			bool showMS = false;
			bool showQuaderoStd = false;
			bool showMDtuity = false;
			bool showRelayHealth = false;
			bool showWelnenixStd = false;
			bool showPracticeChoice = true;
						
			CStateManager	stateMgr	= CStateManager.GetStateMgr();
			stateMgr.ApplicationState = eApplicationState.eConnectionSettings;

			// Get this practices connections
			SharedDb	db			= CStateManager.GetStateMgr().dsConnections;
			
			// determine if customer has already created InstanctDx and SpringCharts connections
			bool showSharedDB	= true;	// Show by default in case customer has no conenctions

			// The settings checks can only switch a type on; the loop over existing rows below can
			// only switch it off.
			if (ApplicationSettings.appSettings().EnableMedinotes)
				showMNotes = true;
			
			if (ApplicationSettings.appSettings().EnableSpringCharts)
				showSpring = true;
			
			if (ApplicationSettings.appSettings().EnableMDAware)
				showInsSoft = true;

			if (ApplicationSettings.appSettings().EnablePracticePartner)
				showPracticePartner = true;			

			if (ApplicationSettings.appSettings().EnableWelnenixMD)
				showLMD = true;

			if (ApplicationSettings.appSettings().EnableQuaderoClinical)
				showMS = true;

			if (ApplicationSettings.appSettings().EnableMedtuity)
				showMDtuity = true;

			if (ApplicationSettings.appSettings().EnableRelayHealth)
				showRelayHealth = true;         
         
			if (ApplicationSettings.appSettings().EnableWelnenixStandard)
				showWelnenixStd = true;	
		  
			if (ApplicationSettings.appSettings().EnableQuaderoStandard)
				showQuaderoStd = true;

			// Each target type may have only one connection per practice, so an existing row hides
			// its type. Welnenix MD, Quadero Clinical and the two Standard HL7 types are never
			// hidden here; they only set ppconnection, which later decides whether default ports
			// can be assigned.
			foreach (SharedDb.HL7ConsRow hl7ConnectionRow in db.HL7Cons.Rows)
			{
				// Separate ifs rather than else-if, so each row is tested against every type, and
				// one row can clear at most one flag.
				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eSharedDb)
					showSharedDB = false;			
			
				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eMediNotes)
					showMNotes = false;

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eSpringChartsHL7)
					showSpring = false;

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eMDAware)
					showInsSoft = false;

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.ePracticePartner)
					showPracticePartner = false;

				if ((hl7ConnectionRow.TargetType == (int)eTargetSystem.eWelnenixMD) || (hl7ConnectionRow.TargetType == (int)eTargetSystem.eQuaderoClinical))
				{
					ppconnection = true;
				}

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eMedtuity)
					showMDtuity = false;

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eRelayHealth)
					showRelayHealth = false;

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eWelnenixSTDHL7)
					ppconnection = true;
		 
				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.eQuaderoSTDHL7)
					ppconnection = true;

				if (hl7ConnectionRow.TargetType == (int)eTargetSystem.ePracticeChoice)
					showPracticeChoice = false;
				
			}

		
			// The version check runs only when no organization-ID connection exists yet, so it is
			// skipped once one has been made.
			if(showPracticeChoice == true)
				showPracticeChoice = IsPracticeChoiceConnectionAllowedForThisVersion();
		
			// Define which types of targets for which connections may be created
			ConnectionTypeCb.Items.Clear();

			if (showSharedDB == true)
				ConnectionTypeCb.Items.Add("InstantDx");

			if (showMNotes == true)
				ConnectionTypeCb.Items.Add("MediNotes");

			if (showSpring == true)
				ConnectionTypeCb.Items.Add("SpringCharts");

			if (showInsSoft == true)
				ConnectionTypeCb.Items.Add("MDAware");

			if (showPracticePartner == true)
				ConnectionTypeCb.Items.Add("PracticePartner");
			
		    if (showLMD == true)
				ConnectionTypeCb.Items.Add("Welnenix MD");

			if (showMS == true)
				ConnectionTypeCb.Items.Add("Quadero Clinical");

			if (showMDtuity == true)
				ConnectionTypeCb.Items.Add("Medtuity");

			if (showRelayHealth == true)
				ConnectionTypeCb.Items.Add("RelayHealth");

			if (showQuaderoStd == true)
				ConnectionTypeCb.Items.Add("Quadero Standard HL7");

			if (showWelnenixStd == true)
				ConnectionTypeCb.Items.Add("Welnenix Standard HL7");


			if (showPracticeChoice == true)
				ConnectionTypeCb.Items.Add("PracticeChoice");
		
			// With no items, OK is disabled and SelectedIndexChanged never fires, so the ID fields
			// keep whatever visibility they already had.
			if (ConnectionTypeCb.Items.Count == 0)
			{
				OkBtn.Enabled = false;
				WarningLbl.Visible = true;
			}
			else
			{
				// Setting index 0 raises SelectedIndexChanged, which sets up the ID fields for the
				// first type.
				ConnectionTypeCb.SelectedIndex = 0;
				OkBtn.Enabled = true;
				WarningLbl.Visible = false;
			}

			// Default to Connection Name Edit box with focus
			ConnectionNameEb.Focus();

			// Done.

		}

		/// <summary>
		/// OkBtn_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OkBtn_Click(object sender, EventArgs e)
		{
		    //Remove ' chars
		    ConnectionNameEb.Text	= ConnectionNameEb.Text.Replace("'","");


            // These checks run for every type, including types whose ID box is hidden, using
            // whatever text the box holds. For example, "12345678" has 8 characters and is
            // rejected even though the box accepts up to 25.
            if (PracticeIDEb.Text.Length > 7)
            {
                if (ConnectionTypeCb.SelectedItem.ToString() == "PracticeChoice")
                {
                    HL7MessageBox.Show("Organization ID must be 7 numeric digits or less");
                }
                else
                {
                    HL7MessageBox.Show("Practice ID must be 7 numeric digits or less");
                }

                return;
            }
			
			//Verify ID is Numeric
			foreach (char c in PracticeIDEb.Text)
			{
				// Char.IsNumber also accepts other Unicode numeric characters, so "²" passes here.
				// For the organization-ID type, UInt32.TryParse later rejects it.
				if (!Char.IsNumber(c))
				{
                    if (ConnectionTypeCb.SelectedItem.ToString() == "PracticeChoice")
                    {
                        HL7MessageBox.Show("Organization ID must be Numeric");
                    }
                    else
                    {
                        HL7MessageBox.Show("Practice ID must be Numeric");
                    }

					return;
				}
			}
			
			//Remove ' chars
			PracticeIDEb.Text		= PracticeIDEb.Text.Replace("'","");

			CStateManager	stateMgr	= CStateManager.GetStateMgr();
			CFormManager	formMgr		= CFormManager.GetFormMgr();

			SharedDb		db			= CStateManager.GetStateMgr().dsConnections;

			// The name is compared without regard to case after apostrophes are stripped. For
			// example, "O'Neil" is stored as "ONeil" and clashes with an existing "ONEIL".
			bool bFound = false;
			// Ensure connection name does not conflict with another within the practice.
			foreach (SharedDb.HL7ConsRow hl7ConnectionRow in db.HL7Cons.Rows)
			{
				if (hl7ConnectionRow.ConnectionName.ToUpper() == ConnectionNameEb.Text.ToUpper())
				{
					bFound = true;
					break;
				}
			}


			if (bFound == true)
			{
				// Connection Name Dup!
				HL7MessageBox.Show("Connection Name already exists for this practice.");
				return;
			}
			
			// Create new connection object
			CConnectionInfo newConnection = new CConnectionInfo();

			// The name and the database type are set for every connection; the type branches below
			// add the rest.
			newConnection.ConnectionName	= ConnectionNameEb.Text;
			newConnection.DBType			= stateMgr.DatabaseType;
			
			// Configure him!
			if (ConnectionTypeCb.SelectedItem.ToString()=="InstantDx")
			{
				newConnection.TargetSystemType	= eTargetSystem.eSharedDb;
				newConnection.TransportType		= eTransportType.eSharedDB;
				
				// The shared-database type needs a practice ID that PracticeIDExists does not
				// report as already in use.
				if (PracticeIDEb.Text == "")
				{
					HL7MessageBox.Show("Please enter a Practice ID");
					return;
				}
				else
				{
					// Verify that Practice ID being entered is NOT already in use(in case a duplicate connection is attempting to be created)
					if (DLMain.GetDB().PracticeIDExists(PracticeIDEb.Text) == true)
					{
						HL7MessageBox.Show("Please enter a unique Practice ID.  This one is already in use by another configured practice.");
						return;
					}
				}
				newConnection.PracticeID = PracticeIDEb.Text;
			}
            else if (ConnectionTypeCb.SelectedItem.ToString() == "PracticeChoice") //practice choice
            {
                // Organization-ID checks run in this order: ID present, ID not already in use, ID
                // parses as uint, verifier present, verifier matches the ID.
                newConnection.TargetSystemType = eTargetSystem.ePracticeChoice;
                newConnection.TransportType = eTransportType.eWCF;

                if (PracticeIDEb.Text == "")
                {
                    HL7MessageBox.Show("Please enter a Organization ID");
                    return;
                }
                else
                {
                    // Verify that Practice ID being entered is NOT already in use(in case a duplicate connection is attempting to be created)
                    if (DLMain.GetDB().PracticeIDExists(PracticeIDEb.Text) == true)
                    {
                        HL7MessageBox.Show("Please enter a unique Organization ID.  This one is already in use by another configured practice.");
                        return;
                    }
                }

                if (PracticeIDEb.Text == "")
                {
                    HL7MessageBox.Show("Please enter a Organization ID");
                    return;
                }
                uint orgId = 0;
                // The comparison below is numeric, so "0012345" parses to 12345 and matches a
                // verifier whose OrgId is 12345.
                if (!UInt32.TryParse(this.PracticeIDEb.Text, out orgId))
                {
                    HL7MessageBox.Show("Please enter a valid Organization ID");
                    return;
                }


                if (OrgVerifierEb.Text == "")
                {
                    HL7MessageBox.Show("Please enter a Organization Verifier");
                    return;
                }
                try
                {
                    // A constructor exception and an OrgId mismatch both end in the same catch, so
                    // the user sees one message for either.
                    OrgIdVerifier orgIdVerifier = new OrgIdVerifier(this.OrgVerifierEb.Text);
                    if (orgId != (uint)orgIdVerifier.OrgId)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {

                    HL7MessageBox.Show("Invalid Organization Verifier (does not match Organization ID)");
                    return;
                }
				
                newConnection.PracticeID = PracticeIDEb.Text;
				
				//****BECAUSE WE CANNOT UPDATE THE HL7CONNECTION TABLE THE WAY WE WANT TO WE ARE // 
				//USING THE FILE PATH COLUMN OF THE HL7CONNECTION TABLE TO STORE THE HASHKEY VALUE 
				//FOR ORGANIZTION VALIDATION.
				newConnection.FilePath = OrgVerifierEb.Text;
            }
			else if (ConnectionTypeCb.SelectedItem.ToString()=="MediNotes")
			{
				// Set configuration information for MediNotes
				newConnection.TargetSystemType	= eTargetSystem.eMediNotes;
				// File-transport types need only a target type and a transport here; their other
				// settings keep the CConnectionInfo defaults or the generic values set below.
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="MDAware")
			{
				// Set configuration information for MDAware
				newConnection.TargetSystemType	= eTargetSystem.eMDAware;
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="PracticePartner")
			{
				// Set configuration information for Practice Partner
				newConnection.TargetSystemType	= eTargetSystem.ePracticePartner;
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="Welnenix MD")
			{
				// Set configuration information for Welnenix MD
				newConnection.TargetSystemType	= eTargetSystem.eWelnenixMD;
				// The two TCP-client types get fixed ports, folders and message types in the block
				// after the type branches.
				newConnection.TransportType		= eTransportType.eTcpClient;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="Quadero Clinical")
			{
				// Set configuration information for Quadero Clinical
				newConnection.TargetSystemType	= eTargetSystem.eQuaderoClinical;
				newConnection.TransportType		= eTransportType.eTcpClient;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="Medtuity")
			{
				// Set configuration information for Medtuity
				newConnection.TargetSystemType	= eTargetSystem.eMedtuity;
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="SpringCharts")
			{
				// Set configuration information for SpringCharts
				newConnection.TargetSystemType	= eTargetSystem.eSpringChartsHL7;
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if(ConnectionTypeCb.SelectedItem.ToString()=="Welnenix Standard HL7")
			{
				// Set configuration information for Welnenix Standard
				newConnection.TargetSystemType	= eTargetSystem.eWelnenixSTDHL7;
				newConnection.TransportType		= eTransportType.eFile;
			}	
			else if(ConnectionTypeCb.SelectedItem.ToString()=="Quadero Standard HL7")
			{
				// Set configuration information for Quadero Standard
				newConnection.TargetSystemType	= eTargetSystem.eQuaderoSTDHL7;
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString()=="RelayHealth")
			{
				// Set configuration information for Relay Health
				newConnection.TargetSystemType	= eTargetSystem.eRelayHealth;
				newConnection.TransportType		= eTransportType.eFile;
			}
			else if (ConnectionTypeCb.SelectedItem.ToString() == eTargetSystem.eEMIS_EngineeringServices.ToString())
		    {
				// Set configuration information for EMIS
				newConnection.TargetSystemType = eTargetSystem.eEMIS_EngineeringServices;
				newConnection.TransportType = eTransportType.eFile;
			}
			
			// Database and PracticeName both take the practice name from the state manager.
			newConnection.Database			= stateMgr.PracticeName;
			newConnection.PracticeName		= stateMgr.PracticeName;
			newConnection.Server			= stateMgr.ServerName;

			// select unique input and output ports
			Random rand = new Random();
			// Random.Next excludes its upper bound, so the port falls in 1000 to 19999. Welnenix MD
			// and Quadero Clinical overwrite both ports below.
			newConnection.TargetOutputPort	= rand.Next(1000,20000);
			// Every type gets input port 4444 and a random output port unless the TCP-client block
			// below overwrites both.
			newConnection.TargetInputPort	= 4444;

			// Only Welnenix MD and Quadero Clinical get fixed ports, on-data sending and the shared
			// folders. When ppconnection shows an earlier connection of those kinds or of a
			// Standard HL7 type, both ports become 0 and the user must set them by hand.
			if (newConnection.TargetSystemType == eTargetSystem.eWelnenixMD 
             || newConnection.TargetSystemType == eTargetSystem.eQuaderoClinical)  
			{
				// default ports
				if (ppconnection == true)
				{
					//Create connection messages
					newConnection.TargetInputPort = 0;
					// Zero ports mean the user must set both by hand in the edit form before this
					// connection will transmit.
					newConnection.TargetOutputPort = 0;

					StringBuilder sb = new StringBuilder();
					// The type name in the message comes from the enum's ToString, not from the
					// list item text.
					sb.Append("This is not the first " + newConnection.TargetSystemType.ToString() + " connection created." + Environment.NewLine);
					sb.Append("The first " + newConnection.TargetSystemType.ToString() + " connection had default inbound and outbound settings created. " + Environment.NewLine + "For this new connection to work you must set your own inbound and outbound transmission ports." + Environment.NewLine);
					sb.Append("The default inbound port is 7200 and the default outbound port is 9120. " + Environment.NewLine + "You must configure your ports to different values before this connection will transmit.");

					// show error
					BelriBex.Common.HL7MessageBox.Show(sb.ToString(), "Warning", MessageBoxButtons.OK, HorizontalAlignment.Left);
				}
				else
				{
					// default ports
					newConnection.TargetInputPort = 9120;
					// Fixed ports are used only for the first connection of these kinds, as
					// tracked by ppconnection.
					newConnection.TargetOutputPort = 7200;
				}

				// Send interval represents m2m3
				newConnection.SendInterval = 5;
				// Sending is set to on-data with an interval of 5.
				newConnection.SendIntervalType = eSendInterval.eOnData;


				// Adds one message type to receive and one to send, stored as the enum names.
				newConnection.MessageTypesToReceive.Add(eHL7MessageType.eORU_Z34.ToString());
				newConnection.MessageTypesToSend.Add(eHL7MessageType.eADT_Z45.ToString());
			

				// Any database type other than Quadero uses the Welnenix folders. For example, with
				// Quadero the inbound folder is the common application data folder plus
				// \Quadero\PM.
				string PM_software = stateMgr.DatabaseType == DatabaseProvider.Quadero ? "Quadero" : "Welnenix";				
				// All three folders sit under the common application data folder. For example, a
				// non-Quadero database gets ...\Welnenix\PM, ...\Welnenix\EMR and
				// ...\Welnenix\Sync.
				newConnection.FilePathIn    = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +  PM_software + "\\PM";
				newConnection.FilePath      = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +  PM_software + "\\EMR";
				newConnection.SyncFileLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +  PM_software + "\\Sync";
				if (newConnection.TargetSystemType == eTargetSystem.eWelnenixMD || newConnection.TargetSystemType == eTargetSystem.eQuaderoClinical)
				{
					newConnection.EnableMapping = true;
				}
				else
				{
					newConnection.EnableMapping = false;
				}
				
				// Application settings are saved before CreateConnection, so they are written even
				// if creating the connection fails.
				ApplicationSettings.appSettings().SaveAppSettings(eBelriBexs.ContourNext);
			}

			// The connection must be created and the connections refreshed before
			// SetCurrentConnectionByName, which looks up the new connection by name in the
			// refreshed data.
			DLMain.GetDB().CreateConnection(newConnection);

			// Refresh dataset 
			stateMgr.RefreshConnections();
			
			// Connection object will be fully populated by below method
			stateMgr.SetCurrentConnectionByName(newConnection.ConnectionName);

			// Cancel, and finish create mode
			if ((newConnection.TargetSystemType == eTargetSystem.eWelnenixMD) || (newConnection.TargetSystemType == eTargetSystem.eQuaderoClinical))
				formMgr.SetHostPanelContent(formMgr.m_ConnectionsFrm);
			else
				formMgr.SetHostPanelContent(formMgr.m_ConEditFrm);


			// The OK result is set only after every step has succeeded; any earlier return leaves
			// the form open with the input intact.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// CancelBtn_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CancelBtn_Click(object sender, EventArgs e)
		{
			// Returns to the connections form without saving anything. CancelBtn also has
			// DialogResult Cancel set in the designer.
			CFormManager	formMgr = CFormManager.GetFormMgr();
			formMgr.SetHostPanelContent(formMgr.m_ConnectionsFrm);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Every control sits inside panel1, which fills the form. The name box allows 20
		/// characters, and the ID and verifier boxes allow 25 each, though OkBtn_Click rejects IDs
		/// longer than 7.
		/// </summary>
		private void InitializeComponent()
		{
            this.OkBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ConnectionNameEb = new System.Windows.Forms.TextBox();
            this.ConnectionTypeCb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.WarningLbl = new System.Windows.Forms.Label();
            this.PracticeIDLbl = new System.Windows.Forms.Label();
            this.PracticeIDEb = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblOrgIDVerifier = new System.Windows.Forms.Label();
            this.OrgVerifierEb = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkBtn.Location = new System.Drawing.Point(137, 164);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "Ok";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(25, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Connection Name";
            // 
            // ConnectionNameEb
            // 
            this.ConnectionNameEb.Location = new System.Drawing.Point(129, 42);
            this.ConnectionNameEb.MaxLength = 20;
            this.ConnectionNameEb.Name = "ConnectionNameEb";
            this.ConnectionNameEb.Size = new System.Drawing.Size(181, 20);
            this.ConnectionNameEb.TabIndex = 1;
            this.ConnectionNameEb.Text = "";
            // 
            // ConnectionTypeCb
            // 
            this.ConnectionTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConnectionTypeCb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ConnectionTypeCb.Location = new System.Drawing.Point(129, 70);
            this.ConnectionTypeCb.Name = "ConnectionTypeCb";
            this.ConnectionTypeCb.Size = new System.Drawing.Size(181, 21);
            this.ConnectionTypeCb.TabIndex = 2;
            this.ConnectionTypeCb.SelectedIndexChanged += new System.EventHandler(this.ConnectionTypeCb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(25, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Connection Type";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelBtn.Location = new System.Drawing.Point(218, 164);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // WarningLbl
            // 
            this.WarningLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.WarningLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.WarningLbl.ForeColor = System.Drawing.Color.Blue;
            this.WarningLbl.Location = new System.Drawing.Point(57, 212);
            this.WarningLbl.Name = "WarningLbl";
            this.WarningLbl.Size = new System.Drawing.Size(376, 48);
            this.WarningLbl.TabIndex = 6;
            this.WarningLbl.Text = "No additional connection types are available for this practice.  Only one connect" +
                "ion for each target system type can be established for a practice.";
            // 
            // PracticeIDLbl
            // 
            this.PracticeIDLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PracticeIDLbl.Location = new System.Drawing.Point(25, 102);
            this.PracticeIDLbl.Name = "PracticeIDLbl";
            this.PracticeIDLbl.Size = new System.Drawing.Size(96, 16);
            this.PracticeIDLbl.TabIndex = 7;
            this.PracticeIDLbl.Text = "Practice ID";
            // 
            // PracticeIDEb
            // 
            this.PracticeIDEb.Location = new System.Drawing.Point(129, 98);
            this.PracticeIDEb.MaxLength = 25;
            this.PracticeIDEb.Name = "PracticeIDEb";
            this.PracticeIDEb.Size = new System.Drawing.Size(181, 20);
            this.PracticeIDEb.TabIndex = 3;
            this.PracticeIDEb.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblOrgIDVerifier);
            this.panel1.Controls.Add(this.OrgVerifierEb);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.PracticeIDEb);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Controls.Add(this.ConnectionNameEb);
            this.panel1.Controls.Add(this.ConnectionTypeCb);
            this.panel1.Controls.Add(this.PracticeIDLbl);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.WarningLbl);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 350);
            this.panel1.TabIndex = 8;
            // 
            // lblOrgIDVerifier
            // 
            this.lblOrgIDVerifier.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOrgIDVerifier.Location = new System.Drawing.Point(25, 132);
            this.lblOrgIDVerifier.Name = "lblOrgIDVerifier";
            this.lblOrgIDVerifier.Size = new System.Drawing.Size(93, 24);
            this.lblOrgIDVerifier.TabIndex = 9;
            this.lblOrgIDVerifier.Text = "Hash Key";
            this.lblOrgIDVerifier.Click += new System.EventHandler(this.lblOrgIDVerifier_Click);
            // 
            // OrgVerifierEb
            // 
            this.OrgVerifierEb.Location = new System.Drawing.Point(129, 128);
            this.OrgVerifierEb.MaxLength = 25;
            this.OrgVerifierEb.Name = "OrgVerifierEb";
            this.OrgVerifierEb.Size = new System.Drawing.Size(181, 20);
            this.OrgVerifierEb.TabIndex = 4;
            this.OrgVerifierEb.Text = "";
            // 
            // NewConnectFrm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(544, 350);
            this.Controls.Add(this.panel1);
            this.FrmHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "NewConnectFrm";
            this.FrmHelpProvider.SetShowHelp(this, true);
            this.Text = "NewConnectFrm";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

		#endregion

		
		/// <summary>
		/// Requires both the configured version and the file version of the program executable to
		/// reach the threshold: 2013 for Welnenix, 18 otherwise. The executable is looked up in this
		/// assembly's folder. A version setting that does not parse returns false.
		/// </summary>
		private bool IsPracticeChoiceConnectionAllowedForThisVersion()
		{
		    // Stays -1 when parsing fails, and the method then falls through to false.
		    int version = -1;
			// Any CoreProduct other than "WELNENIX", in any letter case, takes the Quadero branch.
			if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == "WELNENIX")
			{
				// The configured version is checked first, and the executable is only read once
				// that version reaches 2013.
				if (Int32.TryParse(ApplicationSettings.appSettings().WelnenixVersion, out version) == true)
				{
					//2013 and above allowed
					if (version >= 2013)
					{
						string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					
						string file = Path.Combine(path,"Welnenix.exe");

						// GetVersionInfo throws FileNotFoundException if the executable is absent;
						// this method does not catch it, so the exception reaches Initialize.
						FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(file);

						// Both values must pass. For example, a setting of 2014 with a file major
						// version of 2012 returns false.
						if (fvi.FileMajorPart >= 2013)
						{
							return true;
						}
						else
						{
							//old welnenix install good chance we dont need this but who knows
							return false;
						}
					}
				}
			}
			else
			{
				// The same two-step check, with a threshold of 18 and a different executable name.
				if (Int32.TryParse(ApplicationSettings.appSettings().QuaderoVersion, out version) == true)
				{
					//2013 and above allowed
					if (version >= 18)
					{
						string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

						string file = Path.Combine(path, "MAPA.exe");

						FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(file);

						if (fvi.FileMajorPart >= 18)
						{
							return true;
						}
						else
						{
							return false;
						}
					}
				}
			}

		    // Reached when the version setting does not parse or is below its threshold.
		    return false;
		}

		private void ConnectionTypeCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Shows the ID box under the Practice ID label, hides the verifier and re-enables OK.
			if (ConnectionTypeCb.SelectedItem.ToString()=="InstantDx")
			{
				PracticeIDLbl.Text = "Practice ID";
				PracticeIDLbl.Visible = true;
				PracticeIDEb.Visible = true;
				lblOrgIDVerifier.Visible = false;
				OrgVerifierEb.Visible = false;
				// The registry value is filled in only when the box is empty, so a typed ID
				// survives switching types and back.
				if (PracticeIDEb.Text == "")
				{
					PracticeIDEb.Text = GetOldDataRunnerPracticeID();
				}
				this.OkBtn.Enabled = true;


			}
		    else if (ConnectionTypeCb.SelectedItem.ToString() == "PracticeChoice")
		    {
                // Shows both the ID box, relabelled Organization ID, and the verifier box. OkBtn's
                // state is left unchanged.
                this.PracticeIDLbl.Text = "Organization ID";
                this.PracticeIDLbl.Visible = true;
                this.PracticeIDEb.Visible = true;

                this.lblOrgIDVerifier.Visible = true;
                this.OrgVerifierEb.Visible = true;

		    }
		    else
			{
				// Other types hide both boxes but keep their text, which OkBtn_Click still length-
				// and digit-checks.
				PracticeIDLbl.Text = "Practice ID";
				PracticeIDLbl.Visible = false;
				PracticeIDEb.Visible = false;
                this.lblOrgIDVerifier.Visible = false;
                this.OrgVerifierEb.Visible = false;

			}
		}

		/// <summary>
		/// Reads a per-user registry value and returns an empty string when either the key or the
		/// value is absent.
		/// </summary>
		private string GetOldDataRunnerPracticeID()
		{
			string PracticeID = "";
			RegistryKey DataRunner = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\TalveLin\Datarunner\Settings");
			if(DataRunner != null)
			{
				string value = (string)DataRunner.GetValue("Practice ID");
				if(value != null)
				{
					PracticeID = value;
				}
				// The key is closed only when it was opened, which is the non-null path.
				DataRunner.Close();
			}
			return PracticeID;
		}

		/// <summary>
		/// Runs on every visibility change but applies skinning only when the form becomes visible.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Skinning is applied only when the core product is Welnenix, compared without regard to
			// case, and again each time the form becomes visible.
			if(this.Visible && ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix")
			{
				// The skin framework is given the window handle as an Int32;
				// EnableThemeDialogTexture and the back colour are then applied to that same
				// handle.
				Skinnerr.GetSkinner().SkinFramework.ApplyWindow(this.Handle.ToInt32());
				Skinnerr.GetSkinner().SkinFramework.EnableThemeDialogTexture(this.Handle.ToInt32(), SKIN_CHILDREN);
				this.BackColor = Skinnerr.GetSkinner().SkinFramework.GetColor(XTPColorManagerColor.xtpColorBtnFace);
			}
		}

       

	    private void lblOrgIDVerifier_Click(object sender, EventArgs e)
	    {

	    }
	}
}
