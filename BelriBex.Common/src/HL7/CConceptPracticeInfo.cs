namespace BelriBex.Common
{
	/// <summary>
	/// The practice a Pervasive (ODBC) data source is made for. The layers built here take it in
	/// CheckAndCreateDSN and need no data source, so it carries nothing.
	/// </summary>
	public class CConceptPracticeInfo
	{
	}
}
