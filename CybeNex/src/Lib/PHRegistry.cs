#region Using Directives

using System;
using System.Configuration;
using System.Globalization;
using System.Linq;

#endregion

namespace CybeNex
{
	/// <summary>
	/// The program's settings store, read from the application configuration file's
	/// &lt;appSettings&gt;. A key that is missing, empty or invalid gives the default.
	/// </summary>
	public static class PHRegistry
	{
		private const int DefaultCheckTimeout = 5000;

		/// <summary>
		/// Timeout in milliseconds for network checks (appSettings "CheckTimeout", a positive
		/// integer; default 5000).
		/// </summary>
		public static int CheckTimeout
		{
			get
			{
				int timeout;
				var value = ReadSetting("CheckTimeout");
				if (value != null &&
					int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out timeout) &&
					timeout > 0)
					return timeout;

				return DefaultCheckTimeout;
			}
		}

		/// <summary>
		/// Address of the web time service, to which the query value is appended (appSettings
		/// "NavyTimeUrl"; null when unset).
		/// </summary>
		public static string NavyTimeUrl
		{
			get { return ReadSetting("NavyTimeUrl"); }
		}

		/// <summary>
		/// Hosts of the Daytime (TCP port 13) time servers, in the order to try them (appSettings
		/// "NISServers", comma-separated; null when unset).
		/// </summary>
		public static string[] NISServers
		{
			get
			{
				var value = ReadSetting("NISServers");
				if (value == null)
					return null;

				var servers = value.Split(',')
					.Select(s => s.Trim())
					.Where(s => s.Length > 0)
					.ToArray();

				return servers.Length > 0 ? servers : null;
			}
		}

		/// <summary>
		/// The trimmed value of an appSettings key, or null when it is missing or blank, or when
		/// the configuration file cannot be read.
		/// </summary>
		private static string ReadSetting(string key)
		{
			try
			{
				var value = ConfigurationManager.AppSettings[key];
				return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
			}
			catch (ConfigurationErrorsException)
			{
				return null;
			}
		}
	}
}
