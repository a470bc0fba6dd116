using System.Data;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Provider-specific connection housekeeping.
	/// </summary>
	public interface IDataLayer
	{
		/// <summary>Empties the provider's connection pool for the connection string.</summary>
		void ClearConnectionPool(string connectionString);

		/// <summary>Empties the provider's connection pool of the connection.</summary>
		void ClearConnectionPool(IDbConnection connection);
	}
}
