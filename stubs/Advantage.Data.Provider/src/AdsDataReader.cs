// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// Reads a result set, wrapping the SQLite reader. Values are typed by the columns' declared
	/// types as Mono.Data.Sqlite types them, except that whole numbers come back as Int32 (the
	/// ADS Integer) unless the column is declared BIGINT, LONG, LONGLONG, INT64 or ROWVERSION or the
	/// value does not fit; so COUNT(*) and MAX(id) read as int. Text that a date or GUID column
	/// cannot parse comes back as the text. With TrimTrailingSpaces=true text loses trailing blanks.
	/// The typed getters convert the value (GetString takes any non-null value as text).
	/// </summary>
	public sealed class AdsDataReader : DbDataReader
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		private readonly SqliteDataReader inner;
		private readonly SqliteCommand command;
		private readonly AdsConnection connection;
		private readonly bool closeConnection;
		private readonly bool trimTrailingSpaces;
		private readonly bool changesRows;

		internal AdsDataReader(SqliteDataReader inner, SqliteCommand command, AdsConnection connection, bool closeConnection, bool changesRows)
		{
			this.changesRows = changesRows;
			this.inner = inner;
			this.command = command;
			this.connection = connection;
			this.closeConnection = closeConnection;
			trimTrailingSpaces = connection.TrimTrailingSpaces;
			connection.Reading(this, true);
		}

		/// <summary>
		/// The SQL statement read, as handed to SQLite.
		/// </summary>
		internal string Text
		{
			get { return command.CommandText; }
		}

		public override int Depth
		{
			get { return inner.Depth; }
		}

		public override int FieldCount
		{
			get { return inner.FieldCount; }
		}

		public override bool HasRows
		{
			get { return inner.HasRows; }
		}

		public override bool IsClosed
		{
			get { return inner.IsClosed; }
		}

		public override int RecordsAffected
		{
			get { return changesRows ? inner.RecordsAffected : -1; }
		}

		public override object this[int ordinal]
		{
			get { return GetValue(ordinal); }
		}

		public override object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public override bool Read()
		{
			try
			{
				return inner.Read();
			}
			catch (SqliteException e)
			{
				throw AdsException.From(e);
			}
		}

		public override bool NextResult()
		{
			try
			{
				return inner.NextResult();
			}
			catch (SqliteException e)
			{
				throw AdsException.From(e);
			}
		}

		public override void Close()
		{
			if (inner.IsClosed)
			{
				return;
			}
			inner.Close();
			connection.Reading(this, false);
			command.Dispose();
			if (closeConnection)
			{
				connection.Close();
			}
		}

		public override string GetName(int ordinal)
		{
			return inner.GetName(ordinal);
		}

		public override int GetOrdinal(string name)
		{
			return inner.GetOrdinal(name);
		}

		public override string GetDataTypeName(int ordinal)
		{
			return inner.GetDataTypeName(ordinal);
		}

		public override Type GetFieldType(int ordinal)
		{
			Type type = inner.GetFieldType(ordinal);
			return type == typeof(long) && !IsWide(ordinal) ? typeof(int) : type;
		}

		public override DataTable GetSchemaTable()
		{
			return inner.GetSchemaTable();
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this);
		}

		public override bool IsDBNull(int ordinal)
		{
			return inner.IsDBNull(ordinal);
		}

		public override object GetValue(int ordinal)
		{
			if (inner.IsDBNull(ordinal))
			{
				return DBNull.Value;
			}
			object value;
			try
			{
				value = inner.GetValue(ordinal);
			}
			catch (FormatException)
			{
				value = inner.GetString(ordinal);
			}
			if (value is long && !IsWide(ordinal))
			{
				long number = (long)value;
				if (number >= int.MinValue && number <= int.MaxValue)
				{
					return (int)number;
				}
			}
			string text = value as string;
			if (text != null && trimTrailingSpaces)
			{
				return text.TrimEnd(' ');
			}
			return value;
		}

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < count; i++)
			{
				values[i] = GetValue(i);
			}
			return count;
		}

		public override bool GetBoolean(int ordinal)
		{
			return Convert.ToBoolean(NotNull(ordinal), Invariant);
		}

		public override byte GetByte(int ordinal)
		{
			return Convert.ToByte(NotNull(ordinal), Invariant);
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		}

		public override char GetChar(int ordinal)
		{
			return GetString(ordinal)[0];
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string text = GetString(ordinal);
			if (buffer == null)
			{
				return text.Length;
			}
			int count = (int)Math.Max(0, Math.Min(length, text.Length - dataOffset));
			text.CopyTo((int)dataOffset, buffer, bufferOffset, count);
			return count;
		}

		public override DateTime GetDateTime(int ordinal)
		{
			object value = NotNull(ordinal);
			if (value is DateTime)
			{
				return (DateTime)value;
			}
			string text = value as string;
			return text != null ? AdsValues.ParseDateTime(text) : Convert.ToDateTime(value, Invariant);
		}

		/// <summary>
		/// The time of day of a TIME (or timestamp) column.
		/// </summary>
		public TimeSpan GetTimeSpan(int ordinal)
		{
			object value = NotNull(ordinal);
			if (value is TimeSpan)
			{
				return (TimeSpan)value;
			}
			if (value is DateTime)
			{
				return ((DateTime)value).TimeOfDay;
			}
			string text = value as string;
			if (text == null)
			{
				throw new InvalidCastException("Column " + ordinal + " holds no time.");
			}
			return AdsValues.ParseTime(text);
		}

		public override decimal GetDecimal(int ordinal)
		{
			return Convert.ToDecimal(NotNull(ordinal), Invariant);
		}

		public override double GetDouble(int ordinal)
		{
			return Convert.ToDouble(NotNull(ordinal), Invariant);
		}

		public override float GetFloat(int ordinal)
		{
			return Convert.ToSingle(NotNull(ordinal), Invariant);
		}

		public override Guid GetGuid(int ordinal)
		{
			object value = NotNull(ordinal);
			if (value is Guid)
			{
				return (Guid)value;
			}
			byte[] bytes = value as byte[];
			return bytes != null ? new Guid(bytes) : new Guid(Convert.ToString(value, Invariant));
		}

		public override short GetInt16(int ordinal)
		{
			return Convert.ToInt16(NotNull(ordinal), Invariant);
		}

		public override int GetInt32(int ordinal)
		{
			return Convert.ToInt32(NotNull(ordinal), Invariant);
		}

		public override long GetInt64(int ordinal)
		{
			return Convert.ToInt64(NotNull(ordinal), Invariant);
		}

		public override string GetString(int ordinal)
		{
			object value = NotNull(ordinal);
			return value as string ?? Convert.ToString(value, Invariant);
		}

		private object NotNull(int ordinal)
		{
			object value = GetValue(ordinal);
			if (value is DBNull)
			{
				throw new InvalidCastException("Column " + ordinal + " (" + GetName(ordinal) + ") is NULL.");
			}
			return value;
		}

		/// <summary>
		/// Whether the column is declared as a 64-bit whole number.
		/// </summary>
		private bool IsWide(int ordinal)
		{
			string type = (inner.GetDataTypeName(ordinal) ?? "").ToUpperInvariant();
			return type.Contains("BIGINT") || type.Contains("LONGLONG") || type.Contains("INT64")
				|| type.Contains("ROWVERSION") || type == "LONG";
		}
	}
}
