using System;
using System.Collections.Generic;
using System.IO;
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using HL7.DataLayer.AdvantageDL;
using HL7.DataLayer.DLMain;

namespace HL7DataLayer.Tests
{
	/// <summary>
	/// A shared and a practice database on the Advantage stand-in in a temporary folder, reached
	/// through DLMain as the Messenger does. The practice tables belong to the host practice
	/// program; the ones the tests read are made here, their columns named by the layer's own
	/// column lists.
	/// </summary>
	public sealed class PracticeDatabase : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "hl7" + Guid.NewGuid().ToString("N"));
		public readonly CLoginInfo Shared;
		public readonly CLoginInfo Practice;
		public readonly IHL7Data DB;

		public PracticeDatabase()
		{
			Directory.CreateDirectory(Folder);
			Shared = Login("SharedData.add", "SharedDataUser");
			Practice = Login("Practice.add", "ADSSYS");
			foreach (string table in new[] { "MWPAT:PatientColumns", "MWCAS:CaseColumns", "MWINS:InsuranceColumns", "OHAPP:AppointmentColumns", "OHRPT:RepeatAppointmentColumns" })
			{
				string[] parts = table.Split(':');
				Type columns = typeof(CAdvantage).Assembly.GetType("HL7.DataLayer.AdvantageDL." + parts[1]);
				RunOnPractice("CREATE TABLE " + parts[0] + " (" + Utils.BuildColumnList(Enum.GetNames(columns)) + ")");
			}
			RunOnPractice("CREATE TABLE MWOPT ([Case Default] INTEGER)");

			DLMain.SetDB(DatabaseProvider.ADVANTAGE);
			DB = DLMain.GetDB();
			DB.SetSharedDataConnectionString(Shared);
			if (!DB.TestSharedConnection(Shared))
				throw new InvalidOperationException("shared database");
			DB.CreateSharedHL7Tables(Shared);
			DB.SetPracticeConnectionString(Practice);
			if (!DB.TestPracticeConnection(Practice))
				throw new InvalidOperationException("practice database");
			DB.CreateHL7Tables(Practice);
		}

		public CLoginInfo Login(string file, string user)
		{
			CLoginInfo login = new CLoginInfo();
			login.Server = Path.Combine(Folder, file);
			File.Create(login.Server).Dispose();
			login.User = user;
			login.Pass = "";
			login.ServerType = "LOCAL";
			File.Create(login.Server).Dispose();
			return login;
		}

		/// <summary>
		/// Runs SQL on the practice (or shared) database, with :p0, :p1 ... for the values.
		/// </summary>
		public void RunOnPractice(string sql, params object[] values)
		{
			Run(Practice, sql, values);
		}

		public void RunOnShared(string sql, params object[] values)
		{
			Run(Shared, sql, values);
		}

		static void Run(CLoginInfo database, string sql, object[] values)
		{
			using (AdsConnection cn = new AdsConnection("Data Source=" + database.Server))
			{
				cn.Open();
				AdsCommand cmd = new AdsCommand(sql, cn);
				for (int i = 0; i < values.Length; i++)
				{
					AdsParameter p = new AdsParameter();
					p.ParameterName = "p" + i;
					p.Value = values[i] ?? DBNull.Value;
					cmd.Parameters.Add(p);
				}
				cmd.ExecuteNonQuery();
			}
		}

		public int Scalar(string sql)
		{
			using (AdsConnection cn = new AdsConnection("Data Source=" + Practice.Server))
			{
				cn.Open();
				return Convert.ToInt32(new AdsCommand(sql, cn).ExecuteScalar());
			}
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}
	}
}
