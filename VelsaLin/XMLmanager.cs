using System.Text;
using System.Xml;

namespace VelsaLin
{
    /// <summary>
    /// Reads elements from an XML text by tag name, and writes an indented UTF-8 XML file.
    /// </summary>
    public class XMLmanager
    {
        private XmlWriter writer;

        /// <summary>
        /// Inner text of the first element with that tag name, or "" when there is none.
        /// </summary>
        public static string GetElementByName(string xml, string name)
        {
            XmlNodeList nodes = GetElementsByName(xml, name);
            return nodes.Count > 0 ? nodes[0].InnerText : "";
        }

        /// <summary>
        /// All elements with that tag name, in document order.
        /// </summary>
        public static XmlNodeList GetElementsByName(string xml, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.GetElementsByTagName(name);
        }

        /// <summary>
        /// Creates (or overwrites) the file and opens the root element.
        /// </summary>
        public void StartFileDoc(string path, string comment, string rootName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;
            writer = XmlWriter.Create(path, settings);
            writer.WriteStartDocument();
            writer.WriteComment(comment);
            writer.WriteStartElement(rootName);
        }

        public void WriteStartElement(string prefix, string localName, string ns)
        {
            writer.WriteStartElement(prefix, localName, ns);
        }

        public void WriteElement(string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        public void WriteEndElement()
        {
            writer.WriteEndElement();
        }

        /// <summary>
        /// Closes every element still open, the root included, and the file.
        /// </summary>
        public void EndFileDoc()
        {
            writer.WriteEndDocument();
            writer.Close();
        }
    }
}
