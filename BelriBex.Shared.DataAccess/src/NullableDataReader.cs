using System;
using System.Data;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Reads columns by name from a data reader without failing on NULL: the GetNullable getters
	/// give "" or an empty nullable, the plain getters the type's default value.
	/// </summary>
	public class NullableDataReader
	{
		private IDataReader _reader;

		public NullableDataReader(IDataReader reader)
		{
			_reader = reader;
		}

		public bool IsClosed
		{
			get
			{
				return _reader.IsClosed;
			}
		}

		public bool Read()
		{
			return _reader.Read();
		}

		public void Close()
		{
			_reader.Close();
		}

		/// <summary>
		/// The column's value as the provider gives it (DBNull.Value for NULL).
		/// </summary>
		public object GetValue(string name)
		{
			return _reader[name];
		}

		public string GetString(string name)
		{
			object value = _reader[name];
			return Convert.IsDBNull(value) ? null : Convert.ToString(value);
		}

		public int GetInt32(string name)
		{
			object value = _reader[name];
			return Convert.IsDBNull(value) ? 0 : Convert.ToInt32(value);
		}

		public DateTime GetDateTime(string name)
		{
			object value = _reader[name];
			return Convert.IsDBNull(value) ? DateTime.MinValue : Convert.ToDateTime(value);
		}

		public string GetNullableString(string name)
		{
			object value = _reader[name];
			return Convert.IsDBNull(value) ? string.Empty : Convert.ToString(value);
		}

		public int? GetNullableInt32(string name)
		{
			object value = _reader[name];
			return Convert.IsDBNull(value) ? (int?)null : Convert.ToInt32(value);
		}

		public DateTime? GetNullableDateTime(string name)
		{
			object value = _reader[name];
			return Convert.IsDBNull(value) ? (DateTime?)null : Convert.ToDateTime(value);
		}
	}
}
