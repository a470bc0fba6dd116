using System.Collections.Generic;

namespace BelriBex.Shared.Configuration
{
    /// <summary>
    /// The shared database's configuration values (submitter and receiver ids and the like), by
    /// configuration type and key. Setting a type and key again replaces its value.
    /// </summary>
    public class BelriBexConfiguration
    {
        private Dictionary<string, string> _values = new Dictionary<string, string>();

        public void SetConfigurationValue(string configurationType, string configurationKey, string configurationValue)
        {
            _values[configurationType + "/" + configurationKey] = configurationValue;
        }

        /// <summary>
        /// Returns an empty string for a type and key that were never set.
        /// </summary>
        public string GetConfigurationValue(string configurationType, string configurationKey)
        {
            string configurationValue;
            return _values.TryGetValue(configurationType + "/" + configurationKey, out configurationValue) ? configurationValue : string.Empty;
        }
    }
}
