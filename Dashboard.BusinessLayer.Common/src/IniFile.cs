using System;
using System.IO;

namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// Reads values from the INI file at FilePath ([Section] lines followed by Key=Value lines).
    /// </summary>
    internal static class IniFile
    {
        public static string FilePath { get; set; }

        /// <summary>
        /// The value of the key in the section, both matched without case and trimmed; empty when
        /// the file, the section or the key is missing.
        /// </summary>
        public static string IniReadValue(string section, string key)
        {
            if (!File.Exists(FilePath))
            {
                return string.Empty;
            }
            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(FilePath))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(eq + 1).Trim();
                    }
                }
            }
            return string.Empty;
        }
    }
}
