// Stand-in for the Yaulw utility library (Yaulw.dll): the level from which a logger writes.
namespace Yaulw.File
{
	public enum Logging_Detail
	{
		/// <summary>Information and everything above it (warnings, errors).</summary>
		INFO
	}
}
