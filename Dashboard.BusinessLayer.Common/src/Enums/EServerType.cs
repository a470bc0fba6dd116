/*
 * Lists server kinds; NONE is zero, so it is the default value.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public enum EServerType
    {
        NONE,
        REMOTE,
        LOCAL,
        Billing
    }
}
