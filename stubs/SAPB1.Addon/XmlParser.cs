// Stand-in for the maker's add-on support library (SAPB1.Addon): its XML helper, as 002 calls it.
// Adds elements and attributes to an XmlDocument.
using System.Xml;

namespace SAPB1.Addon
{
    public static class XmlParser
    {
        /// <summary>
        /// Adds the document element.
        /// </summary>
        public static XmlElement AddNode(XmlDocument doc, string name)
        {
            XmlElement element = doc.CreateElement(name);
            doc.AppendChild(element);
            return element;
        }

        public static XmlElement AddNode(XmlDocument doc, XmlElement parent, string name)
        {
            XmlElement element = doc.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }

        public static XmlElement AddNode(XmlDocument doc, XmlElement parent, string name, string text)
        {
            XmlElement element = AddNode(doc, parent, name);
            element.InnerText = text;
            return element;
        }

        public static void AddAttribute(XmlDocument doc, XmlElement element, string name, string value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            attribute.Value = value;
            element.Attributes.Append(attribute);
        }

        public static void AddAttribute(XmlDocument doc, XmlElement element, string name, int value)
        {
            AddAttribute(doc, element, name, value.ToString());
        }

        public static void AddAttribute(XmlDocument doc, XmlElement element, string name, bool value)
        {
            AddAttribute(doc, element, name, value.ToString());
        }
    }
}
