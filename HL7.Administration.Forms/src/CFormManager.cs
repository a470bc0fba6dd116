using System.Windows.Forms;
using HL7.Administration.Controls;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Switches the admin window's host panel between its panels (the connection list, the
	/// connection editor, the new-connection form). The admin window sets the host panel and the
	/// panels it owns.
	/// </summary>
	public class CFormManager
	{
		private static readonly object _lock = new object();
		private static CFormManager _instance;

		/// <summary>
		/// The admin window's panel that shows one panel form at a time.
		/// </summary>
		public Panel m_HostPanel;

		public FormBase m_ConnectionsFrm;
		public ConEditFrm m_ConEditFrm;

		private CFormManager()
		{
		}

		public static CFormManager GetFormMgr()
		{
			lock (_lock)
			{
				if (_instance == null)
				{
					_instance = new CFormManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Shows the form, filling the host panel in place of the one shown before, and loads it
		/// with Initialize.
		/// </summary>
		public void SetHostPanelContent(FormBase form)
		{
			m_HostPanel.SuspendLayout();
			foreach (Control shown in m_HostPanel.Controls)
			{
				shown.Hide();
			}
			m_HostPanel.Controls.Clear();

			form.TopLevel = false;
			form.FormBorderStyle = FormBorderStyle.None;
			form.Dock = DockStyle.Fill;
			m_HostPanel.Controls.Add(form);
			form.Initialize();
			form.Show();
			m_HostPanel.ResumeLayout();
		}
	}
}
