/*
 * Holds one eligibility benefit as string fields that default to empty, together with a
 * RequestValidation and an ordered list of related LocationEntity records. Entities are appended
 * with AddEligibilityBenefitEntity and read back through an enumerator or an index.
 * DatePeriodAsSingleDate reformats an eight-character DatePeriod into dashed form and checks that
 * it is a real date.
 */
using System;
using System.Collections.Generic;
using BelriBex.Common.Utilities;


namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public class EligibilityBenefit
    {
        private string _informationCode;
        private string _coverageLevel;
        private string _serviceType;
        private string _insuranceType;
        private string _coverageDescription;
        private string _timePeriodQualifier;
        private string _monetaryAmount;
        private string _percent;
        private string _quantityQualifier;
        private string _quantity;
        private string _inNetwork;
        private string _dateQualifier;
        private string _dateTimeFormatQualifier;
        private string _datePeriod;
        private string _message;
        private RequestValidation _requestValidation;
        /// <summary>
        /// Entities are kept in insertion order; duplicates and nulls are accepted.
        /// </summary>
        private List<LocationEntity> _benefitEntities;
               

        /// <summary>
        /// Every string starts empty rather than null, so a new instance can be read and compared
        /// without null checks; the setters still accept null.
        /// </summary>
        public EligibilityBenefit()
        {
            _coverageDescription = string.Empty;
            _coverageLevel = string.Empty;
            _datePeriod = string.Empty;
            _dateQualifier = string.Empty;
            _dateTimeFormatQualifier = string.Empty;
            _informationCode = string.Empty;
            _inNetwork = string.Empty;
            _insuranceType = string.Empty;
            _monetaryAmount = string.Empty;
            _percent = string.Empty;
            _quantity = string.Empty;
            _quantityQualifier = string.Empty;
            _serviceType = string.Empty;
            _timePeriodQualifier = string.Empty;
            _benefitEntities = new List<LocationEntity>();
            _message = string.Empty;
            _requestValidation = new RequestValidation();
        }

        /// <summary>
        /// This is an iterator, so its body runs only as MoveNext is called. Adding an entity while
        /// an enumeration is in progress makes List's enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<LocationEntity> GetEligibilityBenefitEntitiesEnumerator()
        {
            foreach (LocationEntity eligibilityBenefitEntity in _benefitEntities)
            {
                yield return eligibilityBenefitEntity;
            }
        }
        
        public void AddEligibilityBenefitEntity(LocationEntity eligibilityBenefitEntity)
        {
            _benefitEntities.Add(eligibilityBenefitEntity);
        }

        public string InformationCode
        {
            get { return _informationCode; }
            set { _informationCode = value; }
        }
        public string CoverageLevel
        {
            get { return _coverageLevel; }
            set { _coverageLevel = value; }
        }
        public string ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }
        public string InsuranceType
        {
            get { return _insuranceType; }
            set { _insuranceType = value; }
        }
        public string CoverageDescription
        {
            get { return _coverageDescription; }
            set { _coverageDescription = value; }
        }
        public string TimePeriodQualifier
        {
            get { return _timePeriodQualifier; }
            set { _timePeriodQualifier = value; }
        }
        public string MonetaryAmount
        {
            get { return _monetaryAmount; }
            set { _monetaryAmount = value; }
        }
        public string Percent
        {
            get { return _percent; }
            set { _percent = value; }
        }
        public string QuantityQualifier
        {
            get { return _quantityQualifier; }
            set { _quantityQualifier = value; }
        }
        public string Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        public string InNetwork
        {
            get { return _inNetwork; }
            set { _inNetwork = value; }
        }
        public string DateQualifier
        {
            get { return _dateQualifier; }
            set { _dateQualifier = value; }
        }
        public string DateTimeFormatQualifier
        {
            get { return _dateTimeFormatQualifier; }
            set { _dateTimeFormatQualifier = value; }
        }
        public string DatePeriod
        {
            get { return _datePeriod; }
            set { _datePeriod = value; }
        }
        /// <summary>
        /// Only an eight-character value is converted: "20240315" gives "2024-03-15". "20241315"
        /// fails TryParse and gives empty. Any other length, such as a range "20240101-20241231",
        /// also gives empty.
        /// </summary>
        public string DatePeriodAsSingleDate
        {
            get 
            {
                DateTime period;
                string dateStr = string.Empty;
                if (_datePeriod.Length == 8)
                {
                    dateStr = _datePeriod.Substring(0, 4) + "-" + _datePeriod.Substring(4, 2) + "-" + _datePeriod.Substring(6, 2);
                    // The parse only validates the date; the dashed string is returned, not the
                    // parsed DateTime.
                    if (!DateTime.TryParse(dateStr, out period))
                    {
                        dateStr = string.Empty;
                    }
                }
                return dateStr;
            }
        }
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public RequestValidation RequestValidation
        {
            get { return _requestValidation; }
            set { _requestValidation = value; }
        }


        /// <summary>
        /// An index at or beyond Count, or any index on an empty list, returns null. A negative
        /// index passes the check, and List then throws ArgumentOutOfRangeException.
        /// </summary>
        public LocationEntity this[int index]
        {
            get 
            { 
                if (_benefitEntities.Count > 0 && index < _benefitEntities.Count)
                {
                    return _benefitEntities[index]; 
                }
                else
                {
                    return null;
                }
            }
        }

    }
}
