namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Grouping options
    /// </summary>
    public enum EGroupBy
    {
        /// <summary>
        /// None is 0, so it is the value of an unset field.
        /// </summary>
        None = 0,
        Practice = 1,
        Window = 2
    }
}
