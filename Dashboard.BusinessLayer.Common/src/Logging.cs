using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace Dashboard.BusinessLayer.Common {
	/// <summary>
	/// Used for logging information to file, xml, or the event log.
	/// </summary>
	public sealed class Logging {
		/// <summary>
		/// Private constructor: every member is static, so the class is never instantiated.
		/// </summary>
		private Logging() {}

        /// <summary>
        /// Captured once when the class is first used; a later change of working directory does not
        /// move the logs unless this is reassigned.
        /// </summary>
        public static string StartupPath = Environment.CurrentDirectory;         //startup path of application
        public const string EventSource = "Dashboard";                          //Application name that appears with errors/event logging
        public const string ProductName = "Dashboard";                          //Product name shown in error/event log files if not simple output
        /// <summary>
        /// Empty until the first text or XML message write fills it from the file version of
        /// DashboardUI.exe under the install path.
        /// </summary>
        public static string ProductVersion = string.Empty;     //version of product shown in error/event log if not simple output
        public const string ErrorLogFile = "DashboardErrorLog";                 //error or exception log file name (without extension)
        public const string EventLogFile = "DashboardEventLog";                 //event log file name (without extension)

        /// <summary>
        /// Only "txt" and "xml" are recognised; any other value makes the write methods do nothing
        /// yet still return true.
        /// </summary>
        public static string LogFormat = "txt";                  //log format, either txt or xml.  Default is txt.
        public static bool SimpleOutput = false;                   //simple output - does not show the product name, date, or time to any error or event output

		public static string ErrorMessage = string.Empty;       //Error message for last called function.  Useful for look up and diagnostics.

		#region "Writing to Event Logs"

        /// <summary>
        /// Writes to the Windows event log under EventSource, registering that source in the
        /// Application log on first use. Creating a source needs administrative rights, so
        /// SourceExists or CreateEventSource can throw when it runs unprivileged.
        /// </summary>
        public static bool WriteEventLogError(string input) {
            // EventSource is a non-empty constant, so this branch is never taken.
            if (EventSource.Length == 0) {
                ErrorMessage = "Please set the EventSource";
                return false;
            } else {
                string mySource = EventSource;
                
                try {
                    if (!EventLog.SourceExists(mySource))
                        EventLog.CreateEventSource(mySource, "Application");

                    EventLog myLog = new EventLog();
                    myLog.Source = mySource;
                    // The resource text is prefixed to the input before it is written as an Error
                    // entry.
                    myLog.WriteEntry(Dashboard.BusinessLayer.Common.Properties.Resources.EventLogError + input, EventLogEntryType.Error);
                }
                catch (InvalidOperationException) {
                    throw;
                }
                catch (ArgumentException) {
                    throw;
                }
            }

            return true;
        }

		/// <summary>
		/// Writes the eventLog file
		/// </summary>
		/// <param name="input">Message</param>
		public static bool WriteMessageFile(string input) {
            if (StartupPath.Length == 0) {
                ErrorMessage = "Please set the StartupPath.";
                return false;
            } else if (EventLogFile.Length == 0) {
                ErrorMessage = "Please set the EventLogFile.";
                return false;
            }

            switch (LogFormat) { //log format
                case "xml":
                    // The XML path has no simple-output option: only the message element is
                    // written.
                    WriteXMLMessage(input);
                    break;
                case "txt":
                    WriteTextMessage(input, EventLogFile, SimpleOutput);
                    break;
            }

            return true;
        }
		#endregion

		#region "Writing to Error Log Files"

		/// <summary>
		/// Writes the ErrorLogFile file
		/// </summary>
		/// <param name="input">Error message</param>
        public static bool WriteErrorLogFile(string input) {
            if (StartupPath.Length == 0) {
                ErrorMessage = "Please set the StartupPath.";
                return false;
            } else if (ErrorLogFile.Length == 0) {
                ErrorMessage = "PLease set the ErrorLogFile.";
                return false;
            }

            switch (LogFormat) { //log format
                case "xml":
                    WriteXMLErrorLogFile(input, ErrorLogFile, SimpleOutput);
                    break;
                case "txt":
                    WriteTextMessage(input, ErrorLogFile, SimpleOutput);
                    break;
            }

            return true;
        }

		/// <summary>
		/// Writes the ErrorLogFile file with a specified simple output configuration in case
		/// the class 'simpleOutput' variable has not been set.
		/// </summary>
		/// <param name="input">Error message</param>
		/// <param name="simpleOutput">Simple output setting will show less description</param>
		public static bool WriteErrorLogFile(string input, bool simpleOutput) {
			if (StartupPath.Length == 0) {
                ErrorMessage = "Please set the StartupPath.";
                return false;
			} else if (ErrorLogFile.Length == 0) {
                ErrorMessage = "Please set the ErrorLogFile.";
                return false;
			}
            switch (LogFormat) { //log format
                case "xml":
                    WriteXMLErrorLogFile(input, ErrorLogFile, simpleOutput);
                    break;
                case "txt":
                    WriteTextMessage(input, ErrorLogFile, simpleOutput);
                    break;
            }

            return true;
		}
		#endregion

		#region "Writing output to file"

		/// <summary>
		/// Writes a text message to a file.
		/// </summary>
		/// <param name="input">Error message</param>
		/// <param name="fileName">Generic log file name, can point to any file name</param>
		/// <param name="simpleOutput">Simple output setting will show less description</param>
        private static void WriteTextMessage(string input, string fileName, bool simpleOutput) {
			try {
				if (ProductVersion.Length <= 0) {
					// Reads the version once and caches it in ProductVersion; a missing or
					// unreadable executable makes this throw before anything is logged.
					FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(ApplicationSettings.Settings().InstallPath + "\\DashboardUI.exe");
					ProductVersion = fileInfo.FileVersion;
				}

                DirectoryInfo di;
                FileStream fs;
                StreamWriter sw;

                // Locking on the type serialises all log writes in this process, so entries from
                // different threads do not interleave within the file. Other processes are not
                // covered.
                lock (typeof(Logging)) {
                    di = new DirectoryInfo(StartupPath);
                    if (!di.Exists) {
                        di.Create();
                    }

                    // OpenOrCreate followed by a seek to the end appends to an existing file.
                    // Truncating or overwriting would lose earlier entries.
                    fs = new FileStream(StartupPath + "\\" + fileName + ".txt", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    // The writer, and with it the FileStream, is closed even when a write throws.
                    using (sw = new StreamWriter(fs)) {
                        sw.BaseStream.Seek(0, SeekOrigin.End);

                        if (!simpleOutput) {
                            sw.Write("\r\n.........NEW MASTER CONTROL PANEL MESSAGE.........\r\n");
                            sw.Write("Date:           " + System.DateTime.Now.ToLongDateString() + "\r\n");
                            sw.Write("Time:           " + System.DateTime.Now.ToLongTimeString() + "\r\n");
                            sw.Write("ProductName:    " + EventSource.Trim() + "\r\n");
                            sw.Write("ProductVersion: " + ProductVersion.Trim() + "\r\n");
                            sw.Write("-------------------------------------------------\r\n");
                        }
                        sw.Write(input + "\r\n");

                        sw.Flush();
                    }
                }
			} catch (IOException) {
                throw;
            }
            catch (ArgumentException) {
                throw;
            }
		}

		/// <summary>
		/// Writes a XML message to the event log file.
		/// </summary>
		/// <param name="input">Message</param>
        private static void WriteXMLMessage(string input) {
			try {
				if (ProductVersion.Length <= 0) {
					FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(ApplicationSettings.Settings().InstallPath + "\\DashboardUI.exe");
					ProductVersion = fileInfo.FileVersion;
				}
				XmlWriting xmlWriter;
				DirectoryInfo di;

                lock (typeof(Logging)) {
                    xmlWriter = new XmlWriting();
                    di = new DirectoryInfo(StartupPath);
                    if (!di.Exists) {
                        di.Create();
                    }
                    // A trailing separator is added here but not in the error-log writer, so
                    // XmlWriting receives the path in two forms.
                    xmlWriter.SetPath(StartupPath + "\\");
                    xmlWriter.SetFileName(EventLogFile + ".xml");

                    // A new file gets its "Events" root created before the first element is
                    // appended to it.
                    if (xmlWriter.FileExists()) {
                        xmlWriter.AddNewElement("Message", input, "Events", null);
                    } else {
                        xmlWriter.CreateFile("Dashboard Event Log", "Events");
                        xmlWriter.AddNewElement("Message", input, "Events", null);
                    }
                }
			} catch (IOException) {
                throw;
            }
		}

		/// <summary>
		/// Writes a XML error message to a file.
		/// </summary>
		/// <param name="input">Error message</param>
		/// <param name="fileName">Generic log file name, can point to any file name</param>
		/// <param name="simpleOutput">Simple output setting will show less description</param>
        private static void WriteXMLErrorLogFile(string input, string fileName, bool simpleOutput) {
			try {
				if (ProductVersion.Length <= 0) {
					FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(ApplicationSettings.Settings().InstallPath + "\\DashboardUI.exe");
					ProductVersion = fileInfo.FileVersion;
				}
				XmlWriting xmlWriter;
				DirectoryInfo di;

                lock (typeof(Logging)) {
                    xmlWriter = new XmlWriting();
                    di = new DirectoryInfo(StartupPath);
                    if (!di.Exists) {
                        di.Create();
                    }
                    xmlWriter.SetPath(StartupPath);
                    xmlWriter.SetFileName(fileName + ".xml");

                    if (xmlWriter.FileExists()) {
                        xmlWriter.AddNewElement("ErrorMessage", input, "Errors", null);
                        // In non-simple mode the date is a separate sibling element after the
                        // message, not an attribute of it. Readers must pair the two elements by
                        // order.
                        if (!simpleOutput) {
                            xmlWriter.AddNewElement("Date", System.DateTime.Now.ToString(), "Errors", null);
                        }
                    } else {
                        xmlWriter.CreateFile("Dashboard Errors", "Errors");
                        xmlWriter.AddNewElement("ErrorMessage", input, "Errors", null);
                        if (!simpleOutput) {
                            xmlWriter.AddNewElement("Date", System.DateTime.Now.ToString(), "Errors", null);
                        }
                    }
                }
			} catch (IOException) {
                throw;
            }
		}
		#endregion

		#region "File manipulation"
		/// <summary>
		/// Shows the error log from current log settings
		/// </summary>
        public static bool ShowErrorLogFile() {
            // The extension follows the current LogFormat, so switching formats points to a
            // different file than the one written earlier.
            string logFileString = Path.Combine(StartupPath, ErrorLogFile);
            switch (LogFormat) { //log format
                case "xml":
                    logFileString += ".xml";
                    break;
                case "txt":
                    logFileString += ".txt";
                    break;
            }

            if (File.Exists(logFileString)) {
                // Opens the file with whatever program the shell associates with its extension.
                Process.Start(logFileString);
                return true;
            } else {
                // A missing file is reported through ErrorMessage and a false return rather than
                // an exception.
                ErrorMessage = "Error showing error log file located at: " + logFileString;
                return false;
            }
        }

		/// <summary>
		/// Deletes the event log from current log settings
		/// </summary>
        public static bool DeleteEventLog() {
            // Deletes only the message log for the current format; a file written in the other
            // format stays on disk.
            string logFileString = Path.Combine(StartupPath, EventLogFile);
            switch (LogFormat) { //log format
                case "xml":
                    logFileString += ".xml";
                    break;
                case "txt":
                    logFileString += ".txt";
                    break;
            }

            if (File.Exists(logFileString)) {
                File.Delete(logFileString);
                return true;
            } else {
                ErrorMessage = "Error deleting Event log file located at: " + logFileString;
                return false;
            }
        }
		#endregion
	}
}
