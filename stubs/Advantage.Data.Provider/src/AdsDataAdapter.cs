// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System.Data.Common;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// Fills DataSets through its SelectCommand and writes changed rows back through its
	/// Insert, Update and Delete commands (the work of DbDataAdapter).
	/// </summary>
	public sealed class AdsDataAdapter : DbDataAdapter
	{
		public AdsDataAdapter()
		{
		}

		public new AdsCommand SelectCommand
		{
			get { return (AdsCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}

		public new AdsCommand InsertCommand
		{
			get { return (AdsCommand)base.InsertCommand; }
			set { base.InsertCommand = value; }
		}

		public new AdsCommand UpdateCommand
		{
			get { return (AdsCommand)base.UpdateCommand; }
			set { base.UpdateCommand = value; }
		}

		public new AdsCommand DeleteCommand
		{
			get { return (AdsCommand)base.DeleteCommand; }
			set { base.DeleteCommand = value; }
		}
	}
}
