/*
 * Clears SqlClient connection pools by connection string or by a given connection, which must be a
 * SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;

namespace BelriBex.Shared.DataAccess
{
	internal class SqlServerDataLayer : IDataLayer
	{
		public void ClearConnectionPool(string connectionString)
		{
			SqlConnection.ClearPool(new SqlConnection(connectionString));
		}

		public void ClearConnectionPool(IDbConnection connection)
		{
			SqlConnection.ClearPool((SqlConnection)connection);
		}
	}
}
