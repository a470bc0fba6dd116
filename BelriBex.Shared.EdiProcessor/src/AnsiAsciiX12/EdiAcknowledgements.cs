using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.AnsiAsciiX12
{
    /// <summary>
    /// The AK1 to AK9 segments of a 997 functional acknowledgement, in order; none for other
    /// messages.
    /// </summary>
    public class EdiFunctionalAcknowledgement
    {
        private List<EdiSegment> _segments = new List<EdiSegment>();

        public List<EdiSegment> Segments
        {
            get { return _segments; }
        }

        public string Content
        {
            set
            {
                _segments.Clear();
                foreach (EdiSegment segment in EdiControlCharacters.GetSegments(value))
                {
                    if (segment.Header.StartsWith("AK"))
                    {
                        _segments.Add(segment);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The elements of a message's TA1 interchange acknowledgement; none when it has no TA1.
    /// </summary>
    public class EdiInterchangeAcknowledgement
    {
        private List<EdiElement> _elements = new List<EdiElement>();

        public List<EdiElement> Elements
        {
            get { return _elements; }
        }

        public string Content
        {
            set
            {
                _elements = new List<EdiElement>();
                foreach (EdiSegment segment in EdiControlCharacters.GetSegments(value))
                {
                    if (segment.Header == "TA1")
                    {
                        _elements = segment.Elements;
                        break;
                    }
                }
            }
        }
    }
}
