/*
 * Builds a ParsedEligibilityBenefit from an EligibilityBenefit by copying each scalar property one
 * by one and resetting the criteria to None.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    public class ParsedEligibilityBenefitFactory
    {

        /// <summary>
        /// Benefit entities are not carried over: the new object keeps the empty entity list its
        /// constructor creates. A property added to EligibilityBenefit must also be copied here, or
        /// it stays at its default.
        /// </summary>
        public ParsedEligibilityBenefit CreateParsedEligibilityBenefit(EligibilityBenefit benefit)
        {
            ParsedEligibilityBenefit newBenefit = new ParsedEligibilityBenefit();
            newBenefit.CoverageDescription = benefit.CoverageDescription;
            newBenefit.CoverageLevel = benefit.CoverageLevel;
            newBenefit.DatePeriod = benefit.DatePeriod;
            newBenefit.DateQualifier = benefit.DateQualifier;
            newBenefit.DateTimeFormatQualifier = benefit.DateTimeFormatQualifier;
            newBenefit.InformationCode = benefit.InformationCode;
            newBenefit.InNetwork = benefit.InNetwork;
            newBenefit.InsuranceType = benefit.InsuranceType;
            newBenefit.Message = benefit.Message;
            newBenefit.MonetaryAmount = benefit.MonetaryAmount;
            newBenefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.None;
            newBenefit.Percent = benefit.Percent;
            newBenefit.Quantity = benefit.Quantity;
            newBenefit.QuantityQualifier = benefit.QuantityQualifier;
            // This assigns the source's RequestValidation object to the new benefit rather than
            // constructing a new one.
            newBenefit.RequestValidation = benefit.RequestValidation;
            newBenefit.ServiceType = benefit.ServiceType;
            newBenefit.TimePeriodQualifier = benefit.TimePeriodQualifier;

            return newBenefit;
        }


    }
}
