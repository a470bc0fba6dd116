namespace BelriBex.Common
{
	/// <summary>
	/// The database engine behind a connection. The parts spell one engine in several ways; each
	/// spelling of one engine has that engine's value.
	/// </summary>
	public enum DatabaseProvider
	{
		None = 0,
		NONE = None,
		none = None,
		NoProvider = None,
		NotSet = None,

		SqlServer = 1,
		SQL = SqlServer,
		Sql = SqlServer,
		SqlNative = SqlServer,
		SqlClient = SqlServer,
		MicrosoftSQL = SqlServer,
		MicrosoftSql = SqlServer,
		MSSQLSERVER = SqlServer,

		Advantage = 2,
		ADVANTAGE = Advantage,
		Ads = Advantage,
		ADS = Advantage,
		AdsNet = Advantage,
		Ado = Advantage,
		AdvantageClient = Advantage,
		Quadero = Advantage,

		Pervasive = 3,
		PERVASIVE = Pervasive,
		Btrieve = Pervasive,

		MYSQL = Advantage,
		OleDb = Advantage,
		Oracle = 6,
		Dalrovex = 7,
		eClinicalWorks = 8
	}
}
