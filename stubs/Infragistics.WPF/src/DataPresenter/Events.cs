// Stand-in for Infragistics.Windows.DataPresenter.Events (Infragistics WPF, commercial): the
// arguments of the grid's events.
using System.Collections.ObjectModel;
using System.Windows;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.Editors;

namespace Infragistics.Windows.DataPresenter.Events
{
	public class FieldLayoutInitializedEventArgs : RoutedEventArgs
	{
		public FieldLayout FieldLayout { get; set; }
	}

	/// <summary>
	/// A record's changes are about to be committed; Action can cancel them.
	/// </summary>
	public class RecordUpdatingEventArgs : RoutedEventArgs
	{
		public DataRecord Record { get; set; }

		public RecordUpdatingAction Action { get; set; }
	}

	public class CellActivatedEventArgs : RoutedEventArgs
	{
		public Cell Cell { get; set; }
	}

	public class EditModeEndedEventArgs : RoutedEventArgs
	{
		public Cell Cell { get; set; }
	}

	/// <summary>
	/// Records are about to be deleted; Cancel keeps them.
	/// </summary>
	public class RecordsDeletingEventArgs : CancelableRoutedEventArgs
	{
		public ReadOnlyCollection<DataRecord> Records { get; set; }
	}

	/// <summary>
	/// The filter drop-down of a field is about to open with these items.
	/// </summary>
	public class RecordFilterDropDownPopulatingEventArgs : RoutedEventArgs
	{
		public Field Field { get; set; }

		public ObservableCollection<ComboBoxDataItem> DropDownItems { get; set; }
	}

	/// <summary>
	/// The grid was grouped by these fields (none when it was ungrouped).
	/// </summary>
	public class GroupedEventArgs : RoutedEventArgs
	{
		public FieldSortDescription[] Groups { get; set; }
	}
}
