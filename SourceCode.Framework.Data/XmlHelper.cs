/*
 * Loads XML text into an XmlDocument through a reader that rejects DTDs. The reader keeps or drops
 * whitespace according to the preserveWhitespace flag. Both public methods share the private
 * loader; UpdateXmlDocument replaces the content of an existing document.
 */
using System;
using System.IO;
using System.Xml;

namespace SourceCode.Framework.Data
{
    public static class XmlHelper
    {
        /// <summary>
        /// Does no argument check of its own. A null string makes StringReader throw
        /// ArgumentNullException, and an empty one makes Load throw XmlException because there is
        /// no root element.
        /// </summary>
        public static XmlDocument CreateXmlDocument(string xml, bool preserveWhitespace = false)
        {
            var document = new XmlDocument();
            LoadXmlDocument(document, xml, preserveWhitespace);
            return document;
        }

        public static void UpdateXmlDocument(XmlDocument xmlDocument, string xml, bool preserveWhitespace = false)
        {
            if (xmlDocument == null)
                throw new ArgumentNullException("xmlDocument");
            // Empty text is rejected with ArgumentNullException as well as null.
            if (string.IsNullOrEmpty(xml))
                throw new ArgumentNullException("xml");

            LoadXmlDocument(xmlDocument, xml, preserveWhitespace);
        }

        private static void LoadXmlDocument(XmlDocument xmlDocument, string xml, bool preserveWhitespace)
        {
            // Any DTD in the input causes XmlException. Without preserveWhitespace, insignificant
            // whitespace nodes are dropped.
            var xmlReaderSettings = new XmlReaderSettings
                                    {
                                        ProhibitDtd = true,
                                        IgnoreWhitespace = !preserveWhitespace,
                                    };

            // This must match the reader setting so the document keeps whitespace nodes when asked
            // to.
            xmlDocument.PreserveWhitespace = preserveWhitespace;
            
            using (var stringReader = new StringReader(xml))
            using (var xmlReader = XmlReader.Create(stringReader, xmlReaderSettings))
                xmlDocument.Load(xmlReader);
        }
    }
}
