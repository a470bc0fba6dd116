using System.Xml;

namespace BelriBex.Shared.EdiProcessor.DataTransformation.Xml
{
    /// <summary>
    /// Writes a filled-in XML message template out as flat ASCII, in the layout the output
    /// template gives.
    /// </summary>
    public interface IEdiXmlToFlatAsciiOutputHandler
    {
        string TransformOutput(XmlDocument message, XmlDocument outputTemplate);
    }

    public class EdiXmlTransformationRequest : IEdiMessageTransformationRequest
    {
        public EdiMessageTemplateFieldMappings FieldMappings { get; set; }

        /// <summary>
        /// The payer's DATA template: the message with a token "{TemplateField}" wherever a mapped
        /// value goes.
        /// </summary>
        public EdiMessageXmlTemplate TokenTemplate { get; set; }

        /// <summary>
        /// The payer's OUTPUT template, read by the output handler.
        /// </summary>
        public EdiMessageXmlTemplate OutputTemplate { get; set; }

        public IEdiXmlToFlatAsciiOutputHandler OutputTransformationHandler { get; set; }
    }

    /// <summary>
    /// Fills a copy of the DATA template: every "{TemplateField}" token in a text or attribute value
    /// becomes the mapping's FieldValue. The output handler then writes the message out.
    /// </summary>
    public class EdiMessageXmlToFlatAsciiTransformer : EdiMessageTransformer
    {
        public override void TransformMessage(IEdiMessageTransformationRequest transformationRequest)
        {
            EdiXmlTransformationRequest request = (EdiXmlTransformationRequest)transformationRequest;
            XmlDocument message = (XmlDocument)request.TokenTemplate.XmlTemplate.CloneNode(true);
            foreach (XmlNode node in message.SelectNodes("//text() | //@*"))
            {
                foreach (EdiMessageTemplateFieldMap fieldMap in request.FieldMappings.FieldMappings)
                {
                    node.Value = node.Value.Replace("{" + fieldMap.TemplateField + "}", fieldMap.FieldValue);
                }
            }
            _transformedMessage = request.OutputTransformationHandler.TransformOutput(message, request.OutputTemplate.XmlTemplate);
        }
    }
}
