using System.IO;
using System.Xml;

namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// The XML log file writer Logging uses: a file of one root element to which elements are
    /// appended.
    /// </summary>
    internal class XmlWriting : IXml
    {
        private string path = string.Empty;
        private string fileName = string.Empty;

        private string FullName
        {
            get { return Path.Combine(path, fileName); }
        }

        public void SetPath(string path)
        {
            this.path = path;
        }

        public void SetFileName(string fileName)
        {
            this.fileName = fileName;
        }

        public bool FileExists()
        {
            return File.Exists(FullName);
        }

        public bool CreateFile(string root)
        {
            return CreateFile(null, root);
        }

        /// <summary>
        /// Writes a new file holding the comment, when given, and an empty root element.
        /// </summary>
        public bool CreateFile(string comment, string root)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            if (comment != null)
            {
                document.AppendChild(document.CreateComment(comment));
            }
            document.AppendChild(document.CreateElement(root));
            document.Save(FullName);
            return true;
        }

        /// <summary>
        /// Appends the element to the first element named parentName (whose text is parentValue,
        /// when that is given); false when there is no such parent.
        /// </summary>
        public bool AddNewElement(string elementName, string elementValue, string parentName, string parentValue)
        {
            XmlDocument document = new XmlDocument();
            document.Load(FullName);
            foreach (XmlElement parent in document.GetElementsByTagName(parentName))
            {
                if (parentValue == null || parent.InnerText == parentValue)
                {
                    XmlElement element = document.CreateElement(elementName);
                    element.InnerText = elementValue;
                    parent.AppendChild(element);
                    document.Save(FullName);
                    return true;
                }
            }
            return false;
        }
    }
}
