/*
 * Extends EligibilityBenefit with a criteria value that starts as None. FormattingCriteria is a
 * read-only view of the same field as ParsedBenefitCriteria, so setting ParsedBenefitCriteria also
 * changes what FormattingCriteria returns.
 */
using BelriBex.Common.Utilities;
using BelriBex.Shared.Configuration;


namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    public class ParsedEligibilityBenefit : EligibilityBenefit
    {
        private EligibilityBenefitCriteria _parsedBenefitCriteria;

        public ParsedEligibilityBenefit()
        {
            _parsedBenefitCriteria = EligibilityBenefitCriteria.None;
        }
        

        public EligibilityBenefitCriteria ParsedBenefitCriteria
        {
            get { return _parsedBenefitCriteria; }
            set { _parsedBenefitCriteria = value; }
        }

        /// <summary>
        /// Formatting criteria is stored within the parsed benefit
        /// </summary>
        public EligibilityBenefitCriteria FormattingCriteria
        {
            get { return _parsedBenefitCriteria; }
        }
    }
}
