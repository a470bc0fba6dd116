namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Possible DB names availbale on SQLSERVER DB types
    /// </summary>
    public struct ESqlDBNames
    {
        public const string WELNENIX_PRACTICE_LIST = "Welnenix Practice List";
        /// <summary>
        /// One shared database name per year; each further year needs its own constant.
        /// </summary>
        public const string SHARED_2007 = "SharedData 2007";
        public const string SHARED_2008 = "SharedData 2008";
        public const string SHARED_2009 = "SharedData 2009";
    }
}
