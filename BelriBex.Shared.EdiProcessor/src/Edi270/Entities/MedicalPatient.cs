using System;
using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// The insured person of one of a case's policies, with the provider assigned to them.
    /// </summary>
    public class InsuranceGuarantor
    {
        public string InsuranceGuarantorID { get; set; }

        public string FirstName { get; set; }

        public string MiddleInitial { get; set; }

        public string LastName { get; set; }

        public DateTime? DateOfBirth { get; set; }

        public string EmployeeID { get; set; }

        public string TaxID { get; set; }

        public string Gender { get; set; }

        public string PolicyNumber { get; set; }

        public Provider Provider { get; set; }
    }

    /// <summary>
    /// A patient with the providers, payers and insured persons of one case. The dictionaries are
    /// keyed "primary", "secondary" and "tertiary".
    /// </summary>
    public class MedicalPatient
    {
        public string PatientID { get; set; }

        public string FirstName { get; set; }

        public string MiddleInitial { get; set; }

        public string LastName { get; set; }

        public DateTime? DateOfBirth { get; set; }

        public string EmployeeID { get; set; }

        public string TaxID { get; set; }

        public string Gender { get; set; }

        public Provider Provider { get; set; }

        public Provider CaseProvider { get; set; }

        public Dictionary<string, PayerEligibilityProvider> CasePayersProviderEligibility { get; set; }

        public Dictionary<string, Payer> Payers { get; set; }

        public Dictionary<string, InsuranceGuarantor> InsuranceGuarantors { get; set; }
    }
}
