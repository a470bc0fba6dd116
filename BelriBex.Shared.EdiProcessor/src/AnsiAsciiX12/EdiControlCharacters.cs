using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.AnsiAsciiX12
{
    /// <summary>
    /// The X12 delimiters the messages here use: '*' between elements, ':' between components
    /// and '~' after each segment.
    /// </summary>
    public static class EdiControlCharacters
    {
        public const char ElementSeparator = '*';
        public const char ComponentSeparator = ':';
        public const char SegmentTerminator = '~';

        /// <summary>
        /// Splits X12 text into its segments, in order; line breaks around segments are dropped.
        /// </summary>
        internal static List<EdiSegment> GetSegments(string content)
        {
            List<EdiSegment> segments = new List<EdiSegment>();
            foreach (string text in content.Split(SegmentTerminator))
            {
                if (text.Trim().Length > 0)
                {
                    EdiSegment segment = new EdiSegment();
                    segment.Content = text.Trim();
                    segments.Add(segment);
                }
            }
            return segments;
        }
    }
}
