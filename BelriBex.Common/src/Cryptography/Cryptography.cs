using System.Data.Common;
using System.Security.Cryptography;

namespace BelriBex.Common.Cryptography
{
	/// <summary>
	/// The decryption of the connection strings the host stores. Encrypted connection strings are
	/// not decoded here: a connection string in plain keyword=value form (one naming its data
	/// source or server) is handed back as it is, an empty one stays empty, and anything else is
	/// refused with a CryptographicException.
	/// </summary>
	public static class Cryptography
	{
		public static string DecryptConnectionString(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
			{
				return string.Empty;
			}
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			try
			{
				builder.ConnectionString = connectionString;
			}
			catch (System.ArgumentException)
			{
				builder.Clear();
			}
			if (builder.ContainsKey("Data Source") || builder.ContainsKey("Server"))
			{
				return connectionString;
			}
			throw new CryptographicException("The connection string is encrypted; encrypted connection strings cannot be decrypted here.");
		}
	}
}
