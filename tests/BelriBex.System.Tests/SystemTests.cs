using System;
using System.Data;
using System.IO;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.System.Cryptography;
using BelriBex.System.Initializers;
using Xunit;

namespace BelriBex.System.Tests
{
	/// <summary>
	/// The system component's jobs on an Advantage shared database (the stand-in) in a temporary
	/// folder. SystemManager names WPF's MessageBox in its constructor, so under Mono it can't be
	/// made: the tests drive the verifiers and the data access in the order SystemManager does.
	/// The host's settings are the global BelriBexInitializer, so the tests share one class.
	/// </summary>
	public class SystemTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "system" + Guid.NewGuid().ToString("N"));
		readonly string connectionString;

		public SystemTests()
		{
			Directory.CreateDirectory(folder);
			File.Create(Path.Combine(folder, "Shared.add")).Dispose();
			File.Create(Path.Combine(folder, "Practice.add")).Dispose();
			connectionString = "Data Source=" + Path.Combine(folder, "Shared.add") + ";ServerType=LOCAL;User ID=adssys";
			BelriBexInitializer initializer = BelriBexInitializer.GetInitializer();
			initializer.ApplicationID = "QUADERO";
			initializer.ApplicationVersion = "V18";
			initializer.SharedDBConnectionString = connectionString;
			initializer.PracticeDBConnectionString = "Data Source=" + Path.Combine(folder, "Practice.add");
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		object Scalar(string sql)
		{
			using (AdsConnection cn = new AdsConnection(connectionString))
			{
				cn.Open();
				return new AdsCommand(sql, cn).ExecuteScalar();
			}
		}

		/// <summary>
		/// ValidateDatabaseObjects then UpdateDatabaseObjects, as SystemManager runs them.
		/// </summary>
		SystemDbVerifier ValidateAndUpdate(int storedVersion)
		{
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.CurrentDBVersion = storedVersion;
			verifier._dbVersionExists = storedVersion > 0;
			verifier.LoadDbSchema();
			bool valid = verifier.VerifyDatabaseSchema();
			verifier.CloseVerifier();
			if (!valid)
			{
				verifier.UpdateDbSchema();
				verifier.CloseVerifier();
			}
			return verifier;
		}

		[Fact]
		public void SharedDatabaseIsBroughtToTheReleaseSchema()
		{
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.LoadDbSchema();
			Assert.False(verifier.VerifyDatabaseSchema());
			Assert.Contains("SubsidiaryEDIConfigurations", verifier.VerificationSummaryMessage);
			verifier.CloseVerifier();
			verifier.UpdateDbSchema();
			verifier.CloseVerifier();
			Assert.Equal(18, verifier.DatabaseVersion);

			int stored = int.Parse((string)Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'BelriBexFrameworkDB'"));
			Assert.Equal(18, stored);
			SystemDbVerifier again = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			again.CurrentDBVersion = stored;
			again._dbVersionExists = true;
			again.LoadDbSchema();
			Assert.True(again.VerifyDatabaseSchema());
			again.CloseVerifier();
		}

		[Fact]
		public void ReleaseWithoutScriptsIsNotValidAndNotUpdated()
		{
			BelriBexInitializer.GetInitializer().ApplicationVersion = "15";
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.LoadDbSchema();
			Assert.False(verifier.VerifyDatabaseSchema());
			Assert.Equal("No database scripts are known for QUADERO 15.", verifier.VerificationSummaryMessage);
			Assert.Throws<NotSupportedException>(() => verifier.UpdateDbSchema());
		}

		[Fact]
		public void RequiredFilesOfTheFrameworkAreInstalled()
		{
			SystemFileVerifier verifier = new SystemFileVerifier("QUADERO", "V18", SystemComponentType.BelriBexFramework);
			verifier.LoadRequiredFileList();
			Assert.True(verifier.VerifyRequiredFiles(), verifier.VerificationErrorMessage);
		}

		static DataTable Table(DataSet data, string name, params string[] columns)
		{
			DataTable table = data.Tables.Add(name);
			foreach (string column in columns)
			{
				table.Columns.Add(column, column.EndsWith("ID") && column != "PayerID" || column == "IsProduction" || column == "IsState" || column == "PayerType" ? typeof(int) : column == "IsSystem" ? typeof(bool) : typeof(string));
			}
			return table;
		}

		/// <summary>
		/// The data set of the METRO data update for a version 3 or later database: every table it
		/// writes, with a few rows.
		/// </summary>
		static DataSet MetroData()
		{
			DataSet data = new DataSet();
			Table(data, "BelriBexConfiguration", "ID", "ConfigurationTypeID", "ConfigurationKey", "ConfigurationValue").Rows.Add(1, 1, "InterchangeControlNumber", "100");
			Table(data, "BelriBexConfigurationTypes", "ID", "Type", "Description").Rows.Add(1, "EDI", "EDI settings");
			Table(data, "TaxonomyCodes", "ID", "Code", "Type", "Classification", "Specialization", "Definition", "Notes", "Accreditation").Rows.Add(1, "207Q00000X", "Allopathic", "Family Medicine", "", "", "", "");
			Table(data, "EDIMessageDataMappings", "ID", "EDIMessageTypeID", "Name", "Description").Rows.Add(1, 1, "Subscriber", "Subscriber fields");
			Table(data, "EDIMessageFieldMappings", "ID", "EdiMessageDataMappingID", "TemplateField", "DataSource", "DataField").Rows.Add(1, 1, "NM103", "Patient", "LastName");
			Table(data, "EDIMessagePayerDataMappings", "ID", "PayerID", "EDIMessageDataMappingID");
			Table(data, "EDIMessagePayerTemplates", "ID", "PayerID", "EDIMessageTemplateID").Rows.Add(1, "60054", 1);
			Table(data, "EDIMessageTemplates", "ID", "EdiMessageTypeID", "EDITemplateTypeID", "XmlTemplate", "Description").Rows.Add(1, 1, 1, "<Request/>", "270 request");
			Table(data, "EDIMessageTemplateTypes", "ID", "TemplateType", "Description").Rows.Add(1, "Request", "Request template");
			Table(data, "EDIMessageTypes", "ID", "MessageType", "Description");
			Table(data, "EDICodeDescriptions", "ID", "CodeListID", "Code", "Description").Rows.Add(1, 1, "30", "Health Benefit Plan Coverage");
			Table(data, "EDIFlags", "ID", "Description").Rows.Add(4, "Needs subscriber id");
			Table(data, "EDIReceivers", "ID", "Description", "ServerURL", "CertificateFile", "LoginUsername", "LoginPassword", "ReceiverCode", "IsProduction").Rows.Add(3, "RelayHealth", "https://relay.example", "", "", "", "RH", 1);
			Table(data, "EDIServices", "ID", "Description", "Code").Rows.Add(1, "Eligibility", "270");
			Table(data, "MasterPayers", "ID", "Name").Rows.Add(10, "Acme Health");
			Table(data, "PayerTypes", "PomisApplicationID", "PayerType", "Code", "Description").Rows.Add(1, 2, "CI", "Commercial");
			Table(data, "Regions", "ID", "Description", "Abbreviation", "IsState").Rows.Add(5, "Ohio", "OH", 1);
			Table(data, "Subsidiaries", "ID", "Name", "MasterPayerID").Rows.Add(11, "Acme Ohio", 10);
			Table(data, "SubsidiaryEDIConfigurations", "ID", "SubsidiaryID", "PayerID", "EDIReceiverID", "EDIServiceID", "PayerTypeID", "IsSystem").Rows.Add(1, 11, "60054", 3, 1, 2, true);
			Table(data, "SubsidiaryEDIConfigurationFlags", "ID", "SubsidiaryEDIConfigurationID", "EDIFlagID").Rows.Add(1, 1, 4);
			Table(data, "SubsidiaryRegions", "ID", "SubsidiaryID", "RegionID").Rows.Add(1, 11, 5);
			return data;
		}

		[Fact]
		public void MetroDataIsWrittenToTheSharedDatabase()
		{
			SystemDbVerifier verifier = ValidateAndUpdate(0);
			SystemDataAccess dataAccess = new SystemDataAccess(new SystemInitializerFactory().CreateDataAccessInitializer(BelriBexInitializer.GetInitializer()));

			Assert.False(dataAccess.VerifySharedTablesHaveData());

			string progress = string.Empty;
			dataAccess.UpdateStatusDelegate = (status, percent) => progress = status;
			dataAccess.PercentComplete = 20;
			dataAccess.UpdateBelriBexData(MetroData(), verifier.DatabaseVersion);

			Assert.Equal("60054", Scalar("SELECT PayerID FROM SubsidiaryEDIConfigurations WHERE SubsidiaryID = 11 AND EDIReceiverID = 3"));
			Assert.Equal("Acme Ohio", Scalar("SELECT Name FROM Subsidiaries WHERE MasterPayerID = 10"));
			Assert.Equal("Commercial", Scalar("SELECT Description FROM PayerTypes WHERE PomisApplicationID = 1 AND PayerTypeID = 2"));
			Assert.Equal("<Request/>", Scalar("SELECT XmlTemplate FROM EDIMessageTemplates WHERE ID = 1"));
			Assert.Equal("100", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'InterchangeControlNumber'"));
			Assert.Equal("18", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'BelriBexFrameworkDB'"));
			Assert.Equal("Updating SubsidiaryRegions table", progress);
			Assert.True(dataAccess.VerifySharedTablesHaveData());

			// Read last: the reader it opens is never closed, and while it is open the stand-in
			// opens no other connection to the database.
			DateTime lastUpdate;
			int delay;
			dataAccess.GetLastDataUpdateConfiguration("BelriBexPomis", out lastUpdate, out delay);
			Assert.Equal(new DateTime(2007, 1, 1), lastUpdate);
		}

		[Fact]
		public void TextIsEncryptedAndDecryptedWithTheCallersKey()
		{
			ObreNixCryptography cipher = new ObreNixCryptography();
			string encrypted = cipher.EncryptText("Acme Health 60054", "0123456789abcdef", "TripleDES");
			Assert.NotEqual("Acme Health 60054", encrypted);
			Assert.Equal("Acme Health 60054", cipher.DecryptText(encrypted, "0123456789abcdef", "TripleDES"));
		}

		[Fact]
		public void TheProductsHiddenCipherIsRefused()
		{
			ObreNixCryptography cipher = new ObreNixCryptography();
			Assert.Equal(string.Empty, cipher.DecryptText("q8Xv0b1TzR0kWm3nPp7sUy=="));
			Assert.True(cipher.HasError);
		}
	}
}
