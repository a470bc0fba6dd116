/*
 * Names the possible registration-count outcomes, ordered from no key through expiry.
 */
namespace HL7.DataLayer.DLMain
{
    public enum eRegistrationCount
    {
        /// <summary>
        /// Being zero, NoKey is what an unassigned value of this enum holds.
        /// </summary>
        NoKey = 0,
        UnderLimit = 1,
        AtLimit = 2,
        OverLimit = 3,
        Expired = 4
    }
}
