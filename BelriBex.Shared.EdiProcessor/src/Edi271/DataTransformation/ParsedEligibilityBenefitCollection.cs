/*
 * Abstract base that collects parsed benefits in a private list, in the order they are added and
 * with duplicates allowed. Each subclass supplies OutputGroup, and Clear empties the list so the
 * instance can be reused.
 */
using System.Collections.Generic;
using BelriBex.Common.Utilities;


namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{    
    public abstract class ParsedEligibilityBenefitCollection
    {
        private List<ParsedEligibilityBenefit> _benefits = new List<ParsedEligibilityBenefit>();
              

        public void AddBenefit(ParsedEligibilityBenefit benefit)
        {
            _benefits.Add(benefit);
        }

        public abstract string OutputGroup();
        
        public void Clear()
        {
            _benefits.Clear();
        }
    }   
}
