using System;
using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.AnsiAsciiX12
{
    /// <summary>
    /// The segments of one HL loop, from its HL segment up to the next HL.
    /// </summary>
    public class EdiHierarchyLevel
    {
        private List<EdiSegment> _segments = new List<EdiSegment>();

        public List<EdiSegment> Segments
        {
            get { return _segments; }
        }

        public string Description { get; set; }
    }

    /// <summary>
    /// A message's HL loops by level: 1 information source (HL03 "20"), 2 information receiver
    /// ("21"), 3 subscriber ("22"), 4 dependent ("23"). Where a level repeats, the first is kept.
    /// </summary>
    public class EdiHierarchyLevelCollection
    {
        private static readonly string[] LevelCodes = { "20", "21", "22", "23" };
        private Dictionary<int, EdiHierarchyLevel> _hierarchyLevels = new Dictionary<int, EdiHierarchyLevel>();

        public IDictionary<int, EdiHierarchyLevel> EdiHierarchyLevels
        {
            get { return _hierarchyLevels; }
        }

        public string Content
        {
            set
            {
                _hierarchyLevels.Clear();
                EdiHierarchyLevel level = null;
                foreach (EdiSegment segment in EdiControlCharacters.GetSegments(value))
                {
                    if (segment.Header == "HL")
                    {
                        level = new EdiHierarchyLevel();
                        int levelID = segment.Elements.Count > 3 ? Array.IndexOf(LevelCodes, segment.Elements[3].Content) + 1 : 0;
                        if (levelID > 0 && !_hierarchyLevels.ContainsKey(levelID))
                        {
                            _hierarchyLevels.Add(levelID, level);
                        }
                    }
                    if (level != null)
                    {
                        level.Segments.Add(segment);
                    }
                }
            }
        }
    }
}
