/*
 * Gathers string constants used as keys, labels and captions across the dashboard; being const
 * fields, their values are compiled into each calling assembly, so a change here needs those
 * assemblies rebuilt.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Enum for any constants used throughout the dashboard
    /// </summary>
    public struct EConstants
    {
        #region Constants
        public const string ERROR_MESSAGE = "ErrorMessage";
        public const string PRODUCT_NAME = "ProductName";
        public const string PRODUCT_LOCATION = "Location";
        public const string ERRORS = "Errors";
        public const string DATE = "Date";
        public const string DEFAULT = "Default";
        /// <summary>
        /// The wizard step constant holds the caption text of that step, not a step number.
        /// </summary>
        public const string WIZARD_STEP1 = "Profile Name";
        public const string ADSSYS = "ADSSYS";
        public const string ENCRYPT_KEY = "ENCRYPTION_KEY_PLACEHOLDER";
        public const string LOGGED_IN_USERS = "Logged In Users";
        public const string TOTALS = "Totals";
        public const string TRENDS = "Trends";
        public const string WARNINGS = "Warnings";
        public const string QUADERO_PRODUCT_VERSION = "QuaderoProductVersion";
        public const string WELNENIX_PRODUCT_VERSION = "WelnenixProductVersion";
        public const string CORE_PRODUCT = "CoreProduct";
        /// <summary>
        /// DATE_FROM and DATE_TO carry the same strings as the parameter names in
        /// EStoredProcParameters.
        /// </summary>
        public const string DATE_FROM = "Date From";
        public const string DATE_TO = "Date To";
        public const string DATE_CREATED = "Date Created";
        public const string FIRST_DATE_OF_SERVICE = "First Date of Service";
        public const string INITIAL_BILLING_DATE = "Initial Billing Date";
        public const string SECRET_KEY = "SecretKey";
        #endregion
    }
}
