/*
 * Holds three column names, Id, Name and Value, for one displayed total.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct ETotalDisplayColumns
    {
        public const string ID = "Id";
        public const string NAME = "Name";
        public const string VALUE = "Value";
    }
}
