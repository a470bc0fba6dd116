/*
 * Holds parsed benefits in five lists, one for each EligibilityBenefitGroup value. The parser
 * fills them through AddEligibilityBenefit and the output formatter reads them through
 * GetBenefitGroup. The lists are created once in the constructor and emptied in place by
 * ClearAllGroups, never replaced.
 */
using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    public class GroupedEligibilityBenefits
    {
        #region Variables
        
        /// <summary>
        /// Each list is created in the constructor and never reassigned, so none of them is ever
        /// null.
        /// </summary>
        private List<ParsedEligibilityBenefit> _eligibilityStatus;
        private List<ParsedEligibilityBenefit> _medicalCoPayments;
        private List<ParsedEligibilityBenefit> _medicalCoInsurance;
        private List<ParsedEligibilityBenefit> _medicalOutOfPocketMaximums;
        private List<ParsedEligibilityBenefit> _medicalBenefitLimitations;
        
        #endregion
        
        #region Constructors
        
        public GroupedEligibilityBenefits()
        {
            _eligibilityStatus = new List<ParsedEligibilityBenefit>();
            _medicalCoPayments = new List<ParsedEligibilityBenefit>();
            _medicalCoInsurance = new List<ParsedEligibilityBenefit>();
            _medicalOutOfPocketMaximums = new List<ParsedEligibilityBenefit>();
            _medicalBenefitLimitations = new List<ParsedEligibilityBenefit>();
        }
        
        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Appends to the group's list without checking for duplicates, so the same benefit may be
        /// added to more than one group; a group value with no case is silently ignored.
        /// </summary>
        public void AddEligibilityBenefit(EligibilityBenefitGroup group, ParsedEligibilityBenefit benefit)
        {
            switch (group)
            {
                case EligibilityBenefitGroup.EligibilityStatus:
                    _eligibilityStatus.Add(benefit);
                    break;
                case EligibilityBenefitGroup.MedicalBenefitLimitations:
                    _medicalBenefitLimitations.Add(benefit);
                    break;
                case EligibilityBenefitGroup.MedicalCoInsurance:
                    _medicalCoInsurance.Add(benefit);
                    break;
                case EligibilityBenefitGroup.MedicalCoPayments:
                    _medicalCoPayments.Add(benefit);
                    break;
                case EligibilityBenefitGroup.MedicalOutOfPocketMaximums:
                    _medicalOutOfPocketMaximums.Add(benefit);
                    break;
            }
        }
        
        /// <summary>
        /// Returns the group's own list, not a copy, so later Add or Clear calls show through it; a
        /// group value with no case returns null.
        /// </summary>
        public List<ParsedEligibilityBenefit> GetBenefitGroup(EligibilityBenefitGroup group)
        {
            List<ParsedEligibilityBenefit> list = null;
            
            switch (group)
            {
                case EligibilityBenefitGroup.EligibilityStatus:
                    list = _eligibilityStatus;
                    break;
                case EligibilityBenefitGroup.MedicalBenefitLimitations:
                    list = _medicalBenefitLimitations;
                    break;
                case EligibilityBenefitGroup.MedicalCoInsurance:
                    list = _medicalCoInsurance;
                    break;
                case EligibilityBenefitGroup.MedicalCoPayments:
                    list = _medicalCoPayments;
                    break;
                case EligibilityBenefitGroup.MedicalOutOfPocketMaximums:
                    list = _medicalOutOfPocketMaximums;
                    break;
            }
            
            return list;
        }
        
        /// <summary>
        /// Clears the lists in place, so any list obtained earlier from GetBenefitGroup becomes
        /// empty too.
        /// </summary>
        public void ClearAllGroups()
        {
            _eligibilityStatus.Clear();
            _medicalBenefitLimitations.Clear();
            _medicalCoInsurance.Clear();
            _medicalOutOfPocketMaximums.Clear();
            _medicalCoPayments.Clear();
        }
        
        #endregion        
    }
}
