/*
 * Reads one string from the application's appSettings configuration and wraps any failure,
 * including a missing key, in OUException with the original exception kept as the inner one.
 */
using System;
using System.Configuration;

namespace Common
{
    public class Utils
    {

        public static string GetConfigString(string key)
        {
            string val = string.Empty;
            try
            {
                AppSettingsReader config = new System.Configuration.AppSettingsReader();
                val = (string)config.GetValue(key, typeof(string));
            }
            catch(Exception e)
            {
                throw new OUException("Error reading config settings.", e);
            }

            return val;
        }
    }
}
