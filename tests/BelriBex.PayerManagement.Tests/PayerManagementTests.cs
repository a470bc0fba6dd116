/*
 * Tests for the payer components. Each test gets its own temporary folder holding an empty
 * Shared.add file, and the constructor points the shared initializer at it before any test body
 * runs; Dispose removes the folder again. Run and Scalar open a fresh connection for each call, so
 * the database holds only what earlier SQL left in it. The first two tests build the payer tables
 * and read them through a data set from OpenPayersDataSet; the last two use only in-memory tables
 * or an empty collection.
 */
using System;
using System.Data;
using System.IO;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.PayerManagement;
using BelriBex.PayerManagement.DataSets;
using BelriBex.PayerManagement.Initializers;
using BelriBex.Shared.DataAccess;
using Xunit;

namespace BelriBex.PayerManagement.Tests
{
	/// <summary>
	/// The payer components on an Advantage shared database (the stand-in) in a temporary folder,
	/// called as the host and the payer lookup call them. The host's settings are the global
	/// BelriBexInitializer, so the tests share one class and run one at a time.
	/// </summary>
	public class PayerManagementTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so each test instance has a folder
		/// name of its own and no two runs share files.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "payers" + Guid.NewGuid().ToString("N"));
		readonly string connectionString;

		public PayerManagementTests()
		{
			Directory.CreateDirectory(folder);
			// Disposing at once closes the file handle, so the connection opened on this file
			// below does not find it held.
			File.Create(Path.Combine(folder, "Shared.add")).Dispose();
			connectionString = "Data Source=" + Path.Combine(folder, "Shared.add") + ";ServerType=LOCAL;User ID=adssys";
			// These settings are made here so that every test body, and the data set that
			// OpenPayersDataSet builds, sees this test's connection string.
			BelriBexInitializer initializer = BelriBexInitializer.GetInitializer();
			initializer.ApplicationID = "QUADERO";
			initializer.SharedDBConnectionString = connectionString;
			initializer.PracticeDBConnectionString = string.Empty;
		}

		public void Dispose()
		{
			// The recursive delete takes the database file and the tables made in it along with
			// the folder.
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Statements run in order on one connection; one that throws stops the rest, and the ones
		/// before it stay applied.
		/// </summary>
		void Run(params string[] statements)
		{
			using (AdsConnection cn = new AdsConnection(connectionString))
			{
				cn.Open();
				foreach (string sql in statements)
				{
					new AdsCommand(sql, cn).ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// ExecuteScalar gives the first column of the first row, or null when there are no rows.
		/// </summary>
		object Scalar(string sql)
		{
			using (AdsConnection cn = new AdsConnection(connectionString))
			{
				cn.Open();
				return new AdsCommand(sql, cn).ExecuteScalar();
			}
		}

		void CreatePayerTables()
		{
			// Desc is written as [Desc] because DESC is an SQL keyword.
			Run("CREATE TABLE EDIPayers14 (PayerID VARCHAR(20))",
				"CREATE TABLE EDIReceivers (ReceiverID INTEGER, Description VARCHAR(50), ServerURL VARCHAR(255), CertificateFile VARCHAR(255), LoginUsername VARCHAR(50), LoginPassword VARCHAR(50), ReceiverCode VARCHAR(20), IsProduction INTEGER)",
				"CREATE TABLE EDIRegions (RegionID INTEGER, Description VARCHAR(50), Abbreviation VARCHAR(5), IsState INTEGER)",
				"CREATE TABLE EDIServices (ServiceID INTEGER, Description VARCHAR(50), Code VARCHAR(10))",
				"CREATE TABLE EDIFlags (FlagID INTEGER, Description VARCHAR(50))",
				"CREATE TABLE EDIPayerReceivers (PayerReceiverID INTEGER, PayerID VARCHAR(20), ReceiverID INTEGER)",
				"CREATE TABLE EDIPayerDetails (PayerDetailID INTEGER, PayerReceiverID INTEGER, ServiceID INTEGER, PayerTypeID INTEGER, [Desc] VARCHAR(50))",
				"CREATE TABLE EDIPayerFlags (PayerFlagID INTEGER, PayerDetailID INTEGER, FlagID INTEGER)",
				"CREATE TABLE EDIPayerRegions (PayerRegionID INTEGER, PayerID VARCHAR(20), RegionID INTEGER)",
				"CREATE TABLE EDIPayerVersion (VersionNumber INTEGER, VersionDate TIMESTAMP)");
		}

		IPayersDataSet OpenPayersDataSet()
		{
			IPayersDataSet payers = new QuaderoPayersDataSet();
			payers.InitializeTableAdapters(new PayerManagementInitializerFactory().CreateDataAccessInitializer());
			return payers;
		}

		[Fact]
		public void PayersDataSetLoadsSavesAndReadsTheVersion()
		{
			CreatePayerTables();
			// There are two version rows; the read at the end expects the later date, 2012-07-15,
			// not the first one inserted.
			Run("INSERT INTO EDIPayers14 VALUES ('60054')",
				"INSERT INTO EDIReceivers VALUES (1, 'Capario', 'https://capario.example', NULL, 'user', 'secret', 'CAP', 1)",
				"INSERT INTO EDIPayerDetails VALUES (7, 3, 1, 2, NULL)",
				"INSERT INTO EDIPayerRegions VALUES (1, '60054', 5)",
				"INSERT INTO EDIPayerVersion VALUES (1, '2011-05-01 00:00:00')",
				"INSERT INTO EDIPayerVersion VALUES (2, '2012-07-15 00:00:00')");

			QuaderoPayersDataSet payers = (QuaderoPayersDataSet)OpenPayersDataSet();
			payers.FillPayerManagementDataSet();
			Assert.Equal("60054", payers.EDIPayers14[0].PayerID);
			Assert.Equal("Capario", payers.EDIReceivers[0].Description);
			Assert.True(payers.EDIReceivers[0].IsCertificateFileNull());
			Assert.True(payers.EDIPayerDetails[0].IsDescNull());
			Assert.Equal(1, payers.EDIPayerRegions.Count);

			payers.EDIReceivers[0].Description = "Capario EDI";
			payers.EDIPayerDetails[0].Desc = "Commercial";
			payers.EDIPayerRegions[0].Delete();
			DataRow flag = payers.EDIFlags.NewRow();
			flag["FlagID"] = 4;
			flag["Description"] = "Needs subscriber id";
			payers.EDIFlags.Rows.Add(flag);
			// The 4 expected changes are one row each: the receiver edit, the detail edit, the
			// region delete and the flag insert.
			Assert.Equal(4, payers.UpdatePayerManagementDataSet());

			Assert.Equal("Capario EDI", Scalar("SELECT Description FROM EDIReceivers WHERE ReceiverID = 1"));
			Assert.Equal("Commercial", Scalar("SELECT [Desc] FROM EDIPayerDetails WHERE PayerDetailID = 7"));
			// COUNT(*) is converted to long so the check holds whichever integer type the provider
			// returns.
			Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM EDIPayerRegions")));
			Assert.Equal("Needs subscriber id", Scalar("SELECT Description FROM EDIFlags WHERE FlagID = 4"));

			// The expected text comes from Convert.ToString, so it follows the current culture, as
			// the version text is expected to.
			Assert.Equal(Convert.ToString(new DateTime(2012, 7, 15)), OpenPayersDataSet().GetEDIPayerVersion());
		}

		[Fact]
		public void PayerVersionWithoutVersionRowsIsTheFirstRelease()
		{
			CreatePayerTables();
			// With the tables present but empty, the version is expected to be "1/1/2007".
			Assert.Equal("1/1/2007", OpenPayersDataSet().GetEDIPayerVersion());
		}

		[Fact]
		public void PayerCollectionWalksTheFilteredPayers()
		{
			// This table lives only in memory; the id O'B1 holds an apostrophe so a filter with a
			// quote in it is tested too.
			QuaderoPayersDataSet.EDIPayers14DataTable table = new QuaderoPayersDataSet().EDIPayers14;
			foreach (string id in new[] { "60054", "61101", "O'B1" })
			{
				DataRow row = table.NewRow();
				row["PayerID"] = id;
				table.Rows.Add(row);
			}
			PayerCollection payers = new PayerCollection();
			payers.SetData = table;
			payers.DataFactory = new PayerEntityFactory();

			IPayerCollection com = payers;
			Assert.Equal(3, com.PayerCount);
			// "6%" matches 60054 and 61101, so the count is 2.
			com.SetFilter("PayerID", "6%");
			Assert.Equal(2, com.PayerCount);
			com.MoveFirstPayer();
			Assert.Equal("60054", com.CurrentPayer.PayerId);
			com.MoveNextPayer();
			Assert.Equal("61101", com.CurrentPayer.PayerId);
			// Moving past the last payer leaves the current payer at 61101.
			com.MoveNextPayer();
			Assert.Equal("61101", com.CurrentPayer.PayerId);
			com.SetFilter("PayerID", "O'B1");
			com.MoveFirstPayer();
			Assert.Equal("O'B1", com.CurrentPayer.PayerId);
			com.SetFilter("PayerID", "7%");
			// A filter that matches nothing gives a count of 0 and sets no error.
			Assert.Equal(0, com.PayerCount);
			Assert.False(payers.HasError);
		}

		[Fact]
		public void CurrentPayerWithoutAPayerReportsTheErrorAndGivesNull()
		{
			PayerCollection payers = new PayerCollection();
			// With no data, CurrentPayer gives null instead of throwing, and the message is kept
			// in Error.
			Assert.Null(payers.CurrentPayer);
			Assert.True(payers.HasError);
			Assert.Equal("Error occurred while retrieving the Current Payer", payers.Error.Message);
		}
	}
}
