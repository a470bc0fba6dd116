using System;
using System.IO;

namespace HL7Messaging
{
	/// <summary>
	/// Reads values from an INI file ([Section] lines followed by Key=Value lines).
	/// </summary>
	public class HL7IniFile
	{
		private string m_Path;

		public HL7IniFile(string path)
		{
			m_Path = path;
		}

		/// <summary>
		/// The value of the key in the section, both matched without case and trimmed; empty when
		/// the file, the section or the key is missing.
		/// </summary>
		public string IniReadValue(string Section, string Key)
		{
			if (!File.Exists(m_Path))
			{
				return "";
			}
			bool inSection = false;
			foreach (string rawLine in File.ReadAllLines(m_Path))
			{
				string line = rawLine.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = String.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection)
				{
					int eq = line.IndexOf('=');
					if (eq > 0 && String.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
					{
						return line.Substring(eq + 1).Trim();
					}
				}
			}
			return "";
		}
	}
}
