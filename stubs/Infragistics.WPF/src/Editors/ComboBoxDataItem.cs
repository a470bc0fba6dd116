// Stand-in for Infragistics.Windows.Editors.ComboBoxDataItem (Infragistics WPF, commercial).
namespace Infragistics.Windows.Editors
{
	/// <summary>
	/// An item of a combo editor: the value it stands for and the text shown for it.
	/// </summary>
	public class ComboBoxDataItem
	{
		public ComboBoxDataItem(object value, string displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		public object Value { get; set; }

		public string DisplayText { get; set; }

		public override string ToString()
		{
			return DisplayText;
		}
	}
}
