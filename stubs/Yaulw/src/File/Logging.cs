// Stand-in for the Yaulw utility library (Yaulw.dll): named loggers writing rolling log files,
// handed on to log4net.
using System.Diagnostics;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Yaulw.File
{
	/// <summary>
	/// A named logger. Each writes its own file, set by the Logging_Configuration it was made with.
	/// </summary>
	public class Logging
	{
		private readonly ILog m_Log;
		private readonly Logging_Configuration m_Config;

		private Logging(ILog log, Logging_Configuration config)
		{
			m_Log = log;
			m_Config = config;
		}

		/// <summary>
		/// Sets up the logger of this name to write as the configuration says (a file rolled over by
		/// size) and gives it back. Setting up a name again replaces its earlier configuration.
		/// </summary>
		public static Logging AddGlobalLoggerConfiguration(string LoggerName, Logging_Configuration Config)
		{
			Assembly repositoryAssembly = typeof(Logging).Assembly;
			Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository(repositoryAssembly);

			PatternLayout layout = new PatternLayout(Config.Log4NetDetailPatternLayout);
			layout.ActivateOptions();

			RollingFileAppender appender = new RollingFileAppender();
			appender.Name = LoggerName;
			appender.File = Config.LogFileNameNPath;
			appender.AppendToFile = true;
			appender.RollingStyle = RollingFileAppender.RollingMode.Size;
			appender.StaticLogFileName = true;
			appender.MaximumFileSize = Config.maxFileSizeInMB + "MB";
			appender.MaxSizeRollBackups = Config.numOfBackupLogFiles;
			if (Config.UseExclusiveFileLock)
				appender.LockingModel = new FileAppender.ExclusiveLock();
			else
				appender.LockingModel = new FileAppender.MinimalLock();
			appender.Layout = layout;
			appender.ActivateOptions();

			Logger logger = (Logger)hierarchy.GetLogger(LoggerName);
			logger.RemoveAllAppenders();
			logger.AddAppender(appender);
			logger.Additivity = false;
			logger.Level = ToLevel(Config.Detail);
			hierarchy.Configured = true;

			return new Logging(LogManager.GetLogger(repositoryAssembly, LoggerName), Config);
		}

		public void Info(string message)
		{
			m_Log.Info(CallerPrefix() + message);
		}

		public void Error(string format, params object[] args)
		{
			m_Log.Error(CallerPrefix() + string.Format(format, args));
		}

		private static Level ToLevel(Logging_Detail detail)
		{
			switch (detail)
			{
				case Logging_Detail.INFO:
					return Level.Info;
				default:
					return Level.All;
			}
		}

		/// <summary>
		/// "Type.Method() - ", or the parts of it the configuration asks for, naming the caller of
		/// Info or Error.
		/// </summary>
		private string CallerPrefix()
		{
			if (!m_Config.LogCallingType && !m_Config.LogCallingFunction)
				return string.Empty;

			MethodBase caller = new StackFrame(2).GetMethod();
			string prefix = string.Empty;
			if (m_Config.LogCallingType && caller != null && caller.DeclaringType != null)
				prefix = caller.DeclaringType.Name;
			if (m_Config.LogCallingFunction && caller != null)
				prefix = (prefix.Length > 0 ? prefix + "." : string.Empty) + caller.Name + "()";
			return prefix.Length > 0 ? prefix + " - " : string.Empty;
		}
	}
}
