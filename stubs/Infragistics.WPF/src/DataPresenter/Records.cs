// Stand-in for the Infragistics WPF data presenter records (Infragistics WPF, commercial): a data
// record reads and writes its data item's fields through its cells.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
	public enum RecordType
	{
		DataRecord,
		GroupByField,
		GroupByFieldLayout,
		SummaryRecord,
		ExpandableFieldRecord
	}

	public abstract class Record
	{
		public abstract RecordType RecordType { get; }

		public bool IsSelected { get; set; }

		public bool IsActive { get; set; }

		public bool IsExpanded { get; set; }

		public bool IsEnabled { get; set; }
	}

	/// <summary>
	/// The record of one item of the grid's data source (a DataRowView for a DataTable source).
	/// The grid makes one for each item.
	/// </summary>
	public class DataRecord : Record
	{
		public DataRecord(object dataItem, int dataItemIndex)
		{
			DataItem = dataItem;
			DataItemIndex = dataItemIndex;
			Cells = new CellCollection(this);
		}

		public override RecordType RecordType
		{
			get { return RecordType.DataRecord; }
		}

		public object DataItem { get; private set; }

		public int DataItemIndex { get; private set; }

		public CellCollection Cells { get; private set; }
	}

	/// <summary>
	/// The top-level records of a grid.
	/// </summary>
	public class RecordCollectionBase : List<Record>
	{
	}

	/// <summary>
	/// The top-level records of a grouped grid.
	/// </summary>
	public class GroupByRecordCollection : RecordCollectionBase
	{
	}

	/// <summary>
	/// The cells of a record: one for each field of its data item.
	/// </summary>
	public class CellCollection
	{
		private readonly DataRecord m_Record;

		internal CellCollection(DataRecord record)
		{
			m_Record = record;
		}

		public int Count
		{
			get { return m_Record.DataItem == null ? 0 : TypeDescriptor.GetProperties(m_Record.DataItem).Count; }
		}

		/// <summary>
		/// The cell of the named field; a name the data item lacks throws ArgumentException.
		/// </summary>
		public Cell this[string name]
		{
			get
			{
				PropertyDescriptor property = m_Record.DataItem == null ? null : TypeDescriptor.GetProperties(m_Record.DataItem).Find(name, true);
				if (property == null)
				{
					throw new ArgumentException("The record has no field '" + name + "'.", "name");
				}
				return new Cell(m_Record, new Field(property.Name), property);
			}
		}
	}

	/// <summary>
	/// One field of a data record; Value reads and writes the data item.
	/// </summary>
	public class Cell
	{
		private readonly PropertyDescriptor m_Property;

		internal Cell(DataRecord record, Field field, PropertyDescriptor property)
		{
			Record = record;
			Field = field;
			m_Property = property;
		}

		public DataRecord Record { get; private set; }

		public Field Field { get; private set; }

		public bool IsDataChanged { get; private set; }

		public object Value
		{
			get { return m_Property.GetValue(Record.DataItem); }
			set
			{
				m_Property.SetValue(Record.DataItem, value);
				IsDataChanged = true;
			}
		}
	}

	/// <summary>
	/// The element that shows a cell's value; Record is the record it belongs to.
	/// </summary>
	public class CellValuePresenter : ContentControl
	{
		public DataRecord Record { get; set; }
	}
}
