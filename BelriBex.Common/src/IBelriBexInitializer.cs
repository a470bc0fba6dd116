namespace BelriBex.Common
{
	/// <summary>
	/// The settings a host gives the BelriBex components before calling them.
	/// </summary>
	public interface IBelriBexInitializer
	{
		string ApplicationID { get; set; }

		string PracticeID { get; set; }

		string UserName { get; set; }

		string SharedDBConnectionString { get; set; }

		string PracticeDBConnectionString { get; set; }

		string SerialNumber { get; set; }

		string BuildPhase { get; set; }

		bool IsValid();

		DatabaseProvider GetDatabaseProvider();
	}
}
