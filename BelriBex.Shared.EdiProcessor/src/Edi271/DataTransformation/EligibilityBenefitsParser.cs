using System;
using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    /// <summary>
    /// Sorts raw benefits into the display groups. One benefit may land in several groups, and each
    /// group gets its own parsed object.
    /// </summary>
    public class EligibilityBenefitsParser
    {
        #region Private Variables
        
        private ParsedEligibilityBenefitFactory _parsedEligibilityBenefitFactory;
        private GroupedEligibilityBenefits _groupedBenefits;
        private List<EligibilityBenefit> _benefits;

        #endregion
        
        #region Constructors
 
        /// <summary>
        /// Returns an instance of the EligibilityBenefitsParser object.
        /// </summary>
        public EligibilityBenefitsParser()
        {
            _parsedEligibilityBenefitFactory = new ParsedEligibilityBenefitFactory();
            _groupedBenefits = new GroupedEligibilityBenefits();
        }
        
        #endregion
        
        #region Properties
              
        /// <summary>
        /// Gets and sets the list of EligibilityBenefit objects to process.
        /// </summary>
        public List<EligibilityBenefit> Benefits
        {
            get { return _benefits; }
            set 
            { 
                // Setting a new list empties the previous groups, so a later Parse does not mix
                // the results of two replies.
                _benefits = value; 
                ClearGroupedBenefits();
            }
        }
        
        /// <summary>
        /// Returns the GroupedEligibilityBenefits object.
        /// </summary>
        public GroupedEligibilityBenefits ParsedBenefits
        {
            get { return _groupedBenefits; }
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses the list of EligibilityBenefit objects and groups them into 
        /// separate categories.
        /// </summary>
        /// <returns>A populated GroupedEligibilityBenefits object.</returns>
        public GroupedEligibilityBenefits Parse()
        {
            // for each benefit in the list of benefits, determine which
            // category that benefit belongs in and group them accordingly.
            foreach (EligibilityBenefit b in _benefits)
            {
                GroupBenefit(b);
            }
            
            return _groupedBenefits;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clears all of the benefits in the GroupedEligibilityBenefit object.
        /// </summary>
        private void ClearGroupedBenefits()
        {
            _groupedBenefits.ClearAllGroups();
        }

        /// <summary>
        /// Groups an individual benefit into one or more EligibilityBenefitGroup 
        /// categories.
        /// </summary>
        /// <param name="benefit">The EligibilityBenefit object to categorize.</param>
        private void GroupBenefit(EligibilityBenefit benefit)
        {
            // Each grouping call creates its own parsed object, so criteria set by one test do not
            // leak into another group.
            GroupEligibilityStatusBenefit(benefit);
            GroupMedicalCoPaymentBenefit(benefit);
            GroupMedicalCoInsuranceBenefit(benefit);
            GroupMedicalOutOfPocketExpenseBenefit(benefit);
            GroupMedicalBenefitLimitationsBenefit(benefit);
        }
        
        /// <summary>
        /// Analyzes the EligibilityBenefit object and if it is an Eligibility Status
        /// benefit adds the benefit into the collection of Eligibility Status
        /// benefits.
        /// </summary>
        /// <param name="benefit">The EligibilityBenefit object to analyze.</param>
        private void GroupEligibilityStatusBenefit(EligibilityBenefit benefit)
        {
            ParsedEligibilityBenefit parsedBenefit = _parsedEligibilityBenefitFactory.CreateParsedEligibilityBenefit(benefit);

            if (IsEligibilityStatusBenefit(parsedBenefit))
            {
                _groupedBenefits.AddEligibilityBenefit(EligibilityBenefitGroup.EligibilityStatus, parsedBenefit);
            }
        }

        /// <summary>
        /// Analyzes the ParsedEligibilityBenefit object to determine if it is an 
        /// Eligibility Status benefit.
        /// </summary>
        /// <param name="benefit">The ParsedEligibilityBenefit object to evaluate.</param>
        /// <returns>True or false.</returns>
        private bool IsEligibilityStatusBenefit(ParsedEligibilityBenefit benefit)
        {
            bool isEligibilityStatusBenefit = false;
            // Information codes "1" to "8", restricted to an empty service type or "30".
            bool test1 = benefit.InformationCode.Equals("1") || benefit.InformationCode.Equals("2") ||
                         benefit.InformationCode.Equals("3") || benefit.InformationCode.Equals("4") ||
                         benefit.InformationCode.Equals("5") || benefit.InformationCode.Equals("6") ||
                         benefit.InformationCode.Equals("7") || benefit.InformationCode.Equals("8");

            if (test1)
            {
                bool test2 = benefit.ServiceType.Equals(string.Empty) || benefit.ServiceType.Equals("30");
                
                if (test2)
                {
                    isEligibilityStatusBenefit = true;
                }
            }
            
            return isEligibilityStatusBenefit;
        }

        /// <summary>
        /// Analyzes the EligibilityBenefit object and if it is a Medical 
        /// Co-Payment benefit adds the benefit into the collection of Medical 
        /// Co-Payment benefits.
        /// </summary>
        /// <param name="benefit">The EligibilityBenefit object to analyze.</param>
        private void GroupMedicalCoPaymentBenefit(EligibilityBenefit benefit)
        {
            ParsedEligibilityBenefit parsedBenefit = _parsedEligibilityBenefitFactory.CreateParsedEligibilityBenefit(benefit);
            
            if (IsMedicalCoPaymentBenefit(parsedBenefit))
            {
                _groupedBenefits.AddEligibilityBenefit(EligibilityBenefitGroup.MedicalCoPayments, parsedBenefit);
            }
        }

        /// <summary>
        /// Analyzes the ParsedEligibilityBenefit object to determine if it is a 
        /// Medical Co-Payment benefit.
        /// </summary>
        /// <param name="benefit">The ParsedEligibilityBenefit object to evaluate.</param>
        /// <returns>True or false.</returns>
        private bool IsMedicalCoPaymentBenefit(ParsedEligibilityBenefit benefit)
        {
            bool isMedicalCoPaymentBenefit = false;
            bool test1 = benefit.InformationCode.Equals("B");
            
            if (test1)
            {
                // An empty or "IND" coverage level is required for either row style.
                bool test2 = benefit.CoverageLevel.Equals(string.Empty) || benefit.CoverageLevel.Equals("IND");
                bool test3 = benefit.ServiceType.Equals(string.Empty) || benefit.ServiceType.Equals("30");
                bool test3A = !test3;
                bool test4 = !benefit.Message.Equals(string.Empty);

                // A specific (non-"30") service type is listed by its service type. Service type
                // "30" or an empty one is kept only when there is a message, and is then listed by
                // message. Everything else is dropped.
                if (test2 && test3A)
                {
                    benefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.UsingServiceType;
                    isMedicalCoPaymentBenefit = true;
                }
                else if (test2 && test3 && test4)
                {
                    benefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.UsingMessage;
                    isMedicalCoPaymentBenefit = true;
                }
            }
            
            return isMedicalCoPaymentBenefit;
        }
        
        /// <summary>
        /// Analyzes the EligibilityBenefit object and if it is a Medical 
        /// Co-Insurance benefit adds the benefit into the collection of Medical 
        /// Co-Insurance benefits.
        /// </summary>
        /// <param name="benefit">The EligibilityBenefit object to analyze.</param>
        private void GroupMedicalCoInsuranceBenefit(EligibilityBenefit benefit)
        {
            ParsedEligibilityBenefit parsedBenefit = _parsedEligibilityBenefitFactory.CreateParsedEligibilityBenefit(benefit);
            
            if (IsMedicalCoInsuranceBenefit(parsedBenefit))
            {
                _groupedBenefits.AddEligibilityBenefit(EligibilityBenefitGroup.MedicalCoInsurance, parsedBenefit);
            }
        }

        /// <summary>
        /// Analyzes the ParsedEligibilityBenefit object to determine if it is a 
        /// Medical Co-Insurance benefit.
        /// </summary>
        /// <param name="benefit">The ParsedEligibilityBenefit object to evaluate.</param>
        /// <returns>True or false.</returns>
        private bool IsMedicalCoInsuranceBenefit(ParsedEligibilityBenefit benefit)
        {
            bool isMedicalCoInsuranceBenefit = false;
            // Same selection rules as copayments, for information code "A".
            bool test1 = benefit.InformationCode.Equals("A");
            
            if (test1)
            {
                bool test2 = benefit.CoverageLevel.Equals(string.Empty) || benefit.CoverageLevel.Equals("IND");
                bool test3 = benefit.ServiceType.Equals(string.Empty) || benefit.ServiceType.Equals("30");
                bool test3A = !test3;
                bool test4 = !benefit.Message.Equals(string.Empty);

                if (test2 && test3A)
                {
                    benefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.UsingServiceType;
                    isMedicalCoInsuranceBenefit = true;
                }
                else if (test2 && test3 && test4)
                {
                    benefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.UsingMessage;
                    isMedicalCoInsuranceBenefit = true;
                }
            }
            
            return isMedicalCoInsuranceBenefit;
        }

        /// <summary>
        /// Analyzes the EligibilityBenefit object and if it is a Medical 
        /// Out-of-Pocket Expense benefit adds the benefit into the collection of Medical 
        /// Out-of-Pocket Expense benefits.
        /// </summary>
        /// <param name="benefit">The EligibilityBenefit object to analyze.</param>
        private void GroupMedicalOutOfPocketExpenseBenefit(EligibilityBenefit benefit)
        {
            ParsedEligibilityBenefit parsedBenefit = _parsedEligibilityBenefitFactory.CreateParsedEligibilityBenefit(benefit);
            
            if (IsMedicalOutOfPocketExpenseBenefit(parsedBenefit))
            {
                _groupedBenefits.AddEligibilityBenefit(EligibilityBenefitGroup.MedicalOutOfPocketMaximums, parsedBenefit);
            }
        }

        /// <summary>
        /// Analyzes the ParsedEligibilityBenefit object to determine if it is an 
        /// Medical Out-of-Pocket Expense benefit.
        /// </summary>
        /// <param name="benefit">The ParsedEligibilityBenefit object to evaluate.</param>
        /// <returns>True or false.</returns>
        private bool IsMedicalOutOfPocketExpenseBenefit(ParsedEligibilityBenefit benefit)
        {
            bool isMedicalOutOfPocketExpenseBenefit = false;
            // Code "G" is kept for an empty or "30" service type, with no coverage-level test. The
            // formatter shows the coverage level instead.
            bool test1 = benefit.InformationCode.Equals("G");
            
            if (test1)
            {
                bool test2 = benefit.ServiceType.Equals(string.Empty) || benefit.ServiceType.Equals("30");
                
                if (test2)
                {
                    isMedicalOutOfPocketExpenseBenefit = true;
                }
            }
            
            return isMedicalOutOfPocketExpenseBenefit;
        }
        
        /// <summary>
        /// Analyzes the EligibilityBenefit object and if it is a Medical Benefit
        /// Limitations benefit adds the benefit into the collection of Medical
        /// Benefit Limitations benefits.
        /// </summary>
        /// <param name="benefit">The EligibilityBenefit object to analyze.</param>
        private void GroupMedicalBenefitLimitationsBenefit(EligibilityBenefit benefit)
        {
            ParsedEligibilityBenefit parsedBenefit = _parsedEligibilityBenefitFactory.CreateParsedEligibilityBenefit(benefit);

            if (IsMedicalBenefitLimitationsBenefit(parsedBenefit))
            {
                _groupedBenefits.AddEligibilityBenefit(EligibilityBenefitGroup.MedicalBenefitLimitations, parsedBenefit);
            }
        }
        
        /// <summary>
        /// Analyzes the ParsedEligibilityBenefit object to determine if it is an 
        /// Medical Benefit Limitation benefit.
        /// </summary>
        /// <param name="benefit">The ParsedEligibilityBenefit object to evaluate.</param>
        /// <returns>True or false.</returns>
        private bool IsMedicalBenefitLimitationsBenefit(ParsedEligibilityBenefit benefit)
        {
            bool isMedicalBenefitLimitationsBenefit = false;
            bool test1 = benefit.InformationCode.Equals("F");
            
            if (test1)
            {
				// message by coverage level
                bool test2 = benefit.CoverageLevel.Equals(string.Empty) || benefit.CoverageLevel.Equals("IND");
				// message by service type
                bool test3 = benefit.ServiceType.Equals(string.Empty) || benefit.ServiceType.Equals("30");
                bool test3A = !test3;
				// if message provided
                bool test4 = !benefit.Message.Equals(string.Empty);

                // Same selection rules as copayments, for code "F".
                if (test2 && test3A)
                {
                    benefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.UsingServiceType;
                    isMedicalBenefitLimitationsBenefit = true;
                }
                else if (test2 && test3 && test4)
                {
                    benefit.ParsedBenefitCriteria = EligibilityBenefitCriteria.UsingMessage;
                    isMedicalBenefitLimitationsBenefit = true;
                }
            }
            
            return isMedicalBenefitLimitationsBenefit;
        }

        #endregion
    }
}
