using System.IO;
using XtremeSkinFramework;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// The one skin component that all forms of the program share. A form adds SkinFramework to its
	/// Controls and loads the skin when UseSkinning is on, and applies it to its window when shown.
	/// </summary>
	public class Skinnerr
	{
		private static readonly object _lock = new object();
		private static Skinnerr _instance;

		private SkinFramework m_SkinFramework;

		private Skinnerr()
		{
			m_SkinFramework = new SkinFramework();
		}

		public static Skinnerr GetSkinner()
		{
			lock (_lock)
			{
				if (_instance == null)
				{
					_instance = new Skinnerr();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The UseSkinning setting of the program's config file; off when the file has none.
		/// </summary>
		public bool UseSkinning
		{
			get { return ApplicationSettings.appSettings().UseSkinning; }
		}

		public SkinFramework SkinFramework
		{
			get { return m_SkinFramework; }
		}

		/// <summary>
		/// The skin file, in the install folder.
		/// </summary>
		public string SkinLocation
		{
			get { return Path.Combine(ApplicationSettings.appSettings().InstallPath, "Welnenix.cjstyles"); }
		}

		/// <summary>
		/// The colour scheme inside the skin file.
		/// </summary>
		public string SkinIni
		{
			get { return "NormalBlue.ini"; }
		}
	}
}
