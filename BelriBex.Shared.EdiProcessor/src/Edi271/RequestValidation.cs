namespace BelriBex.Shared.EdiProcessor.Edi271
{
    /// <summary>
    /// An AAA request validation: AAA01 whether the request was valid (Y/N), AAA03 the reject
    /// reason and AAA04 the follow-up action.
    /// </summary>
    public class RequestValidation
    {
        public RequestValidation()
        {
            ValidRequest = string.Empty;
            RejectionCode = string.Empty;
            FollowUpCode = string.Empty;
        }

        public string ValidRequest { get; set; }

        public string RejectionCode { get; set; }

        public string FollowUpCode { get; set; }
    }
}
