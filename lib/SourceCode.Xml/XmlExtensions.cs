using System.IO;
using System.Xml;

namespace SourceCode.Xml
{
    /// <summary>Reads XML text without resolving DTDs or external entities.</summary>
    public static class XmlExtensions
    {
        public static XmlReader CreateXmlReader(string xml, bool ignoreWhitespace)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = ignoreWhitespace };
            return XmlReader.Create(new StringReader(xml), settings);
        }

        public static XmlDocument CreateXmlDocument(string xml, bool ignoreWhitespace)
        {
            var document = new XmlDocument { XmlResolver = null, PreserveWhitespace = !ignoreWhitespace };
            using (var reader = CreateXmlReader(xml, ignoreWhitespace))
                document.Load(reader);
            return document;
        }
    }
}
