// Stand-in for Infragistics.Windows.Editors.ComboBoxItemsProvider (Infragistics WPF, commercial).
using System.Collections;

namespace Infragistics.Windows.Editors
{
	/// <summary>
	/// The items of a combo editor, as the XAML lists them.
	/// </summary>
	public class ComboBoxItemsProvider
	{
		private readonly ArrayList m_Items = new ArrayList();

		public IList Items
		{
			get { return m_Items; }
		}
	}
}
