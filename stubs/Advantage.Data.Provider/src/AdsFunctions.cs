// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// The Advantage SQL functions that the code's SQL uses and SQLite lacks, added to SQLite.
	/// </summary>
	internal static class AdsFunctions
	{
		internal static void Register()
		{
			SqliteFunction.RegisterFunction(typeof(Now));
			SqliteFunction.RegisterFunction(typeof(ConvertTo));
		}

		/// <summary>
		/// NOW(): the local date and time (the text form of AdsValues).
		/// </summary>
		[SqliteFunction(Name = "NOW", Arguments = 0, FuncType = FunctionType.Scalar)]
		private sealed class Now : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return AdsValues.FormatTimestamp(DateTime.Now);
			}
		}

		/// <summary>
		/// The SQL_ types that CONVERT takes.
		/// </summary>
		internal static bool Converts(string type)
		{
			switch (type.ToUpperInvariant())
			{
				case "SQL_TIMESTAMP":
				case "SQL_DATE":
				case "SQL_TIME":
				case "SQL_CHAR":
				case "SQL_VARCHAR":
				case "SQL_WCHAR":
				case "SQL_WVARCHAR":
				case "SQL_LONGVARCHAR":
				case "SQL_BIT":
				case "SQL_TINYINT":
				case "SQL_SMALLINT":
				case "SQL_INTEGER":
				case "SQL_BIGINT":
				case "SQL_DOUBLE":
				case "SQL_FLOAT":
				case "SQL_REAL":
				case "SQL_NUMERIC":
				case "SQL_DECIMAL":
				case "SQL_MONEY":
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// CONVERT(value, 'SQL_type'): the command text turns CONVERT(value, SQL_TIMESTAMP) and
		/// CAST(value AS SQL_TIMESTAMP) into this form. A value that does not convert gives NULL,
		/// as SQLite's own date functions do (an exception must not leave a SQLite callback).
		/// </summary>
		[SqliteFunction(Name = "CONVERT", Arguments = 2, FuncType = FunctionType.Scalar)]
		private sealed class ConvertTo : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				try
				{
					return Convert(args[0], System.Convert.ToString(args[1], CultureInfo.InvariantCulture).ToUpperInvariant());
				}
				catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
				{
					return DBNull.Value;
				}
			}

			private static object Convert(object value, string type)
			{
				if (value == null || value is DBNull)
				{
					return DBNull.Value;
				}
				CultureInfo invariant = CultureInfo.InvariantCulture;
				switch (type)
				{
					case "SQL_TIMESTAMP":
						return AdsValues.FormatTimestamp(AsDateTime(value));
					case "SQL_DATE":
						return AsDateTime(value).ToString("yyyy-MM-dd", invariant);
					case "SQL_TIME":
						return AdsValues.FormatTime(value is string ? AdsValues.ParseTime((string)value) : AsDateTime(value).TimeOfDay);
					case "SQL_CHAR":
					case "SQL_VARCHAR":
					case "SQL_WCHAR":
					case "SQL_WVARCHAR":
					case "SQL_LONGVARCHAR":
						return System.Convert.ToString(value, invariant);
					case "SQL_BIT":
						return System.Convert.ToBoolean(value, invariant) ? 1L : 0L;
					case "SQL_TINYINT":
					case "SQL_SMALLINT":
					case "SQL_INTEGER":
					case "SQL_BIGINT":
						return System.Convert.ToInt64(value, invariant);
					case "SQL_DOUBLE":
					case "SQL_FLOAT":
					case "SQL_REAL":
					case "SQL_NUMERIC":
					case "SQL_DECIMAL":
					case "SQL_MONEY":
						return System.Convert.ToDouble(value, invariant);
					default:
						return DBNull.Value;
				}
			}

			private static DateTime AsDateTime(object value)
			{
				string text = value as string;
				if (text == null)
				{
					throw new FormatException("CONVERT takes a date and time written as text.");
				}
				return AdsValues.ParseDateTime(text);
			}
		}
	}
}
