namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Which of the two databases a command runs against. Each spelling of one database has that
	/// database's value.
	/// </summary>
	public enum BelriBexDatabaseType
	{
		/// <summary>The shared BelriBex database (payers, EDI templates, configuration).</summary>
		Shared = 0,
		BelriBex = Shared,

		/// <summary>The practice (office) database of the host program.</summary>
		Practice = 1,
		OFC = Practice
	}
}
