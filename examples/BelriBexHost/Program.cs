using System;
using System.Data;
using System.Windows.Forms;
using BelriBex.Common;
using BelriBex.PayerManagement;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.EdiProcessor.Edi270;
using BelriBex.Shared.EdiProcessor.Edi271.DataTransformation;
using BelriBex.Shared.Forms.Reports;
using BelriBex.Shared.Web;
using BelriBex.System;

namespace Examples.BelriBexHost
{
	/// <summary>
	/// What the practice-management program does with the BelriBex components, on a QUADERO 18 shared
	/// database and a practice database on the Advantage stand-in:
	///   BelriBexHost.exe SHARED.ADD PRACTICE.ADD system                 BelriBex.System: ValidateSystem
	///   BelriBexHost.exe SHARED.ADD PRACTICE.ADD payers                 BelriBex.PayerManagement: the payer cursor
	///   BelriBexHost.exe SHARED.ADD PRACTICE.ADD 270 PATIENT CASE APPT  BelriBex.Shared.EdiProcessor and BelriBex.Shared.Web: a 270 sent, its 271 read
	///   BelriBexHost.exe SHARED.ADD PRACTICE.ADD reports FOLDER         BelriBex.Shared.Forms: the report viewer on a folder
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length < 3)
				args = new[] { "", "", "usage" };
			// A US practice's program: amounts in dollars.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			// The initializer the host fills through COM before it calls the components.
			BelriBexInitializer host = BelriBexInitializer.GetInitializer();
			host.ApplicationID = "QUADERO";
			host.ApplicationVersion = "18";
			host.UserName = Environment.UserName;
			host.SharedDBConnectionString = "Data Source=" + args[0] + ";ServerType=LOCAL";
			host.PracticeDBConnectionString = "Data Source=" + args[1] + ";ServerType=LOCAL";
			switch (args[2])
			{
				case "system":
					try
					{
						ValidateSystem();
					}
					catch (Exception e)
					{
						Console.WriteLine("SystemManager can't be made here: " + e.Message);
						// ValidateSystem's database step, through the verifier SystemManager uses.
						SystemDbVerifier verifier = new SystemDbVerifier(SystemComponentType.BelriBexFramework);
						verifier.LoadDbSchema();
						verifier.UpdateDbSchema();
						verifier.CloseVerifier();
						Console.WriteLine("Shared database updated to version " + verifier.DatabaseVersion);
					}
					return 0;
				case "payers":
					PayerCollection payers = new PayerCollection();
					payers.SetData = new BelriBex.PayerManagement.Payer().GetPayersWithDetails(eServiceType.Eligibility, null);
					payers.DataFactory = new PayerEntityFactory();
					IPayerCollection cursor = payers;
					Console.WriteLine("Payers: " + cursor.PayerCount);
					cursor.MoveFirstPayer();
					for (int i = 0; i < cursor.PayerCount; i++, cursor.MoveNextPayer())
						Console.WriteLine("  " + cursor.CurrentPayer.PayerId);
					return 0;
				case "270":
					return Eligibility(args[3], int.Parse(args[4]), int.Parse(args[5]));
				case "reports":
					ReportManager reports = new ReportManager();
					reports.ReportsDownloadDirectory = reports.PracticeDataDirectory = args[3];
					// The host's program folder, where RELAYH.exe and era.exe stand: this example's own.
					reports.ProgramPath = Application.StartupPath;
					reports.ERADownloadDirectory = System.IO.Path.Combine(args[3], "ERA");
					reports.EDIReceiverName = "RELAYHEALTH";
					Console.WriteLine("Reports loaded: " + reports.LoadReports());
					ReportSearchCriteria unprocessed = new ReportSearchCriteria();
					unprocessed.Status = "unprocessed";
					foreach (DataRowView report in reports.GetReports(unprocessed))
						Console.WriteLine("  " + report["RName"] + " | " + report["RType"]);
					reports.ShowReportViewer();
					Application.Run(Application.OpenForms[0]);
					return 0;
			}
			Console.Error.WriteLine("usage: BelriBexHost.exe SHARED.ADD PRACTICE.ADD system | payers | 270 PATIENT CASE APPOINTMENT | reports FOLDER");
			return 2;
		}

		// Apart from Main: SystemManager names WPF, which Mono lacks, so this fails as it is called.
		static void ValidateSystem()
		{
			using (SystemManager manager = new SystemManager())
			{
				manager.SystemComponent = SystemComponentType.BelriBexFramework.ToString();
				Console.WriteLine("ValidateSystem: " + manager.ValidateSystem() + (manager.HasError ? " " + manager.Error.Message : string.Empty));
			}
		}

		static int Eligibility(string patient, int caseId, int appointment)
		{
			Edi270DataInitializer request = new Edi270DataInitializer();
			request.PatientID = patient;
			request.CaseID = caseId;
			request.AppointmentID = appointment;
			request.PatientPayerType = PatientPayerType.Primary;
			request.DefaultReceiverID = 3;
			BelriBexInitializer host = BelriBexInitializer.GetInitializer();
			DataAccessInitializer database = new DataAccessInitializer();
			database.SharedDBConnectionString = host.SharedDBConnectionString;
			database.PracticeDBConnectionString = host.PracticeDBConnectionString;
			database.DatabaseProvider = host.GetDatabaseProvider();
			Edi270Message message = Edi270Message.BuildMessage(request, database);
			Console.WriteLine("270: " + message);

			RealtimeService clearinghouse = new RealtimeService();
			clearinghouse.Url = message.ReceiverServerUrl;
			SubmitRequestAck ack = clearinghouse.submitRealtimeRequest(message.ToString());
			Console.WriteLine("Sent to " + clearinghouse.Url + ": " + ack.ack + " " + ack.id + " " + ack.err);
			string answer = clearinghouse.pullRealtimeResponse(ack.id).transaction;
			Console.WriteLine("271 received: " + answer.Length + " characters");

			Edi271AsciiToParsedResponse response = new Edi271AsciiToParsedResponse(answer);
			response.ParseMessage();
			Console.WriteLine("Eligibility status: " + response.EligibilityStatus);
			if (response.Subscriber == null)
				return 1;
			Console.Write(new LocationEntityOutputFormatter().OutputEntityAsText(response.Subscriber, "Subscriber"));
			EligibilityBenefitsParser parser = new EligibilityBenefitsParser();
			parser.Benefits = response.Subscriber.EligibilityBenefits;
			EligibilityBenefitsOutputFormatter benefits = new EligibilityBenefitsOutputFormatter();
			benefits.GroupedBenefits = parser.Parse();
			foreach (EligibilityBenefitGroup group in Enum.GetValues(typeof(EligibilityBenefitGroup)))
				Console.Write(benefits.OutputGroupAsText(group));
			return 0;
		}
	}
}
