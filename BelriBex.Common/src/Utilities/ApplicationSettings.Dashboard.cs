using Dashboard.BusinessLayer.Common.Enums;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// The Dashboard's settings.
	/// </summary>
	public partial class ApplicationSettings
	{
		/// <summary>
		/// How the Advantage server is reached (LOCAL or REMOTE); NONE when the config file names
		/// none.
		/// </summary>
		public EServerType NetworkType
		{
			get { return GetEnum("NetworkType", EServerType.NONE); }
		}
	}
}
