using System;
using System.Data.SqlClient;
using System.Globalization;
using Advantage.Data.Provider;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// Reading and quoting helpers for the data layers' SQL.
	/// </summary>
	public static class SQLUtilityFunctions
	{
		/// <summary>
		/// The column as text, empty when it is NULL. A non-text column gives its value's text
		/// (a logical gives "True" or "False").
		/// </summary>
		public static string GetNullableStringAdv(this AdsDataReader reader, int ordinal)
		{
			if (reader.IsDBNull(ordinal))
			{
				return string.Empty;
			}
			return Convert.ToString(reader.GetValue(ordinal), CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The column as text, empty when it is NULL.
		/// </summary>
		public static string GetNullableStringSql(SqlDataReader reader, int ordinal)
		{
			if (reader.IsDBNull(ordinal))
			{
				return string.Empty;
			}
			return Convert.ToString(reader.GetValue(ordinal), CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The text for a quoted SQL literal: single quotes doubled (O'Brien becomes O''Brien);
		/// null gives empty.
		/// </summary>
		public static string FixNamesForSql(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			return value.Replace("'", "''");
		}
	}
}
