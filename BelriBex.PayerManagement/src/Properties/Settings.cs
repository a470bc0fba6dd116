using System.Configuration;

namespace BelriBex.PayerManagement.Properties
{
    /// <summary>
    /// The application settings of the payer components, read from the running program's config
    /// file.
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings _default = new Settings();

        public static Settings Default
        {
            get { return _default; }
        }

        /// <summary>
        /// The Advantage shared database that a payer table adapter connects to until it is given
        /// a connection string: the connectionStrings entry
        /// "BelriBex.PayerManagement.Properties.Settings.QUADERO_CNXN"; empty when there is none.
        /// </summary>
        public string QUADERO_CNXN
        {
            get
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["BelriBex.PayerManagement.Properties.Settings.QUADERO_CNXN"];
                return setting == null ? string.Empty : setting.ConnectionString;
            }
        }
    }
}
