// Stand-in for the Infragistics WPF data presenter fields and settings (Infragistics WPF,
// commercial): plain holders of what the code sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
	public enum AllowFieldFixing
	{
		Default,
		No,
		Near,
		Far,
		NearOrFar
	}

	public enum RecordUpdatingAction
	{
		AcceptChanges,
		CancelUpdateRetainChanges,
		CancelUpdateDiscardChanges
	}

	/// <summary>
	/// A column of the grid.
	/// </summary>
	public class Field
	{
		public Field(string name)
		{
			Name = name;
			Label = name;
			Settings = new FieldSettings();
			Visibility = Visibility.Visible;
			// EditAsTypeResolved starts here as string for every field and never follows the data,
			// unlike Infragistics, which resolves it from the field's EditAsType or data type.
			EditAsTypeResolved = typeof(string);
		}

		public string Name { get; private set; }

		public object Label { get; set; }

		public Visibility Visibility { get; set; }

		public FieldSettings Settings { get; private set; }

		public Type EditAsTypeResolved { get; set; }
	}

	/// <summary>
	/// The fields of a layout, found by name.
	/// </summary>
	public class FieldCollection : List<Field>
	{
		public Field this[string name]
		{
			get
			{
				Field field = Find(f => f.Name == name);
				if (field == null)
				{
					throw new ArgumentException("The layout has no field '" + name + "'.", "name");
				}
				return field;
			}
		}
	}

	public class FieldLayout
	{
		public FieldLayout()
		{
			Fields = new FieldCollection();
			SortedFields = new List<FieldSortDescription>();
		}

		public FieldCollection Fields { get; private set; }

		public List<FieldSortDescription> SortedFields { get; private set; }
	}

	public class FieldLayoutCollection : List<FieldLayout>
	{
	}

	public class FieldSortDescription
	{
		public string FieldName { get; set; }

		public ListSortDirection Direction { get; set; }
	}

	public class FieldSettings
	{
		public bool? AllowEdit { get; set; }

		public AllowFieldFixing AllowFixing { get; set; }

		public bool? AllowGroupBy { get; set; }

		public bool? AllowRecordFiltering { get; set; }

		public bool? AllowResize { get; set; }
	}

	public class FieldLayoutSettings
	{
		public bool? AllowDelete { get; set; }

		public bool? AllowAddNew { get; set; }
	}
}
