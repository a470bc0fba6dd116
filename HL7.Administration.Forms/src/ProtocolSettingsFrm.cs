using System;
using System.Drawing;
using System.Windows.Forms;
using BelriBex.Common;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// What the connection editor's Configure link opens: the transport settings that the editor's
	/// panel does not show. TCP, HTTPS and FTP send to the outbound port, waiting up to the timeout
	/// (seconds); TCP listens on the inbound port; FILE writes to the outbound folder and reads the
	/// inbound folder; FILE and FTP name their files from the file name root. Ok copies the values
	/// into the connection and closes with DialogResult.OK; the caller saves the connection.
	/// </summary>
	public class ProtocolSettingsFrm : Form
	{
		private CConnectionInfo m_Connection;
		private int m_Top = 12;
		private NumericUpDown OutputPortNb;
		private NumericUpDown InputPortNb;
		private NumericUpDown TimeoutNb;
		private TextBox FilePathEb;
		private TextBox FilePathInEb;
		private TextBox FileRootNameEb;

		public ProtocolSettingsFrm(CConnectionInfo connection)
		{
			m_Connection = connection;
			OutputPortNb = AddNumber("OutputPortNb", "Outbound port", connection.TargetOutputPort);
			InputPortNb = AddNumber("InputPortNb", "Inbound port", connection.TargetInputPort);
			TimeoutNb = AddNumber("TimeoutNb", "Timeout (seconds)", connection.ConnectionTimeout);
			FilePathEb = AddText("FilePathEb", "Outbound folder", connection.FilePath);
			FilePathInEb = AddText("FilePathInEb", "Inbound folder", connection.FilePathIn);
			FileRootNameEb = AddText("FileRootNameEb", "File name root", connection.FileRootName);

			Button okBtn = new Button();
			okBtn.Name = "OkBtn";
			okBtn.Text = "Ok";
			okBtn.Location = new Point(137, m_Top + 8);
			okBtn.Click += new EventHandler(OkBtn_Click);
			Button cancelBtn = new Button();
			cancelBtn.Name = "CancelBtn";
			cancelBtn.Text = "Cancel";
			cancelBtn.Location = new Point(218, m_Top + 8);
			cancelBtn.DialogResult = DialogResult.Cancel;
			this.Controls.Add(okBtn);
			this.Controls.Add(cancelBtn);
			this.AcceptButton = okBtn;
			this.CancelButton = cancelBtn;

			this.ClientSize = new Size(310, okBtn.Bottom + 12);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = connection.ConnectionName + ": " + connection.TransportType + " settings";
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			m_Connection.TargetOutputPort = (int)OutputPortNb.Value;
			m_Connection.TargetInputPort = (int)InputPortNb.Value;
			m_Connection.ConnectionTimeout = (int)TimeoutNb.Value;
			m_Connection.FilePath = FilePathEb.Text;
			m_Connection.FilePathIn = FilePathInEb.Text;
			m_Connection.FileRootName = FileRootNameEb.Text;
			this.DialogResult = DialogResult.OK;
		}

		private NumericUpDown AddNumber(string name, string label, int value)
		{
			NumericUpDown number = new NumericUpDown();
			number.Maximum = 65535;
			number.Value = value;
			AddRow(name, label, number);
			return number;
		}

		private TextBox AddText(string name, string label, string text)
		{
			TextBox box = new TextBox();
			box.Text = text;
			AddRow(name, label, box);
			return box;
		}

		private void AddRow(string name, string label, Control control)
		{
			Label caption = new Label();
			caption.Text = label;
			caption.Location = new Point(12, m_Top + 3);
			caption.Size = new Size(110, 16);
			control.Name = name;
			control.Location = new Point(129, m_Top);
			control.Size = new Size(164, 20);
			this.Controls.Add(caption);
			this.Controls.Add(control);
			m_Top += 28;
		}
	}
}
