using System;
using System.Data;
using System.IO;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using Xunit;

namespace BelriBex.Shared.DataAccess.Tests
{
	/// <summary>
	/// The command wrappers on an Advantage database (the stand-in) in a temporary folder, as the
	/// BelriBex components reach it through DataAccessTasks.
	/// </summary>
	public class DataAccessTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "ads" + Guid.NewGuid().ToString("N"));
		readonly string connectionString;

		public DataAccessTests()
		{
			Directory.CreateDirectory(folder);
			File.Create(Path.Combine(folder, "Shared.add")).Dispose();
			connectionString = "Data Source=" + Path.Combine(folder, "Shared.add") + ";ServerType=LOCAL;User ID=adssys";
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		void Run(IDbConnection cn, string sql)
		{
			new NonQueryCommand(DataAccessTasks.CreateDbCommand(sql, cn)).Execute();
		}

		[Fact]
		public void NonQueryInsertsWithParametersAndReaderGivesNullsAsEmpty()
		{
			IDbConnection cn = DataAccessTasks.CreateDbConnection(connectionString, DatabaseProvider.Quadero);
			Assert.IsType<AdsConnection>(cn);
			Assert.Equal(ConnectionState.Closed, cn.State);

			Run(cn, "CREATE TABLE Payers (PayerID INTEGER, Name VARCHAR(40), Added TIMESTAMP)");
			cn.Close();
			foreach (object name in new object[] { "Acme Health", null })
			{
				NonQueryCommand insert = new NonQueryCommand(DataAccessTasks.CreateDbCommand("INSERT INTO Payers VALUES (:PayerID, :Name, :Added)", cn));
				insert.AddParameters(
					insert.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "PayerID", name == null ? 2 : 1),
					insert.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Name", name, 40),
					insert.CreateParameter(ParameterDirection.Input, BelriBexDbType.Date, "Added", new DateTime(2024, 3, 1)));
				insert.Execute();
				cn.Close();
			}

			DataReaderCommand select = new DataReaderCommand(DataAccessTasks.CreateDbCommand("SELECT * FROM Payers WHERE PayerID >= :From ORDER BY PayerID", cn));
			select.AddParameters(select.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "From", 1));
			select.Execute(CommandBehavior.CloseConnection);
			NullableDataReader reader = new NullableDataReader(select.DataReader);
			Assert.True(reader.Read());
			Assert.Equal(1, reader.GetInt32("PayerID"));
			Assert.Equal("Acme Health", reader.GetNullableString("Name"));
			Assert.Equal(new DateTime(2024, 3, 1), reader.GetDateTime("Added"));
			Assert.True(reader.Read());
			Assert.Equal("", reader.GetNullableString("Name"));
			Assert.False(reader.Read());
			reader.Close();
			Assert.Equal(ConnectionState.Closed, cn.State);

			ScalarCommand count = new ScalarCommand(DataAccessTasks.CreateDbCommand("SELECT COUNT(*) FROM Payers", cn));
			count.Execute();
			Assert.Equal(2, Convert.ToInt32(count.Scalar));
		}

		static AdsParameter Column(string name, DbType type)
		{
			AdsParameter parameter = new AdsParameter();
			parameter.ParameterName = name;
			parameter.DbType = type;
			parameter.SourceColumn = name;
			return parameter;
		}

		[Fact]
		public void AdapterFillsAndUpdatesATable()
		{
			using (AdsConnection cn = (AdsConnection)DataAccessTasks.CreateDbConnection(connectionString, DatabaseProvider.Advantage))
			{
				Run(cn, "CREATE TABLE Receivers (ReceiverID INTEGER PRIMARY KEY, Name VARCHAR(40))");
				Run(cn, "INSERT INTO Receivers VALUES (1, 'Old'), (2, 'Gone')");

				// Set up as the typed DataSets' table adapters do it.
				AdsDataAdapter adapter = new AdsDataAdapter();
				adapter.SelectCommand = new AdsCommand("SELECT * FROM Receivers ORDER BY ReceiverID", cn);
				adapter.InsertCommand = new AdsCommand("INSERT INTO Receivers (ReceiverID, Name) VALUES (:ReceiverID, :Name)", cn);
				adapter.InsertCommand.Parameters.Add(Column("ReceiverID", DbType.Int32));
				adapter.InsertCommand.Parameters.Add(Column("Name", DbType.String));
				adapter.UpdateCommand = new AdsCommand("UPDATE Receivers SET Name = :Name WHERE ReceiverID = :ReceiverID", cn);
				adapter.UpdateCommand.Parameters.Add(Column("Name", DbType.String));
				adapter.UpdateCommand.Parameters.Add(Column("ReceiverID", DbType.Int32));
				adapter.DeleteCommand = new AdsCommand("DELETE FROM Receivers WHERE ReceiverID = :ReceiverID", cn);
				adapter.DeleteCommand.Parameters.Add(Column("ReceiverID", DbType.Int32));

				DataTable table = new DataTable("Receivers");
				Assert.Equal(2, adapter.Fill(table));
				table.Rows[0]["Name"] = "New";
				table.Rows[1].Delete();
				table.Rows.Add(3, "Added");
				Assert.Equal(3, adapter.Update(table));

				DataTable reread = new DataTable();
				DataTableCommand select = new DataTableCommand(DataAccessTasks.CreateDbCommand("SELECT * FROM Receivers ORDER BY ReceiverID", cn), new DataTableRequest());
				select.Execute();
				Assert.Equal(2, select.DataTable.Rows.Count);
				Assert.Equal("New", select.DataTable.Rows[0]["Name"]);
				Assert.Equal("Added", select.DataTable.Rows[1]["Name"]);
			}
		}
	}
}
