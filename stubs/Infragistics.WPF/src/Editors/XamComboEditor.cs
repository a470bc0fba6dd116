// Stand-in for Infragistics.Windows.Editors.XamComboEditor (Infragistics WPF, commercial): a control
// that keeps its items and selection and raises SelectedItemChanged; it draws nothing.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
	/// <summary>
	/// A combo editor. Its items are ItemsSource, or else the ItemsProvider's items; Value is the
	/// selected item's value (a ComboBoxDataItem's Value, otherwise the item itself).
	/// </summary>
	public class XamComboEditor : Control
	{
		private IEnumerable m_ItemsSource;
		private int m_SelectedIndex = -1;

		public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;

		public ComboBoxItemsProvider ItemsProvider { get; set; }

		public IEnumerable ItemsSource
		{
			get { return m_ItemsSource; }
			set
			{
				// New items start with nothing selected.
				m_ItemsSource = value;
				m_SelectedIndex = -1;
			}
		}

		public int SelectedIndex
		{
			get { return m_SelectedIndex; }
			set
			{
				object oldItem = SelectedItem;
				m_SelectedIndex = (value >= 0 && value < Items.Count) ? value : -1;
				object newItem = SelectedItem;
				if (oldItem != newItem && SelectedItemChanged != null)
				{
					SelectedItemChanged(this, new RoutedPropertyChangedEventArgs<object>(oldItem, newItem));
				}
			}
		}

		public object SelectedItem
		{
			get { return m_SelectedIndex >= 0 ? Items[m_SelectedIndex] : null; }
		}

		/// <summary>
		/// Setting a value selects the first item with that value, or nothing.
		/// </summary>
		public object Value
		{
			get { return ValueOf(SelectedItem); }
			set
			{
				IList items = Items;
				for (int i = 0; i < items.Count; i++)
				{
					if (Equals(ValueOf(items[i]), value))
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		private IList Items
		{
			get
			{
				ArrayList items = new ArrayList();
				if (m_ItemsSource != null)
				{
					foreach (object item in m_ItemsSource)
					{
						items.Add(item);
					}
				}
				else if (ItemsProvider != null)
				{
					items.AddRange(ItemsProvider.Items);
				}
				return items;
			}
		}

		private static object ValueOf(object item)
		{
			ComboBoxDataItem dataItem = item as ComboBoxDataItem;
			return dataItem != null ? dataItem.Value : item;
		}
	}
}
