/*
 * Parses clearinghouse answers with Edi271AsciiToParsedResponse and checks both the parsed objects
 * and the text that the output formatters write. A 271 goes through EligibilityBenefitsParser to
 * EligibilityBenefitsOutputFormatter; TA1, 997 and AAA rejections go to ErrorOutputFormatter. The
 * thread culture is set to en-US for each test and restored in Dispose, which keeps currency and
 * number formats fixed. Parse requires that no message, including the rejections, raises a parse
 * error.
 */
using System;
using System.Globalization;
using System.Threading;
using BelriBex.Shared.EdiProcessor.Edi271;
using BelriBex.Shared.EdiProcessor.Edi271.DataTransformation;
using Xunit;

namespace BelriBex.Shared.EdiProcessor.Tests
{
	/// <summary>
	/// A clearinghouse's answer to a 270 (a 271, or a TA1 or 997 when the request was refused)
	/// parsed and written out as the eligibility text the user reads.
	/// </summary>
	public class Edi271Tests : IDisposable
	{
		/// <summary>
		/// Every message starts with this header, and the TA1 test reads its control number back.
		/// </summary>
		const string Envelope = "ISA*00*          *00*          *ZZ*60054          *ZZ*SUBMITTER01    *240301*1200*^*00501*000000042*0*P*:~";

		// A 271 for one subscriber in the X12 005010X279A1 layout: active coverage with a plan end
		// date, an office-visit copay, coinsurance, an out-of-pocket maximum and a visit limit.
		const string Response271 = Envelope + "\r\n"
			+ "GS*HB*60054*SUBMITTER01*20240301*1200*42*X*005010X279A1~\r\n"
			+ "ST*271*0001*005010X279A1~\r\n"
			+ "BHT*0022*11*000000042*20240301*1200~\r\n"
			+ "HL*1**20*1~\r\n"
			+ "NM1*PR*2*ACME HEALTH*****PI*60054~\r\n"
			+ "HL*2*1*21*1~\r\n"
			+ "NM1*1P*1*WELBY*MARCUS****XX*1234567893~\r\n"
			+ "HL*3*2*22*0~\r\n"
			+ "TRN*2*000000042*9SUBMITTER~\r\n"
			+ "NM1*IL*1*SMITH*JANE****MI*W123456789~\r\n"
			+ "N3*12 MAIN ST~\r\n"
			+ "N4*AUSTIN*TX*787011234~\r\n"
			+ "DMG*D8*19800115*F~\r\n"
			+ "DTP*346*D8*20240101~\r\n"
			+ "EB*1**30**GOLD PPO~\r\n"
			+ "DTP*357*D8*20991231~\r\n"
			+ "EB*B*IND*98***27*25~\r\n"
			+ "EB*A*IND*98*****.2****Y~\r\n"
			+ "EB*G*IND*30***23*3000~\r\n"
			+ "EB*F*IND*33***23***VS*20~\r\n"
			+ "SE*20*0001~\r\n"
			+ "GE*1*42~\r\n"
			+ "IEA*1*000000042~\r\n";

		/// <summary>
		/// Field initializers run before the constructor body, so this keeps the culture from
		/// before the switch to en-US.
		/// </summary>
		readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

		public Edi271Tests()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		}

		public void Dispose()
		{
			Thread.CurrentThread.CurrentCulture = culture;
		}

		static Edi271AsciiToParsedResponse Parse(string message)
		{
			// The constructor only takes the text, and ParseMessage must be called before any
			// result is read.
			Edi271AsciiToParsedResponse response = new Edi271AsciiToParsedResponse(message);
			response.ParseMessage();
			Assert.False(response.ErrorParsingResponse);
			return response;
		}

		static EligibilityBenefitsOutputFormatter Formatter(Subscriber subscriber)
		{
			// Benefits must be set before Parse. The grouped result is what OutputGroupAsText
			// reads.
			EligibilityBenefitsParser parser = new EligibilityBenefitsParser();
			parser.Benefits = subscriber.EligibilityBenefits;
			EligibilityBenefitsOutputFormatter formatter = new EligibilityBenefitsOutputFormatter();
			formatter.GroupedBenefits = parser.Parse();
			return formatter;
		}

		[Fact]
		public void A271IsParsedAndWrittenAsEligibilityText()
		{
			Edi271AsciiToParsedResponse response = Parse(Response271);
			Assert.Equal(1, response.EligibilityStatus);
			Assert.Null(response.Dependent);
			Assert.Null(response.InterchangeAcknowledgement);
			Assert.Null(response.FunctionalAcknowledgement);
			// One count for each of the five EB segments.
			Assert.Equal(5, response.Subscriber.EligibilityBenefitCount);
			Assert.Equal("IL", response.Subscriber.EntityIDCode);

			// The name is printed first then last, and the nine-digit postal code is split five
			// and four with a dash.
			string subscriber = new LocationEntityOutputFormatter().OutputEntityAsText(response.Subscriber, "Subscriber");
			Assert.Equal("\nSubscriber\n¯¯¯¯¯¯¯¯¯¯\nJANE SMITH\n12 MAIN ST\nAUSTIN, TX 78701-1234\n", subscriber);

			EligibilityBenefitsOutputFormatter formatter = Formatter(response.Subscriber);
			// The left column is 60 wide: "Eligibility Status" is 18 characters plus 42 spaces,
			// and "Active Coverage (as of ...)" is 34 plus 26. Each underline is as long as its
			// heading. The date shown is the DTP*357 date, written MM/DD/CCYY.
			Assert.Equal("\nEligibility Status" + new string(' ', 42) + "Plan Coverage Description\n"
				+ new string('¯', 18) + new string(' ', 42) + new string('¯', 25) + "\n"
				+ "Active Coverage (as of 12/31/2099)" + new string(' ', 26) + "GOLD PPO\n",
				formatter.OutputGroupAsText(EligibilityBenefitGroup.EligibilityStatus));
			// The EB amount 25 is written as $25.00. The 39-character service label plus 21 spaces
			// fills the 60-wide column.
			Assert.Contains("Professional (Physician) Visit - Office" + new string(' ', 21) + "$25.00\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.MedicalCoPayments));
			// The .2 in the coinsurance EB segment is shown as 80%. The trailing Y adds "(In
			// Network)".
			Assert.Contains("Professional (Physician) Visit - Office (In Network)" + new string(' ', 8) + "80%\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.MedicalCoInsurance));
			// IND becomes "Individual" and 3000 becomes "$3,000.00". The segment's time-period
			// code adds "per Calendar Year".
			Assert.Contains("Individual" + new string(' ', 50) + "$3,000.00 per Calendar Year\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.MedicalOutOfPocketMaximums));
			Assert.Contains("Chiropractic" + new string(' ', 48) + "20 Visits per Calendar Year\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.MedicalBenefitLimitations));
		}

		[Fact]
		public void AnEligibilityEndGivenAsADateRangeIsRead()
		{
			// A range that has already ended is printed as Inactive.
			Edi271AsciiToParsedResponse response = Parse(Response271.Replace("DTP*357*D8*20991231", "DTP*357*RD8*20240101-20241231"));
			EligibilityBenefitsOutputFormatter formatter = Formatter(response.Subscriber);

			Assert.Contains("\nInactive" + new string(' ', 52) + "GOLD PPO\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.EligibilityStatus));
			// Only the printed text changes; the grouped benefit keeps its EB code "1".
			Assert.Equal("1", formatter.GroupedBenefits.GetBenefitGroup(EligibilityBenefitGroup.EligibilityStatus)[0].InformationCode);
			// The date range is split at the dash, and each half is written MM/DD/CCYY.
			Assert.Equal("01/01/2024 to 12/31/2024", EdiFormatter.FormatValue("20240101-20241231", EdiInputFormat.Date_CCYYMMDD, EdiOutputFormat.DateRange_MMDDCCYY));

			// Coverage whose range began before today and ends after it is still active.
			response = Parse(Response271.Replace("DTP*357*D8*20991231", "DTP*357*RD8*20240101-20991231"));
			Assert.Contains("\nActive Coverage", Formatter(response.Subscriber).OutputGroupAsText(EligibilityBenefitGroup.EligibilityStatus));
		}

		[Fact]
		public void BenefitsGivenByMessageArePrintedWithTheirMessage()
		{
			// Each MSG follows an EB segment, and the SE count is raised to match the added
			// segments.
			Edi271AsciiToParsedResponse response = Parse(Response271.Replace("SE*20*0001~", "EB*F*IND*30***23***VS*12~MSG*CHIROPRACTIC AND PHYSICAL THERAPY COMBINED~"
				+ "EB*B*IND****27*15~MSG*URGENT CARE~SE*24*0001~"));
			EligibilityBenefitsOutputFormatter formatter = Formatter(response.Subscriber);

			// The MSG text takes the place of the service label: 42 characters plus 18 spaces
			// makes 60.
			Assert.Contains("\nCHIROPRACTIC AND PHYSICAL THERAPY COMBINED" + new string(' ', 18) + "12 Visits per Calendar Year\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.MedicalBenefitLimitations));
			Assert.Contains("\nURGENT CARE" + new string(' ', 49) + "$15.00\n", formatter.OutputGroupAsText(EligibilityBenefitGroup.MedicalCoPayments));
		}

		[Fact]
		public void TimesAndZipCodesAreFormatted()
		{
			Assert.Equal("14:30", EdiFormatter.FormatValue("1430", EdiInputFormat.Time_HHMM, EdiOutputFormat.Time_HHMM));
			// A postal code that already has its dash is left as it is.
			Assert.Equal("78701-1234", EdiFormatter.FormatValue("78701-1234", EdiOutputFormat.ZipCode));
		}

		[Fact]
		public void ARejectedSubscriberGivesTheReasonAndNoStatus()
		{
			Edi271AsciiToParsedResponse response = Parse(Envelope + "ST*271*0001*005010X279A1~HL*1**20*1~NM1*PR*2*ACME HEALTH*****PI*60054~HL*2*1*21*1~NM1*1P*1*WELBY*MARCUS****XX*1234567893~"
				+ "HL*3*2*22*0~NM1*IL*1*SMITH*JANE****MI*W123456789~AAA*N**72*C~SE*8*0001~IEA*1*000000042~");
			// An AAA rejection gives status -1 and no benefits.
			Assert.Equal(-1, response.EligibilityStatus);
			Assert.Equal("N", response.Subscriber.RequestValidation.ValidRequest);
			Assert.Equal("Invalid/Missing Subscriber/Insured ID Please Correct and Resubmit\n", new ErrorOutputFormatter().FormatRequestValidationError(response.Subscriber.RequestValidation));
		}

		[Fact]
		public void ARejectedInterchangeGivesTheTA1Note()
		{
			Edi271AsciiToParsedResponse response = Parse(Response271);
			// Only the text is reassigned, with no new ParseMessage call. The test expects this to
			// replace the earlier 271's results.
			response.AsciiMessage = Envelope + "TA1*000000042*240301*1200*R*006~IEA*0*000000042~";
			Assert.Null(response.Subscriber);
			Assert.Equal(-1, response.EligibilityStatus);
			Assert.Equal("000000042", response.InterchangeAcknowledgement.ControlNumber);
			Assert.Equal("Invalid Interchange Sender ID", new ErrorOutputFormatter().FormatAcknowledgementError(response.InterchangeAcknowledgement));
		}

		[Fact]
		public void ARejected997GivesEachSegmentsNotesAndItsTransactionAndGroupErrors()
		{
			// Transaction 0001 is rejected with two segment errors and 0002 is accepted. Only the
			// rejected one adds notes.
			Edi271AsciiToParsedResponse response = Parse(Envelope + "GS*FA*60054*SUBMITTER01*20240301*1200*7*X*005010X231A1~ST*997*0007~AK1*HS*42~"
				+ "AK2*270*0001~AK3*DMG*9**8~AK4*2**8*19801315~AK3*NM1*8**8~AK4*9**6*W12345#789~AK5*R*5~AK2*270*0002~AK5*A~AK9*R*2*2*1*5~SE*13*0007~GE*1*7~IEA*1*000000042~");
			FunctionalAcknowledgement acknowledgement = response.FunctionalAcknowledgement;
			Assert.Equal("42", acknowledgement.GroupHeader.ControlNumber);

			// Loop ID and Reference Number print empty because those AK3 and AK4 fields are empty.
			// The AK5 and AK9 codes each add one closing line.
			string segment = "Segment Notes\n¯¯¯¯¯¯¯¯¯¯¯¯¯\nSegment Syntax Error: Segment Has Data Element Errors\nLoop ID: \nSegment ID: ";
			string element = "\n     Element Notes\n     ¯¯¯¯¯¯¯¯¯¯¯¯¯\n     Error Code: ";
			Assert.Equal(segment + "DMG\nSegment Position: 9\n" + element + "Invalid Date\n     Reference Number: \n     Segment Position: 2\n     Bad Data Element: 19801315\n"
				+ segment + "NM1\nSegment Position: 8\n" + element + "Invalid character in data element\n     Reference Number: \n     Segment Position: 9\n     Bad Data Element: W12345#789\n"
				+ "One or More Segments in Error\nNumber of Included Transaction Sets Does Not Match Actual Count\n", new ErrorOutputFormatter().FormatAcknowledgementError(acknowledgement));
		}
	}
}
