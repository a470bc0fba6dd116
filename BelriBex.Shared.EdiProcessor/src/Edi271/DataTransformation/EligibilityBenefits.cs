/*
 * Declares two enums, eligibility benefit groups and benefit criteria, each numbered upward from
 * zero.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    public enum EligibilityBenefitGroup
    {
        EligibilityStatus = 0,
        MedicalBenefitLimitations,
        MedicalCoPayments,
        MedicalCoInsurance,
        MedicalOutOfPocketMaximums
    }

    public enum EligibilityBenefitCriteria
    {
        /// <summary>
        /// Zero, so a default or unset value of this type reads as None.
        /// </summary>
        None = 0,
        UsingServiceType,
        UsingMessage,
        UsingCoverageDescription
    }
}
