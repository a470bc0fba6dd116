using System;
using System.Collections.Generic;
using System.IO;

namespace HL7Messaging
{
	/// <summary>
	/// Finds a file by name in a folder and all the folders below it.
	/// </summary>
	public class FileUtilities
	{
		private List<string> m_FilesFound = new List<string>();

		/// <summary>
		/// The full paths found by the last GetLocationOfFile.
		/// </summary>
		public List<string> FilesFound
		{
			get { return m_FilesFound; }
		}

		/// <summary>
		/// Searches Directory and its subfolders for FileName and puts every match in FilesFound.
		/// A missing folder, or one that cannot be read, gives no matches.
		/// </summary>
		public void GetLocationOfFile(string Directory, string FileName)
		{
			m_FilesFound = new List<string>();
			Search(Directory, FileName);
		}

		private void Search(string dir, string fileName)
		{
			try
			{
				if (!System.IO.Directory.Exists(dir))
				{
					return;
				}
				m_FilesFound.AddRange(System.IO.Directory.GetFiles(dir, fileName));
				foreach (string subDir in System.IO.Directory.GetDirectories(dir))
				{
					Search(subDir, fileName);
				}
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
		}
	}
}
