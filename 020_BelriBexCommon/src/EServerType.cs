namespace BelriBex.Common
{
	/// <summary>
	/// How the Advantage server is reached (ApplicationSettings.NetworkType, the Dashboard's
	/// LogOnInfo.ServerType).
	/// </summary>
	public enum EServerType
	{
		NONE,
		REMOTE,
		LOCAL,
		Billing
	}
}
