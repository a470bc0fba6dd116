/*
 * Holds three product name strings; QUADERO is capitalized differently from CoreProduct.QuadeRo.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EProducts
    {
        public const string WELNENIX = "Welnenix";
        public const string QUADERO = "Quadero";
        public const string QUADERO_ADVANCED = "QuaderoAdvanced";
    }
}
