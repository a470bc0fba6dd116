/*
 * Fills a connection-editing panel from the current connection row and passes each later user
 * change on to the owning ConEditFrm. Initialize reads the current connection from CStateManager
 * and copies it into parentForm. It then sets the protocol list, the address and ID fields, the
 * library-sync options, the send schedule and the message checkboxes, choosing which controls show
 * based on the connection's eTargetSystem. EnableChoiceConnectionControlsAndSettings switches
 * between the CHOICE layout and the normal layout. The click and change handlers at the end hold
 * almost no logic: each one returns if parentForm is null and otherwise calls a matching
 * parentForm method. parentForm must be assigned before Initialize runs, because Initialize reads
 * parentForm.ConnectionRow throughout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using BelriBex.Common;
using BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Ribbon;

namespace HL7.Administration.Forms
{
    public partial class librarySync : System.Windows.Controls.UserControl
	{
        /// <summary>
        /// Takes the new automatic-mapping state as a single bool.
        /// </summary>
        public delegate void EnableMapping(bool isEnabled);
        /// <summary>
        /// The constructor subscribes librarySync_enableMappingEvent, so raising this event updates
        /// the mapping checkboxes before or after any other subscribers run.
        /// </summary>
        public event EnableMapping enableMappingEvent;

        private const int SKIN_CHILDREN = 6;

        public librarySync()
		{
			InitializeComponent();
            // Adding the handler here, right after the XAML controls are built, makes sure the
            // checkboxes it touches exist whenever the event fires.
            enableMappingEvent += new EnableMapping(librarySync_enableMappingEvent);
		}

        /// <summary>
        /// Turning mapping on only checks cbAutomaticMapping and leaves cbSendProviders' enabled
        /// state as it is. Turning it off also disables and unchecks the providers box, because
        /// sending providers is offered only while mapping is on.
        /// </summary>
        public void librarySync_enableMappingEvent(bool isEnabled)
        {
            if (isEnabled)
            {
                cbAutomaticMapping.IsChecked = true;
            }
            else
            {
                cbAutomaticMapping.IsChecked = false;
                cbSendProviders.IsEnabled = false;
                cbSendProviders.IsChecked = false;
            }
        }

        /// <summary>
        /// Used as the first year in the CHOICE year list and as the cutoff below which a CHOICE
        /// connection's LibrarySyncDt counts as never synchronized.
        /// </summary>
        public const int MIN_YEAR_GIVEN_BY_CHOICE_REQ = 1990;
		/// <summary>
		/// Must be set before Initialize, which reads ConnectionRow from it. Every event handler
		/// below does nothing while it is null.
		/// </summary>
		public ConEditFrm parentForm;

		/// <summary>
		/// Order matters: the connection list is refreshed first, defaults are reset next, and then
		/// row values are applied in stages. Later blocks deliberately overwrite what earlier
		/// blocks set, for example the protocol index and practice-ID enabling.
		/// </summary>
		public void Initialize()
		{			
			if(parentForm != null)
			{
				// Clears userReSync at the start of every load. The ForceResyncCb block near the
				// end re-enables that checkbox only if this flag has become true again by then.
				parentForm.userReSync = false;
			}			
            cbBypassSync.IsChecked = false;
			if (parentForm != null)
			{
				// Handler forwarding to parentForm stays switched off while controls are filled
				// programmatically. It is switched back on only as the last step of this method.
				parentForm.EventHandlersEnabled = false;
			}

			CStateManager stateMgr;
			stateMgr = CStateManager.GetStateMgr();
			// Refreshes the connections before the current connection and its row are read below.
			stateMgr.RefreshConnections();

			// Sets the defaults first, so any value the row does not supply (for example an
			// interval below 1) keeps its default.
			ResetValues();

			stateMgr.ApplicationState = eApplicationState.eEditingConnection;
			parentForm.ConnectionId = stateMgr.CurrentConnection;
			parentForm.ConnectionRow = stateMgr.GetCurrentConnectionRow();
			parentForm.SetStatus("Editing Connection " + parentForm.ConnectionRow.ConnectionName);						
						
	
			bool isChoice = false;
			// The CHOICE flag is separate from isChoice. isChoice is set only for the two
			// dashboard targets, and it controls the library-sync group.
			bool isChoiceConnection = stateMgr.GetConnectionTarget(parentForm.ConnectionRow.ConnectionID) == eTargetSystem.CHOICE;

			// Always puts the non-CHOICE layout back first. Controls hidden for a CHOICE
			// connection that was edited earlier reappear, and the CHOICE layout is applied again
			// further down only when needed.
			EnableChoiceConnectionControlsAndSettings(false);

			// Dashboard connection needs a little magic
            if ((stateMgr.GetConnectionTarget(parentForm.ConnectionRow.ConnectionID) == eTargetSystem.DASHBOARD_WELNENIX) ||
                (stateMgr.GetConnectionTarget(parentForm.ConnectionRow.ConnectionID) == eTargetSystem.DASHBOARD_QUADERO))
			{
				isChoice = true;
				// Changes an application-wide setting, not just this form.
				ApplicationSettings.appSettings().SyncLibraries = true;
			}

			DateTime legacyThreshold;
			if (isChoice)
			{
                legacyThreshold = new DateTime(2007, 1, 1);
				// Any sync date before the start of 2007 is shown as never synchronized. For
				// example, a LibrarySyncDt in late 2006 shows "Libraries have not synchronized."
				if (parentForm.ConnectionRow.LibrarySyncDt < legacyThreshold)
				{
					lblLibrarySyncDt.Caption = "Libraries have not synchronized.";
				}
				else
				{
					lblLibrarySyncDt.Caption = "Last Synchronization: " + parentForm.ConnectionRow.LibrarySyncDt.ToShortDateString();
				}
				// All library checkboxes start unchecked here. The loop over the send-message rows
				// further down re-checks the ones that have a matching row.
				cbRcvAppt.IsChecked = false;
				cbRcvAppt.Visibility = Visibility.Visible;
				cbSendProviders.IsChecked = false;
				cbSendFacilities.IsChecked = false;
				cbSendProcedureCodes.IsChecked = false;
				cbSendDiagnosisCodes.IsChecked = false;
				gbLibrarySynchronization.Visibility = Visibility.Visible;
                cbAutomaticMapping.Visibility = System.Windows.Visibility.Visible;
				// cbSendProviders can be used only when mapping is on; this matches both the
				// mapping event handler and the mapping click handler.
				if ((parentForm.ConnectionRow.EnableMapping))
				{
                    cbAutomaticMapping.IsChecked = true;
                    cbSendProviders.IsEnabled = true;
				}
				else
				{
                    cbAutomaticMapping.IsChecked = false;
                    cbSendProviders.IsEnabled = false;
				}
			}
            else
            {
                // Hidden, rather than collapsed, keeps the space these controls take in the
                // layout.
                cbRcvAppt.Visibility = Visibility.Hidden;
                gbLibrarySynchronization.Visibility = Visibility.Hidden;
                cbAutomaticMapping.Visibility = System.Windows.Visibility.Hidden;
            }
			
            if (parentForm.ConnectionRow.IsSynchronized)
            {
                cbBypassSync.IsChecked = true;
            }
            // The stored TargetType number is cast to the enum, and the enum name is shown as the
            // target label.
            eTargetSystem targetSystem = (eTargetSystem)parentForm.ConnectionRow.TargetType;
			TargetSystemLbl.Content = targetSystem.ToString();

            // Non-Choice targets get five protocols and Choice gets one. The listed targets below
            // replace this list again.
            if (!isChoiceConnection)
            {
                // Item order here fixes the indexes that the switch below uses: TCP 0, SFTP 1,
                // HTTPS 2, FILE 3, FTP 4.
                ProtocolCb.ItemsSource = new ComboBoxDataItem[] { new ComboBoxDataItem("TCP", "TCP"), new ComboBoxDataItem("SFTP", "SFTP"), new ComboBoxDataItem("HTTPS", "HTTPS"), new ComboBoxDataItem("FILE", "FILE"), new ComboBoxDataItem("FTP", "FTP") };
            }
            else
            {
                ProtocolCb.ItemsSource = new ComboBoxDataItem[] { new ComboBoxDataItem("CHOICE_TCP", "CHOICE_TCP") };
            }

            if (!isChoiceConnection)
            {
                // Maps the stored transport type to its position in the five-item list. An unknown
                // value leaves the selection unchanged.
                switch (parentForm.ConnectionRow.TransportType)
                {
                    case (int) ConnectionConfigKeys.eTransportType.TCP:
                        ProtocolCb.SelectedIndex = 0;
                        break;
                    case (int) ConnectionConfigKeys.eTransportType.FILE:
                        ProtocolCb.SelectedIndex = 3;
                        break;
                    case (int) ConnectionConfigKeys.eTransportType.HTTPS:
                        ProtocolCb.SelectedIndex = 2;
                        break;
                    case (int) ConnectionConfigKeys.eTransportType.SFTP:
                        ProtocolCb.SelectedIndex = 1;
                        break;
                    case (int) ConnectionConfigKeys.eTransportType.FTP:
                        ProtocolCb.SelectedIndex = 4;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // A CHOICE connection has only the single CHOICE_TCP item, so index 0 is its only
                // choice.
                ProtocolCb.SelectedIndex = 0;
            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Editing connection; TargetSystem: " + targetSystem.ToString());
            }
			// A DASHBOARD_EHR connection gets a fixed protocol and cannot receive messages. Its
			// protocol index is set further down.
			if (targetSystem == eTargetSystem.DASHBOARD_EHR)
			{
				ProtocolCb.IsEnabled = false;
                RcvMsgsCb.IsEnabled = false;
                RcvMsgsCb.IsChecked = false;
			}
			else
			{
                switch (targetSystem)
                {
                    case eTargetSystem.WINPT:
                    case eTargetSystem.WINPTFILE:
                    case eTargetSystem.DASHBOARD_WELNENIX:
                    case eTargetSystem.DASHBOARD_QUADERO:
                    case eTargetSystem.QUADERO:
                    case eTargetSystem.InstantDx:
                    case eTargetSystem.WELNENIX:
                    case eTargetSystem.SeldavanDataExchange:
                        // These targets get a two-item list and are selected by value instead of
                        // by index. A stored SFTP is shown as FILE, while HTTPS, FTP and unknown
                        // values set no value.
                        ProtocolCb.IsEnabled = true;
                        ProtocolCb.ItemsSource = new ComboBoxDataItem[] { new ComboBoxDataItem("TCP", "TCP"), new ComboBoxDataItem("FILE", "FILE") };
                        
                        switch (parentForm.ConnectionRow.TransportType)
                        {
                            case (int) ConnectionConfigKeys.eTransportType.FILE:
                                ProtocolCb.Value = "FILE";
                                break;
                            case (int) ConnectionConfigKeys.eTransportType.TCP:
                                ProtocolCb.Value = "TCP";
                                break;
                            case (int) ConnectionConfigKeys.eTransportType.SFTP:
                                ProtocolCb.Value = "FILE";
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        // Other targets keep the list built above; the protocol can be changed for
                        // them unless the connection is CHOICE.
                        if (isChoiceConnection)
                        {
                            ProtocolCb.IsEnabled = false;
                        }
                        else
                        {
                            ProtocolCb.IsEnabled = true;
                        }
                        break;
                }
			}

            // Covers both "nothing selected" (-1) and index 0. When TCP was selected at index 0,
            // the index is replaced with the raw TransportType number.
            if ((ProtocolCb.SelectedIndex <= 0) && !isChoiceConnection)
			{
				ProtocolCb.SelectedIndex = parentForm.ConnectionRow.TransportType;
			}

			if (targetSystem == eTargetSystem.DASHBOARD_EHR)
			{                
                // Index 1 is chosen for DASHBOARD_EHR, and the computer field is filled with fixed
                // text and locked.
                ProtocolCb.SelectedIndex = 1;
                ComputerEb.Text = "Instant Dx Server";
                ComputerEb.IsEnabled = false;

                lblPracticeId.Visibility = Visibility.Visible;
                tbPracticeId.Visibility = Visibility.Visible;
                tbPracticeId.IsEnabled = false;
                // A practice ID of "0" is treated as no practice ID, so the field is left empty.
                if (parentForm.ConnectionRow.PracticeID != "0")
                {
                    tbPracticeId.Text = parentForm.ConnectionRow.PracticeID;
                }
                else
                {
                    tbPracticeId.Text = "";
                    tbPracticeId.HasText = false;
                }

                // Fields that are hidden and unused are marked HasText true, while visible empty
                // fields are marked false. This file keeps that pattern throughout.
                tbPartnerId.Visibility = Visibility.Hidden;
                tbPartnerId.IsEnabled = false;
                tbPartnerId.HasText = true;
                lblPartner_Id.Visibility = Visibility.Hidden;
			}
			else if (targetSystem == eTargetSystem.InstantDx)
			{
				lblPracticeId.Visibility = Visibility.Visible;
				tbPracticeId.IsEnabled = true;
				tbPracticeId.Visibility = Visibility.Visible;				
                tbPracticeId.HasText = false;

				lblPartner_Id.Visibility = Visibility.Visible;
				tbPartnerId.Visibility = Visibility.Visible;
                tbPartnerId.HasText = false;
				tbPartnerId.IsEnabled = true;

                // For InstantDx an empty string means no value; both IDs and the target URL can be
                // edited.
                if (parentForm.ConnectionRow.PracticeID != "")
                {
                    tbPracticeId.Text = parentForm.ConnectionRow.PracticeID;
                    tbPracticeId.HasText = true;
                }
                else
                {
                    tbPracticeId.Text = "";
                }

                if (parentForm.ConnectionRow.PartnerID != "")
                {
                    tbPartnerId.Text = parentForm.ConnectionRow.PartnerID;
                    tbPartnerId.HasText = true;
                }
                else
                {
                    tbPartnerId.Text = "";
                }

                ComputerEb.Text = parentForm.ConnectionRow.TargetURL;
			}
			else if (isChoiceConnection)
			{
                EnableChoiceConnectionControlsAndSettings(true);
            }
			else
			{
                // Set ComputerEb to the host name iff the TargetURL is not a local host.
				if (parentForm.ConnectionRow.TargetURL != "127.0.0.1")
				{
					ComputerEb.Text = parentForm.ConnectionRow.TargetURL;
				}
				// Clears the fixed DASHBOARD_EHR text in case it is still in the field from a
				// previous connection.
				if (ComputerEb.Text ==  "Instant Dx Server")
				{
					ComputerEb.Text = "";
				}
				ComputerEb.IsEnabled = true;

                lblPracticeId.Visibility = Visibility.Hidden;
                tbPracticeId.IsEnabled = false;
                tbPracticeId.HasText = true;
                tbPracticeId.Visibility = Visibility.Hidden;

                lblPartner_Id.Visibility = Visibility.Hidden;
                tbPartnerId.Visibility = Visibility.Hidden;
                tbPartnerId.IsEnabled = false;
                tbPartnerId.HasText = true;
			}

			// Runs after the if/else chain and overrides it for the two EHR targets. Both IDs are
			// shown and editable, and the protocol index comes directly from the stored
			// TransportType.
			if ((targetSystem == eTargetSystem.WELNENIX_EHR) || (targetSystem == eTargetSystem.QUADERO_EHR))
			{
				ComputerEb.IsEnabled = true;
				ComputerEb.Text = parentForm.ConnectionRow.TargetURL;

				lblPracticeId.Visibility = Visibility.Visible;
				tbPracticeId.IsEnabled = true;
				tbPracticeId.Visibility = Visibility.Visible;

				lblPartner_Id.Visibility = Visibility.Visible;
                tbPartnerId.Visibility = Visibility.Visible;
                tbPartnerId.IsEnabled = true;
                
                tbPracticeId.Text = parentForm.ConnectionRow.PracticeID;
                tbPartnerId.Text = parentForm.ConnectionRow.PartnerID;
				ProtocolCb.SelectedIndex = parentForm.ConnectionRow.TransportType;
			}

			// The service directory field and its browse button appear only for these three
			// targets; for them HasText is true even when the directory is empty.
			if (targetSystem == eTargetSystem.DASHBOARD_WELNENIX || targetSystem == eTargetSystem.DASHBOARD_QUADERO || targetSystem == eTargetSystem.SeldavanDataExchange)
			{						
				lblPPServerLocation.Visibility = Visibility.Visible;
				tbPPServerLocation.IsEnabled = true;
				tbPPServerLocation.Visibility = Visibility.Visible;
                if (parentForm.ConnectionRow.PPServiceDirectory != "")
                {
                    tbPPServerLocation.Text = parentForm.ConnectionRow.PPServiceDirectory;
                }
                else
                {
                    tbPPServerLocation.Text = "";
                }
                tbPPServerLocation.HasText = true;

				btBrowseDirectory.Visibility = Visibility.Visible;
			}
			else
			{
				lblPPServerLocation.Visibility = Visibility.Hidden;
				tbPPServerLocation.IsEnabled = false;
				tbPPServerLocation.Visibility = Visibility.Hidden;
				// For every other target the field is cleared, so a value left over from an
				// earlier connection is dropped.
				tbPPServerLocation.Text = "";
				tbPPServerLocation.HasText = false;

				btBrowseDirectory.Visibility = Visibility.Hidden;
			}
            
			// For a CHOICE connection with a sync year before 1990, the interval is forced to 1
			// both in the editor and in the row itself. Otherwise an interval of 1 or more is
			// copied, and 0 or less keeps the default of 5.
			if (isChoiceConnection && parentForm.ConnectionRow.LibrarySyncDt.Year < MIN_YEAR_GIVEN_BY_CHOICE_REQ)
			{
                SendEveryNb.Value = 1;
				parentForm.ConnectionRow.Interval = 1;
			}
			else if (parentForm.ConnectionRow.Interval >= 1)
			{
                SendEveryNb.Value = parentForm.ConnectionRow.Interval;
			}

            // The interval type index is set before SetDaysOfWeekVisibility runs at the end, which
            // reads it.
            SendEveryCb.SelectedIndex = parentForm.ConnectionRow.IntervalType;
            // The appointment window shows the row's, which replaces the 10 from ResetValues.
            ApptWindowNb.Value = parentForm.ConnectionRow.AppointmentWindow;

			// A connection that is not synchronized gets a forced resync that is checked and
			// locked. A synchronized connection leaves the choice to the user.
			if (!parentForm.ConnectionRow.IsSynchronized)
			{
                ForceResyncCb.IsChecked = true;
                ForceResyncCb.IsEnabled = false;
                if (parentForm.userReSync)
                {
                    ForceResyncCb.IsEnabled = true;
                }
            }
            else
            {
				ForceResyncCb.IsChecked = false;
                ForceResyncCb.IsEnabled = true;
			}

			// On a CHOICE connection the appointment box is not reset here;
			// EnableChoiceConnectionControlsAndSettings has hidden it.
			if (!isChoiceConnection)
			{
                TransmitApptsCb.IsChecked = false;
                TransmitApptsCb.IsEnabled = true;
			}
            
            TransmitPatientsCb.IsChecked = false;
            TransmitPatientsCb.IsEnabled = true;

			// Each send-message row checks at most one box, matched by exact string comparison.
			// Duplicate rows have no extra effect, and unknown types are ignored.
			foreach (SendMsgsTblRow row in parentForm.ConnectionRow.GetSendMsgsTblRows())
			{
				if (row.MessageType == "ADT")
				{
					TransmitPatientsCb.IsChecked = true;
				}
				else if (row.MessageType == "SIU")
				{
					TransmitApptsCb.IsChecked = true;
				}
				else if (row.MessageType == Resource.Providers)
				{
					cbSendProviders.IsChecked = true;
				}
				else if (row.MessageType == Resource.ProcedureCodes)
				{
					cbSendProcedureCodes.IsChecked = true;
				}
				else if (row.MessageType == Resource.DiagnosisCodes)
				{
					cbSendDiagnosisCodes.IsChecked = true;
				}
				else if (row.MessageType == Resource.Facilities)
				{
					cbSendFacilities.IsChecked = true;
				}
			}

			// Appointments and receiving are turned off after the row loop, so these targets never
			// show them checked. DASHBOARD_EHR's practice ID becomes editable again here, undoing
			// the lock set earlier.
			if ((targetSystem == eTargetSystem.InstantDx) || (targetSystem == eTargetSystem.DASHBOARD_EHR))
			{
                TransmitApptsCb.IsChecked = false;
                TransmitApptsCb.IsEnabled = false;
                RcvMsgsCb.IsEnabled = false;
                RcvMsgsCb.IsChecked = false;
                if (targetSystem == eTargetSystem.DASHBOARD_EHR)
                {
                    tbPracticeId.IsEnabled = true;
                }
			}
			else if (!isChoiceConnection)
			{
				RcvMsgsCb.IsEnabled = true;
				RcvMsgsCb.IsChecked = false;
				// The receive caption depends on the lower-cased CoreProduct setting. Any other
				// product leaves the caption as it was.
				if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix")
				{
					if (targetSystem == eTargetSystem.DASHBOARD_WELNENIX)
					{
						RcvMsgsCb.Content = "Receive WelnenixMD transactions";
					}
					else
					{
						RcvMsgsCb.Content = "Receive Messages.";
					}

				}
				else if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "quadero")
				{
					if (targetSystem == eTargetSystem.DASHBOARD_QUADERO)
					{
						RcvMsgsCb.Content = "Receive Quadero Clinical transactions";
					}
					else
					{
						RcvMsgsCb.Content = "Receive Messages.";
					}
				}

                if (targetSystem != eTargetSystem.DASHBOARD_EHR)
                {
                    // DFT rows check the receive box, and appointment-status rows check cbRcvAppt;
                    // other message types are ignored.
                    foreach (RcvMsgsTblRow row in parentForm.ConnectionRow.GetRcvMsgsTblRows())
                    {
                        if (row.MessageType == "DFT")
                        {
                            RcvMsgsCb.IsChecked = true;
                        }
                        else if (row.MessageType == Resource.SendReceiveApptStatus)
                        {
                            cbRcvAppt.IsChecked = true;
                        }
                    }
                }

				// The EHR targets cannot receive, even if the receive-message rows above checked
				// the box.
				if ((targetSystem == eTargetSystem.QUADERO_EHR) || (targetSystem == eTargetSystem.WELNENIX_EHR))
				{
                    RcvMsgsCb.IsEnabled = false;
                    RcvMsgsCb.IsChecked = false;
				}
			}
            
            // Day checkboxes are set from the send-days rows, and then the day group is shown or
            // hidden based on the interval type already selected.
            InitializeDaysOfWeekChecks();

			SetDaysOfWeekVisibility();

			if (parentForm != null)
			{
				parentForm.EventHandlersEnabled = true;
			}
		}

        /// <summary>
        /// With true, hides the computer, partner and transmit/receive controls, relabels the
        /// practice ID as "Org Id" and fills the month and year pickers. With false, restores those
        /// controls but leaves the visibility of the ID fields to later steps. Opacity is changed
        /// along with Visibility.
        /// </summary>
        private void EnableChoiceConnectionControlsAndSettings(bool isChoiceConnection)
        {
            lblTargetIP.Visibility = (isChoiceConnection) ? Visibility.Hidden : Visibility.Visible;
            lblTargetIP.Opacity = (isChoiceConnection) ? 0.0 : 1.0;

            ConfigureLnk.Visibility = (isChoiceConnection) ? Visibility.Hidden : Visibility.Visible;
            ConfigureLnk.Opacity = (isChoiceConnection) ? 0.0 : 1.0;

            lblComputer.Visibility = (isChoiceConnection) ? Visibility.Hidden : Visibility.Visible;
            lblComputer.Opacity = (isChoiceConnection) ? 0.0 : 1.0;

            ComputerEb.IsEnabled = (isChoiceConnection) ? false : true;
            // Switching to CHOICE clears the computer text and marks it HasText true; switching
            // back keeps whatever text and flag it had.
            ComputerEb.Text = (isChoiceConnection) ? "" : ComputerEb.Text;
            ComputerEb.Visibility = (isChoiceConnection) ? Visibility.Hidden : Visibility.Visible;
            ComputerEb.Opacity = (isChoiceConnection) ? 0.0 : 1.0;
            ComputerEb.HasText = (isChoiceConnection) ? true : ComputerEb.HasText;

            lblPartner_Id.Visibility = (isChoiceConnection) ? Visibility.Hidden : lblPartner_Id.Visibility;  // Otherwise, loading IDs may control the visibility
            lblPartner_Id.Opacity = (isChoiceConnection) ? 0.0 : 1.0;

            tbPartnerId.IsEnabled = (isChoiceConnection) ? false : true;
            tbPartnerId.Text = (isChoiceConnection) ? "" : tbPartnerId.Text;
            tbPartnerId.Visibility = (isChoiceConnection) ? Visibility.Hidden : tbPartnerId.Visibility;  // Otherwise, loading IDs may control the visibility
            tbPartnerId.Opacity = (isChoiceConnection) ? 0.0 : 1.0;
            tbPartnerId.HasText = (isChoiceConnection) ? true : tbPartnerId.HasText;


            lblPracticeId.Content = (isChoiceConnection) ? "Org Id" : "Practice ID";
            lblPracticeId.Visibility = (isChoiceConnection) ? Visibility.Visible : lblPracticeId.Visibility; // Otherwise, loading IDs may control the visibility
            
            tbPracticeId.IsEnabled = (isChoiceConnection) ? false : true;
            tbPracticeId.Visibility = (isChoiceConnection) ? Visibility.Visible : tbPracticeId.Visibility; // Otherwise, loading IDs may control the visibility
            tbPracticeId.IsEnabled = (isChoiceConnection) ? false : true;
            // Runs in both modes, so the practice ID always shows the row's value right after this
            // call.
            tbPracticeId.Text = parentForm.ConnectionRow.PracticeID;


            TransmitApptsCb.Visibility = (isChoiceConnection) ? Visibility.Hidden : Visibility.Visible;
            TransmitApptsCb.Opacity = (isChoiceConnection) ? 0.0 : 1.0;
            RcvMsgsCb.Visibility = (isChoiceConnection) ? Visibility.Hidden : Visibility.Visible;
            RcvMsgsCb.Opacity = (isChoiceConnection) ? 0.0 : 1.0;


            grpChoiceDemographicSelect.Visibility = (isChoiceConnection) ? Visibility.Visible : Visibility.Hidden;
            grpChoiceDemographicSelect.Opacity = (isChoiceConnection) ? 1.0 : 0.0;

            lblChoiceMonth.Visibility = (isChoiceConnection) ? Visibility.Visible : Visibility.Hidden;
            lblChoiceMonth.Opacity = (isChoiceConnection) ? 1.0 : 0.0;


            if (isChoiceConnection)
            {
                // Twelve items with two-digit labels, "01" through "12". Index i stands for month
                // i + 1.
                ComboBoxDataItem[] choiceMonths = new ComboBoxDataItem[12];
                for (int i = 0; i < 12; i++)
                {
                    int monthVal = i + 1;
                    choiceMonths[i] = new ComboBoxDataItem(monthVal.ToString("D2"), monthVal.ToString("D2"));
                }
                choiceMonth.ItemsSource = choiceMonths;
            }
            choiceMonth.Visibility = (isChoiceConnection) ? Visibility.Visible : Visibility.Hidden;
            choiceMonth.Opacity = (isChoiceConnection) ? 1.0 : 0.0;

            lblChoiceYear.Visibility = (isChoiceConnection) ? Visibility.Visible : Visibility.Hidden;
            lblChoiceYear.Opacity = (isChoiceConnection) ? 1.0 : 0.0;


            int currYear = DateTime.Now.Year;
            // The year list holds yearDiff + 1 items, from 1990 through the current year, so index
            // k stands for year 1990 + k and the last index is the current year.
            int yearDiff = currYear - MIN_YEAR_GIVEN_BY_CHOICE_REQ;
            if (isChoiceConnection)
            {
                ComboBoxDataItem[] choiceYears = new ComboBoxDataItem[yearDiff + 1];
                for (int i = 0; i <= yearDiff; i++)
                {
                    int yearVal = MIN_YEAR_GIVEN_BY_CHOICE_REQ + i;
                    choiceYears[i] = new ComboBoxDataItem(yearVal.ToString("D4"), yearVal.ToString("D4"));
                }
                choiceYear.ItemsSource = choiceYears;
            }
            choiceYear.Visibility = (isChoiceConnection) ? Visibility.Visible : Visibility.Hidden;
            choiceYear.Opacity = (isChoiceConnection) ? 1.0 : 0.0;


            // Initialize Month-Year for selection
            if (isChoiceConnection)
            {
                DateTime legacyThreshold = new DateTime(MIN_YEAR_GIVEN_BY_CHOICE_REQ, 1, 1);
                DateTime lastSyncDate = parentForm.ConnectionRow.LibrarySyncDt;
                DateTime currDate = DateTime.Now;
                bool isCreatedAfterThresholdDate = lastSyncDate >= legacyThreshold;

                // A sync date before 1 January 1990 selects month 01 and the current year.
                // Otherwise the month and year of the last sync are selected.
                if (!isCreatedAfterThresholdDate)
                {
                    choiceMonth.SelectedIndex = 0;
                    choiceYear.SelectedIndex = choiceYear.Items.Count - 1;
                }
                else
                {
                    if ((lastSyncDate.Year >= MIN_YEAR_GIVEN_BY_CHOICE_REQ) && (lastSyncDate.Year <= currYear))
                    {
                        // For example, a last sync in year 1990 + 3 selects year index 3. A year
                        // later than the current one falls back to the last item.
                        choiceYear.SelectedIndex = lastSyncDate.Year - MIN_YEAR_GIVEN_BY_CHOICE_REQ;
                    }
                    else
                    {
                        choiceYear.SelectedIndex = choiceYear.Items.Count - 1;
                    }
                    if ((lastSyncDate.Month >= 1) && (lastSyncDate.Month <= 12))
                    {
                        choiceMonth.SelectedIndex = lastSyncDate.Month - 1;
                    }
                    else
                    {
                        choiceMonth.SelectedIndex = 0;
                    }
                }
            }
        }
		
		/// <summary>
		/// These defaults are partly overwritten later in Initialize, where the interval and the
		/// appointment window come from the row.
		/// </summary>
		private void ResetValues()
		{
			// Clears the address and ID fields, so values from a previously loaded connection do
			// not remain.
			ComputerEb.Text = "";
            tbPracticeId.Text = "";
            tbPartnerId.Text = "";
            SendEveryNb.Value = 5;
			SendEveryCb.SelectedIndex = 0;
            ApptWindowNb.Value = 10;
		}

		/// <summary>
		/// Interval type index 2 means sending on chosen weekdays. In that case the numeric
		/// interval is disabled and the day checkboxes are shown; any other index hides them.
		/// </summary>
		public void SetDaysOfWeekVisibility()
		{
			if (SendEveryCb.SelectedIndex == 2)
			{
				SendEveryNb.IsEnabled = false;
				SendDaysGb.Visibility = Visibility.Visible;			
			}
			else
			{
				SendEveryNb.IsEnabled = true;
				SendDaysGb.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// All seven boxes are cleared first, so only days with a send-days row end up checked.
		/// </summary>
		public void InitializeDaysOfWeekChecks()
		{
            SundayCb.IsChecked = false;
            MondayCb.IsChecked = false;
            TuesdayCb.IsChecked = false;
            WednesdayCb.IsChecked = false;
            ThursdayCb.IsChecked = false;
            FridayCb.IsChecked = false;
            SaturdayCb.IsChecked = false;

			foreach (SendDaysTblRow sendDaysRow in parentForm.ConnectionRow.GetSendDaysTblRows())
			{
				// Day names are compared in upper case, so stored names match regardless of case.
				// Unknown names are ignored.
				switch (sendDaysRow.Day.ToUpper())
				{
					case "SUNDAY":
                        SundayCb.IsChecked = true;
						break;

					case "MONDAY":
                        MondayCb.IsChecked = true;
						break;

					case "TUESDAY":
                        TuesdayCb.IsChecked = true;
						break;

					case "WEDNESDAY":
                        WednesdayCb.IsChecked = true;
						break;

					case "THURSDAY":
                        ThursdayCb.IsChecked = true;
						break;

					case "FRIDAY":
                        FridayCb.IsChecked = true;
						break;

					case "SATURDAY":
                        SaturdayCb.IsChecked = true;
						break;
				}
			}
		}

		#region Control Events for librarySync.xaml

		/// <summary>
		/// The dialog opens at the current directory text, and the text changes only when the user
		/// confirms with OK.
		/// </summary>
		private void btBrowseDirectory_Click(object sender, RoutedEventArgs e)
		{
			if (parentForm != null)
			{
				using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
				{
                    folderBrowserDialog.SelectedPath = tbPPServerLocation.Text;
                    folderBrowserDialog.ShowNewFolderButton = true;
					
					DialogResult result = folderBrowserDialog.ShowDialog();
					if (result == System.Windows.Forms.DialogResult.OK)
					{
                        tbPPServerLocation.Text = folderBrowserDialog.SelectedPath;
					}
				}
			}
		}

        /// <summary>
        /// IsChecked.Value passes a plain bool, which requires the checkbox to have a non-null
        /// state; the three handlers below do the same.
        /// </summary>
        private void cbSendProviders_Click(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.SendProvidersCheckedChanged(cbSendProviders.IsChecked.Value);
            }
        }

        private void cbSendFacilities_Click(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.SendFacilitiesCheckedChanged(cbSendFacilities.IsChecked.Value);
            }
        }

        private void cbSendProcedureCodes_Click(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.SendProcedureCodesCheckedChanged(cbSendProcedureCodes.IsChecked.Value);
            }
        }

        private void cbSendDiagnosisCodes_Click(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.SendDiagnosisCodesCheckedChanged(cbSendDiagnosisCodes.IsChecked.Value);
            }
        }


        /// <summary>
        /// Passes the configure link click on to parentForm unchanged.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.ConfigureLnk_LinkClicked(sender, e);
            }
        }

		/// <summary>
		/// This handler and those below pass the original sender and event args on, so parentForm
		/// reads the control state itself.
		/// </summary>
		private void ForceResyncCb_Click(object sender, RoutedEventArgs e)
		{
            if (parentForm != null)
            {
                parentForm.ForceResyncCb_CheckedChanged(sender, e);
            }
		}
		
		private void TransmitApptsCb_Click(object sender, RoutedEventArgs e)
		{
            if (parentForm != null)
            {
				parentForm.TransmitApptsCb_CheckedChanged(sender, e);
            }
		}

		private void TransmitPatientsCb_Click(object sender, RoutedEventArgs e)
		{
			if (parentForm != null)
			{
				parentForm.TransmitPatientsCb_CheckedChanged(sender, e);
			}
		}

		/// <summary>
		/// parentForm receives a one-entry dictionary keyed by the checkbox caption text and
		/// holding its new checked state. The day is therefore identified by the caption, not by
		/// the control.
		/// </summary>
		private void DayOfWeek_Checked(object sender, RoutedEventArgs e)
		{
			if (parentForm != null)
			{
                CheckBoxTool dow = (CheckBoxTool)sender;
                Dictionary<string, bool> sender_value = new Dictionary<string, bool>();
                sender_value.Add(dow.Content.ToString(), dow.IsChecked.Value);
                parentForm.DayOfWeekClick(sender_value, e);
			}
		}

        /// <summary>
        /// Programmatic selection changes made in Initialize also arrive here while parentForm is
        /// set. Initialize therefore switches off parentForm.EventHandlersEnabled during loading.
        /// </summary>
        private void ProtocolCb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (parentForm != null)
            {
                parentForm.ProtocolCb_SelectedIndexChanged(sender, e);
            }
        }

        private void RcvMsgsCb_Checked(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.RcvMsgsCb_CheckedChanged(sender, e);
            }
        }

        private void cbRcvAppt_Checked(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.cbRcvAppt_CheckedChanged(sender, e);
            }
        }

        private void cbBypassSync_Checked(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.cbByPassSync_CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// Hooked to text changes of the interval editor, but forwarded as a value-changed call on
        /// parentForm.
        /// </summary>
        private void SendEveryNb_TextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            if (parentForm != null)
            {
                parentForm.SendEveryNb_ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Forwards changes of the interval type; SetDaysOfWeekVisibility reads this combo's index.
        /// </summary>
        private void SendEveryCb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (parentForm != null)
            {
                parentForm.SendIntervalCb_SelectedIndexChanged(sender, e);
            }
        }

        private void ApptWindowNb_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (parentForm != null)
            {
                parentForm.ApptWindowNb_ValueChanged(sender, e);
            }
        }

        private void tbPracticeId_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.PracticeId_ValueChanged(sender, e);
            }
        }

        private void tbPartnerId_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.PartnerId_ValueChanged(sender, e);
            }
        }

        private void ComputerEb_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (parentForm != null)
            {
                parentForm.ComputerEb_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// A null IsChecked leaves cbSendProviders' enabled state unchanged. The possibly null
        /// state is still passed on to parentForm as it is.
        /// </summary>
        private void cbAutomaticMapping_Click(object sender, RoutedEventArgs e)
        {
            if (parentForm != null)
            {
                if (cbAutomaticMapping.IsChecked != null)
                {
                    if (cbAutomaticMapping.IsChecked.Value)
                    {
                        cbSendProviders.IsEnabled = true;
                    } else
                    {
                        cbSendProviders.IsEnabled = false;
                    }
                }
                parentForm.AutomaticMapping_CheckedChanged(cbAutomaticMapping.IsChecked);
            }
        }


        #endregion
	}
}
