using System.Configuration;
using Microsoft.Win32;

namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// The helpers ApplicationSettings reads the product versions and the Quadero shared server
    /// with.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// The appSettings value of the key in the program's config file; null when it has none.
        /// </summary>
        public static string GetConfigString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// The shared server that Quadero keeps under HKEY_CURRENT_USER\Software\Quadero (value
        /// SharedServer); empty when it is not there.
        /// </summary>
        public static string GetQuadeRoSharedServerFromRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Quadero"))
            {
                object server = key == null ? null : key.GetValue("SharedServer");
                return server == null ? string.Empty : server.ToString();
            }
        }
    }
}
