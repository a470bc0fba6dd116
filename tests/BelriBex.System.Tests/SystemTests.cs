/*
 * Tests that bring a throwaway Advantage shared database up to the release schema, fill it with a
 * data set shaped like the data update service's answer, and read back the stored rows,
 * configuration keys and payer lookups. xUnit makes a new instance per test, and each instance
 * creates its own temporary folder with empty Shared.add and Practice.add files, then points the
 * process-wide BelriBexInitializer at them. As a result, every test starts from an empty database
 * while all tests share one settings object. Schema tests drive the verifier in the order load,
 * verify, close, update, close. Data tests first call ValidateAndUpdate so the tables exist, then
 * write through SystemDataAccess or SystemDataUpdater and check the result with Scalar or Keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using BelriBex.PayerManagement;
using BelriBex.Shared.Forms;
using BelriBex.Shared.Web.Tests;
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
		/// <summary>
		/// A GUID without hyphens makes the folder unique per test instance, so repeated runs don't
		/// share database files; Dispose removes it.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "system" + Guid.NewGuid().ToString("N"));
		readonly string connectionString;

		public SystemTests()
		{
			Directory.CreateDirectory(folder);
			// Both dictionary files must exist before a connection opens. They start empty, which
			// is why the first verification in a test fails.
			File.Create(Path.Combine(folder, "Shared.add")).Dispose();
			File.Create(Path.Combine(folder, "Practice.add")).Dispose();
			// The same string goes to the initializer below, so Scalar and Keys read the very
			// database the code under test writes.
			connectionString = "Data Source=" + Path.Combine(folder, "Shared.add") + ";ServerType=LOCAL;User ID=adssys";
			// The initializer is a global singleton: these assignments overwrite whatever a
			// previous test set, including the ApplicationVersion that some tests change.
			BelriBexInitializer initializer = BelriBexInitializer.GetInitializer();
			initializer.ApplicationID = "QUADERO";
			initializer.ApplicationVersion = "V18";
			initializer.SharedDBConnectionString = connectionString;
			initializer.PracticeDBConnectionString = "Data Source=" + Path.Combine(folder, "Practice.add");
		}

		public void Dispose()
		{
			// The delete is recursive, so the tables that the schema update created under the
			// folder go too.
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Opens a fresh connection for each query and returns the first column of the first row as
		/// an object. Callers cast it to string, or use Convert.ToInt32 for COUNT(*).
		/// </summary>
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
			// The argument is the version the host would have read from BelriBexConfigurations; 0
			// marks a database with no version row yet, as a fresh folder has.
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.CurrentDBVersion = storedVersion;
			verifier._dbVersionExists = storedVersion > 0;
			verifier.LoadDbSchema();
			// The verifier is closed between verification and update, as in the real start-up
			// order.
			bool valid = verifier.VerifyDatabaseSchema();
			verifier.CloseVerifier();
			// Updates only when verification failed, so a database already at the release schema
			// is left as it is.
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
			// Nothing sets CurrentDBVersion here, as for a database that was never stamped, so the
			// summary names a table that doesn't exist yet.
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.LoadDbSchema();
			Assert.False(verifier.VerifyDatabaseSchema());
			Assert.Contains("SubsidiaryEDIConfigurations", verifier.VerificationSummaryMessage);
			verifier.CloseVerifier();
			verifier.UpdateDbSchema();
			verifier.CloseVerifier();
			// After the update the verifier reports 18. The same number must also be stored, as
			// text, under the BelriBexFrameworkDB key.
			Assert.Equal(18, verifier.DatabaseVersion);

			// The configuration value is a text column, hence the cast to string and int.Parse.
			int stored = int.Parse((string)Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'BelriBexFrameworkDB'"));
			Assert.Equal(18, stored);
			// A second verifier primed with the stored version, as a later start would be, must
			// find the schema valid: the stamp and the tables agree.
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
			// Changes the global release for this test only; the next test's constructor sets it
			// back to V18.
			BelriBexInitializer.GetInitializer().ApplicationVersion = "15";
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.LoadDbSchema();
			Assert.False(verifier.VerifyDatabaseSchema());
			// The message carries the application ID and the release exactly as they were set.
			Assert.Equal("No database scripts are known for QUADERO 15.", verifier.VerificationSummaryMessage);
			// UpdateDbSchema throws instead of returning quietly when no scripts exist for the
			// release.
			Assert.Throws<NotSupportedException>(() => verifier.UpdateDbSchema());
		}

		[Fact]
		public void RequiredFilesOfTheFrameworkAreInstalled()
		{
			SystemFileVerifier verifier = new SystemFileVerifier("QUADERO", "V18", SystemComponentType.BelriBexFramework);
			verifier.LoadRequiredFileList();
			// The verifier's error text is passed as the assertion message, so a failure names
			// what is missing.
			Assert.True(verifier.VerifyRequiredFiles(), verifier.VerificationErrorMessage);
		}

		/// <summary>
		/// Adds a table whose column types follow from the names. Names ending in ID are int,
		/// except PayerID, which is text such as "60054". IsProduction, IsState and PayerType are
		/// int, IsSystem is bool, and all others are string. Because &amp;&amp; binds tighter than
		/// ||, the PayerID exception only narrows the ID-suffix test.
		/// </summary>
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
			// Rows are added in column order, so each value must match the type Table chose. For
			// example, the SubsidiaryEDIConfigurations row is ID 1, subsidiary 11, payer "60054",
			// receiver 3, service 0, payer type 2 and IsSystem true.
			DataSet data = new DataSet();
			DataTable configuration = Table(data, "BelriBexConfiguration", "ID", "ConfigurationTypeID", "ConfigurationKey", "ConfigurationValue");
			configuration.Rows.Add(1, 1, "InterchangeControlNumber", "100");
			configuration.Rows.Add(2, 1, "GroupControlNumber", "7");
			Table(data, "BelriBexConfigurationTypes", "ID", "Type", "Description").Rows.Add(1, "EDI", "EDI settings");
			Table(data, "TaxonomyCodes", "ID", "Code", "Type", "Classification", "Specialization", "Definition", "Notes", "Accreditation").Rows.Add(1, "207Q00000X", "Allopathic", "Family Medicine", "", "", "", "");
			Table(data, "EDIMessageDataMappings", "ID", "EDIMessageTypeID", "Name", "Description").Rows.Add(1, 1, "Subscriber", "Subscriber fields");
			Table(data, "EDIMessageFieldMappings", "ID", "EdiMessageDataMappingID", "TemplateField", "DataSource", "DataField").Rows.Add(1, 1, "NM103", "Patient", "LastName");
			// EDIMessagePayerDataMappings and EDIMessageTypes get columns but no rows, so the
			// update also runs over empty tables.
			Table(data, "EDIMessagePayerDataMappings", "ID", "PayerID", "EDIMessageDataMappingID");
			Table(data, "EDIMessagePayerTemplates", "ID", "PayerID", "EDIMessageTemplateID").Rows.Add(1, "60054", 1);
			Table(data, "EDIMessageTemplates", "ID", "EdiMessageTypeID", "EDITemplateTypeID", "XmlTemplate", "Description").Rows.Add(1, 1, 1, "<Request/>", "270 request");
			Table(data, "EDIMessageTemplateTypes", "ID", "TemplateType", "Description").Rows.Add(1, "Request", "Request template");
			Table(data, "EDIMessageTypes", "ID", "MessageType", "Description");
			Table(data, "EDICodeDescriptions", "ID", "CodeListID", "Code", "Description").Rows.Add(1, 1, "30", "Health Benefit Plan Coverage");
			Table(data, "EDIFlags", "ID", "Description").Rows.Add(4, "Needs subscriber id");
			Table(data, "EDIReceivers", "ID", "Description", "ServerURL", "CertificateFile", "LoginUsername", "LoginPassword", "ReceiverCode", "IsProduction").Rows.Add(3, "RelayHealth", "https://relay.example", "", "", "", "RH", 1);
			// Service ID 0 is a real row; the configuration row refers to it through EDIServiceID
			// 0.
			Table(data, "EDIServices", "ID", "Description", "Code").Rows.Add(0, "Eligibility", "270");
			Table(data, "MasterPayers", "ID", "Name").Rows.Add(10, "Acme Health");
			// PayerTypes has no ID column; its row is read back later by application ID 1 and
			// PayerTypeID 2.
			Table(data, "PayerTypes", "PomisApplicationID", "PayerType", "Code", "Description").Rows.Add(1, 2, "CI", "Commercial");
			Table(data, "Regions", "ID", "Description", "Abbreviation", "IsState").Rows.Add(5, "Ohio", "OH", 1);
			Table(data, "Subsidiaries", "ID", "Name", "MasterPayerID").Rows.Add(11, "Acme Ohio", 10);
			Table(data, "SubsidiaryEDIConfigurations", "ID", "SubsidiaryID", "PayerID", "EDIReceiverID", "EDIServiceID", "PayerTypeID", "IsSystem").Rows.Add(1, 11, "60054", 3, 0, 2, true);
			Table(data, "SubsidiaryEDIConfigurationFlags", "ID", "SubsidiaryEDIConfigurationID", "EDIFlagID").Rows.Add(1, 1, 4);
			Table(data, "SubsidiaryRegions", "ID", "SubsidiaryID", "RegionID").Rows.Add(1, 11, 5);
			return data;
		}

		[Fact]
		public void MetroDataIsWrittenToTheSharedDatabase()
		{
			// A fresh schema with the version stamped but no data, so the shared tables are
			// expected to be empty at first.
			SystemDbVerifier verifier = ValidateAndUpdate(0);
			SystemDataAccess dataAccess = new SystemDataAccess(new SystemInitializerFactory().CreateDataAccessInitializer(BelriBexInitializer.GetInitializer()));

			Assert.False(dataAccess.VerifySharedTablesHaveData());

			string progress = string.Empty;
			// Only the latest status is kept, so after the run it holds the message for the last
			// table written.
			dataAccess.UpdateStatusDelegate = (status, percent) => progress = status;
			dataAccess.PercentComplete = 20;
			dataAccess.UpdateBelriBexData(MetroData(), verifier.DatabaseVersion);

			Assert.Equal("60054", Scalar("SELECT PayerID FROM SubsidiaryEDIConfigurations WHERE SubsidiaryID = 11 AND EDIReceiverID = 3"));
			Assert.Equal("Acme Ohio", Scalar("SELECT Name FROM Subsidiaries WHERE MasterPayerID = 10"));
			Assert.Equal("Commercial", Scalar("SELECT Description FROM PayerTypes WHERE PomisApplicationID = 1 AND PayerTypeID = 2"));
			Assert.Equal("<Request/>", Scalar("SELECT XmlTemplate FROM EDIMessageTemplates WHERE ID = 1"));
			Assert.Equal("100", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'InterchangeControlNumber'"));
			// Writing data leaves the version key at the schema's 18.
			Assert.Equal("18", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'BelriBexFrameworkDB'"));
			// SubsidiaryRegions is also the last table added in MetroData.
			Assert.Equal("Updating SubsidiaryRegions table", progress);
			Assert.True(dataAccess.VerifySharedTablesHaveData());

			// Read last: the reader it opens is never closed, and while it is open the stand-in
			// opens no other connection to the database. The first release's date is the same on a
			// machine with another calendar.
			DateTime lastUpdate;
			int delay;
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// th-TH uses the Thai Buddhist calendar by default, whose year numbers differ from
			// Gregorian ones, so a date read in the thread's culture would come out as another
			// DateTime.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
			try
			{
				dataAccess.GetLastDataUpdateConfiguration("BelriBexPomis", out lastUpdate, out delay);
			}
			finally
			{
				// Restoring the culture in finally keeps a failing read from leaving this thread
				// on another calendar for later tests.
				Thread.CurrentThread.CurrentCulture = culture;
			}
			// The expected value is built with the Gregorian constructor, so this fails if the
			// stored text was read in the thread's culture.
			Assert.Equal(new DateTime(2007, 1, 1), lastUpdate);
		}

		/// <summary>
		/// The METRO service's SOAP answer to a method: its result, the data set, or none when the
		/// data set is null.
		/// </summary>
		static string Answer(string method, DataSet data)
		{
			// A null data set gives an empty response element, which the updater takes as an
			// answer with no update in it.
			if (data == null)
			{
				return "<m:" + method + "Response xmlns:m=\"urn:metro\"/>";
			}
			// The schema and a DiffGram are written one after the other, as an ASMX method
			// returning a DataSet serializes it. Everything after the first "?>" is kept, so the
			// schema's XML declaration doesn't end up inside the result element.
			StringWriter schema = new StringWriter(), diffgram = new StringWriter();
			data.WriteXmlSchema(schema);
			data.WriteXml(diffgram, XmlWriteMode.DiffGram);
			return "<m:" + method + "Response xmlns:m=\"urn:metro\"><m:" + method + "Result>" + schema.ToString().Substring(schema.ToString().IndexOf("?>") + 2) + diffgram + "</m:" + method + "Result></m:" + method + "Response>";
		}

		/// <summary>
		/// A data update as SystemManager runs it, the user watching its status dialog. Under Xvfb
		/// there is no window manager to activate the dialog, so a timer on this thread does.
		/// </summary>
		static SystemDataUpdater RunDataUpdate(SystemDbVerifier verifier, int loads)
		{
			// The updater is built for the schema version that the verifier reached.
			SystemDataUpdater updater = new SystemDataUpdater(SystemComponentType.BelriBexFramework, verifier.DatabaseVersion);
			// loads is how many times LoadUpdateDataList is called; every caller here passes 1.
			for (int i = 0; i < loads; i++)
			{
				updater.LoadUpdateDataList();
			}
			using (global::System.Windows.Forms.Timer activator = new global::System.Windows.Forms.Timer())
			{
				// Every 50 ms the tick calls the protected Form.OnActivated on each open
				// StatusForm through reflection, giving the dialog the activation a window manager
				// would send.
				activator.Interval = 50;
				activator.Tick += delegate
				{
					// ToList copies OpenForms first, since activation may close a dialog and
					// change the collection during enumeration.
					foreach (StatusForm dialog in Application.OpenForms.OfType<StatusForm>().ToList())
					{
						typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { EventArgs.Empty });
					}
				};
				activator.Start();
				// A Windows Forms timer ticks only while this thread pumps messages, so it can
				// reach the dialog only while the update's own message loop runs; disposal stops
				// it afterwards.
				updater.UpdateSystemData();
			}
			return updater;
		}

		[Fact]
		public void DataUpdateRunsOnceWithinTheDelayAndKeepsTheLocalSettings()
		{
			SystemDbVerifier verifier = ValidateAndUpdate(0);
			List<string> calls = new List<string>();
			// The listener records each SOAP action and answers every call with the full data set.
			using (SoapListener service = new SoapListener((action, request) =>
			{
				calls.Add(action);
				return Answer("GetBelriBexDataUpdates", MetroData());
			}))
			{
				ApplicationSettings.appSettings().MetroWebServiceUrl = service.Url;
				// Two runs in a row: the second falls within the delay after the first, so the
				// service sees a single call.
				Assert.Equal(string.Empty, RunDataUpdate(verifier, 1).UpdateErrorMessage);
				Assert.Equal(string.Empty, RunDataUpdate(verifier, 1).UpdateErrorMessage);
			}

			// The action arrives in quotes, as the SOAPAction header carries it.
			Assert.Equal(new[] { "\"urn:metro/GetBelriBexDataUpdates\"" }, calls);
			Assert.Equal("60054", Scalar("SELECT PayerID FROM SubsidiaryEDIConfigurations WHERE ID = 1"));
			Assert.Equal("7", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'GroupControlNumber'"));
			// The data set holds no DataUpdateDelay key, so the update itself writes 720.
			Assert.Equal("720", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'DataUpdateDelay'"));
			Assert.Equal("18", Scalar("SELECT ConfigurationValue FROM BelriBexConfigurations WHERE ConfigurationKey = 'BelriBexFrameworkDB'"));
		}

		[Fact]
		public void DataUpdateIsStampedOnlyWhenItBroughtData()
		{
			SystemDbVerifier verifier = ValidateAndUpdate(0);
			ApplicationSettings.appSettings().MetroWebServiceUrl = string.Empty;
			// With an empty service URL the update fails.
			SystemDataUpdater unreachable = RunDataUpdate(verifier, 1);
			Assert.StartsWith("Error performing BelriBex Pomis Data Update", unreachable.UpdateErrorMessage);
			// A failed run must write no LastDataUpdate key.
			Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM BelriBexConfigurations WHERE ConfigurationKey LIKE '%LastDataUpdate'")));

			// A host that gives the release as "18" gets the full update; an empty answer is none.
			BelriBexInitializer.GetInitializer().ApplicationVersion = "18";
			bool answer = false;
			List<string> calls = new List<string>();
			using (SoapListener service = new SoapListener((action, request) =>
			{
				// Removes the quotes and the urn:metro/ prefix so the method name can be echoed in
				// the response element.
				string method = action.Trim('"').Substring("urn:metro/".Length);
				calls.Add(method);
				// The answer flag switches between an empty response and the full data set without
				// restarting the listener.
				return Answer(method, answer ? MetroData() : null);
			}))
			{
				ApplicationSettings.appSettings().MetroWebServiceUrl = service.Url;
				RunDataUpdate(verifier, 1);
				Assert.Equal(new[] { "GetBelriBexDataUpdates" }, calls);
				// The empty answer was a successful call, yet it leaves no stamp.
				Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM BelriBexConfigurations WHERE ConfigurationKey LIKE '%LastDataUpdate'")));

				answer = true;
				// Once the answer carries data, the run succeeds, writes the rows and stamps one
				// key.
				Assert.Equal(string.Empty, RunDataUpdate(verifier, 1).UpdateErrorMessage);
			}
			Assert.Equal("207Q00000X", Scalar("SELECT Code FROM TaxonomyCodes WHERE ID = 1"));
			Assert.Equal(new[] { "BelriBexPomisLastDataUpdate" }, Keys("SELECT ConfigurationKey FROM BelriBexConfigurations WHERE ConfigurationKey LIKE '%LastDataUpdate' ORDER BY ConfigurationKey"));
		}

		/// <summary>
		/// Reads the first column of every row as a string. Unlike the reader in the data-writing
		/// test, this one is disposed along with its connection.
		/// </summary>
		string[] Keys(string sql)
		{
			List<string> keys = new List<string>();
			using (AdsConnection cn = new AdsConnection(connectionString))
			{
				cn.Open();
				using (IDataReader reader = new AdsCommand(sql, cn).ExecuteReader())
				{
					while (reader.Read())
					{
						keys.Add(reader.GetString(0));
					}
				}
			}
			return keys.ToArray();
		}

		/// <summary>
		/// The payer lookup's list, on the procedures the schema update writes. Its saves take the
		/// grid's records, whose cells name WPF types: they don't run under Mono.
		/// </summary>
		[Fact]
		public void PayerLookupListsThePayersOfAReceiver()
		{
			// The payer procedures exist only after the schema update, and the data write gives
			// them rows to join.
			SystemDbVerifier verifier = ValidateAndUpdate(0);
			SystemDataAccess dataAccess = new SystemDataAccess(new SystemInitializerFactory().CreateDataAccessInitializer(BelriBexInitializer.GetInitializer()));
			dataAccess.UpdateStatusDelegate = (status, percent) => { };
			dataAccess.UpdateBelriBexData(MetroData(), verifier.DatabaseVersion);
			Payer payer = new Payer();

			PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsDataTable payers = payer.GetPayersWithDetails(eServiceType.Eligibility, true);
			// The one row joins configuration 1 with its payer code, subsidiary name, system flag,
			// receiver 3 and its description, service code and name, payer type 2 with its code,
			// and subsidiary 11.
			Assert.Equal(new object[] { 1, "60054", "Acme Ohio", true, 3, "RelayHealth", "270", "Eligibility", 2, "CI", 11 }, payers.Rows[0].ItemArray);
			// null and true both give the single row and false gives none, matching the one
			// configuration, whose IsSystem is true.
			Assert.Single(payer.GetPayersWithDetails(eServiceType.Eligibility, null).Rows);
			Assert.Empty(payer.GetPayersWithDetails(eServiceType.Eligibility, false).Rows);
			// No configuration exists for claim status; the only row is for the eligibility
			// service.
			Assert.Empty(payer.GetPayersWithDetails(eServiceType.ClaimStatus, true).Rows);
		}

		[Fact]
		public void TextIsEncryptedAndDecryptedWithTheCallersKey()
		{
			ObreNixCryptography cipher = new ObreNixCryptography();
			// The same key and algorithm name must bring the text back unchanged.
			string encrypted = cipher.EncryptText("Acme Health 60054", "0123456789abcdef", "TripleDES");
			Assert.NotEqual("Acme Health 60054", encrypted);
			Assert.Equal("Acme Health 60054", cipher.DecryptText(encrypted, "0123456789abcdef", "TripleDES"));
			// A non-ASCII character checks that the text encoding around the cipher keeps it
			// through the round trip.
			encrypted = cipher.EncryptText("M\u00fcller Clinic", "0123456789abcdef", "TripleDES");
			Assert.Equal("M\u00fcller Clinic", cipher.DecryptText(encrypted, "0123456789abcdef", "TripleDES"));
		}
	}
}
