using System;
using System.IO;
using System.Windows.Forms;
using BelriBex.Common;
using BelriBex.Common.DataSets.SharedDb;
using HL7.Administration;
using HL7.DataLayer.DLMain;
using Xunit;

namespace HL7.Administration.Forms.Tests
{
	/// <summary>
	/// The connection dialogs, driven as a user's clicks would, on a shared database on the
	/// Advantage stand-in. The connection editor's panel is WPF and does not run here.
	/// </summary>
	public class ConnectionDialogTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "hl7admin" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void NewRelayHealthConnectionIsSavedAsRelayHealthOverFiles()
		{
			Directory.CreateDirectory(folder);
			CLoginInfo shared = new CLoginInfo();
			shared.Server = Path.Combine(folder, "SharedData.add");
			shared.User = "SharedDataUser";
			shared.Pass = "";
			shared.ServerType = "LOCAL";
			File.WriteAllBytes(shared.Server, new byte[0]);
			DLMain.SetDB(DatabaseProvider.ADVANTAGE);
			DLMain.GetDB().SetSharedDataConnectionString(shared);
			DLMain.GetDB().CreateSharedHL7Tables(shared);
			CStateManager stateMgr = CStateManager.GetStateMgr();
			stateMgr.ReadConnections("MAIN STREET CLINIC", "");

			using (NewConnectFrm form = new NewConnectFrm())
			{
				form.Initialize();
				form.Show();
				Find<TextBox>(form, "ConnectionNameEb").Text = "Relay";
				Find<ComboBox>(form, "ConnectionTypeCb").SelectedItem = "RelayHealth";
				// Ok then turns the admin window to the connection editor, which is WPF: no admin
				// window is set up, and what is checked is what was saved.
				Record.Exception(() => Find<Button>(form, "OkBtn").PerformClick());
			}

			stateMgr.RefreshConnections();
			SharedDb.HL7ConsRow row = stateMgr.GetCurrentConnectionRow();
			Assert.Equal("Relay", row.ConnectionName);
			Assert.Equal(eTargetSystem.eRelayHealth, (eTargetSystem)row.TargetType);
			Assert.Equal(eTransportType.File, (eTransportType)row.TransportType);
		}

		/// <summary>
		/// The editor stores the index of its unit list (Minutes, Hours, Days) as the interval type
		/// and a day as its check box names it; the Messenger schedules from both.
		/// </summary>
		[Fact]
		public void EditorsIntervalUnitAndDayAreTheOnesTheMessengerSchedules()
		{
			CConnectionInfo minutes = new CConnectionInfo();
			minutes.SendIntervalType = (eSendInterval)0;
			minutes.SendInterval = 5;
			minutes.LastTransmission = DateTime.Now.AddMinutes(-10);
			Assert.True(minutes.IsConnectionReadyToTransmit());

			CConnectionInfo daily = new CConnectionInfo();
			daily.SendIntervalType = (eSendInterval)2;
			daily.SendIntervalDays.Add(DateTime.Now.DayOfWeek.ToString());
			daily.LastTransmission = DateTime.Today.AddDays(-1);
			Assert.True(daily.IsConnectionReadyToTransmit());
		}

		[Fact]
		public void ConfigureDialogOkCopiesTheTransportSettingsIntoTheConnection()
		{
			CConnectionInfo connection = new CConnectionInfo();
			connection.TransportType = eTransportType.TCP;
			connection.TargetOutputPort = 7200;
			using (ProtocolSettingsFrm form = new ProtocolSettingsFrm(connection))
			{
				form.Show();
				Find<NumericUpDown>(form, "InputPortNb").Value = 9120;
				Find<TextBox>(form, "FilePathInEb").Text = "/tmp/in";
				Find<Button>(form, "OkBtn").PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal(7200, connection.TargetOutputPort);
			Assert.Equal(9120, connection.TargetInputPort);
			Assert.Equal("/tmp/in", connection.FilePathIn);
		}
	}
}
