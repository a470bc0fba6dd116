/*
 * Value type for a segment-level note: ID code, segment position, loop ID code and syntax error
 * code, all strings and all null in a default instance.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public struct FunctionalAcknowledgementSegmentNote
    {
        private string _idCode;
        private string _segmentPosition;
        private string _loopIdCode;
        private string _syntaxErrorCode;

        public string IdCode
        {
            get { return _idCode; }
            set { _idCode = value; }
        }
        public string SegmentPosition
        {
            get { return _segmentPosition; }
            set { _segmentPosition = value; }
        }
        public string LoopIdCode
        {
            get { return _loopIdCode; }
            set { _loopIdCode = value; }
        }
        public string SyntaxErrorCode
        {
            get { return _syntaxErrorCode; }
            set { _syntaxErrorCode = value; }
        }


        /// <summary>
        /// The constructor takes the loop ID code before the segment position, the reverse of the
        /// property order, so positional arguments must follow this signature.
        /// </summary>
        public FunctionalAcknowledgementSegmentNote(string idCode, string loopIdCode, string segmentPosition, string syntaxErrorCode)
        {
            _idCode = idCode;
            _loopIdCode = loopIdCode;
            _segmentPosition = segmentPosition;
            _syntaxErrorCode = syntaxErrorCode;
        }


    }
}
