/*
 * Exercises the HL7 data layer the way the Messenger uses it, all through the single backend that
 * DLMain.GetDB returns after the fixture selects Advantage. The tests write rows straight into the
 * practice or shared database through the fixture's SQL helpers, call the layer, and check what it
 * reads back or changes. The areas covered are connections, triggers, messages, patient and
 * appointment reads, repeating appointment expansion, provider code mapping, cleanup and the
 * patient cache. Every test shares one pair of database files, so rows left by one test remain for
 * the next. For that reason each test works on its own chart numbers, IDs or connection names, and
 * any backend setting a test changes is set back before the next test runs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using HL7.DataLayer.DLMain;
using Xunit;

namespace HL7DataLayer.Tests
{
	/// <summary>
	/// xUnit creates one PracticeDatabase for every class in the "DLMain" collection and runs those
	/// classes one after another, never in parallel. This matters because the backend held by
	/// DLMain is shared by the whole process.
	/// </summary>
	[CollectionDefinition("DLMain")]
	public class DLMainCollection : ICollectionFixture<PracticeDatabase>
	{
	}

	/// <summary>
	/// The HL7 data jobs through DLMain.SetDB(ADVANTAGE), as the Messenger calls them. DLMain holds
	/// one backend for the process, so the tests share one pair of databases.
	/// </summary>
	[Collection("DLMain")]
	public class DLMainAdvantageTests
	{
		/// <summary>
		/// This is the shared fixture. Its databases keep what earlier tests inserted, so a test
		/// must not count on a table being empty.
		/// </summary>
		readonly PracticeDatabase db;

		/// <summary>
		/// xUnit builds a new instance for each test. This constructor therefore runs before every
		/// test and resets backend settings that a test such as the provider mapping test changes.
		/// </summary>
		public DLMainAdvantageTests(PracticeDatabase db)
		{
			this.db = db;
			// The Messenger works for one target system at a time; changes come from the practice
			// program.
			DLMain.GetDB().ConnectionType = eTargetSystem.WelnenixMD;
			// The process date is set one minute ahead of the clock, so any trigger a test creates
			// now carries a time before it.
			DLMain.GetDB().CurrentTriggerProcessDate = DateTime.Now.AddMinutes(1);
		}

		/// <summary>
		/// Builds an enabled WelnenixMD connection that sends ADT and SIU messages as files. The
		/// practice ID is a parameter so that PracticeIDExists can be checked for one ID that is
		/// stored and one that is not.
		/// </summary>
		static CConnectionInfo Connection(string name, string practiceId)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.ConnectionName = name;
			ci.PracticeName = "Main Street Clinic";
			ci.PracticeID = practiceId;
			ci.Server = "server1";
			ci.Database = "practice";
			ci.TargetSystemType = eTargetSystem.WelnenixMD;
			ci.TransportType = eTransportType.File;
			ci.FilePath = "/tmp/out";
			ci.MessageTypesToSend.Add("ADT");
			ci.MessageTypesToSend.Add("SIU");
			ci.Status = eConnectionStatus.Enabled;
			return ci;
		}

		[Fact]
		public void ConnectionIsStoredAndReadBack()
		{
			IHL7Data hl7 = DLMain.GetDB();
			hl7.CreateConnection(Connection("LabLink", "1234567"));

			ArrayList connections = new ArrayList();
			// The connection was saved with server "server1" and is read back with "SERVER1". The
			// test expects this lookup to find it, so the server name is matched regardless of
			// case.
			hl7.GetConnections("practice", "SERVER1", connections);
			CConnectionInfo read = (CConnectionInfo)Assert.Single(connections);
			Assert.Equal("LabLink", read.ConnectionName);
			Assert.Equal(eTransportType.File, read.TransportType);
			Assert.True(read.MessageTypesToSend.Contains("SIU"));
			Assert.True(hl7.PracticeIDExists("1234567"));
			Assert.False(hl7.PracticeIDExists("7654321"));
		}

		[Fact]
		public void TriggersWaitUntilMarkedProcessed()
		{
			IHL7Data hl7 = DLMain.GetDB();
			CTrigger patient = new CTrigger();
			patient.HL7MsgType = eHL7MessageType.ADT;
			patient.EventType = eHL7EventType.ADD;
			patient.TableType = eTriggerTableType.PATIENT;
			patient.CharID = "SMITHJ01";
			patient.IntID = -1;
			patient.Status = eTriggerStatus.WAITING;
			patient.CreatedBy = eTargetSystem.Quadero;
			hl7.CreateTrigger(patient);

			CTrigger appointment = new CTrigger();
			appointment.HL7MsgType = eHL7MessageType.SIU;
			appointment.EventType = eHL7EventType.ADD_APPOINTMENT;
			appointment.TableType = eTriggerTableType.APPOINTMENT;
			appointment.IntID = 501;
			appointment.Status = eTriggerStatus.WAITING;
			appointment.CreatedBy = eTargetSystem.Quadero;
			hl7.CreateTrigger(appointment);

			ArrayList waiting = new ArrayList();
			hl7.GetTriggers(eTriggerStatus.WAITING, waiting, false);
			// The patient trigger was created with the ADD event, but the test expects it to come
			// back with EventType New.
			Assert.Contains(waiting.ToArray(), t => ((CTrigger)t).CharID == "SMITHJ01" && ((CTrigger)t).EventType == eHL7EventType.New);
			CTrigger appt = (CTrigger)Assert.Single(waiting.ToArray(), t => ((CTrigger)t).IntID == 501);
			Assert.Equal(eHL7MessageType.SIU, appt.HL7MsgType);

			// The test expects a trigger marked Processed to drop out of the WAITING list and to
			// be listed under Transmitted.
			hl7.SetTriggerStatus(appt.ID, eTriggerStatus.Processed);
			waiting.Clear();
			hl7.GetTriggers(eTriggerStatus.WAITING, waiting, false);
			Assert.DoesNotContain(waiting.ToArray(), t => ((CTrigger)t).IntID == 501);
			ArrayList processed = new ArrayList();
			hl7.GetTriggers(eTriggerStatus.Transmitted, processed, false);
			Assert.Contains(processed.ToArray(), t => ((CTrigger)t).IntID == 501);
		}

		[Fact]
		public void PatientAndAppointmentDataForMessagesAreRead()
		{
			// The rows hold only the columns the readers need. The appointment date is a parameter
			// set two days ahead, so it always lies in the future.
			db.RunOnPractice("INSERT INTO MWPAT ([Chart Number], [Last Name], [First Name], [Street 1], City, State, [Zip Code], Sex, [Date of Birth], Inactive) VALUES ('DOEJA000', 'Doe', 'Jane', '1 Elm St', 'Springfield', 'IL', '62701', 'Female', '1980-05-17', 'False')");
			db.RunOnPractice("INSERT INTO OHAPP (ID, Date, [Start Time], Length, Provider, [Chart Number], [Reason Code], Note, Status) VALUES (777, :p0, '09:30:00', 30, 'DR1', 'DOEJA000', '', 'Checkup', '0')", DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"));

			Patient patient = new Patient();
			((IPatientDemographics)DLMain.GetDB()).GetPatient("DOEJA000", -1, patient);
			Patient.PatientTblRow row = (Patient.PatientTblRow)patient.PatientTbl.Rows[0];
			Assert.Equal("Doe", row.Last_Name);
			Assert.Equal("Jane", row.First_Name);
			Assert.Equal(new DateTime(1980, 5, 17), row.Birth_Date);
			Assert.True(row.Death_Date > DateTime.Now, "a living patient has no death date to send");

			Appointment appointment = new Appointment();
			Assert.True(((IScheduling)DLMain.GetDB()).GetSingleAppointment(777, appointment));
			Appointment.AppointmentRow appt = appointment._Appointment.FindByAppointmentID(777);
			Assert.Equal("DOEJA000", appt.Chart_Number);
			// The test expects the Length column to be read as Duration and the Note column as
			// Comment.
			Assert.Equal(30, appt.Duration);
			Assert.Equal("Checkup", appt.Comment);
		}

		[Fact]
		public void MappedProviderCodesAreStoredAndReadBack()
		{
			// The provider column enum is looked up by name in the layer's assembly. MWPHY is
			// built from its enum names, the same way the fixture builds its other tables.
			Type columns = typeof(HL7.DataLayer.AdvantageDL.CAdvantage).Assembly.GetType("HL7.DataLayer.AdvantageDL.ProviderColumns");
			db.RunOnPractice("CREATE TABLE MWPHY ([Code] CHAR(8), " + BelriBex.Common.Utilities.Utils.BuildColumnList(Enum.GetNames(columns)) + ")");
			db.RunOnPractice("INSERT INTO MWPHY ([Code], [Last Name], [First Name]) VALUES ('DRWHIT01', 'White', 'Ann'), ('DRWHIT02', 'White', 'Bob')");
			// This settings row gives the ResourceList library a size of 5. The mapped codes
			// asserted below are cut to 5 characters.
			db.RunOnShared("INSERT INTO HL7SmackSettings ([Library], [QuaderoSize], [WelnenixSize], [PracticePartnerSize]) VALUES ('ResourceList', 5, 0, 0)");
			string date = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
			// Two appointments tomorrow, one for each provider. Their codes share the first five
			// characters, DRWHI.
			db.RunOnPractice("INSERT INTO OHAPP (ID, Date, [Start Time], Length, Provider, [Chart Number], [Reason Code], Note, Status) VALUES (911, :p0, '09:00:00', 15, 'DRWHIT01', 'DOEJA000', '', '', '0'), (912, :p0, '10:00:00', 15, 'DRWHIT02', 'DOEJA000', '', '', '0')", date);

			IHL7Data hl7 = DLMain.GetDB();
			// Both settings stay on the shared backend. EnableMapping is cleared in the finally
			// block, and the constructor resets ConnectionType, so neither leaks into later tests.
			hl7.ConnectionType = eTargetSystem.QPR;
			hl7.EnableMapping = true;
			try
			{
				// Each provider's code, cut to the code size, stays unique: the first mapping is found.
				foreach (int id in new[] { 911, 912 })
				{
					Appointment appointment = new Appointment();
					Assert.True(((IScheduling)hl7).GetSingleAppointment(id, appointment));
					// Worked example: DRWHIT01 is cut to DRWHI and mapped first. DRWHIT02 would
					// also cut to DRWHI, so it is stored as DRWH1 instead and the two codes stay
					// apart.
					Assert.Equal(id == 911 ? "DRWHI" : "DRWH1", appointment._Appointment.FindByAppointmentID(id).Resource_Code);
				}
				BelriBex.Common.DataSets.SharedDb.HL7SmackDataTable mapped = hl7.GetSmackValue(eLibraries.ResourceList, EProducts.QPR);
				Assert.Contains(mapped.Rows.Cast<BelriBex.Common.DataSets.SharedDb.HL7SmackRow>(), r => r.CoreValue.Trim() == "DRWHIT01" && r.EMRValue.Trim() == "DRWHI");
			}
			finally
			{
				// Setting null clears mapping for the tests that follow, even when an assertion
				// above has failed.
				hl7.EnableMapping = null;
			}
		}

		/// <summary>
		/// Builds an outbound message in Working status for the given connection and trigger. Its
		/// data is a short ADT^A04 message, with the MSH and PID segments separated by a carriage
		/// return.
		/// </summary>
		static CMessage Message(string connection, string triggerId)
		{
			CMessage message = new CMessage();
			message.TriggerID = triggerId;
			message.Connection = connection;
			message.Direction = eMessageDirection.Out;
			message.Status = eMessageStatus.Working;
			message.MessageData = "MSH|^~\\&|PM|CLINIC|LAB|LAB|20261214||ADT^A04|1|P|2.3\rPID|1|DOEJA000";
			return message;
		}

		[Fact]
		public void MessagesWaitForTheirConnectionUntilTransferred()
		{
			IHL7Data hl7 = DLMain.GetDB();
			CTrigger trigger = new CTrigger();
			trigger.ID = "MSGTRIGGER0000000000000000000001";
			trigger.HL7MsgType = eHL7MessageType.ADT;
			trigger.TableType = eTriggerTableType.PATIENT;
			trigger.CharID = "DOEJA000";
			trigger.CreatedBy = eTargetSystem.Quadero;
			hl7.CreateTrigger(trigger);
			// The test expects CreateMessage to return a positive value when the row is stored.
			Assert.True(hl7.CreateMessage(Message("Outbox", trigger.ID)) > 0);
			hl7.CreateMessage(Message("Elsewhere", trigger.ID));

			ArrayList ready = new ArrayList();
			// Only the message for "Outbox" comes back; the one for "Elsewhere" is filtered out by
			// connection name. The 1 is the practice's connection count, the same argument the
			// next cycle passes as 6.
			hl7.GetMessages(eMessageStatus.Working, eMessageDirection.Out, false, ready, 1, "Outbox");
			CMessage read = (CMessage)Assert.Single(ready);
			Assert.Equal("Outbox", read.Connection);
			Assert.Contains("PID|1|DOEJA000", read.MessageData);

			read.Status = eMessageStatus.Transmitted;
			read.xferDate = DateTime.Now;
			read.xferCount = 1;
			// After the message is marked Transmitted, with a transfer date and a count of 1, it
			// no longer matches a request for Working messages.
			hl7.UpdateMessage(read, false);
			// The next cycle, in a practice of six connections, sends it no more.
			ready.Clear();
			hl7.GetMessages(eMessageStatus.Working, eMessageDirection.Out, false, ready, 6, "Outbox");
			Assert.Empty(ready);
			// A transmitted message does not count as failed for its connection.
			Assert.False(hl7.HasFailedMessages("Outbox"));
		}

		[Fact]
		public void BlankAppointmentsAndThoseAfterTheWindowAreLeftOut()
		{
			string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
			// Worked example of the seven-day window from now: 801 falls tomorrow with a chart and
			// is listed. 802 has a NULL chart number and is left out. 803 falls ten days out, past
			// the window, and is left out.
			db.RunOnPractice("INSERT INTO OHAPP (ID, Date, [Start Time], Length, [Chart Number]) VALUES (801, :p0, '11:00:00', 15, 'DOEJA000')", tomorrow);
			db.RunOnPractice("INSERT INTO OHAPP (ID, Date, [Start Time], Length, [Chart Number]) VALUES (802, :p0, '11:15:00', 15, NULL)", tomorrow);
			db.RunOnPractice("INSERT INTO OHAPP (ID, Date, [Start Time], Length, [Chart Number]) VALUES (803, :p0, '11:00:00', 15, 'DOEJA000')", DateTime.Today.AddDays(10).ToString("yyyy-MM-dd"));

			ArrayList ids = new ArrayList();
			DLMain.GetDB().GetSingleAppointmentList(DateTime.Now, 7, ids);
			Assert.Contains(801, ids.ToArray());
			Assert.DoesNotContain(802, ids.ToArray());
			Assert.DoesNotContain(803, ids.ToArray());
		}

		[Fact]
		public void OpenEndedRepeatingAppointmentsRunToTheWindowEnd()
		{
			// Both series have a NULL end date, so they run on to the end of the window. Series 43
			// started one year ago tomorrow, so its yearly repeat falls tomorrow.
			db.RunOnPractice("INSERT INTO OHRPT (ID, [Start Date], [End Date], Time, Length, [Chart Number], Unit, Skips, Day) VALUES (42, :p0, NULL, '10:00:00', 15, 'DOEJA000', 'Daily', 1, '')", DateTime.Today.ToString("yyyy-MM-dd"));
			db.RunOnPractice("INSERT INTO OHRPT (ID, [Start Date], [End Date], Time, Length, [Chart Number], Unit, Skips, Day) VALUES (43, :p0, NULL, '10:00:00', 15, 'DOEJA000', 'Yearly', 1, '')", DateTime.Today.AddDays(1).AddYears(-1).ToString("yyyy-MM-dd"));

			StringCollection instances = new StringCollection();
			// The window runs from today until one second before the third midnight. The daily
			// series 42 gives today, tomorrow and the day after, which makes three instances. The
			// yearly series 43 gives only tomorrow.
			DLMain.GetDB().GetRepeatingAppointmentInstances(42, DateTime.Today, DateTime.Today.AddDays(3).AddSeconds(-1), instances);
			Assert.Equal(3, instances.Count);
			instances.Clear();
			DLMain.GetDB().GetRepeatingAppointmentInstances(43, DateTime.Today, DateTime.Today.AddDays(3).AddSeconds(-1), instances);
			Assert.Single(instances);
		}

		[Fact]
		public void RepeatingAppointmentsStopAtTheSeriesEnd()
		{
			// Mondays and Fridays, ending on Wednesday 11 March 2026.
			db.RunOnPractice("INSERT INTO OHRPT (ID, [Start Date], [End Date], Time, Length, [Chart Number], Unit, Skips, Day) VALUES (44, :p0, :p1, '10:00:00', 15, 'DOEJA000', 'Weekly', 1, 'MoFr')", "2026-03-02", "2026-03-11");
			// The 15th, and the second Friday (13 March), of each month, ending on 10 March.
			db.RunOnPractice("INSERT INTO OHRPT (ID, [Start Date], [End Date], Time, Length, [Chart Number], Unit, Skips, Day) VALUES (45, :p0, :p1, '10:00:00', 15, 'DOEJA000', 'Monthly', 1, 'T15')", "2026-01-15", "2026-03-10");
			// Series 46 uses the same end date as series 45.
			db.RunOnPractice("INSERT INTO OHRPT (ID, [Start Date], [End Date], Time, Length, [Chart Number], Unit, Skips, Day) VALUES (46, :p0, :p1, '10:00:00', 15, 'DOEJA000', 'Monthly', 1, 'Y2Fr')", "2026-01-01", "2026-03-10");

			DateTime march = new DateTime(2026, 3, 1);
			StringCollection instances = new StringCollection();
			// Worked example: the series starts Monday 2 March. The Mondays in range are 2 and 9,
			// and the only Friday is 6. Friday 13 comes after the 11 March end date, so the
			// instances are the 2nd, 6th and 9th as short date strings.
			DLMain.GetDB().GetRepeatingAppointmentInstances(44, march, march.AddMonths(1).AddSeconds(-1), instances);
			Assert.Equal(new[] { 2, 6, 9 }.Select(day => new DateTime(2026, 3, day).ToShortDateString()), instances.Cast<string>());
			instances.Clear();
			DLMain.GetDB().GetRepeatingAppointmentInstances(45, march, march.AddMonths(1).AddSeconds(-1), instances);
			DLMain.GetDB().GetRepeatingAppointmentInstances(46, march, march.AddMonths(1).AddSeconds(-1), instances);
			// Both monthly series end on 10 March, before their March dates (the 15th and the
			// 13th). Together they add nothing to the list.
			Assert.Empty(instances);
		}

		[Fact]
		public void ARepeatS12TriggerSetProcessedIsKeptAndNoLongerWaits()
		{
			IHL7Data hl7 = DLMain.GetDB();
			CTrigger repeat = new CTrigger();
			repeat.HL7MsgType = eHL7MessageType.SIU;
			repeat.EventType = eHL7EventType.SchedulingScheduleRecordResponse;
			repeat.TableType = eTriggerTableType.ScheduledEvents;
			repeat.IntID = 601;
			repeat.Status = eTriggerStatus.WAITING;
			repeat.CreatedBy = eTargetSystem.Quadero;
			hl7.CreateTrigger(repeat);

			// The call finds the trigger by its integer ID, 601. The trigger stays in the table
			// with Processed status rather than being removed.
			hl7.SetS12RepeatTriggerToProcessed(601);
			ArrayList waiting = new ArrayList();
			hl7.GetTriggers(eTriggerStatus.WAITING, waiting, false);
			Assert.DoesNotContain(waiting.ToArray(), t => ((CTrigger)t).IntID == 601);
			CTrigger kept = null;
			hl7.GetS12Trigger(601, ref kept);
			Assert.Equal(eTriggerStatus.Processed, kept.Status);
		}

		[Fact]
		public void CleanupKeepsOnlyTheNewestTransferredTriggerOfAnAppointment()
		{
			IHL7Data hl7 = DLMain.GetDB();
			CConnectionInfo cleanup = Connection("Cleanup", "2345678");
			cleanup.Server = db.Practice.Server;
			cleanup.Database = db.Practice.Server;
			// This connection is pointed at the fixture's practice file, so the cleanup reaches
			// the trigger and message rows the loop creates.
			hl7.CreateConnection(cleanup);
			for (int i = 1; i <= 2; i++)
			{
				CTrigger trigger = new CTrigger();
				trigger.ID = "CLEANUP000000000000000000000000" + i;
				trigger.HL7MsgType = eHL7MessageType.SIU;
				trigger.TableType = eTriggerTableType.APPOINTMENT;
				trigger.IntID = 900;
				trigger.Status = eTriggerStatus.Processed;
				trigger.CreatedBy = eTargetSystem.Quadero;
				hl7.CreateTrigger(trigger);
				CMessage message = Message("Cleanup", trigger.ID);
				message.Status = eMessageStatus.TransSuccessful;
				message.xferCount = 1;
				hl7.CreateMessage(message);
			}
			// Two Processed SIU triggers for appointment 900, each with one successfully
			// transferred message.
			Assert.Equal(2, Count("HL7Trigger WHERE IntID = 900"));

			// The test expects CleanHL7Tables to return false here. Afterwards one trigger for
			// appointment 900 and one message for the connection remain.
			Assert.False(hl7.CleanHL7Tables());
			Assert.Equal(1, Count("HL7Trigger WHERE IntID = 900"));
			Assert.Equal(1, Count("HL7Messages WHERE Connection = 'Cleanup'"));
		}

		[Fact]
		public void OfTwoChangesToAChartInOneSecondTheNewerIsSent()
		{
			IHL7Data hl7 = DLMain.GetDB();
			// Waits until the clock reaches 900 ms or less into the current second. The two
			// triggers, created about 10 ms apart, then fall in the same second; at 950 ms, for
			// example, the second trigger could land in the next second.
			while (DateTime.Now.Millisecond > 900)
				Thread.Sleep(20);
			foreach (eHL7EventType change in new[] { eHL7EventType.A04, eHL7EventType.A08 })
			{
				CTrigger trigger = new CTrigger();
				trigger.HL7MsgType = eHL7MessageType.ADT;
				trigger.EventType = change;
				trigger.TableType = eTriggerTableType.PATIENT;
				trigger.CharID = "TIEJA000";
				trigger.IntID = -1;
				trigger.Status = eTriggerStatus.WAITING;
				trigger.CreatedBy = eTargetSystem.Quadero;
				hl7.CreateTrigger(trigger);
				Thread.Sleep(10);
			}

			// Only the later A08 trigger for the chart is left waiting; the earlier A04 in the
			// same second is removed. The call is expected to return false.
			Assert.False(hl7.CleanHL7TriggersWithInSameCycle(false));
			ArrayList waiting = new ArrayList();
			hl7.GetTriggers(eTriggerStatus.WAITING, waiting, false);
			CTrigger kept = (CTrigger)Assert.Single(waiting.ToArray(), t => ((CTrigger)t).CharID == "TIEJA000");
			Assert.Equal(eHL7EventType.A08, kept.EventType);
		}

		[Fact]
		public void SynchronizationReadsTheSameCaseAsASingleLookup()
		{
			// MWOPT holds the Case Default setting the patient reader consults. Jo has case 11,
			// insured through Max as spouse, and case 12, insured as herself.
			db.RunOnPractice("INSERT INTO MWOPT ([Case Default]) VALUES (1)");
			db.RunOnPractice("INSERT INTO MWPAT ([Chart Number], [Last Name], [First Name], Sex, Inactive) VALUES ('CASEJ000', 'Case', 'Jo', 'Female', 'False')");
			db.RunOnPractice("INSERT INTO MWPAT ([Chart Number], [Last Name], [First Name], Sex, Inactive) VALUES ('CASEM000', 'Case', 'Max', 'Male', 'False')");
			db.RunOnPractice("INSERT INTO MWCAS ([Chart Number], [Case Number], [Group Name 1], [Insured #1], [Insured Relationship #1]) VALUES ('CASEJ000', 11, 'Old Group', 'CASEM000', 'Spouse')");
			db.RunOnPractice("INSERT INTO MWCAS ([Chart Number], [Case Number], [Group Name 1], [Insured #1], [Insured Relationship #1]) VALUES ('CASEJ000', 12, 'New Group', 'CASEJ000', 'Self')");
			IHL7Data hl7 = DLMain.GetDB();
			// The Messenger turns the cache off after a synchronization even when it never came on.
			hl7.CachePatientData(false);

			// The patient is read once with the cache off and once with it on, and both reads must
			// pick the same case. That case is 12, with its group, a holder name formatted as
			// Last^First^, and the insured shown as the patient.
			foreach (bool cached in new[] { false, true })
			{
				hl7.CachePatientData(cached);
				Patient patient = new Patient();
				((IPatientDemographics)hl7).GetPatient("CASEJ000", -1, patient);
				hl7.CachePatientData(false);
				Patient.PatientTblRow row = (Patient.PatientTblRow)patient.PatientTbl.Rows[0];
				Assert.Equal(12, row.CaseID);
				Assert.Equal("New Group", row.Primary_Group_Name);
				Assert.Equal("Case^Jo^", row.Primary_Insurance_PolicyHolder_Name);
				Assert.Equal((int)eInsuredIs.Patient, row.Primary_Insurance_Is);
			}

			// Turning the cache on while it is on reloads it: a case deleted since is gone, and
			// the reloaded data is served.
			hl7.CachePatientData(true);
			db.RunOnPractice("DELETE FROM MWCAS WHERE [Chart Number] = 'CASEJ000' AND [Case Number] = 12");
			// Turning the cache on a second time reloads it, so case 12 is gone and case 11 is
			// chosen. The first-name update made afterwards is not seen, because the reloaded
			// cache still serves "Jo".
			hl7.CachePatientData(true);
			db.RunOnPractice("UPDATE MWPAT SET [First Name] = 'Joan' WHERE [Chart Number] = 'CASEJ000'");
			Patient reloaded = new Patient();
			((IPatientDemographics)hl7).GetPatient("CASEJ000", -1, reloaded);
			hl7.CachePatientData(false);
			Patient.PatientTblRow reloadedRow = (Patient.PatientTblRow)reloaded.PatientTbl.Rows[0];
			Assert.Equal("Jo", reloadedRow.First_Name);
			Assert.Equal(11, reloadedRow.CaseID);
		}

		[Fact]
		public void StatementOnAnotherDatabaseLeavesTheMessengersDatabasesSet()
		{
			CLoginInfo other = db.Login("Other.add", "ADSSYS");
			db.RunOnPractice("INSERT INTO MWPAT ([Chart Number], [Last Name], [First Name], Sex, Inactive) VALUES ('OTHEJA000', 'Other', 'Jan', 'Male', 'False')");
			IHL7Data hl7 = DLMain.GetDB();

			// The statements run on a third database, once with false and once with true for the
			// last argument.
			Assert.True(hl7.RunScalar(other, "CREATE TABLE Practice (ID INTEGER)", false));
			Assert.True(hl7.RunScalar(other, "CREATE TABLE Shared (ID INTEGER)", true));

			// Afterwards the practice database still answers patient reads and the shared database
			// still answers PracticeIDExists. Both connections are unchanged by the statements run
			// elsewhere.
			Patient patient = new Patient();
			((IPatientDemographics)hl7).GetPatient("OTHEJA000", -1, patient);
			Assert.Equal("Other", ((Patient.PatientTblRow)patient.PatientTbl.Rows[0]).Last_Name);
			Assert.False(hl7.PracticeIDExists("0000000"));
		}

		/// <summary>
		/// Counts rows on the practice database, which is where the fixture creates the HL7 trigger
		/// and message tables.
		/// </summary>
		int Count(string from)
		{
			return db.Scalar("SELECT COUNT(*) FROM " + from);
		}
	}
}
