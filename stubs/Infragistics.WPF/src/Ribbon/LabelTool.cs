// Stand-in for Infragistics.Windows.Ribbon.LabelTool (Infragistics WPF, commercial): a plain WPF
// label that shows its Caption.
using System.Windows.Controls;

namespace Infragistics.Windows.Ribbon
{
	/// <summary>
	/// A ribbon label; its text is Caption.
	/// </summary>
	public class LabelTool : Label
	{
		private string m_Caption;

		public string Caption
		{
			get { return m_Caption; }
			set
			{
				m_Caption = value;
				Content = value;
			}
		}
	}
}
