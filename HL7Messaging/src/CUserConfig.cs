/*
 * A fixed-size dialog for choosing the shared database. The caller sets DatabaseType and
 * SharedLocation, shows the dialog and reads them back on OK; Browse fills in the location from a
 * file picker aimed at .add files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HL7Messaging
{
	/// <summary>
	/// The configuration screen: where the shared database is. DatabaseType holds the value the
	/// DatabaseType setting is written with ("ADVANTAGE" or "SQLSERVER"); SharedLocation is the
	/// path of SharedData.add for Advantage or the server for SQL Server.
	/// </summary>
	public class CUserConfig : Form
	{
		private Label DatabaseTypeLbl;
		private ComboBox DatabaseTypeCb;
		private Label SharedLocationLbl;
		private TextBox SharedLocationEb;
		private Button BrowseBtn;
		private Button OkBtn;
		private Button CancelBtn;
		private string m_DatabaseType = "";

		public CUserConfig()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The chosen database type; a value that is not in the list (such as "None") stays as it
		/// was set until another is chosen.
		/// </summary>
		public string DatabaseType
		{
			// With nothing selected, the last value set is returned, so a value that is not in the
			// list survives a round trip.
			get { return DatabaseTypeCb.SelectedItem != null ? (string)DatabaseTypeCb.SelectedItem : m_DatabaseType; }
			set
			{
				m_DatabaseType = value;
				// IndexOf gives -1 for a value that is not in the list, which clears the
				// selection.
				DatabaseTypeCb.SelectedIndex = DatabaseTypeCb.Items.IndexOf(value);
			}
		}

		public string SharedLocation
		{
			// Trimmed, so stray spaces typed around a path or a server name are dropped.
			get { return SharedLocationEb.Text.Trim(); }
			set { SharedLocationEb.Text = value; }
		}

		private void BrowseBtn_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = "Locate SharedData.add";
				dlg.Filter = "Advantage data dictionary (*.add)|*.add|All files (*.*)|*.*";
				// Opens the picker at the path already entered.
				dlg.FileName = SharedLocation;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					SharedLocation = dlg.FileName;
				}
			}
		}

		private void InitializeComponent()
		{
			this.DatabaseTypeLbl = new Label();
			this.DatabaseTypeCb = new ComboBox();
			this.SharedLocationLbl = new Label();
			this.SharedLocationEb = new TextBox();
			this.BrowseBtn = new Button();
			this.OkBtn = new Button();
			this.CancelBtn = new Button();
			this.SuspendLayout();

			this.DatabaseTypeLbl.Location = new Point(12, 15);
			this.DatabaseTypeLbl.Size = new Size(110, 20);
			this.DatabaseTypeLbl.Text = "Database Type:";

			this.DatabaseTypeCb.DropDownStyle = ComboBoxStyle.DropDownList;
			this.DatabaseTypeCb.Items.AddRange(new object[] { "ADVANTAGE", "SQLSERVER" });
			this.DatabaseTypeCb.Location = new Point(128, 12);
			this.DatabaseTypeCb.Size = new Size(150, 21);
			this.DatabaseTypeCb.TabIndex = 0;

			this.SharedLocationLbl.Location = new Point(12, 48);
			this.SharedLocationLbl.Size = new Size(380, 20);
			this.SharedLocationLbl.Text = "Shared Server Location (SharedData.add, or the SQL Server):";

			this.SharedLocationEb.Location = new Point(12, 70);
			this.SharedLocationEb.Size = new Size(300, 20);
			this.SharedLocationEb.TabIndex = 1;

			this.BrowseBtn.Location = new Point(318, 68);
			this.BrowseBtn.Size = new Size(75, 23);
			this.BrowseBtn.TabIndex = 2;
			this.BrowseBtn.Text = "Browse...";
			this.BrowseBtn.Click += new EventHandler(this.BrowseBtn_Click);

			this.OkBtn.DialogResult = DialogResult.OK;
			this.OkBtn.Location = new Point(237, 108);
			this.OkBtn.Size = new Size(75, 23);
			this.OkBtn.TabIndex = 3;
			this.OkBtn.Text = "OK";

			this.CancelBtn.DialogResult = DialogResult.Cancel;
			this.CancelBtn.Location = new Point(318, 108);
			this.CancelBtn.Size = new Size(75, 23);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";

			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new Size(405, 143);
			this.Controls.Add(this.DatabaseTypeLbl);
			this.Controls.Add(this.DatabaseTypeCb);
			this.Controls.Add(this.SharedLocationLbl);
			this.Controls.Add(this.SharedLocationEb);
			this.Controls.Add(this.BrowseBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Communications Messenger Configuration";
			this.ResumeLayout(false);
		}
	}
}
