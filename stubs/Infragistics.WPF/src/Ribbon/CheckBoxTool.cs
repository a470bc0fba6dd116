// Stand-in for Infragistics.Windows.Ribbon.CheckBoxTool (Infragistics WPF, commercial): a plain WPF
// check box.
using System.Windows.Controls;

namespace Infragistics.Windows.Ribbon
{
	/// <summary>
	/// A ribbon check box: Content, IsChecked and Click as a CheckBox has them.
	/// </summary>
	public class CheckBoxTool : CheckBox
	{
	}
}
