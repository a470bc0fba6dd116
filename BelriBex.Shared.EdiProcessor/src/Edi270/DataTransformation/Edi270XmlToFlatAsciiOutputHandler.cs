using System.Collections.Generic;
using System.Text;
using System.Xml;
using BelriBex.Shared.EdiProcessor.AnsiAsciiX12;
using BelriBex.Shared.EdiProcessor.DataTransformation.Xml;

namespace BelriBex.Shared.EdiProcessor.Edi270.DataTransformation
{
    /// <summary>
    /// Writes a filled 270 template as X12: each &lt;segment id="..."&gt; in document order becomes
    /// one segment of its &lt;element&gt; values (an element with a length attribute is padded to
    /// it, as the ISA fields are). Trailing empty elements are dropped and a segment with no value
    /// at all is left out; SE01 gets the count of segments from ST to SE. The OUTPUT template's
    /// root attributes elementSeparator and segmentTerminator override the usual '*' and '~'.
    /// </summary>
    public class Edi270XmlToFlatAsciiOutputHandler : IEdiXmlToFlatAsciiOutputHandler
    {
        public string TransformOutput(XmlDocument message, XmlDocument outputTemplate)
        {
            string elementSeparator = GetSeparator(outputTemplate, "elementSeparator", EdiControlCharacters.ElementSeparator);
            string segmentTerminator = GetSeparator(outputTemplate, "segmentTerminator", EdiControlCharacters.SegmentTerminator);
            StringBuilder output = new StringBuilder();
            int transactionSegments = 0;

            foreach (XmlElement segment in message.SelectNodes("//segment"))
            {
                List<string> elements = new List<string>();
                foreach (XmlElement element in segment.SelectNodes("element"))
                {
                    string value = element.InnerText;
                    if (element.HasAttribute("length"))
                    {
                        value = value.PadRight(int.Parse(element.GetAttribute("length")));
                    }
                    elements.Add(value);
                }
                while (elements.Count > 0 && elements[elements.Count - 1].Length == 0)
                {
                    elements.RemoveAt(elements.Count - 1);
                }
                string id = segment.GetAttribute("id");
                if (elements.Count == 0 && id != "SE")
                {
                    continue;
                }

                if (id == "ST" || transactionSegments > 0)
                {
                    transactionSegments++;
                }
                if (id == "SE")
                {
                    if (elements.Count == 0)
                    {
                        elements.Add(string.Empty);
                    }
                    elements[0] = transactionSegments.ToString();
                    transactionSegments = 0;
                }
                output.Append(id);
                foreach (string value in elements)
                {
                    output.Append(elementSeparator).Append(value);
                }
                output.Append(segmentTerminator);
            }
            return output.ToString();
        }

        private static string GetSeparator(XmlDocument outputTemplate, string name, char defaultSeparator)
        {
            string separator = outputTemplate.DocumentElement.GetAttribute(name);
            return separator.Length > 0 ? separator : defaultSeparator.ToString();
        }
    }
}
