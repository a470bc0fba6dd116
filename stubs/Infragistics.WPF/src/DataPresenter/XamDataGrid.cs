// Stand-in for Infragistics.Windows.DataPresenter.XamDataGrid (Infragistics WPF, commercial): a
// control that keeps its data source, layouts and settings; it draws nothing and raises its
// events only on a user's edits, of which there are none here.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Infragistics.Windows.DataPresenter.Events;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
	/// <summary>
	/// A data grid over DataSource: one record for each of its items.
	/// </summary>
	public class XamDataGrid : Control
	{
		private IEnumerable m_DataSource;
		private RecordCollectionBase m_Records = new RecordCollectionBase();

		public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;
		public event EventHandler<RecordUpdatingEventArgs> RecordUpdating;
		public event EventHandler<CellActivatedEventArgs> CellActivated;
		public event EventHandler<RecordsDeletingEventArgs> RecordsDeleting;
		public event EventHandler<RecordFilterDropDownPopulatingEventArgs> RecordFilterDropDownPopulating;
		public event EventHandler<GroupedEventArgs> Grouped;
		public event EventHandler<EditModeEndedEventArgs> EditModeEnded;

		public XamDataGrid()
		{
			FieldLayouts = new FieldLayoutCollection();
			FieldSettings = new FieldSettings();
			FieldLayoutSettings = new FieldLayoutSettings();
			RecordManager = new RecordManager();
		}

		/// <summary>
		/// Setting a source makes one data record for each of its items; a DataTable's items are
		/// the DataRowViews of its default view.
		/// </summary>
		public IEnumerable DataSource
		{
			get { return m_DataSource; }
			set
			{
				m_DataSource = value;
				m_Records = new RecordCollectionBase();
				IEnumerable items = value is IListSource ? ((IListSource)value).GetList() : value;
				if (items != null)
				{
					int index = 0;
					foreach (object item in items)
					{
						m_Records.Add(new DataRecord(item, index++));
					}
				}
			}
		}

		public RecordCollectionBase Records
		{
			get { return m_Records; }
		}

		public FieldLayoutCollection FieldLayouts { get; private set; }

		public FieldSettings FieldSettings { get; private set; }

		public FieldLayoutSettings FieldLayoutSettings { get; private set; }

		public RecordManager RecordManager { get; private set; }

		public Record ActiveRecord { get; set; }

		public Cell ActiveCell { get; set; }

		/// <summary>
		/// The record of this data item, or null when the source does not hold it.
		/// </summary>
		public DataRecord GetRecordFromDataItem(object dataItem, bool recursive)
		{
			foreach (Record record in m_Records)
			{
				DataRecord dataRecord = record as DataRecord;
				if (dataRecord != null && (Equals(dataRecord.DataItem, dataItem)
					|| (dataRecord.DataItem is System.Data.DataRowView && ((System.Data.DataRowView)dataRecord.DataItem).Row == dataItem)))
				{
					return dataRecord;
				}
			}
			return null;
		}

		public bool BringRecordIntoView(Record record)
		{
			return record != null;
		}

		public bool ExecuteCommand(RoutedCommand command)
		{
			return false;
		}
	}

	/// <summary>
	/// The grid's commands.
	/// </summary>
	public static class DataPresenterCommands
	{
		public static readonly RoutedCommand RecordPageBelow = new RoutedCommand("RecordPageBelow", typeof(DataPresenterCommands));
	}

	/// <summary>
	/// Keeps the add-new record of a grid.
	/// </summary>
	public class RecordManager
	{
		public DataRecord CurrentAddRecord { get; set; }
	}
}
