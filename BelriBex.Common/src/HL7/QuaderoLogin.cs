using System.Data.Common;

namespace BelriBex.Common
{
	/// <summary>
	/// The Advantage system (ADSSYS) login of a practice data dictionary. The stored ADSSYS
	/// password is hidden and is not decoded here: the connection string names the ADSSYS user and
	/// carries no password, so it serves a dictionary that has none set (as the SQLite stand-in
	/// does).
	/// </summary>
	public static class QuaderoLogin
	{
		/// <summary>
		/// The given practice connection string with the user switched to ADSSYS and the password
		/// left out; empty for an empty string.
		/// </summary>
		public static string FindADSSYSConn(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
			{
				return string.Empty;
			}
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			builder.Remove("Password");
			builder["User ID"] = "ADSSYS";
			return builder.ConnectionString;
		}

		/// <summary>
		/// The system login of the practice database the initializer names.
		/// </summary>
		public static string FindADSSYSConn()
		{
			return FindADSSYSConn(BelriBexInitializer.GetInitializer().PracticeDBConnectionString);
		}
	}
}
