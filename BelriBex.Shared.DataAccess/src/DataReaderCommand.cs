using System.Data;
using BelriBex.Common;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Runs a command and hands out its open data reader. A connection that Execute opened is
	/// closed when the reader is closed.
	/// </summary>
	public class DataReaderCommand : BelriBexCommand
	{
		private IDataReader _dataReader;

		public DataReaderCommand(IDbCommand command)
			: base(command)
		{
		}

		public DataReaderCommand(string commandText, string connectionString, DatabaseProvider databaseProvider)
			: base(DataAccessTasks.CreateDbCommand(commandText, connectionString, databaseProvider))
		{
		}

		public IDataReader DataReader
		{
			get
			{
				return _dataReader;
			}
		}

		public override void Execute(CommandBehavior behavior)
		{
			if (OpenConnection())
			{
				behavior |= CommandBehavior.CloseConnection;
			}
			_dataReader = _command.ExecuteReader(behavior);
		}
	}
}
