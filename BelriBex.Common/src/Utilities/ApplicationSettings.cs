using System;
using System.Collections.Generic;
using System.Configuration;
using BelriBex.Common.Logging;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// The running program's settings, kept in the appSettings section of its config file
	/// (&lt;program&gt;.exe.config). Each property reads its key there, and an absent or unreadable
	/// value gives the property's default. A value set in code is used at once and is written to the
	/// config file by the next SaveAppSettings.
	/// </summary>
	public partial class ApplicationSettings
	{
		private static readonly object _lock = new object();
		private static ApplicationSettings _instance;
		private static string _allUserAppDataPath = string.Empty;
		private static eBelriBexs _currentBelriBex;

		/// <summary>
		/// The values read from the config file, by key.
		/// </summary>
		private Dictionary<string, string> _values = new Dictionary<string, string>();

		/// <summary>
		/// The values set in code and not yet saved, by key. They win over the file's values.
		/// </summary>
		private Dictionary<string, string> _changedValues = new Dictionary<string, string>();

		private ApplicationSettings()
		{
			LoadAppSettings();
		}

		public static ApplicationSettings appSettings()
		{
			lock (_lock)
			{
				if (_instance == null)
				{
					_instance = new ApplicationSettings();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Reads the config file again, so that changes another program or Utils.UpdateConfigFileString
		/// made to it are used. Values set in code and not yet saved are kept.
		/// </summary>
		public static void ForceReloadOfConfig()
		{
			lock (_lock)
			{
				ConfigurationManager.RefreshSection("appSettings");
				if (_instance != null)
				{
					_instance.LoadAppSettings();
				}
			}
		}

		/// <summary>
		/// The all-users application data folder; empty until a component sets it.
		/// </summary>
		public static string AllUserAppDataPath
		{
			get { return _allUserAppDataPath; }
			set { _allUserAppDataPath = value; }
		}

		/// <summary>
		/// The BelriBex program running in this process.
		/// </summary>
		public static eBelriBexs CurrentBelriBex
		{
			get { return _currentBelriBex; }
			set { _currentBelriBex = value; }
		}

		#region Settings

		public string CoreProduct
		{
			get { return GetString("CoreProduct", string.Empty); }
			set { SetValue("CoreProduct", value); }
		}

		public string Version
		{
			get { return GetString("Version", string.Empty); }
			set { SetValue("Version", value); }
		}

		public string WelnenixVersion
		{
			get { return GetString("WelnenixProductVersion", string.Empty); }
		}

		public string QuaderoVersion
		{
			get { return GetString("QuaderoProductVersion", string.Empty); }
		}

		/// <summary>
		/// The install folder; the program's folder when the config file names none.
		/// </summary>
		public string InstallPath
		{
			get { return GetString("InstallPath", AppDomain.CurrentDomain.BaseDirectory); }
		}

		public string LogFilePath
		{
			get { return GetString("LogFilePath", string.Empty); }
		}

		public bool LogEvents
		{
			get { return GetBool("LogEvents", false); }
			set { SetValue("LogEvents", value); }
		}

		public bool LogMessageData
		{
			get { return GetBool("LogMessageData", false); }
		}

		public bool ShowDebugMessages
		{
			get { return GetBool("ShowDebugMessages", false); }
		}

		public bool ShowWarnings
		{
			get { return GetBool("ShowWarnings", false); }
		}

		/// <summary>
		/// Whether the forms load the skin (Skinnerr); off unless the config file turns it on.
		/// </summary>
		public bool UseSkinning
		{
			get { return GetBool("UseSkinning", false); }
		}

		public bool UseCache
		{
			get { return GetBool("UseCache", false); }
		}

		public DatabaseProvider DatabaseType
		{
			get { return GetEnum("DatabaseType", DatabaseProvider.None); }
		}

		/// <summary>
		/// For Advantage, the path of the shared dictionary (SharedData.add).
		/// </summary>
		public string SharedServer
		{
			get { return GetString("SharedServer", string.Empty); }
		}

		public string SharedDatabase
		{
			get { return GetString("SharedDatabase", string.Empty); }
		}

		public string SharedLogOn
		{
			get { return GetString("SharedLogOn", string.Empty); }
		}

		public string SharedPassword
		{
			get { return GetString("SharedPassword", string.Empty); }
		}

		/// <summary>
		/// Command timeout in minutes.
		/// </summary>
		public int Timeout
		{
			get { return GetInt("Timeout", 5); }
		}

		public bool Configured
		{
			get { return GetBool("Configured", false); }
			set { SetValue("Configured", value); }
		}

		public bool ShutDownReminder
		{
			get { return GetBool("ShutDownReminder", false); }
		}

		public bool ConnectionsReminder
		{
			get { return GetBool("ConnectionsReminder", false); }
		}

		public bool SyncLibraries
		{
			get { return GetBool("SyncLibraries", false); }
			set { SetValue("SyncLibraries", value); }
		}

		public string PPServerDirectory
		{
			get { return GetString("PPServerDirectory", string.Empty); }
			set { SetValue("PPServerDirectory", value); }
		}

		public bool BAData
		{
			get { return GetBool("BAData", false); }
		}

		public bool UpToDate
		{
			get { return GetBool("UpToDate", false); }
			set { SetValue("UpToDate", value); }
		}

		public string Choice_Url
		{
			get { return GetString("Choice_Url", string.Empty); }
		}

		public int Choice_Port
		{
			get { return GetInt("Choice_Port", 0); }
		}

		public bool EnableMedinotes
		{
			get { return GetBool("EnableMedinotes", false); }
		}

		public bool EnableSpringCharts
		{
			get { return GetBool("EnableSpringCharts", false); }
		}

		public bool EnableMDAware
		{
			get { return GetBool("EnableMDAware", false); }
		}

		public bool EnablePracticePartner
		{
			get { return GetBool("EnablePracticePartner", false); }
		}

		public bool EnableWelnenixMD
		{
			get { return GetBool("EnableWelnenixMD", false); }
		}

		public bool EnableQuaderoClinical
		{
			get { return GetBool("EnableQuaderoClinical", false); }
		}

		public bool EnableMedtuity
		{
			get { return GetBool("EnableMedtuity", false); }
		}

		public bool EnableRelayHealth
		{
			get { return GetBool("EnableRelayHealth", false); }
		}

		public bool EnableWelnenixStandard
		{
			get { return GetBool("EnableWelnenixStandard", false); }
		}

		public bool EnableQuaderoStandard
		{
			get { return GetBool("EnableQuaderoStandard", false); }
		}

		/// <summary>
		/// The address of the BelriBex (METRO) web service that WebTasks calls; empty until set.
		/// </summary>
		public string MetroWebServiceUrl
		{
			get { return GetString("MetroWebServiceUrl", string.Empty); }
			set { SetValue("MetroWebServiceUrl", value); }
		}

		#endregion

		/// <summary>
		/// Writes the values set since the last save into the running program's config file,
		/// adding keys the file lacks and leaving the others as they are. Returns false when nothing
		/// was changed or the file could not be written (the error is logged).
		/// </summary>
		public bool SaveAppSettings(eBelriBexs belriBex)
		{
			lock (_lock)
			{
				if (_changedValues.Count == 0)
				{
					return false;
				}
				try
				{
					Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
					KeyValueConfigurationCollection settings = config.AppSettings.Settings;
					foreach (KeyValuePair<string, string> pair in _changedValues)
					{
						if (settings[pair.Key] == null)
						{
							settings.Add(pair.Key, pair.Value);
						}
						else
						{
							settings[pair.Key].Value = pair.Value;
						}
					}
					config.Save(ConfigurationSaveMode.Modified);
					ConfigurationManager.RefreshSection("appSettings");

					foreach (KeyValuePair<string, string> pair in _changedValues)
					{
						_values[pair.Key] = pair.Value;
					}
					_changedValues.Clear();

					if (LogEvents)
					{
						BelriBexLogging.WriteEventLogFile("Saved the " + belriBex + " settings to " + config.FilePath);
					}
					return true;
				}
				catch (Exception e)
				{
					BelriBexLogging.WriteErrorLogFile("Error saving the " + belriBex + " settings: " + e.Message);
					return false;
				}
			}
		}

		/// <summary>
		/// Reads the file itself each time (OpenExeConfiguration), so a reload sees the file as it
		/// is now; ConfigurationManager.AppSettings may keep what it read first.
		/// </summary>
		private void LoadAppSettings()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			foreach (KeyValueConfigurationElement setting in config.AppSettings.Settings)
			{
				values[setting.Key] = setting.Value;
			}
			_values = values;
		}

		private string GetValue(string key)
		{
			string value;
			if (_changedValues.TryGetValue(key, out value) || _values.TryGetValue(key, out value))
			{
				return value;
			}
			return null;
		}

		/// <summary>
		/// A value equal to the file's clears the pending change instead of recording one.
		/// </summary>
		private void SetValue(string key, string value)
		{
			string fileValue;
			if (_values.TryGetValue(key, out fileValue) && fileValue == value)
			{
				_changedValues.Remove(key);
			}
			else
			{
				_changedValues[key] = value;
			}
		}

		private void SetValue(string key, bool value)
		{
			SetValue(key, value ? "true" : "false");
		}

		private string GetString(string key, string defaultValue)
		{
			string value = GetValue(key);
			return value ?? defaultValue;
		}

		private bool GetBool(string key, bool defaultValue)
		{
			bool value;
			return bool.TryParse(GetValue(key), out value) ? value : defaultValue;
		}

		private int GetInt(string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetValue(key), out value) ? value : defaultValue;
		}

		/// <summary>
		/// Any spelling of a member, in any letter case ("SQLSERVER", "ADVANTAGE", "None").
		/// </summary>
		private TEnum GetEnum<TEnum>(string key, TEnum defaultValue) where TEnum : struct
		{
			TEnum value;
			return Enum.TryParse(GetValue(key), true, out value) ? value : defaultValue;
		}
	}
}
