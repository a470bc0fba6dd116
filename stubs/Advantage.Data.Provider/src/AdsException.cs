// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// A database error. Number is the SQLite result code of the failure (1 for an SQL error,
	/// 14 when the database file cannot be opened, 19 for a constraint, 20 for a type mismatch, 23 for
	/// a user it does not admit, ...);
	/// failures that the stand-in finds itself carry the code SQLite gives the same kind of failure.
	/// </summary>
	public class AdsException : DbException
	{
		internal const int SqlError = 1;
		internal const int CannotOpen = 14;
		internal const int Mismatch = 20;
		internal const int NotAuthorized = 23;

		private readonly int number;

		internal AdsException(string message, int number, Exception innerException)
			: base(message, innerException)
		{
			this.number = number;
		}

		/// <summary>
		/// The error number (a SQLite result code).
		/// </summary>
		public int Number
		{
			get { return number; }
		}

		internal static AdsException From(SqliteException e)
		{
			string message = e.Message.Replace("\r\n", ": ").Replace("\n", ": ");
			return new AdsException(message, (int)e.ErrorCode, e);
		}
	}
}
