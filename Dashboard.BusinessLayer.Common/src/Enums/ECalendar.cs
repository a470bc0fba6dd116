namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Calendar options
    /// </summary>
    public enum ECalendar
    {
        /// <summary>
        /// None is 0, so an unset or default value reads as None.
        /// </summary>
        None = 0,
        Calendar = 1,
        Fiscal = 2
    }
}
