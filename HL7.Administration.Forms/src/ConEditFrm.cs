using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using BelriBex.Common;
using HL7.Administration.Controls;
using HL7.Administration.UserControls;
using HL7.DataLayer.DLMain;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Ribbon;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// The connection editor panel. It hosts the librarySync control, which loads the current
	/// connection into its controls and hands every change to this form; each change is made to
	/// the connection and written to the shared database at once. Changes arriving while
	/// EventHandlersEnabled is off (the control loading itself) are ignored.
	/// </summary>
	public class ConEditFrm : FormBase
	{
		/// <summary>
		/// Set when the user asks for a resynchronization.
		/// </summary>
		public bool userReSync;

		public bool EventHandlersEnabled;

		/// <summary>
		/// The edited connection's row, as the state manager read it.
		/// </summary>
		public SharedDb.HL7ConsRow ConnectionRow;

		private int m_ConnectionId;
		private CConnectionInfo m_Connection;

		private librarySync m_LibrarySync;
		private ElementHost m_LibrarySyncHost;
		private System.Windows.Forms.Label StatusLbl;

		public ConEditFrm() : base()
		{
			m_LibrarySync = new librarySync();
			m_LibrarySync.parentForm = this;

			m_LibrarySyncHost = new ElementHost();
			m_LibrarySyncHost.Dock = System.Windows.Forms.DockStyle.Fill;
			m_LibrarySyncHost.Child = m_LibrarySync;

			StatusLbl = new System.Windows.Forms.Label();
			StatusLbl.Dock = System.Windows.Forms.DockStyle.Bottom;

			this.Controls.Add(m_LibrarySyncHost);
			this.Controls.Add(StatusLbl);
			this.Text = "ConEditFrm";
		}

		/// <summary>
		/// The ConnectionID of the edited connection; setting it reads the connection.
		/// </summary>
		public int ConnectionId
		{
			get { return m_ConnectionId; }
			set
			{
				m_ConnectionId = value;
				m_Connection = null;
				DLMain.GetDB().GetConnection(value, ref m_Connection);
			}
		}

		public override void Initialize()
		{
			base.Initialize();
			m_LibrarySync.Initialize();
		}

		public void SetStatus(string status)
		{
			StatusLbl.Text = status;
		}

		public void SendProvidersCheckedChanged(bool isChecked)
		{
			SetMessageType(m_Connection.MessageTypesToSend, Resource.Providers, isChecked);
		}

		public void SendFacilitiesCheckedChanged(bool isChecked)
		{
			SetMessageType(m_Connection.MessageTypesToSend, Resource.Facilities, isChecked);
		}

		public void SendProcedureCodesCheckedChanged(bool isChecked)
		{
			SetMessageType(m_Connection.MessageTypesToSend, Resource.ProcedureCodes, isChecked);
		}

		public void SendDiagnosisCodesCheckedChanged(bool isChecked)
		{
			SetMessageType(m_Connection.MessageTypesToSend, Resource.DiagnosisCodes, isChecked);
		}

		/// <summary>
		/// Opens the connection's transport settings (ProtocolSettingsFrm); Ok there saves them.
		/// </summary>
		public void ConfigureLnk_LinkClicked(object sender, RoutedEventArgs e)
		{
			using (ProtocolSettingsFrm settings = new ProtocolSettingsFrm(m_Connection))
			{
				if (settings.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					SaveConnection();
				}
			}
		}

		/// <summary>
		/// Checked marks the connection unsynchronized, so the Messenger synchronizes it again.
		/// </summary>
		public void ForceResyncCb_CheckedChanged(object sender, RoutedEventArgs e)
		{
			if (!EventHandlersEnabled)
				return;
			bool isChecked = IsChecked(sender);
			userReSync = isChecked;
			m_Connection.IsSynchronized = !isChecked;
			SaveConnection();
		}

		public void TransmitApptsCb_CheckedChanged(object sender, RoutedEventArgs e)
		{
			SetMessageType(m_Connection.MessageTypesToSend, "SIU", IsChecked(sender));
		}

		public void TransmitPatientsCb_CheckedChanged(object sender, RoutedEventArgs e)
		{
			SetMessageType(m_Connection.MessageTypesToSend, "ADT", IsChecked(sender));
		}

		public void RcvMsgsCb_CheckedChanged(object sender, RoutedEventArgs e)
		{
			SetMessageType(m_Connection.MessageTypesToReceive, "DFT", IsChecked(sender));
		}

		public void cbRcvAppt_CheckedChanged(object sender, RoutedEventArgs e)
		{
			SetMessageType(m_Connection.MessageTypesToReceive, Resource.SendReceiveApptStatus, IsChecked(sender));
		}

		/// <summary>
		/// Checked marks the connection synchronized without the initial synchronization.
		/// </summary>
		public void cbByPassSync_CheckedChanged(object sender, RoutedEventArgs e)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.IsSynchronized = IsChecked(sender);
			if (m_Connection.IsSynchronized)
			{
				m_Connection.SynchronizedDt = DateTime.Now;
			}
			SaveConnection();
		}

		/// <summary>
		/// Each entry is a day as the check box names it, and whether it is now checked.
		/// </summary>
		public void DayOfWeekClick(Dictionary<string, bool> days, RoutedEventArgs e)
		{
			if (!EventHandlersEnabled)
				return;
			foreach (KeyValuePair<string, bool> day in days)
			{
				SetListEntry(m_Connection.SendIntervalDays, day.Key, day.Value);
			}
			SaveConnection();
		}

		/// <summary>
		/// The protocol's name gives the transport type; a name that is none (CHOICE_TCP) leaves it.
		/// </summary>
		public void ProtocolCb_SelectedIndexChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (!EventHandlersEnabled)
				return;
			string protocol = Convert.ToString(((XamComboEditor)sender).Value);
			if (Enum.IsDefined(typeof(ConnectionConfigKeys.eTransportType), protocol))
			{
				ConnectionConfigKeys.eTransportType transport = (ConnectionConfigKeys.eTransportType)Enum.Parse(typeof(ConnectionConfigKeys.eTransportType), protocol);
				m_Connection.TransportType = (eTransportType)(int)transport;
				SaveConnection();
			}
		}

		/// <summary>
		/// The unit list's index is stored as the interval type, as librarySync reads it back.
		/// </summary>
		public void SendIntervalCb_SelectedIndexChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.SendIntervalType = (eSendInterval)((XamComboEditor)sender).SelectedIndex;
			SaveConnection();
			m_LibrarySync.SetDaysOfWeekVisibility();
		}

		public void ApptWindowNb_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.AppointmentWindow = Convert.ToInt32(((XamNumericEditor)sender).Value);
			SaveConnection();
		}

		/// <summary>
		/// Text that is not a whole number (while it is being typed) changes nothing.
		/// </summary>
		public void SendEveryNb_ValueChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
		{
			if (!EventHandlersEnabled)
				return;
			int interval;
			if (int.TryParse(e.NewValue, out interval))
			{
				m_Connection.SendInterval = interval;
				SaveConnection();
			}
		}

		public void PracticeId_ValueChanged(object sender, TextChangedEventArgs e)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.PracticeID = ((WPFTextBoxWatermark)sender).Text;
			SaveConnection();
		}

		public void PartnerId_ValueChanged(object sender, TextChangedEventArgs e)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.PartnerID = ((WPFTextBoxWatermark)sender).Text;
			SaveConnection();
		}

		public void ComputerEb_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.TargetURL = ((WPFTextBoxWatermark)sender).Text;
			SaveConnection();
		}

		public void AutomaticMapping_CheckedChanged(bool? isChecked)
		{
			if (!EventHandlersEnabled)
				return;
			m_Connection.EnableMapping = isChecked;
			SaveConnection();
		}

		private void SetMessageType(ArrayList messageTypes, string messageType, bool isChecked)
		{
			if (!EventHandlersEnabled)
				return;
			SetListEntry(messageTypes, messageType, isChecked);
			SaveConnection();
		}

		private static void SetListEntry(ArrayList list, string entry, bool present)
		{
			if (present && !list.Contains(entry))
			{
				list.Add(entry);
			}
			else if (!present)
			{
				list.Remove(entry);
			}
		}

		private static bool IsChecked(object sender)
		{
			return ((CheckBoxTool)sender).IsChecked == true;
		}

		private void SaveConnection()
		{
			DLMain.GetDB().UpdateConnection(m_Connection);
			SetStatus("Saved connection " + m_Connection.ConnectionName);
		}
	}
}
