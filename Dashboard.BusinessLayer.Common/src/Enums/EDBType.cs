/*
 * Lists database kinds; NONE comes last, so default(EDBType) is SQLSERVER.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public enum EDBType
    {
        SQLSERVER,
        ADVANTAGE,
        NONE
    }
}
