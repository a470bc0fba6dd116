// Stand-in for Infragistics.Windows.Editors.XamNumericEditor (Infragistics WPF, commercial): a control
// that keeps its value and raises ValueChanged and TextChanged; it draws nothing.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
	/// <summary>
	/// A numeric editor: Value, and Text, the value as text.
	/// </summary>
	public class XamNumericEditor : Control
	{
		private object m_Value;

		public event RoutedPropertyChangedEventHandler<object> ValueChanged;
		public event RoutedPropertyChangedEventHandler<string> TextChanged;

		public object Value
		{
			get { return m_Value; }
			set
			{
				object oldValue = m_Value;
				string oldText = Text;
				m_Value = value;
				if (!Equals(oldValue, value) && ValueChanged != null)
				{
					ValueChanged(this, new RoutedPropertyChangedEventArgs<object>(oldValue, value));
				}
				if (oldText != Text && TextChanged != null)
				{
					TextChanged(this, new RoutedPropertyChangedEventArgs<string>(oldText, Text));
				}
			}
		}

		public string Text
		{
			get { return m_Value == null ? string.Empty : m_Value.ToString(); }
		}
	}
}
