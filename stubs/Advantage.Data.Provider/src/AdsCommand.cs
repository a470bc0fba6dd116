// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// An SQL statement or stored procedure run on an AdsConnection.
	/// Text commands take ':name' (also '@name') and positional '?' markers; a '?' takes the
	/// parameter at its position in Parameters, a named marker the parameter of that name.
	/// A text may hold several statements separated by ';': they run in order, a reader reads the
	/// result set of the last one, and ExecuteNonQuery counts the rows changed by the INSERT,
	/// UPDATE, DELETE and REPLACE statements (-1 when there are none).
	/// Stored procedures (CommandType.StoredProcedure with the procedure's name as CommandText,
	/// or the text "EXECUTE PROCEDURE name(arg, ...)") are rows of the table
	///     CREATE TABLE __ads_procedures(name TEXT PRIMARY KEY, body TEXT)
	/// that a schema fills with plain INSERTs: body is SQLite SQL, its statements separated by
	/// ';', its inputs written as ':paramName'. Running a procedure runs the statements in order
	/// and returns the result set of the last one. The inputs are bound by name from the command's
	/// parameters; the arguments of EXECUTE PROCEDURE (values, expressions or markers) go to the
	/// body's inputs in the order in which those first appear in the body. An input that is given
	/// no value is NULL. Names are matched without regard to case. Of the ADS system procedures,
	/// unless the table defines them: sp_PackTable does nothing; sp_mgGetTableUsers(table) reads a
	/// row (UserName, DictionaryUser, Address, OSUserLoginName) for each connection of this process
	/// to this database that has a reader open on the table (this machine, so its loopback address,
	/// and the user running the process).
	/// </summary>
	public sealed class AdsCommand : DbCommand
	{
		internal const string ProcedureTable = "__ads_procedures";

		// A statement that does nothing and reads no rows.
		private const string NoResult = "SELECT NULL WHERE 0";

		private readonly AdsParameterCollection parameters = new AdsParameterCollection();
		private AdsConnection connection;
		private AdsTransaction transaction;
		private string commandText = "";
		private int commandTimeout = 30;
		private CommandType commandType = CommandType.Text;
		private SqliteCommand running;

		public AdsCommand()
		{
			UpdatedRowSource = UpdateRowSource.Both;
			DesignTimeVisible = true;
		}

		public AdsCommand(string commandText, AdsConnection connection)
			: this()
		{
			CommandText = commandText;
			Connection = connection;
		}

		public override string CommandText
		{
			get { return commandText; }
			set { commandText = value ?? ""; }
		}

		public override int CommandTimeout
		{
			get { return commandTimeout; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentException("The command timeout cannot be negative.");
				}
				commandTimeout = value;
			}
		}

		public override CommandType CommandType
		{
			get { return commandType; }
			set
			{
				if (value != CommandType.Text && value != CommandType.StoredProcedure)
				{
					throw new NotSupportedException("CommandType " + value + " is not supported.");
				}
				commandType = value;
			}
		}

		public new AdsConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		public new AdsParameterCollection Parameters
		{
			get { return parameters; }
		}

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (AdsConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return parameters; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return transaction; }
			set { transaction = (AdsTransaction)value; }
		}

		public override void Cancel()
		{
			SqliteCommand command = running;
			if (command != null)
			{
				command.Cancel();
			}
		}

		public override void Prepare()
		{
			throw new NotSupportedException("SQLite prepares each statement when it runs.");
		}

		public new AdsDataReader ExecuteReader()
		{
			return (AdsDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		public override int ExecuteNonQuery()
		{
			int total = -1;
			foreach (Statement statement in Plan())
			{
				int count = Run(statement, command => command.ExecuteNonQuery());
				if (statement.ChangesRows)
				{
					total = Math.Max(total, 0) + Math.Max(count, 0);
				}
			}
			return total;
		}

		public override object ExecuteScalar()
		{
			using (AdsDataReader reader = (AdsDataReader)ExecuteDbDataReader(CommandBehavior.Default))
			{
				return reader.Read() ? reader.GetValue(0) : null;
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			List<Statement> plan = Plan();
			for (int i = 0; i < plan.Count - 1; i++)
			{
				Run(plan[i], command => command.ExecuteNonQuery());
			}
			bool closeConnection = (behavior & CommandBehavior.CloseConnection) != 0;
			SqliteCommand last = CreateInner(plan[plan.Count - 1]);
			try
			{
				SqliteDataReader reader = last.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
				return new AdsDataReader(reader, last, connection, closeConnection, plan[plan.Count - 1].ChangesRows);
			}
			catch (SqliteException e)
			{
				last.Dispose();
				throw AdsException.From(e);
			}
		}

		protected override DbParameter CreateDbParameter()
		{
			return new AdsParameter();
		}

		/// <summary>
		/// The statements to hand to SQLite, each with the values of its markers.
		/// </summary>
		private List<Statement> Plan()
		{
			OpenConnection();
			if (commandText.Trim().Length == 0)
			{
				throw new InvalidOperationException("The command has no CommandText.");
			}
			List<SqlToken> tokens = AdsSql.Tokenize(commandText);
			string name;
			List<List<SqlToken>> arguments;
			if (commandType == CommandType.StoredProcedure)
			{
				return PlanProcedure(AdsSql.Unquote(commandText.Trim()), null);
			}
			if (AdsSql.TryParseExecuteProcedure(tokens, out name, out arguments))
			{
				return PlanProcedure(name, arguments);
			}
			List<Statement> plan = new List<Statement>();
			int position = 0;
			foreach (List<SqlToken> statement in AdsSql.SplitStatements(tokens))
			{
				plan.Add(PlanText(statement, ref position, null));
			}
			if (plan.Count == 0)
			{
				plan.Add(new Statement { Text = NoResult });
			}
			return plan;
		}

		/// <summary>
		/// Rewrites the text for SQLite and gathers its markers' values: '?' takes the parameter
		/// at the next position, a named marker the command's parameter of that name, or, for a
		/// procedure body, the procedure's input of that name.
		/// </summary>
		private Statement PlanText(List<SqlToken> tokens, ref int position, Dictionary<string, object> inputs)
		{
			AdsSql.Rewrite(tokens);
			Statement statement = new Statement();
			statement.ChangesRows = AdsSql.ChangesRows(tokens);
			foreach (SqlToken token in tokens)
			{
				if (token.Kind != SqlTokenKind.Parameter)
				{
					continue;
				}
				if (token.Text == "?")
				{
					if (position >= parameters.Count)
					{
						throw new AdsException("No parameter was given for the '?' marker at position " + position + ".", AdsException.SqlError, null);
					}
					token.Text = ":__p" + position;
					statement.Values[token.Text] = AdsValues.FromParameter((AdsParameter)parameters[position]);
					position++;
				}
				else if (!statement.Values.ContainsKey(token.Text))
				{
					string bare = AdsParameter.Bare(token.Text);
					object value;
					if (inputs != null)
					{
						statement.Values[token.Text] = inputs.TryGetValue(bare, out value) ? value : DBNull.Value;
						continue;
					}
					int index = parameters.IndexOf(bare);
					if (index < 0)
					{
						throw new AdsException("No parameter was given for " + token.Text + ".", AdsException.SqlError, null);
					}
					statement.Values[token.Text] = AdsValues.FromParameter((AdsParameter)parameters[index]);
				}
			}
			statement.Text = AdsSql.Join(tokens);
			return statement;
		}

		private List<Statement> PlanProcedure(string name, List<List<SqlToken>> arguments)
		{
			string body = ReadProcedure(name);
			if (body == null)
			{
				if (name.Equals("sp_PackTable", StringComparison.OrdinalIgnoreCase))
				{
					// SQLite reuses the space of deleted rows itself: there is nothing to pack.
					return new List<Statement> { new Statement { Text = NoResult } };
				}
				if (name.Equals("sp_mgGetTableUsers", StringComparison.OrdinalIgnoreCase))
				{
					return new List<Statement> { TableUsers(arguments) };
				}
				throw new AdsException("The procedure " + name + " is not defined in " + ProcedureTable + ".", AdsException.SqlError, null);
			}
			List<List<SqlToken>> statements = AdsSql.SplitStatements(AdsSql.Tokenize(body));
			List<string> order = new List<string>();
			foreach (List<SqlToken> statement in statements)
			{
				foreach (SqlToken token in statement)
				{
					string bare = AdsParameter.Bare(token.Text);
					if (token.Kind == SqlTokenKind.Parameter && token.Text != "?"
						&& !order.Exists(n => n.Equals(bare, StringComparison.OrdinalIgnoreCase)))
					{
						order.Add(bare);
					}
				}
			}

			Dictionary<string, object> inputs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			if (arguments == null)
			{
				for (int i = 0; i < parameters.Count; i++)
				{
					AdsParameter parameter = (AdsParameter)parameters[i];
					string key = parameter.BareName.Length > 0 ? parameter.BareName : i < order.Count ? order[i] : null;
					if (key != null)
					{
						inputs[key] = AdsValues.FromParameter(parameter);
					}
				}
			}
			else
			{
				if (arguments.Count > order.Count)
				{
					throw new AdsException("The procedure " + name + " takes " + order.Count + " arguments, not " + arguments.Count + ".", AdsException.SqlError, null);
				}
				int position = 0;
				for (int i = 0; i < arguments.Count; i++)
				{
					List<SqlToken> select = AdsSql.Tokenize("SELECT ");
					select.AddRange(arguments[i]);
					inputs[order[i]] = Run(PlanText(select, ref position, null), command => command.ExecuteScalar());
				}
			}

			List<Statement> plan = new List<Statement>();
			foreach (List<SqlToken> statement in statements)
			{
				int none = 0;
				plan.Add(PlanText(statement, ref none, inputs));
			}
			if (plan.Count == 0)
			{
				plan.Add(new Statement { Text = NoResult });
			}
			return plan;
		}

		private Statement TableUsers(List<List<SqlToken>> arguments)
		{
			List<SqlToken> select = AdsSql.Tokenize(arguments == null ? "SELECT ?" : "SELECT ");
			if (arguments != null && arguments.Count > 0)
			{
				select.AddRange(arguments[0]);
			}
			int position = 0;
			object table = Run(PlanText(select, ref position, null), command => command.ExecuteScalar());
			Statement users = new Statement { Text = "SELECT NULL AS UserName, NULL AS DictionaryUser, NULL AS Address, NULL AS OSUserLoginName WHERE 0" };
			foreach (string user in connection.TableUsers(Convert.ToString(table)))
			{
				int i = users.Values.Count;
				users.Text += " UNION ALL SELECT :v" + i + ", :v" + (i + 1) + ", '127.0.0.1', :v" + (i + 2);
				users.Values[":v" + i] = Environment.MachineName;
				users.Values[":v" + (i + 1)] = user;
				users.Values[":v" + (i + 2)] = Environment.UserName;
			}
			return users;
		}

		private string ReadProcedure(string name)
		{
			Statement exists = new Statement { Text = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = '" + ProcedureTable + "'" };
			if (Convert.ToInt64(Run(exists, command => command.ExecuteScalar())) == 0)
			{
				return null;
			}
			Statement read = new Statement { Text = "SELECT body FROM " + ProcedureTable + " WHERE name = :name COLLATE NOCASE" };
			read.Values[":name"] = name;
			object body = Run(read, command => command.ExecuteScalar());
			return body == null || body is DBNull ? null : Convert.ToString(body);
		}

		private AdsConnection OpenConnection()
		{
			if (connection == null)
			{
				throw new InvalidOperationException("The command has no Connection.");
			}
			if (connection.State != ConnectionState.Open)
			{
				throw new InvalidOperationException("The command's connection is not open.");
			}
			return connection;
		}

		private SqliteCommand CreateInner(Statement statement)
		{
			SqliteCommand command = new SqliteCommand(statement.Text, OpenConnection().Inner);
			if (transaction != null)
			{
				command.Transaction = transaction.Inner;
			}
			command.CommandTimeout = commandTimeout;
			foreach (KeyValuePair<string, object> value in statement.Values)
			{
				command.Parameters.Add(new SqliteParameter(value.Key, value.Value));
			}
			return command;
		}

		private T Run<T>(Statement statement, Func<SqliteCommand, T> action)
		{
			using (SqliteCommand command = CreateInner(statement))
			{
				running = command;
				try
				{
					return action(command);
				}
				catch (SqliteException e)
				{
					throw AdsException.From(e);
				}
				finally
				{
					running = null;
				}
			}
		}

		private sealed class Statement
		{
			internal string Text;
			internal bool ChangesRows;
			internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
		}
	}
}
