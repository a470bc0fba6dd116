// Stand-in for the Yaulw utility library (Yaulw.dll): how a logger made by
// Logging.AddGlobalLoggerConfiguration writes its file.
namespace Yaulw.File
{
	public class Logging_Configuration
	{
		/// <summary>The log file, with its folder.</summary>
		public string LogFileNameNPath { get; set; }

		/// <summary>The level from which entries are written.</summary>
		public Logging_Detail Detail { get; set; }

		/// <summary>true: the file is held open and locked while the logger lives; false: it is
		/// opened for each entry, so other processes can write to it too.</summary>
		public bool UseExclusiveFileLock { get; set; }

		/// <summary>The size at which the file is rolled over to a backup.</summary>
		public int maxFileSizeInMB { get; set; }

		/// <summary>How many rolled-over files (name.1, name.2, ...) are kept.</summary>
		public int numOfBackupLogFiles { get; set; }

		/// <summary>Starts each entry with the name of the method that logged it.</summary>
		public bool LogCallingFunction { get; set; }

		/// <summary>Starts each entry with the name of the type that logged it.</summary>
		public bool LogCallingType { get; set; }

		/// <summary>The log4net pattern of an entry, e.g. "%date [%level] - %message%newline".</summary>
		public string Log4NetDetailPatternLayout { get; set; }
	}
}
