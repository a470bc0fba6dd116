using System.Collections.Generic;
using System.Xml;

namespace BelriBex.Shared.EdiProcessor
{
    /// <summary>
    /// One field mapping of a payer's message template: the template token TemplateField takes
    /// FieldValue, the value of the property DataField of the data object DataSource.
    /// </summary>
    public class EdiMessageTemplateFieldMap
    {
        public string TemplateField { get; set; }

        public string DataSource { get; set; }

        public string DataField { get; set; }

        public string FieldValue { get; set; }
    }

    /// <summary>
    /// The field mappings of one message, by template field; a later mapping of the same field
    /// replaces the earlier one.
    /// </summary>
    public class EdiMessageTemplateFieldMappings
    {
        private Dictionary<string, EdiMessageTemplateFieldMap> _fieldMappings = new Dictionary<string, EdiMessageTemplateFieldMap>();

        public void AddFieldMapping(EdiMessageTemplateFieldMap fieldMap)
        {
            _fieldMappings[fieldMap.TemplateField] = fieldMap;
        }

        public ICollection<EdiMessageTemplateFieldMap> FieldMappings
        {
            get { return _fieldMappings.Values; }
        }
    }

    /// <summary>
    /// A payer's XML message template. Until a template is loaded the document is
    /// &lt;notemplate /&gt;, which is how a payer without a template shows.
    /// </summary>
    public class EdiMessageXmlTemplate
    {
        private XmlDocument _xmlTemplate = new XmlDocument();

        public EdiMessageXmlTemplate()
        {
            _xmlTemplate.LoadXml("<notemplate />");
        }

        public XmlDocument XmlTemplate
        {
            get { return _xmlTemplate; }
        }
    }
}
