namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// A rendering provider of the practice.
    /// </summary>
    public class Provider
    {
        public string ProviderCode { get; set; }

        public string TaxID { get; set; }

        public string FirstName { get; set; }

        public string MiddleInitial { get; set; }

        public string LastName { get; set; }

        public string NationalProviderIdentifier { get; set; }

        public string GroupNationalProviderIdentifier { get; set; }
    }

    /// <summary>
    /// A provider as one payer knows it for eligibility: the payer and the provider's
    /// enrollment with it; NPIOnly when the payer takes the NPI alone.
    /// </summary>
    public class PayerEligibilityProvider : Provider
    {
        public string PayerID { get; set; }

        public string EligibilityEnrollmentID { get; set; }

        public string EligibilityEnrollmentUserID { get; set; }

        public string EligibilityEnrollmentPassword { get; set; }

        public bool NPIOnly { get; set; }
    }
}
