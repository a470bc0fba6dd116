using System.Data;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// The Advantage provider in use here (stubs/Advantage.Data.Provider) keeps no connection
	/// pool: every Open opens the database anew, so there is nothing to clear.
	/// </summary>
	internal class AdvantageDataLayer : IDataLayer
	{
		public void ClearConnectionPool(string connectionString)
		{
		}

		public void ClearConnectionPool(IDbConnection connection)
		{
		}
	}
}
