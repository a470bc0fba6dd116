using BelriBex.Common;
using BelriBex.Common.Utilities;

namespace BelriBex.Shared.Utilities
{
    /// <summary>
    /// Where the Welnenix shared database is, for the login lookup of Login.dll. Both come from the
    /// program's settings; the login itself is not read here.
    /// </summary>
    internal static class WelnenixLogin
    {
        public static string GetSharedDataDatabaseName()
        {
            return WelnenixDecrypt.GetSharedDatabase();
        }

        public static string GetSharedDataServerName()
        {
            return ApplicationSettings.appSettings().SharedServer;
        }
    }
}
