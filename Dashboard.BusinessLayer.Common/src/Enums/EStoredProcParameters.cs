/*
 * Holds parameter names; most contain spaces, such as Provider Code, while the interval names run
 * together as IntervalSpecific and IntervalType; each is used as written, so spacing and case are
 * part of the value.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Parameter names for stored procedure executions
    /// </summary>
    public struct EStoredProcParameters
    {
        public const string PROVIDER_CODE = "Provider Code";
        public const string CHART_NUMBER = "Chart Number";
        public const string USER_CODE = "User Code";
        public const string DATE_FROM = "Date From";
        public const string DATE_TO = "Date To";
        public const string INTERVAL = "Interval";
        public const string INTERVAL_SPECIFIC = "IntervalSpecific";
        public const string INTERVAL_TYPE = "IntervalType";
        public const string RESOURCE = "Resource";

    }
}
