// Stand-in for the Yaulw utility library (Yaulw.dll): a writer that adds lines to one text file.
using System.Text;

namespace Yaulw.File
{
	/// <summary>
	/// Writes lines to the file &lt;Dir&gt;\&lt;FileName&gt;.&lt;FileExt&gt;. Each line is added and the file closed
	/// again at once, so the file is complete for whoever copies or sends it next, even though the
	/// writer is never closed.
	/// </summary>
	public class FileWriter
	{
		private readonly string m_FileNameNPath;

		/// <param name="bOverwriteExisting">true: a file already there under that name is deleted,
		/// so the writer starts a new file; false: lines are added to it</param>
		public FileWriter(string FileName, string FileExt, string Dir, bool bOverwriteExisting)
		{
			m_FileNameNPath = System.IO.Path.Combine(Dir, FileName + "." + FileExt);
			if (bOverwriteExisting && System.IO.File.Exists(m_FileNameNPath))
				System.IO.File.Delete(m_FileNameNPath);
		}

		/// <summary>
		/// Adds one line to the end of the file, in the system's ANSI code page (no byte-order mark).
		/// The file is made if it is not there.
		/// </summary>
		public void WriteLineA(string line)
		{
			System.IO.File.AppendAllText(m_FileNameNPath, line + System.Environment.NewLine, Encoding.Default);
		}
	}
}
