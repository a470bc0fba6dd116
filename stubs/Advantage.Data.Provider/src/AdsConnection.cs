// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// A connection to an Advantage database, kept in one SQLite file.
	/// The connection string is read like an ADS one: "Data Source" names the database and
	/// "TrimTrailingSpaces=true" trims trailing blanks from text read back; User ID and Password
	/// are checked where the database lists its users (Admit), and the User ID is what
	/// sp_mgGetTableUsers reports; every other keyword (ServerType, TableType, ...) is accepted and
	/// ignored.
	/// The data source is mapped to a SQLite file like this:
	/// - a path ending in ".add" (a data dictionary) is the SQLite file itself, which must exist;
	/// - any other path must be an existing folder (free tables), and the file is "ads.sqlite" in it.
	/// Backslashes are turned into slashes where the platform's separator is a slash.
	/// The connections open in this process and their open readers are kept, for the users of a
	/// table that sp_mgGetTableUsers lists.
	/// </summary>
	public sealed class AdsConnection : DbConnection
	{
		internal const string FolderFileName = "ads.sqlite";
		internal const string UserTable = "__ads_users";

		private static readonly List<AdsConnection> OpenConnections = new List<AdsConnection>();

		private string connectionString = "";
		private SqliteConnection inner;
		private bool trimTrailingSpaces;
		private string file;
		private readonly List<AdsDataReader> readers = new List<AdsDataReader>();

		static AdsConnection()
		{
			AdsFunctions.Register();
		}

		public AdsConnection()
		{
		}

		public AdsConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set
			{
				if (inner != null)
				{
					throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
				}
				connectionString = value ?? "";
			}
		}

		/// <summary>
		/// ADS has no catalog: the database is named by its data source, as written.
		/// </summary>
		public override string Database
		{
			get { return DataSource; }
		}

		/// <summary>
		/// The "Data Source" of the connection string, as written.
		/// </summary>
		public override string DataSource
		{
			get
			{
				string value;
				return ReadOptions(connectionString).TryGetValue("Data Source", out value) ? value : "";
			}
		}

		public override string ServerVersion
		{
			get { return Inner.ServerVersion; }
		}

		public override ConnectionState State
		{
			get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		internal bool TrimTrailingSpaces
		{
			get { return trimTrailingSpaces; }
		}

		internal SqliteConnection Inner
		{
			get
			{
				if (inner == null)
				{
					throw new InvalidOperationException("The connection is not open.");
				}
				return inner;
			}
		}

		public override void Open()
		{
			if (inner != null)
			{
				throw new InvalidOperationException("The connection is already open.");
			}
			Dictionary<string, string> options = ReadOptions(connectionString);
			string dataSource;
			if (!options.TryGetValue("Data Source", out dataSource) || dataSource.Trim().Length == 0)
			{
				throw new AdsException("The connection string names no Data Source.", AdsException.CannotOpen, null);
			}
			string value;
			trimTrailingSpaces = options.TryGetValue("TrimTrailingSpaces", out value)
				&& (value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || value.Trim() == "1");

			DbConnectionStringBuilder sqlite = new DbConnectionStringBuilder();
			sqlite["Data Source"] = file = Path.GetFullPath(SqliteFile(dataSource));
			// GUIDs are kept as text, so they read the same in SQL literals and in values.
			sqlite["BinaryGUID"] = "False";
			// Write-ahead logging lets one connection write while another has a reader open, as an
			// Advantage server allows. Given in the connection string, since the provider sets the
			// journal mode on every open.
			sqlite["Journal Mode"] = "Wal";
			SqliteConnection connection = new SqliteConnection(sqlite.ConnectionString);
			try
			{
				connection.Open();
				Admit(connection, options);
			}
			catch (SqliteException e)
			{
				connection.Dispose();
				throw AdsException.From(e);
			}
			catch (AdsException)
			{
				connection.Dispose();
				throw;
			}
			inner = connection;
			lock (OpenConnections)
			{
				OpenConnections.Add(this);
			}
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		/// <summary>
		/// A database that lists its users in __ads_users(name, password) admits only those, as the
		/// server does: the connection's User ID (in any case) with its Password. A database without
		/// that table admits everyone.
		/// </summary>
		private static void Admit(SqliteConnection connection, Dictionary<string, string> options)
		{
			using (SqliteCommand exists = new SqliteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = '" + UserTable + "'", connection))
			{
				if (Convert.ToInt64(exists.ExecuteScalar()) == 0)
				{
					return;
				}
			}
			string user, password;
			options.TryGetValue("User ID", out user);
			options.TryGetValue("Password", out password);
			using (SqliteCommand find = new SqliteCommand("SELECT count(*) FROM " + UserTable + " WHERE name = :name COLLATE NOCASE AND password = :password", connection))
			{
				find.Parameters.Add(new SqliteParameter(":name", user ?? ""));
				find.Parameters.Add(new SqliteParameter(":password", password ?? ""));
				if (Convert.ToInt64(find.ExecuteScalar()) == 0)
				{
					throw new AdsException("The user name or password is not valid for " + options["Data Source"] + ".", AdsException.NotAuthorized, null);
				}
			}
		}

		public override void Close()
		{
			if (inner == null)
			{
				return;
			}
			lock (OpenConnections)
			{
				OpenConnections.Remove(this);
				readers.Clear();
			}
			inner.Dispose();
			inner = null;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		/// <summary>
		/// The names of the database's tables (not SQLite's own, nor the procedure table).
		/// </summary>
		public string[] GetTableNames()
		{
			List<string> names = new List<string>();
			string sql = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!' "
				+ "AND name <> '" + AdsCommand.ProcedureTable + "' ORDER BY name";
			try
			{
				using (SqliteCommand command = new SqliteCommand(sql, Inner))
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						names.Add(reader.GetString(0));
					}
				}
			}
			catch (SqliteException e)
			{
				throw AdsException.From(e);
			}
			return names.ToArray();
		}

		/// <summary>
		/// Keeps the reader while it is open: its table is then open on this connection.
		/// </summary>
		internal void Reading(AdsDataReader reader, bool open)
		{
			lock (OpenConnections)
			{
				if (open)
				{
					readers.Add(reader);
				}
				else
				{
					readers.Remove(reader);
				}
			}
		}

		/// <summary>
		/// The "User ID" of each connection of this process to this database that has a reader
		/// open on the table (its name, or its file name as in "mwlio.adt").
		/// </summary>
		internal List<string> TableUsers(string table)
		{
			string name = Path.GetFileNameWithoutExtension(table.Replace('\\', '/'));
			List<string> users = new List<string>();
			lock (OpenConnections)
			{
				foreach (AdsConnection user in OpenConnections)
				{
					if (user.file == file && user.readers.Exists(reader => AdsSql.Tokenize(reader.Text).Exists(token =>
						(token.Kind == SqlTokenKind.Word || token.Kind == SqlTokenKind.Name) && AdsSql.Unquote(token.Text).Equals(name, StringComparison.OrdinalIgnoreCase))))
					{
						string userId;
						users.Add(ReadOptions(user.connectionString).TryGetValue("User ID", out userId) ? userId : "");
					}
				}
			}
			return users;
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("An Advantage connection changes database through its connection string.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			try
			{
				IsolationLevel level = isolationLevel == IsolationLevel.Serializable ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted;
				return new AdsTransaction(this, Inner.BeginTransaction(level));
			}
			catch (SqliteException e)
			{
				throw AdsException.From(e);
			}
		}

		protected override DbCommand CreateDbCommand()
		{
			return new AdsCommand("", this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		private static Dictionary<string, string> ReadOptions(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string key in builder.Keys)
			{
				options[key] = Convert.ToString(builder[key]);
			}
			return options;
		}

		private static string SqliteFile(string dataSource)
		{
			string path = dataSource.Trim();
			if (Path.DirectorySeparatorChar == '/')
			{
				path = MatchCase(path.Replace('\\', '/'));
			}
			if (path.EndsWith(".add", StringComparison.OrdinalIgnoreCase))
			{
				if (!File.Exists(path))
				{
					throw new AdsException("The data dictionary " + dataSource + " does not exist.", AdsException.CannotOpen, null);
				}
				return path;
			}
			if (!Directory.Exists(path))
			{
				throw new AdsException("The data source " + dataSource + " is neither a .add data dictionary nor an existing folder.", AdsException.CannotOpen, null);
			}
			return Path.Combine(path, FolderFileName);
		}

		/// <summary>
		/// Windows, where the server runs, ignores the case of file names, and callers store paths
		/// upper-cased: each part of a path that does not exist as written is matched ignoring case.
		/// A path with no such match is kept as written.
		/// </summary>
		private static string MatchCase(string path)
		{
			if (File.Exists(path) || Directory.Exists(path) || !path.StartsWith("/"))
			{
				return path;
			}
			string matched = "/";
			foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string next = Path.Combine(matched, part);
				if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(matched))
				{
					foreach (string entry in Directory.GetFileSystemEntries(matched))
					{
						if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
						{
							next = entry;
							break;
						}
					}
				}
				matched = next;
			}
			return matched;
		}
	}
}
