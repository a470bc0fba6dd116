using System;
using Common;
using CybeNex;

namespace Examples.Libraries
{
	/// <summary>
	/// What a caller of the small libraries does:
	///   dbcon PROVIDER CONNECTIONSTRING TABLE   ZalveRen: DbCon reads a table and prints its rows
	///   time                                    CybeNex: RealDateTime asks the daytime servers of App.config
	///   settings ALLUSERSPATH PRODUCT [WEEKS]   Common: the update client's settings loaded, changed and saved
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			switch (args.Length > 0 ? args[0] : string.Empty)
			{
				case "dbcon":
					using (DbCon con = new DbCon(args[1], args[2]))
					using (DbStmt stmt = con.OpenStmt("SELECT * FROM " + args[3]))
					{
						while (stmt.Read())
						{
							string[] fields = new string[stmt.FldCt()];
							for (int i = 0; i < fields.Length; i++)
								fields[i] = stmt.S(i, "NULL");
							Console.WriteLine(string.Join(" | ", fields));
						}
					}
					return 0;

				case "time":
					DateTime now = RealDateTime.GetNISTime();
					Console.WriteLine(now == DateTime.MinValue ? "No daytime server answered." : "Daytime server's time (local): " + now.ToString("yyyy-MM-dd HH:mm:ss"));
					return 0;

				case "settings":
					ApplicationSettings.SetPath(args[1], args[2]);
					ApplicationSettings settings = ApplicationSettings.Settings();
					Console.WriteLine("Folder:        " + settings.AllUserAppDataPath);
					Console.WriteLine("Core product:  " + settings.CoreProduct + " " + settings.QuaderoVersion);
					Console.WriteLine("Check every:   " + settings.CheckNumber + " " + settings.CheckFrequency);
					Console.WriteLine("Last updated:  " + settings.LastUpdated.ToString("yyyy-MM-dd"));
					if (args.Length > 3)
						settings.CheckNumber = decimal.Parse(args[3]);
					Console.WriteLine("Saved:         " + settings.SaveAppSettings());
					return 0;
			}
			Console.Error.WriteLine("usage: Libraries.exe dbcon PROVIDER CONNECTIONSTRING TABLE | time | settings ALLUSERSPATH PRODUCT [WEEKS]");
			return 2;
		}
	}
}
