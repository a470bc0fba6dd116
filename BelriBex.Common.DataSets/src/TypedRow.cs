namespace BelriBex.Common.DataSets
{
	using System;
	using System.Data;

	/// <summary>
	/// The typed getter that the designer writes into every row property: a DBNull column
	/// throws StrongTypingException instead of an InvalidCastException.
	/// </summary>
	internal static class TypedRow
	{
		internal static object Get(DataRow row, DataColumn column)
		{
			object value = row[column];
			if (value == DBNull.Value)
			{
				throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table '" + column.Table.TableName + "' is DBNull.", null);
			}
			return value;
		}
	}
}
