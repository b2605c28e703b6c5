using System;
using System.Xml;
using SourceCode.Xml;

namespace SourceCode.Workflow.Common.Utilities
{
    /// <summary>Edits values inside the XML of an XML field.</summary>
    public static class XMLFieldMod
    {
        /// <summary>
        /// Sets the text of the node the XPath selects and returns the whole document. When the
        /// document element has a prefix and the XPath has none, each step gets that prefix. Throws
        /// ArgumentException when the XPath selects nothing.
        /// </summary>
        public static string SetXMLValue(string xmlDocument, string xPath, string value)
        {
            XmlDocument document = XmlExtensions.CreateXmlDocument(xmlDocument, false);
            string prefix = document.DocumentElement.Prefix;
            XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
            if (prefix != string.Empty)
            {
                namespaces.AddNamespace(prefix, document.DocumentElement.NamespaceURI);
                if (!xPath.Contains(":")) xPath = xPath.Replace("/", "/" + prefix + ":");
            }
            XmlNode node = document.SelectSingleNode(xPath, namespaces);
            if (node == null) throw new ArgumentException("The XPath " + xPath + " selects no node.");
            node.InnerText = value ?? string.Empty;
            return document.OuterXml;
        }
    }
}
