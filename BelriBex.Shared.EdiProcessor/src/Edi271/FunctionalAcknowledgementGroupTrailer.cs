/*
 * Value type holding a group trailer: an acknowledgement code, three transaction-set counts and
 * five error-code slots, all kept as strings. Counts are stored as given, with no numeric parsing
 * or checking that they agree. A default instance has every field null.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public struct FunctionalAcknowledgementGroupTrailer
    {
        private string _groupAcknowledgementCode;
        private string _numberIncludedTransactionSets;
        private string _numberReceivedTransactionSets;
        private string _numberAcceptedTransactionSets;
        private string _errorCode1;
        private string _errorCode2;
        private string _errorCode3;
        private string _errorCode4;
        private string _errorCode5;

        public string GroupAcknowledgementCode
        {
            get { return _groupAcknowledgementCode; }
            set { _groupAcknowledgementCode = value; }
        }
        public string NumberIncludedTransactionSets
        {
            get { return _numberIncludedTransactionSets; }
            set { _numberIncludedTransactionSets = value; }
        }
        public string NumberReceivedTransactionSets
        {
            get { return _numberReceivedTransactionSets; }
            set { _numberReceivedTransactionSets = value; }
        }
        public string NumberAcceptedTransactionSets
        {
            get { return _numberAcceptedTransactionSets; }
            set { _numberAcceptedTransactionSets = value; }
        }
        public string ErrorCode1
        {
            get { return _errorCode1; }
            set { _errorCode1 = value; }
        }
        public string ErrorCode2
        {
            get { return _errorCode2; }
            set { _errorCode2 = value; }
        }
        public string ErrorCode3
        {
            get { return _errorCode3; }
            set { _errorCode3 = value; }
        }
        public string ErrorCode4
        {
            get { return _errorCode4; }
            set { _errorCode4 = value; }
        }
        public string ErrorCode5
        {
            get { return _errorCode5; }
            set { _errorCode5 = value; }
        }

        /// <summary>
        /// The parameter order differs from the property order: the accepted count comes second,
        /// before the included and received counts. For example, passing ("A", "3", "5", "4", ...)
        /// sets NumberAcceptedTransactionSets to "3", NumberIncludedTransactionSets to "5" and
        /// NumberReceivedTransactionSets to "4". Positional calls must follow this order, or the
        /// counts land in the wrong properties. Unused error slots keep whatever is passed,
        /// including null.
        /// </summary>
        public FunctionalAcknowledgementGroupTrailer(string groupAckCode, string numAcceptedTransSets, string numIncludedTransSets,
                            string numReceivedTransSets, string errorCode1, string errorCode2,
                            string errorCode3, string errorCode4, string errorCode5)
        {
            _groupAcknowledgementCode = groupAckCode;
            _numberAcceptedTransactionSets = numAcceptedTransSets;
            _numberIncludedTransactionSets = numIncludedTransSets;
            _numberReceivedTransactionSets = numReceivedTransSets;
            _errorCode1 = errorCode1;
            _errorCode2 = errorCode2;
            _errorCode3 = errorCode3;
            _errorCode4 = errorCode4;
            _errorCode5 = errorCode5;
        }
    }
}
