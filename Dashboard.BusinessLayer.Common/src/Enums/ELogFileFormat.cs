/*
 * Holds the two log file extensions, each given without a leading dot.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct ELogFileFormat
    {
        public const string XML = "xml";
        public const string TEXT = "txt";
    }
}
