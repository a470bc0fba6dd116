// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// A transaction on an AdsConnection: a SQLite transaction on its file.
	/// </summary>
	public sealed class AdsTransaction : DbTransaction
	{
		private readonly AdsConnection connection;
		private readonly SqliteTransaction inner;

		internal AdsTransaction(AdsConnection connection, SqliteTransaction inner)
		{
			this.connection = connection;
			this.inner = inner;
		}

		public override IsolationLevel IsolationLevel
		{
			get { return inner.IsolationLevel; }
		}

		internal SqliteTransaction Inner
		{
			get { return inner; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
		}

		public override void Commit()
		{
			try
			{
				inner.Commit();
			}
			catch (SqliteException e)
			{
				throw AdsException.From(e);
			}
		}

		public override void Rollback()
		{
			try
			{
				inner.Rollback();
			}
			catch (SqliteException e)
			{
				throw AdsException.From(e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				inner.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
