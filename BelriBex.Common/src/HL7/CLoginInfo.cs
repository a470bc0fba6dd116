namespace BelriBex.Common
{
	/// <summary>
	/// A database login: the server (for Advantage the data dictionary path), the catalog, the
	/// user and password, and the Advantage server type (REMOTE or LOCAL).
	/// </summary>
	public class CLoginInfo
	{
		public string Server { get; set; }
		public string Catalog { get; set; }
		public string User { get; set; }
		public string Pass { get; set; }
		public string ServerType { get; set; }
	}
}
