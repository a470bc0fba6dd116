/*
 * Value pair of an ID code and a control number; a default instance leaves both null.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public struct FunctionalAcknowledgementGroupHeader
    {
        private string _idCode;
        private string _controlNumber;

        public string IdCode
        {
            get { return _idCode; }
            set { _idCode = value; }
        }
        public string ControlNumber
        {
            get { return _controlNumber; }
            set { _controlNumber = value; }
        }

        public FunctionalAcknowledgementGroupHeader(string idCode, string controlNumber)
        {
            _idCode = idCode;
            _controlNumber = controlNumber;
        }

    }
}
