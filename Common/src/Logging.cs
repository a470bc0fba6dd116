using System;
using System.IO;
using Common.Enums;

namespace Common
{
    /// <summary>
    /// Writes the online update client's error log, a text file named after EConstants.ERRORS in
    /// the settings' log folder (the settings folder when no log folder is set).
    /// </summary>
    public sealed class Logging
    {
        private Logging() { }

        /// <summary>
        /// Appends the message with the date and time. Nothing is written, and false is returned,
        /// when the settings turn error logging off.
        /// </summary>
        public static bool WriteErrorLogFile(string input)
        {
            ApplicationSettings settings = ApplicationSettings.Settings();
            if (!settings.LogErrors)
                return false;

            string folder = settings.LogFilePath.Length > 0 ? settings.LogFilePath : settings.AllUserAppDataPath;
            lock (typeof(Logging))
            {
                Directory.CreateDirectory(folder);
                using (StreamWriter sw = new StreamWriter(Path.Combine(folder, EConstants.ERRORS + "." + ELogFileFormat.TEXT), true))
                {
                    sw.Write(DateTime.Now.ToString("G") + "  " + input + "\r\n");
                }
            }
            return true;
        }
    }
}
