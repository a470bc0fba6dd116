// Stand-in for the Yaulw utility library (Yaulw.dll): making a folder path end with, or without,
// a separator.
namespace Yaulw.Tools
{
	public static class PathNaming
	{
		private static readonly char[] s_Separators = new char[] { '\\', '/' };

		/// <summary>
		/// The folder path with a separator at its end ("\" on Windows, "/" here), ready for a file
		/// name to be added. A path that already ends in "\" or "/" is given back as it is, and so is
		/// an empty one.
		/// </summary>
		public static string PathEndsWithSlash(string path)
		{
			if (string.IsNullOrEmpty(path) || path.EndsWith("\\") || path.EndsWith("/"))
				return path;
			return path + System.IO.Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// The folder path without the "\" or "/" at its end.
		/// </summary>
		public static string PathEndsWithNoSlash(string path)
		{
			if (string.IsNullOrEmpty(path))
				return path;
			return path.TrimEnd(s_Separators);
		}
	}
}
