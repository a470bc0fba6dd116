namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// Which of a patient's insurances an eligibility request is sent for. The explicit values 0 to
    /// 3 may be stored or exchanged, so they should not be renumbered.
    /// </summary>
    public enum PatientPayerType
    {
        /// <summary>
        /// The current primary insurance for the patient. In the case of anonymous patients,
        /// this will be the cash pseudo-insurance.
        /// </summary>
        Primary = 0,
        /// <summary>
        /// The patient's secondary insurance. In the case of anonymous patients,
        /// the cash pseudo-insurance will be used.
        /// </summary>
        Secondary = 1,
        /// <summary>
        /// The patient's tertiary insurance. In the case of anonymous patients,
        /// the cash pseudo-insurance will be used.
        /// </summary>
        Tertiary = 2,
        /// <summary>
        /// All of the patient's insurances. In the case of anonymous
        /// patients, the cash pseudo-insurance will be used.
        /// </summary>
        AllPayers = 3
    }

    /// <summary>
    /// Which guarantor relationship to query. The member names follow the same Primary, Secondary,
    /// Tertiary pattern as PatientPayerType, but here each one means a relationship rather than a
    /// coverage order.
    /// </summary>
    public enum PatientInsuranceGuarantorType
    {
        /// <summary>
        /// The insurance company's guarantor
        /// </summary>
        Primary = 0,
        /// <summary>
        /// The subscriber's guarantor
        /// </summary>
        Secondary = 1,
        /// <summary>
        /// The patient's guarantor
        /// </summary>
        Tertiary = 2,
        /// <summary>
        /// All relationships
        /// </summary>
        AllInsuranceGuarantors = 3
    }

    /// <summary>
    /// How a value node is resolved when several candidates exist.
    /// </summary>
    public enum ProcessValueNodeType
    {
        FirstAvailable
    }

    /// <summary>
    /// How request data is encrypted. The members have no explicit values, so inserting a member
    /// before existing ones shifts their numbers.
    /// </summary>
    public enum EncryptionType
    {
        ObreNixText,
        ObreNixBinary,
        /// <summary>
        /// RSA with EDI Private and Public Key.
        /// </summary>
        Rsa,
    }
}
