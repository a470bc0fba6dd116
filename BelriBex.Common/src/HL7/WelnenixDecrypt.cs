using System.Collections.Generic;
using BelriBex.Common.Utilities;

namespace BelriBex.Common
{
	/// <summary>
	/// The shared-database login of a Welnenix installation. The installation keeps it encrypted;
	/// it is not decoded here, and the values come from the program's settings (SharedDatabase,
	/// SharedLogOn, SharedPassword) instead.
	/// </summary>
	public static class WelnenixDecrypt
	{
		/// <summary>
		/// The catalog name of the shared database.
		/// </summary>
		public static string GetSharedDatabase()
		{
			return ApplicationSettings.appSettings().SharedDatabase;
		}

		/// <summary>
		/// The shared database's user (Key) and password (Value). The install path, where the
		/// encrypted login is kept, is not read.
		/// </summary>
		public static KeyValuePair<string, string> GetDBCredentials(string installPath)
		{
			ApplicationSettings settings = ApplicationSettings.appSettings();
			return new KeyValuePair<string, string>(settings.SharedLogOn, settings.SharedPassword);
		}
	}
}
