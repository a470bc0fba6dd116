namespace BelriBex.Common
{
	/// <summary>
	/// The BelriBex programs whose settings ApplicationSettings keeps.
	/// </summary>
	public enum eBelriBexs
	{
		PRACTICE_CHOICE = 0,
		Dashboard = 1,
		PayerManagement = 2,
		ContourNext = 3
	}
}
