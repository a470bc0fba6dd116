/*
 * Value type for one element-level note with four string fields. Copies are independent. A default
 * instance, created without the constructor, has all four fields null.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public struct FunctionalAcknowledgementElementNote
    {
        private string _segmentPosition;
        private string _referenceNumber;
        private string _errorCode;
        private string _badDataElement;

        public string SegmentPosition
        {
            get { return _segmentPosition; }
            set { _segmentPosition = value; }
        }
        public string ReferenceNumber
        {
            get { return _referenceNumber; }
            set { _referenceNumber = value; }
        }
        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        public string BadDataElement
        {
            get { return _badDataElement; }
            set { _badDataElement = value; }
        }

        /// <summary>
        /// The arguments are taken in the same order as the properties: position, reference number,
        /// error code, then bad data.
        /// </summary>
        public FunctionalAcknowledgementElementNote(string segmentPosition, string referenceNumber, string errorCode, string badDataElement)
        {
            _segmentPosition = segmentPosition;
            _referenceNumber = referenceNumber;
            _errorCode = errorCode;
            _badDataElement = badDataElement;
        }


    }
}
