/*
 * Value type for a transaction trailer: an acknowledgement code and five syntax-error-code slots,
 * all strings. A default instance has all six null.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public struct FunctionalAcknowledgementTransactionTrailer
    {
        private string _acknowledgementCode;
        private string _syntaxErrorCode1;
        private string _syntaxErrorCode2;
        private string _syntaxErrorCode3;
        private string _syntaxErrorCode4;
        private string _syntaxErrorCode5;

        public string AcknowledgementCode
        {
            get { return _acknowledgementCode; }
            set { _acknowledgementCode = value; }
        }
        public string SyntaxErrorCode1
        {
            get { return _syntaxErrorCode1; }
            set { _syntaxErrorCode1 = value; }
        }
        public string SyntaxErrorCode2
        {
            get { return _syntaxErrorCode2; }
            set { _syntaxErrorCode2 = value; }
        }
        public string SyntaxErrorCode3
        {
            get { return _syntaxErrorCode3; }
            set { _syntaxErrorCode3 = value; }
        }
        public string SyntaxErrorCode4
        {
            get { return _syntaxErrorCode4; }
            set { _syntaxErrorCode4 = value; }
        }
        public string SyntaxErrorCode5
        {
            get { return _syntaxErrorCode5; }
            set { _syntaxErrorCode5 = value; }
        }

        /// <summary>
        /// Arguments map in order: the acknowledgement code first, then error codes one through
        /// five, each stored as given, including null or empty values for unused slots.
        /// </summary>
        public FunctionalAcknowledgementTransactionTrailer(string ackCode, string syntaxErrorCode1,
                                    string syntaxErrorCode2, string syntaxErrorCode3,
                                    string syntaxErrorCode4, string syntaxErrorCode5)
        {
            _acknowledgementCode = ackCode;
            _syntaxErrorCode1 = syntaxErrorCode1;
            _syntaxErrorCode2 = syntaxErrorCode2;
            _syntaxErrorCode3 = syntaxErrorCode3;
            _syntaxErrorCode4 = syntaxErrorCode4;
            _syntaxErrorCode5 = syntaxErrorCode5;
        }
    }
}
