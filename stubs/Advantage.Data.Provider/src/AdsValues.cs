// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Globalization;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// Turns .NET values into what SQLite stores: integers, reals, text or blobs. Dates are kept
	/// as text "yyyy-MM-dd HH:mm:ss.fff" (the fraction only when it is not zero), dates alone as
	/// "yyyy-MM-dd", times as "HH:mm:ss.fff", logicals as 1 and 0, GUIDs as text.
	/// </summary>
	internal static class AdsValues
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		internal static object FromParameter(AdsParameter parameter)
		{
			// Only Input gets through here: output, input-output and return-value parameters throw
			// NotSupportedException, whereas the Advantage provider itself accepts output
			// parameters, as stored procedures use them.
			if (parameter.Direction != ParameterDirection.Input)
			{
				throw new NotSupportedException("Only input parameters are handed on (" + parameter.ParameterName + " is " + parameter.Direction + ").");
			}
			object value = parameter.Value;
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			try
			{
				if (parameter.HasDbType)
				{
					value = ToDbType(value, parameter.DbType);
					if (parameter.DbType == DbType.Date && value is DateTime)
					{
						return ((DateTime)value).ToString("yyyy-MM-dd", Invariant);
					}
				}
				return ToStorage(value);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
			{
				throw new AdsException("The value of parameter " + parameter.ParameterName + " cannot be taken as " + parameter.DbType + ": " + e.Message, AdsException.Mismatch, e);
			}
		}

		internal static object ToStorage(object value)
		{
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			if (value is byte[])
			{
				return value;
			}
			if (value is TimeSpan)
			{
				return FormatTime((TimeSpan)value);
			}
			if (value is Guid)
			{
				return value.ToString();
			}
			switch (Convert.GetTypeCode(value))
			{
				case TypeCode.String:
					return value;
				case TypeCode.Boolean:
					return (bool)value ? 1L : 0L;
				case TypeCode.Char:
					return value.ToString();
				// A DateTime is stored here as text in the form FormatTimestamp writes, while the
				// Advantage provider hands it to the server as a native timestamp value.
				case TypeCode.DateTime:
					return FormatTimestamp((DateTime)value);
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
					return Convert.ToInt64(value, Invariant);
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return Convert.ToDouble(value, Invariant);
				default:
					return Convert.ToString(value, Invariant);
			}
		}

		internal static string FormatTimestamp(DateTime value)
		{
			return value.ToString("yyyy-MM-dd HH:mm:ss.FFF", Invariant);
		}

		internal static string FormatTime(TimeSpan value)
		{
			if (value >= TimeSpan.Zero && value < TimeSpan.FromDays(1))
			{
				return new DateTime(value.Ticks).ToString("HH:mm:ss.FFF", Invariant);
			}
			return value.ToString("c", Invariant);
		}

		/// <summary>
		/// Reads a date written as text: first in the invariant culture (ISO and M/d/yyyy forms),
		/// then in the current one.
		/// </summary>
		internal static DateTime ParseDateTime(string text)
		{
			DateTime value;
			if (DateTime.TryParse(text, Invariant, DateTimeStyles.AllowWhiteSpaces, out value)
				|| DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out value))
			{
				return value;
			}
			throw new FormatException("'" + text + "' is not a date and time.");
		}

		internal static TimeSpan ParseTime(string text)
		{
			TimeSpan value;
			if (TimeSpan.TryParse(text.Trim(), Invariant, out value))
			{
				return value;
			}
			return ParseDateTime(text).TimeOfDay;
		}

		private static object ToDbType(object value, DbType type)
		{
			switch (type)
			{
				case DbType.AnsiString:
				case DbType.AnsiStringFixedLength:
				case DbType.String:
				case DbType.StringFixedLength:
				case DbType.Xml:
					return value is DateTime ? FormatTimestamp((DateTime)value) : Convert.ToString(value, Invariant);
				case DbType.SByte:
				case DbType.Byte:
				case DbType.Int16:
				case DbType.UInt16:
				case DbType.Int32:
				case DbType.UInt32:
				case DbType.Int64:
				case DbType.UInt64:
					return Convert.ToInt64(value, Invariant);
				case DbType.Boolean:
					return Convert.ToBoolean(value, Invariant);
				case DbType.Single:
				case DbType.Double:
				case DbType.Decimal:
				case DbType.Currency:
				case DbType.VarNumeric:
					return Convert.ToDouble(value, Invariant);
				case DbType.Date:
				case DbType.DateTime:
				case DbType.DateTime2:
					return value is string ? ParseDateTime((string)value) : Convert.ToDateTime(value, Invariant);
				case DbType.Time:
					if (value is TimeSpan)
					{
						return value;
					}
					return value is DateTime ? ((DateTime)value).TimeOfDay : ParseTime(Convert.ToString(value, Invariant));
				case DbType.Guid:
					return value is Guid ? value : new Guid(Convert.ToString(value, Invariant));
				default:
					return value;
			}
		}
	}
}
