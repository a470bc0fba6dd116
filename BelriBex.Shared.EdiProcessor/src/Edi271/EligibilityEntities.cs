using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.Edi271
{
    /// <summary>
    /// A 271 subscriber or dependent: the person, the validation of the request for them and
    /// their eligibility benefits in message order.
    /// </summary>
    public abstract class EligibilityEntity : LocationEntity
    {
        private List<EligibilityBenefit> _eligibilityBenefits = new List<EligibilityBenefit>();

        public RequestValidation RequestValidation { get; set; }

        public List<EligibilityBenefit> EligibilityBenefits
        {
            get { return _eligibilityBenefits; }
        }

        public int EligibilityBenefitCount
        {
            get { return _eligibilityBenefits.Count; }
        }

        public void AddEligibilityBenefit(EligibilityBenefit eligibilityBenefit)
        {
            _eligibilityBenefits.Add(eligibilityBenefit);
        }
    }

    /// <summary>
    /// Loop 2000C.
    /// </summary>
    public class Subscriber : EligibilityEntity
    {
    }

    /// <summary>
    /// Loop 2000D.
    /// </summary>
    public class Dependent : EligibilityEntity
    {
    }

    /// <summary>
    /// Loop 2000A: the AAA validations before and after the source's name.
    /// </summary>
    public class InformationSource
    {
        public RequestValidation SourceLevelValidation { get; set; }

        public RequestValidation SourceNameValidation { get; set; }
    }

    /// <summary>
    /// Loop 2000B: the AAA validation of the receiver's name.
    /// </summary>
    public class InformationReceiver
    {
        public RequestValidation ReceiverNameValidation { get; set; }
    }
}
