using BelriBex.Common;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Base of the data access classes: holds the initializer and, after SetDatabaseToUse, the
	/// connection string and provider of the database the next command runs against.
	/// </summary>
	public class BelriBexDataAccess
	{
		protected DataAccessInitializer _dataAccessInitializer;
		protected DatabaseProvider _databaseProvider;
		protected string _connectionString;
		private int _maxQueriesPerOpenConnection = 50;

		public BelriBexDataAccess()
		{
		}

		public BelriBexDataAccess(DataAccessInitializer dataAccessInitializer)
		{
			DataAccessInitializer = dataAccessInitializer;
		}

		public DataAccessInitializer DataAccessInitializer
		{
			get
			{
				return _dataAccessInitializer;
			}
			set
			{
				_dataAccessInitializer = value;
				_databaseProvider = value == null ? DatabaseProvider.None : value.DatabaseProvider;
			}
		}

		/// <summary>
		/// How many queries a writer runs on one open connection before closing it; zero or less
		/// means no limit.
		/// </summary>
		public int MaxQueriesPerOpenConnection
		{
			get
			{
				return _maxQueriesPerOpenConnection;
			}
			set
			{
				_maxQueriesPerOpenConnection = value;
			}
		}

		/// <summary>
		/// Points _connectionString and _databaseProvider at the shared or the practice database.
		/// </summary>
		protected void SetDatabaseToUse(BelriBexDatabaseType database)
		{
			if (database == BelriBexDatabaseType.Shared)
			{
				_connectionString = _dataAccessInitializer.SharedDBConnectionString;
			}
			else
			{
				_connectionString = _dataAccessInitializer.PracticeDBConnectionString;
			}
			_databaseProvider = _dataAccessInitializer.DatabaseProvider;
		}
	}
}
