namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// A payer of a patient's case: PayerCode in the practice, PayerID in the shared database,
    /// EdiPayorNumber at the clearinghouse; the flags say what the payer's eligibility
    /// enrollment requires.
    /// </summary>
    public class Payer
    {
        public string PayerCode { get; set; }

        public string PayerID { get; set; }

        public string EdiPayorNumber { get; set; }

        public string Name { get; set; }

        public string GroupNPI { get; set; }

        public bool IsEligibilityEnrollmentIDRequired { get; set; }

        public bool IsEligibilityEnrollmentUserIDRequired { get; set; }

        public bool IsEligibilityEnrollmentPasswordRequired { get; set; }
    }
}
