/*
 * Lists date filter choices with explicit values; None is zero and therefore the default.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public enum EDateFilter
    {
        None = 0,
        DateFrom= 1,
        DateCreated = 2
    }
}
