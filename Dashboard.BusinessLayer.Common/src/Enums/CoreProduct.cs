/*
 * Lists the two core products as enum values, Welnenix and QuadeRo.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public enum CoreProduct
    {
        Welnenix,
        QuadeRo
    }
}
