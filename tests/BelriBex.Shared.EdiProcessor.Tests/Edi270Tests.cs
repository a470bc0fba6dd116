/*
 * Checks that Edi270Message.BuildMessage turns one patient's case into X12 270 text. It uses the
 * payer's XML data template, output settings and field mappings from the shared database, and the
 * rows that the practice database's procedures return. The constructor has to run in this order:
 * set the connection strings, create both empty database files, let SystemDbVerifier build the
 * shared schema, insert the payer, receiver and template rows into it, then load the practice
 * procedures. Each test builds a request through Request. Only the primary payer has templates, so
 * a secondary request is refused. Dispose removes the temporary folder.
 */
using System;
using System.IO;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.EdiProcessor.Edi270;
using BelriBex.System;
using Xunit;

namespace BelriBex.Shared.EdiProcessor.Tests
{
	/// <summary>
	/// A 270 built from a patient's case as the host asks for it (Edi270Message.BuildMessage), on
	/// the Advantage stand-in. The shared database is made by BelriBex.System's QUADERO 18 scripts
	/// and holds a payer with its 270 templates; the practice database's procedures belong to the
	/// host and here return the rows of one patient.
	/// </summary>
	public class Edi270Tests : IDisposable
	{
		/// <summary>
		/// Each {Name} placeholder is filled from the Mappings entry with the same name. An element
		/// with a length attribute is padded to that width: the empty ones become ten spaces, and
		/// SUBMITTER01 (11 characters) gets four trailing spaces to reach 15. The first SE element
		/// is left empty here, and the test expects it filled with the segment count from ST
		/// through SE, which is 12.
		/// </summary>
		const string DataTemplate = "<EDI270>"
			+ "<segment id=\"ISA\"><element>00</element><element length=\"10\"/><element>00</element><element length=\"10\"/><element>ZZ</element><element length=\"15\">{SubmitterID}</element>"
			+ "<element>ZZ</element><element length=\"15\">{ReceiverCode}</element><element>{InterchangeDate}</element><element>{Time}</element><element>^</element><element>00501</element>"
			+ "<element>{ControlNumber}</element><element>0</element><element>P</element><element>:</element></segment>"
			+ "<segment id=\"GS\"><element>HS</element><element>{SubmitterID}</element><element>{ReceiverCode}</element><element>{Date}</element><element>{Time}</element><element>{ControlNumber}</element><element>X</element><element>005010X279A1</element></segment>"
			+ "<segment id=\"ST\"><element>270</element><element>0001</element><element>005010X279A1</element></segment>"
			+ "<segment id=\"BHT\"><element>0022</element><element>13</element><element>{ControlNumber}</element><element>{Date}</element><element>{Time}</element></segment>"
			+ "<segment id=\"HL\"><element>1</element><element/><element>20</element><element>1</element></segment>"
			+ "<segment id=\"NM1\"><element>PR</element><element>2</element><element>{PayerName}</element><element/><element/><element/><element/><element>PI</element><element>{PayerNumber}</element></segment>"
			+ "<segment id=\"HL\"><element>2</element><element>1</element><element>21</element><element>1</element></segment>"
			+ "<segment id=\"NM1\"><element>1P</element><element>1</element><element>{ProviderLastName}</element><element>{ProviderFirstName}</element><element/><element/><element/><element>XX</element><element>{ProviderNPI}</element></segment>"
			+ "<segment id=\"HL\"><element>3</element><element>2</element><element>22</element><element>0</element></segment>"
			+ "<segment id=\"NM1\"><element>IL</element><element>1</element><element>{SubscriberLastName}</element><element>{SubscriberFirstName}</element><element>{SubscriberMiddleInitial}</element><element/><element/><element>MI</element><element>{SubscriberID}</element></segment>"
			+ "<segment id=\"DMG\"><element>D8</element><element>{SubscriberBirthDate}</element><element>{SubscriberGender}</element></segment>"
			+ "<segment id=\"DTP\"><element>291</element><element>D8</element><element>{ServiceDate}</element></segment>"
			+ "<segment id=\"EQ\"><element>{ServiceType}</element></segment>"
			+ "<segment id=\"SE\"><element/><element>0001</element></segment>"
			+ "<segment id=\"GE\"><element>1</element><element>{ControlNumber}</element></segment>"
			+ "<segment id=\"IEA\"><element>1</element><element>{ControlNumber}</element></segment>"
			+ "</EDI270>";

		/// <summary>
		/// Each entry is "placeholder:path". The part before the colon names a template field, and
		/// the dotted path after it is read from Edi270MessageData. The constructor splits each
		/// entry on ':' and stores it as one field-mapping row under data mapping 1.
		/// </summary>
		static readonly string[] Mappings =
		{
			"SubmitterID:Configuration.Eligibility.SubmitterID", "ReceiverCode:ReceiverCode", "InterchangeDate:InterchangeDate",
			"Date:TransactionDate", "Time:TransactionTime", "ControlNumber:InterchangeControlNumber", "PayerName:Payer.Name",
			"PayerNumber:Payer.EdiPayorNumber", "ProviderLastName:EligibilityProvider.LastName", "ProviderFirstName:EligibilityProvider.FirstName",
			"ProviderNPI:EligibilityProvider.NationalProviderIdentifier",
			"SubscriberLastName:InsuranceGuarantor.LastName", "SubscriberFirstName:InsuranceGuarantor.FirstName",
			"SubscriberMiddleInitial:InsuranceGuarantor.MiddleInitial", "SubscriberID:InsuranceGuarantor.PolicyNumber",
			"SubscriberBirthDate:InsuranceGuarantor.DateOfBirth", "SubscriberGender:InsuranceGuarantor.Gender",
			"ServiceDate:DateOfService", "ServiceType:ServiceType"
		};

		/// <summary>
		/// Holds name and body pairs, so the length must stay even for the step-by-two loop. Each
		/// body is a SELECT whose WHERE clause compares named parameters with the values that
		/// Request sets. A call with any other patient, case, appointment, receiver or service type
		/// therefore gets no row. The case-provider query also requires ServiceType '30', which is
		/// what appears as EQ*30.
		/// </summary>
		static readonly string[] Procedures =
		{
			"spSelectPractice_ForEDI", "SELECT 'FAMILY CLINIC' AS PracticeName, '741234567' AS TaxID, NULL AS ServerDirectUserName, NULL AS ServerDirectPassword, NULL AS EDIReceiverUserName, NULL AS EDIReceiverPassword, 'RECEIVER01' AS EDIReceiverCode, 'B100' AS EDIBillingID",
			"spSelectPatientAppointment_ForEDI", "SELECT 7 AS AppointmentID, '2024-03-05' AS AppointmentDate, 30 AS AppointmentLength, '2024-03-05 09:30:00' AS AppointmentTime, 11 AS CaseID, 'P100' AS PatientID WHERE :AppointmentID = 7",
			"spSelectPatient_ForEDI", "SELECT 'P100' AS PatientID, 'JANE' AS FirstName, 'Q' AS MiddleInitial, 'SMITH' AS LastName, '1980-01-15' AS DateOfBirth, NULL AS EmployeeID, NULL AS TaxID, 'F' AS Gender WHERE :PatientID = 'P100'",
			"spSelectPatientProvider_ForEDI", "SELECT 'WEL' AS ProviderCode, '741112222' AS TaxID, 'MARCUS' AS FirstName, NULL AS MiddleInitial, 'WELBY' AS LastName, '1234567893' AS NationalProviderIdentifier, NULL AS GroupNationalProviderIdentifier WHERE :PatientID = 'P100'",
			"spSelectCaseProviderWithPayerEnrollment_ForEDI", "SELECT 'WEL' AS ProviderCode, '741112222' AS TaxID, 'MARCUS' AS FirstName, NULL AS MiddleInitial, 'WELBY' AS LastName, '1234567893' AS NationalProviderIdentifier, NULL AS GroupNationalProviderIdentifier,"
				+ " 'ACME01' AS Primary_PayerID, 'E1' AS PrimaryPayerProviderEnrollment_EligibilityID, NULL AS PrimaryPayerProviderEnrollment_EligibilityUserID, NULL AS PrimaryPayerProviderEnrollment_EligibilityPassword, 0 AS Primary_NPIOnly,"
				+ " 'OTHER01' AS Secondary_PayerID, NULL AS SecondaryPayerProviderEnrollment_EligibilityID, NULL AS SecondaryPayerProviderEnrollment_EligibilityUserID, NULL AS SecondaryPayerProviderEnrollment_EligibilityPassword, 1 AS Secondary_NPIOnly,"
				+ " NULL AS Tertiary_PayerID, NULL AS TertiaryPayerProviderEnrollment_EligibilityID, NULL AS TertiaryPayerProviderEnrollment_EligibilityUserID, NULL AS TertiaryPayerProviderEnrollment_EligibilityPassword, NULL AS Tertiary_NPIOnly"
				+ " WHERE :PatientID = 'P100' AND :CaseID = 11 AND :ReceiverID = 3 AND :ServiceType = '30'",
			"spSelectPatientPayers_ForEDI", "SELECT 'AC' AS Primary_PayerCode, 'ACME01' AS Primary_PayerID, '60054' AS Primary_EdiPayorNumber, 'OT' AS Secondary_PayerCode, 'OTHER01' AS Secondary_PayerID, '99999' AS Secondary_EdiPayorNumber,"
				+ " NULL AS Tertiary_PayerCode, NULL AS Tertiary_PayerID, NULL AS Tertiary_EdiPayorNumber WHERE :PatientID = 'P100' AND :CaseID = 11",
			"spSelectPatientInsurers_ForEDI", "SELECT 'P100' AS Primary_InsurancePatientID, 'JANE' AS Primary_FirstName, 'Q' AS Primary_MiddleInitial, 'SMITH' AS Primary_LastName, '1980-01-15' AS Primary_DateOfBirth, NULL AS Primary_EmployeeID, NULL AS Primary_TaxID, 'F' AS Primary_Gender, 'W123456789' AS Primary_PolicyNumber,"
				+ " NULL AS Secondary_InsurancePatientID, NULL AS Secondary_FirstName, NULL AS Secondary_MiddleInitial, NULL AS Secondary_LastName, NULL AS Secondary_DateOfBirth, NULL AS Secondary_EmployeeID, NULL AS Secondary_TaxID, NULL AS Secondary_Gender, NULL AS Secondary_PolicyNumber,"
				+ " NULL AS Tertiary_InsurancePatientID, NULL AS Tertiary_FirstName, NULL AS Tertiary_MiddleInitial, NULL AS Tertiary_LastName, NULL AS Tertiary_DateOfBirth, NULL AS Tertiary_EmployeeID, NULL AS Tertiary_TaxID, NULL AS Tertiary_Gender, NULL AS Tertiary_PolicyNumber"
				+ " WHERE :PatientID = 'P100' AND :CaseID = 11"
		};

		/// <summary>
		/// A new GUID gives each test instance its own folder, because xUnit constructs the class
		/// once per test.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "edi" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Carries the connection strings and provider into BuildMessage; the tests pass this same
		/// object to every build.
		/// </summary>
		readonly DataAccessInitializer database = new DataAccessInitializer();

		public Edi270Tests()
		{
			Directory.CreateDirectory(folder);
			database.SharedDBConnectionString = "Data Source=" + Path.Combine(folder, "Shared.add") + ";ServerType=LOCAL";
			database.PracticeDBConnectionString = "Data Source=" + Path.Combine(folder, "Practice.add") + ";ServerType=LOCAL";
			database.DatabaseProvider = DatabaseProvider.Quadero;
			// The data source files must exist, even empty, before the verifier or a connection
			// opens them.
			File.WriteAllText(Path.Combine(folder, "Shared.add"), "");
			File.WriteAllText(Path.Combine(folder, "Practice.add"), "");

			// The framework initializer gets the same connection strings before the verifier runs.
			BelriBexInitializer initializer = BelriBexInitializer.GetInitializer();
			initializer.ApplicationID = "QUADERO";
			initializer.ApplicationVersion = "V18";
			initializer.SharedDBConnectionString = database.SharedDBConnectionString;
			initializer.PracticeDBConnectionString = database.PracticeDBConnectionString;
			// LoadDbSchema, then UpdateDbSchema, then CloseVerifier create the shared tables that
			// the inserts below depend on.
			SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
			verifier.LoadDbSchema();
			verifier.UpdateDbSchema();
			verifier.CloseVerifier();

			using (AdsConnection connection = new AdsConnection(database.SharedDBConnectionString))
			{
				connection.Open();
				// The Eligibility configuration type and its SubmitterID row feed the
				// Configuration.Eligibility.SubmitterID mapping, which supplies the submitter in
				// ISA and GS.
				Run(connection, "INSERT INTO BelriBexConfigurationTypes VALUES (1, 'Eligibility', NULL)");
				Run(connection, "INSERT INTO BelriBexConfigurations VALUES (100, 1, 'SubmitterID', 'SUBMITTER01')");
				// Receiver 3 matches DefaultReceiverID. Its login, code and URL host are what the
				// test reads back as ReceiverLoginID, the ISA receiver field and ReceiverHostName.
				Run(connection, "INSERT INTO EDIReceivers VALUES (3, 'RelayHealth', 'http://127.0.0.1:8080/realtime', NULL, 'practice1', NULL, 'RECEIVER01', 1)");
				// The subsidiary name is what the NM1*PR segment prints as the payer name.
				Run(connection, "INSERT INTO Subsidiaries VALUES (11, 'ACME HEALTH', 10)");
				// Links payer ID ACME01 to the subsidiary and to receiver 3.
				Run(connection, "INSERT INTO SubsidiaryEDIConfigurations VALUES (1, 11, 'ACME01', 3, 0, 2, 1)");
				Run(connection, "INSERT INTO EDIFlags VALUES (1, 'PF_ENROLLMENT_ID_REQUIRED')");
				// Attaching PF_ENROLLMENT_ID_REQUIRED to configuration 1 is what makes
				// Payer.IsEligibilityEnrollmentIDRequired true.
				Run(connection, "INSERT INTO SubsidiaryEDIConfigurationFlags VALUES (1, 1, 1)");
				Run(connection, "INSERT INTO EDIMessageTypes VALUES (1, 'EDI270', NULL)");
				Run(connection, "INSERT INTO EDIMessageTemplateTypes VALUES (1, 'DATA', NULL), (2, 'OUTPUT', NULL)");
				// Template 1 is the DATA template and template 2 is the OUTPUT settings. Their
				// separators give '*' between elements and '~' after each segment.
				Run(connection, "INSERT INTO EDIMessageTemplates VALUES (1, 1, 1, ?, NULL), (2, 1, 2, ?, NULL)", DataTemplate, "<output elementSeparator=\"*\" segmentTerminator=\"~\" />");
				// Only ACME01 is given templates, so a build for OTHER01 fails.
				Run(connection, "INSERT INTO EDIMessagePayerTemplates VALUES (1, 'ACME01', 1), (2, 'ACME01', 2)");
				Run(connection, "INSERT INTO EDIMessageDataMappings VALUES (1, 1, 'EDI270', NULL)");
				Run(connection, "INSERT INTO EDIMessagePayerDataMappings VALUES (1, 'ACME01', 1)");
				// The loop index doubles as the row key, so every mapping gets a distinct id.
				for (int i = 0; i < Mappings.Length; i++)
					Run(connection, "INSERT INTO EDIMessageFieldMappings VALUES (?, 1, ?, 'Edi270MessageData', ?)", i, Mappings[i].Split(':')[0], Mappings[i].Split(':')[1]);
			}
			using (AdsConnection connection = new AdsConnection(database.PracticeDBConnectionString))
			{
				connection.Open();
				// Each row holds the name of a practice procedure and the SELECT that answers it.
				Run(connection, "CREATE TABLE __ads_procedures (name TEXT PRIMARY KEY, body TEXT)");
				// Steps by two because names and bodies alternate in Procedures.
				for (int i = 0; i < Procedures.Length; i += 2)
					Run(connection, "INSERT INTO __ads_procedures VALUES (?, ?)", Procedures[i], Procedures[i + 1]);
			}
		}

		public void Dispose()
		{
			// Recursive delete removes both database files along with the folder.
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Parameters are positional '?' markers. Each value is added with an empty name, in order,
		/// so the order of values must match the order of the markers.
		/// </summary>
		static void Run(AdsConnection connection, string sql, params object[] values)
		{
			AdsCommand command = new AdsCommand(sql, connection);
			foreach (object value in values)
				command.Parameters.Add(new AdsParameter("", value));
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// These values match the WHERE clauses in Procedures. The payer type decides whether the
		/// Primary_ or Secondary_ columns are used.
		/// </summary>
		Edi270DataInitializer Request(PatientPayerType payer)
		{
			Edi270DataInitializer request = new Edi270DataInitializer();
			request.PatientID = "P100";
			request.CaseID = 11;
			request.AppointmentID = 7;
			request.PatientPayerType = payer;
			request.DefaultReceiverID = 3;
			return request;
		}

		[Fact]
		public void A270IsBuiltFromThePatientsCaseAndThePayersTemplate()
		{
			Edi270Message message = Edi270Message.BuildMessage(Request(PatientPayerType.Primary), database);

			// ToString renders the segments with the OUTPUT template's separators.
			string x12 = message.ToString();
			Assert.StartsWith("ISA*00*          *00*          *ZZ*SUBMITTER01    *ZZ*RECEIVER01     *", x12);
			// A fresh database gives 000000001, which is repeated in ISA, GS, BHT, GE and IEA.
			Assert.Contains("*^*00501*000000001*0*P*:~GS*HS*SUBMITTER01*RECEIVER01*", x12);
			Assert.Contains("~ST*270*0001*005010X279A1~BHT*0022*13*000000001*", x12);
			// The payer number comes from Primary_EdiPayorNumber, the provider from the
			// case-provider row and the subscriber from the Primary_ insurer columns. Dates lose
			// their dashes to become eight digits.
			Assert.EndsWith("~HL*1**20*1~NM1*PR*2*ACME HEALTH*****PI*60054~HL*2*1*21*1~NM1*1P*1*WELBY*MARCUS****XX*1234567893~"
				+ "HL*3*2*22*0~NM1*IL*1*SMITH*JANE*Q***MI*W123456789~DMG*D8*19800115*F~DTP*291*D8*20240305~EQ*30~"
				+ "SE*12*0001~GE*1*000000001~IEA*1*000000001~", x12);

			// The data object holds the same text that ToString produced.
			Edi270MessageData data = (Edi270MessageData)message.ToObject();
			Assert.Equal(x12, data.MessageContents);
			Assert.True(data.Payer.IsEligibilityEnrollmentIDRequired);
			Assert.Equal(3, message.ReceiverID);
			Assert.Equal("practice1", message.ReceiverLoginID);
			Assert.Equal("127.0.0.1", message.ReceiverHostName);
			// A second build in the same database gets 000000002, so the control number is kept
			// and advanced between builds.
			Assert.EndsWith("~IEA*1*000000002~", Edi270Message.BuildMessage(Request(PatientPayerType.Primary), database).ToString());
		}

		[Fact]
		public void APayerWithoutA270TemplateIsRefused()
		{
			// Assert.Throws matches the exact type, so the builder must throw Exception itself and
			// not a subclass.
			Exception error = Assert.Throws<Exception>(() => Edi270Message.BuildMessage(Request(PatientPayerType.Secondary), database));
			Assert.Contains("Error [-607]: Payer (OTHER01) has no template", error.Message);
		}
	}
}
