/*
 * Wraps one ADO.NET command for the subclasses. Callers set CommandType, build parameters with
 * CreateParameter, add them with AddParameters, then call Execute, which each subclass implements
 * and which calls OpenConnection first. CreateParameter maps a BelriBexDbType to SqlDbType for a
 * SqlClient parameter and to DbType for any other provider, so one type name serves SqlClient and
 * Advantage alike.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Shared part of the command wrappers: the wrapped command, its parameters and the opening
	/// of a closed connection before it runs.
	/// </summary>
	public abstract class BelriBexCommand
	{
		/// <summary>
		/// Set once by the constructor; the subclasses run and read through it directly.
		/// </summary>
		protected IDbCommand _command;

		protected BelriBexCommand(IDbCommand command)
		{
			_command = command;
		}

		public CommandType CommandType
		{
			get
			{
				return _command.CommandType;
			}
			set
			{
				_command.CommandType = value;
			}
		}

		public void AddParameters(params IDbDataParameter[] parameters)
		{
			foreach (IDbDataParameter parameter in parameters)
			{
				_command.Parameters.Add(parameter);
			}
		}

		public IDbDataParameter CreateParameter(ParameterDirection direction, BelriBexDbType dbType, string name, object value)
		{
			return CreateParameter(direction, dbType, name, value, 0);
		}

		/// <summary>
		/// Creates a parameter of the wrapped command's provider. A null value is sent as NULL; a
		/// size of zero leaves the size to the provider.
		/// </summary>
		public IDbDataParameter CreateParameter(ParameterDirection direction, BelriBexDbType dbType, string name, object value, int size)
		{
			IDbDataParameter parameter = _command.CreateParameter();
			parameter.Direction = direction;
			parameter.ParameterName = name;
			// Default sets no type, so the provider infers it from the value.
			if (dbType != BelriBexDbType.Default)
			{
				// The command's own CreateParameter decides the parameter class, so an Advantage
				// command never yields a SqlParameter here.
				SqlParameter sqlParameter = parameter as SqlParameter;
				if (sqlParameter != null)
				{
					// SqlDbType is finer than DbType: Binary becomes VarBinary and SmallDateTime
					// keeps its own type, where DbType merges Date and SmallDateTime into
					// DateTime.
					sqlParameter.SqlDbType = ToSqlDbType(dbType);
				}
				else
				{
					parameter.DbType = ToDbType(dbType);
				}
			}
			if (size > 0)
			{
				parameter.Size = size;
			}
			parameter.Value = value ?? DBNull.Value;
			return parameter;
		}

		public void Execute()
		{
			Execute(CommandBehavior.Default);
		}

		public abstract void Execute(CommandBehavior behavior);

		/// <summary>
		/// Opens the command's connection if it is closed; returns true when it did.
		/// </summary>
		protected bool OpenConnection()
		{
			// The true result lets DataReaderCommand add CloseConnection so the reader closes the
			// connection; NonQueryCommand ignores it and leaves the connection open.
			if (_command.Connection.State == ConnectionState.Closed)
			{
				_command.Connection.Open();
				return true;
			}
			return false;
		}

		private static DbType ToDbType(BelriBexDbType dbType)
		{
			switch (dbType)
			{
				case BelriBexDbType.Int:
					return DbType.Int32;
				case BelriBexDbType.VarChar:
				// VarChar and Text both become AnsiString, since DbType has no separate long-text
				// type.
				case BelriBexDbType.Text:
					return DbType.AnsiString;
				case BelriBexDbType.NText:
					return DbType.String;
				case BelriBexDbType.NChar:
					return DbType.StringFixedLength;
				case BelriBexDbType.Binary:
					return DbType.Binary;
				case BelriBexDbType.Boolean:
					return DbType.Boolean;
				case BelriBexDbType.Date:
				case BelriBexDbType.SmallDateTime:
					return DbType.DateTime;
				case BelriBexDbType.Xml:
					return DbType.Xml;
				default:
					return DbType.Object;
			}
		}

		private static SqlDbType ToSqlDbType(BelriBexDbType dbType)
		{
			switch (dbType)
			{
				case BelriBexDbType.Int:
					return SqlDbType.Int;
				case BelriBexDbType.VarChar:
					return SqlDbType.VarChar;
				case BelriBexDbType.Text:
					return SqlDbType.Text;
				case BelriBexDbType.NText:
					return SqlDbType.NText;
				case BelriBexDbType.NChar:
					return SqlDbType.NChar;
				case BelriBexDbType.Binary:
					return SqlDbType.VarBinary;
				case BelriBexDbType.Boolean:
					return SqlDbType.Bit;
				case BelriBexDbType.Date:
					return SqlDbType.DateTime;
				case BelriBexDbType.SmallDateTime:
					return SqlDbType.SmallDateTime;
				case BelriBexDbType.Xml:
					return SqlDbType.Xml;
				// Default is filtered out before either mapping is called, so Variant is reached
				// only by a type this switch does not list.
				default:
					return SqlDbType.Variant;
			}
		}
	}
}
