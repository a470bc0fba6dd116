using BelriBex.Common;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// The connection strings of the shared (BelriBex) and practice databases and the engine that
	/// serves them, handed to the data access classes.
	/// </summary>
	public class DataAccessInitializer
	{
		public DataAccessInitializer()
		{
		}

		public string SharedDBConnectionString { get; set; }

		public string PracticeDBConnectionString { get; set; }

		public DatabaseProvider DatabaseProvider { get; set; }
	}
}
