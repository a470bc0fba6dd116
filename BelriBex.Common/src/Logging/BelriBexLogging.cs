using System;
using System.Diagnostics;
using System.IO;

namespace BelriBex.Common.Logging
{
	/// <summary>
	/// Writes the BelriBex error, event and message logs: text files named by ErrorLogFile,
	/// EventLogFile and MessageLogFile (without extension; ".txt" is added) in LogPath, or in
	/// StartupPath while LogPath is empty. New errors collect in the error log until the user views
	/// them; viewing moves them to the view file and appends them to the archive.
	/// </summary>
	public static class BelriBexLogging
	{
		private static readonly object _lock = new object();

		private static string _logPath = string.Empty;
		private static string _startupPath = AppDomain.CurrentDomain.BaseDirectory;
		private static string _currentVersion = string.Empty;
		private static string _currentPracticeName = string.Empty;
		private static string _module = string.Empty;

		private static string _errorLogFile = "ErrorLog";
		private static string _errorLogViewFile = "ErrorLogView";
		private static string _errorLogFileArchive = "ErrorLogArchive";
		private static string _eventLogFile = "EventLog";
		private static string _messageLogFile = "MessageLog";

		/// <summary>
		/// The log folder. Empty until set, and the logs then go to StartupPath.
		/// </summary>
		public static string LogPath
		{
			get { return _logPath; }
			set { _logPath = value; }
		}

		/// <summary>
		/// The program's folder.
		/// </summary>
		public static string StartupPath
		{
			get { return _startupPath; }
			set { _startupPath = value; }
		}

		public static string CurrentVersion
		{
			get { return _currentVersion; }
			set { _currentVersion = value; }
		}

		public static string CurrentPracticeName
		{
			get { return _currentPracticeName; }
			set { _currentPracticeName = value; }
		}

		public static string Module
		{
			get { return _module; }
			set { _module = value; }
		}

		public static string ErrorLogFile
		{
			get { return _errorLogFile; }
			set { _errorLogFile = value; }
		}

		public static string ErrorLogViewFile
		{
			get { return _errorLogViewFile; }
			set { _errorLogViewFile = value; }
		}

		public static string ErrorLogFileArchive
		{
			get { return _errorLogFileArchive; }
			set { _errorLogFileArchive = value; }
		}

		public static string EventLogFile
		{
			get { return _eventLogFile; }
			set { _eventLogFile = value; }
		}

		public static string MessageLogFile
		{
			get { return _messageLogFile; }
			set { _messageLogFile = value; }
		}

		public static void WriteErrorLogFile(string input)
		{
			WriteErrorLogFile(input, false);
		}

		/// <summary>
		/// Simple output writes the text alone, without the entry header.
		/// </summary>
		public static void WriteErrorLogFile(string input, bool simpleOutput)
		{
			WriteTextMessage(input, ErrorLogFile, "ERROR", simpleOutput);
		}

		public static void WriteEventLogFile(string input)
		{
			WriteTextMessage(input, EventLogFile, "EVENT", false);
		}

		public static void WriteMessageLogFile(string input)
		{
			WriteTextMessage(input, MessageLogFile, "MESSAGE", false);
		}

		/// <summary>
		/// True while there are errors the user has not viewed.
		/// </summary>
		public static bool ErrorLogExists()
		{
			return File.Exists(LogFilePath(ErrorLogFile));
		}

		/// <summary>
		/// Moves the new errors to the view file (replacing the errors viewed before), appends them
		/// to the archive and opens the view file. Returns false when there is nothing to show.
		/// </summary>
		public static bool ShowErrorLogFile()
		{
			string viewFile = LogFilePath(ErrorLogViewFile);
			lock (_lock)
			{
				string errorFile = LogFilePath(ErrorLogFile);
				if (File.Exists(errorFile))
				{
					string errors = File.ReadAllText(errorFile);
					File.AppendAllText(LogFilePath(ErrorLogFileArchive), errors);
					File.WriteAllText(viewFile, errors);
					File.Delete(errorFile);
				}
			}
			return OpenFile(viewFile);
		}

		/// <summary>
		/// Opens the archive of every error viewed so far. Returns false when there is none or it
		/// can't be opened.
		/// </summary>
		public static bool ShowErrorLogArchiveFile()
		{
			return OpenFile(LogFilePath(ErrorLogFileArchive));
		}

		private static bool OpenFile(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return false;
			}
			// Opens the file with the program the shell associates with it; false when there is
			// none to start.
			try
			{
				Process.Start(fileName);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		private static string LogFolder
		{
			get { return _logPath.Length > 0 ? _logPath : _startupPath; }
		}

		private static string LogFilePath(string fileName)
		{
			return Path.Combine(LogFolder, fileName + ".txt");
		}

		/// <summary>
		/// Appends one entry. The lock keeps entries from this process's threads apart.
		/// </summary>
		private static void WriteTextMessage(string input, string fileName, string entryType, bool simpleOutput)
		{
			lock (_lock)
			{
				Directory.CreateDirectory(LogFolder);
				using (StreamWriter sw = new StreamWriter(LogFilePath(fileName), true))
				{
					if (!simpleOutput)
					{
						DateTime now = DateTime.Now;
						sw.Write("\r\n.........NEW BELRIBEX " + entryType + ".........\r\n");
						sw.Write("Date:     " + now.ToLongDateString() + "\r\n");
						sw.Write("Time:     " + now.ToLongTimeString() + "\r\n");
						sw.Write("Module:   " + _module + "\r\n");
						sw.Write("Version:  " + _currentVersion + "\r\n");
						sw.Write("Practice: " + _currentPracticeName + "\r\n");
						sw.Write("-------------------------------------------------\r\n");
					}
					sw.Write(input + "\r\n");
				}
			}
		}
	}
}
