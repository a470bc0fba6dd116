using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Advantage.Data.Provider;
using BelriBex.Common;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Creates connections, commands and data layers for the database provider in use: SqlClient
	/// for SQL Server, the Advantage provider for Advantage (also the Btrieve practice data, which
	/// is read through an Advantage connection).
	/// </summary>
	public static class DataAccessTasks
	{
		/// <summary>
		/// Returns a new connection for the provider. It is not opened: the command wrappers open
		/// it on Execute, or the caller does.
		/// </summary>
		public static IDbConnection CreateDbConnection(string connectionString, DatabaseProvider databaseProvider)
		{
			switch (databaseProvider)
			{
				case DatabaseProvider.SqlServer:
					return new SqlConnection(connectionString);
				case DatabaseProvider.Advantage:
				case DatabaseProvider.Btrieve:
					return new AdsConnection(connectionString);
				default:
					throw new NotSupportedException("No data access for database provider " + databaseProvider + ".");
			}
		}

		public static IDbCommand CreateDbCommand(string commandText, IDbConnection connection)
		{
			IDbCommand command = connection.CreateCommand();
			command.CommandText = commandText;
			return command;
		}

		/// <summary>
		/// Returns a command on a new, unopened connection of its own.
		/// </summary>
		public static IDbCommand CreateDbCommand(string commandText, string connectionString, DatabaseProvider databaseProvider)
		{
			return CreateDbCommand(commandText, CreateDbConnection(connectionString, databaseProvider));
		}

		public static IDataLayer CreateDataLayer(DatabaseProvider databaseProvider)
		{
			switch (databaseProvider)
			{
				case DatabaseProvider.SqlServer:
					return new SqlServerDataLayer();
				case DatabaseProvider.Advantage:
				case DatabaseProvider.Btrieve:
					return new AdvantageDataLayer();
				default:
					throw new NotSupportedException("No data access for database provider " + databaseProvider + ".");
			}
		}

		/// <summary>
		/// Makes a stored connection string usable by the ADO.NET provider: drops empty entries
		/// and the OLE DB "Provider" keyword, which SqlClient and the Advantage provider refuse.
		/// </summary>
		public static string CleanUpConnectionString(string connectionString, DatabaseProvider databaseProvider)
		{
			List<string> parts = new List<string>();
			foreach (string part in connectionString.Split(';'))
			{
				string entry = part.Trim();
				if (entry.Length == 0)
				{
					continue;
				}
				string keyword = entry.Split('=')[0].Trim();
				if (string.Equals(keyword, "Provider", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				parts.Add(entry);
			}
			return string.Join(";", parts.ToArray());
		}

		/// <summary>
		/// Returns a data adapter that fills from the given command.
		/// </summary>
		internal static DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			if (command is SqlCommand)
			{
				return new SqlDataAdapter((SqlCommand)command);
			}
			AdsDataAdapter adapter = new AdsDataAdapter();
			adapter.SelectCommand = (AdsCommand)command;
			return adapter;
		}
	}
}
