/*
 * The value contains surrounding single quotes as part of the string itself.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct ETotalsOnlyNames
    {
        public const string WELNENIX_TOTALS_ONLY = "'Number of Active Patients'";
    }
}
