namespace BelriBex.Shared.Web
{
    public enum ServiceApprovalStatus
    {
        EDI_SAS_STATUS_UNKNOWN = -1,
        EDI_SAS_NOT_ENROLLED = 0,
        EDI_SAS_ENROLLED = 1,
        /// <summary>
        /// Pending is -2, below unknown, so numeric order does not follow declaration order.
        /// </summary>
        EDI_SAS_ENROLLMENT_PENDING = -2,
    }
    public enum EligibilityServiceStatus
    {
        EDI_ESS_STATUS_UNKNOWN = -1,
        EDI_ESS_INACTIVE = 0,
        EDI_ESS_ACTIVE = 1
    }

    public enum EligibilityEDIReceiver
    {
        /// <summary>
        /// -1 means no receiver is chosen, which keeps 0 for DIRECT.
        /// </summary>
        NOT_SET = -1,
        DIRECT = 0,
        MEDAVANT = 1,
        MEDAVANT_STAGE = 2,
        RELAYHEALTH = 3

    }
}
