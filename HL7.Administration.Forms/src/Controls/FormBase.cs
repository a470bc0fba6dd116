using System.Windows.Forms;

namespace HL7.Administration.Controls
{
	/// <summary>
	/// The base of the admin tool's panels: forms that CFormManager shows inside the admin
	/// window's host panel, calling Initialize each time one is shown.
	/// </summary>
	public class FormBase : Form
	{
		/// <summary>
		/// The form's help; the panels set their help topics on it.
		/// </summary>
		protected HelpProvider FrmHelpProvider;

		public FormBase()
		{
			FrmHelpProvider = new HelpProvider();
		}

		/// <summary>
		/// The AutoScaleBaseSize the form was designed with.
		/// </summary>
		public int DesignTimeAutoScaleWidth { get; set; }

		public int DesignTimeAutoScaleHeight { get; set; }

		/// <summary>
		/// Loads the panel's controls from the current state; called each time it is shown.
		/// </summary>
		public virtual void Initialize()
		{
		}
	}
}
