/*
 * Groups related string constants in structs that have only const members, so each set is referred
 * to as Type.NAME and no instance is ever needed. Because these are const, their values are copied
 * into every caller at compile time, so changing one means rebuilding the code that uses it. The
 * values are plain strings, matched exactly unless a caller changes case first, as
 * ApplicationSettings does when it upper-cases the EProducts names before its Contains tests.
 */
using System;

namespace Common.Enums
{
    public struct EAppSettings
    {
        public const string PRODUCTS                    = "Products";
        public const string AVAILABLE_PRODUCTS          = "AvailableProducts";
        public const string FTP_UPLOAD_ROOT             = "ftpUploadRoot";
        public const string FTP_DOWNLOAD_ROOT           = "ftpDownloadRoot";
        public const string LOG_FILE_PATH               = "LogFilePath";
        public const string LOG_EVENTS                  = "LogEvents";
    }

    /// <summary>
    /// ApplicationSettings defaults CheckFrequency to WEEKS. Its setter compares these lower-case
    /// values exactly, so a differently cased unit counts as a change.
    /// </summary>
    public struct ECheckWhen
    {
        public const string DAYS    = "days";
        public const string WEEKS   = "weeks";
        public const string MONTHS  = "months";
    }

    /// <summary>
    /// The values use mixed case such as "ProductID", so a case-sensitive lookup must match this
    /// exact spelling.
    /// </summary>
    public struct EColumns
    {
        public const string PRODUCTID       = "ProductID";
        public const string PRODUCT_NAME    = "ProductName";
        public const string CORE_PRODUCT    = "CoreProduct";
        public const string LOCATION        = "Location";
        public const string MAJOR           = "Major";
        public const string MINOR           = "Minor";
        public const string BUILD           = "Build";
        public const string REVISION        = "Revision";
        public const string DISPLAY_NAME    = "DisplayName";
        public const string DESCRIPTION     = "Description";
        public const string UPDATEID        = "UpdateID";
        public const string CLIENT_IP       = "ClientIPAddress";
        public const string UPDATE_TIME     = "UpdateTime";
        public const string FTP_LOCATION    = "FTPLocation";
        public const string LINK            = "Link";
    }

    /// <summary>
    /// Some values repeat strings found in other structs here, such as "ProductName" in EColumns
    /// and "Products" in EAppSettings, so the same text can be reached by more than one name.
    /// </summary>
    public struct EConstants
    {
        public const string ERRORS                  = "UpdateManagerErrors";
        public const string DATE                    = "Date";
        public const string ERROR_MESSAGE           = "ErrorMessage";
        public const string PRODUCT_NAME            = "ProductName";
        public const string PRODUCT_LOCATION        = "Location";
        public const string VERSION                 = "Version";
        public const string UPDATES                 = "Updates";
        public const string UPDATE_TIME             = "UpdateTime";
        public const string CLIENT                  = "Client";
        public const string MESSAGE                 = "Message";
        public const string EVENTS                  = "Events";
        public const string PRODUCTS                = "Products";
        public const string CORE_PRODUCT            = "CoreProduct";
        public const string CORE_PRODUCT_FILENAME   = "CoreProductFileName";
        public const string WEB_SERVICE_TIMEOUT     = "WebServiceTimeout";

        public const string CONFIG = "config";
        
        /// <summary>
        /// These two are the appSettings keys that ApplicationSettings passes to
        /// Utils.GetConfigString to obtain the product version.
        /// </summary>
        public const string QUADERO_PRODUCT_VERSION = "QuaderoProductVersion";
        public const string WELNENIX_PRODUCT_VERSION = "WelnenixProductVersion";
    }

    /// <summary>
    /// ApplicationSettings defaults LogFormat to TEXT, whose value is "txt".
    /// </summary>
    public struct ELogFileFormat
    {
        public const string XML   = "xml";
        public const string TEXT  = "txt";
    }

    public struct EProcs
    {
        public const string GET_UPDATES_ALPHA_BETA = "GetUpdatesAlphaBetaOnly";
        public const string GET_UPDATES_RC = "GetUpdatesRConly";
        public const string INSERT_UPDATES = "InsertUpdates";
        public const string DELETE_PRODUCTS = "DeleteProducts";
        public const string DELETE_UPDATES = "DeleteUpdates";
        public const string GET_PRODUCT = "GetProduct";
        public const string GET_PRODUCT_FULL = "GetProductFull";
        public const string GET_PRODUCT_BY_ID = "GetProductByProductID";
        public const string GET_PRODUCT_LIST = "GetProductsList";
        public const string GET_UPDATE = "GetUpdate";
        public const string GET_UPDATE_LIST = "GetUpdatesList";
        public const string INSERT_PRODUCTS = "InsertProducts";
        public const string UPDATE_PRODUCTS = "UpdateProducts";
        public const string UPDATE_UPDATES = "UpdateUpdates";
    }

    /// <summary>
    /// ApplicationSettings upper-cases these and tests them with Contains. Because
    /// "QUADEROADVANCED" contains "QUADERO", QUADERO_ADVANCED always matches the QUADERO test as
    /// well. "NONE" matches neither branch, so SetPath throws for it.
    /// </summary>
    public struct EProducts
    {
        public const string WELNENIX = "Welnenix";
        public const string QUADERO = "Quadero";
        public const string QUADERO_ADVANCED = "QuaderoAdvanced";
        public const string NONE = "None";
    }
}
