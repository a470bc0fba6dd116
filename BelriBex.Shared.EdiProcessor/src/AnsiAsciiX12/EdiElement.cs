/*
 * Holds one piece of a segment: its raw text, and its position in that segment, counted from zero
 * as EdiSegment assigns it, where position 0 is the segment's header text.
 */
namespace BelriBex.Shared.EdiProcessor.AnsiAsciiX12
{
    public class EdiElement
    {
        #region Private Fields
        private string _content;
        private int _segmentElementID;
        #endregion

        #region Public Properties
        public string Content
        {
            get { return this._content; }
            set { this._content = value; }
        }
        public int SegmentElementID
        {
            get { return this._segmentElementID; }
            set { this._segmentElementID = value; }
        }
        #endregion
    }
}
