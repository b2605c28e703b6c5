using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Web;
using SourceCode.Xml;
using SourceCode.Workflow.Common.Utilities;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    /// <summary>
    /// GetXmlValue returns an empty string instead of throwing on bad XML or a missing node.
    /// </summary>
    public static class XmlHelper
    {
        public static string SetXmlValue(string XmlDocument, string xPath, string Value)
        {
            return XMLFieldMod.SetXMLValue(XmlDocument, xPath, Value);
        }
        /// <summary>
        /// Returns the XML namespace of a document
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static string GetNamspace(XmlDocument xmlDocument)
        {
            try
            {
                // The prefix is empty when the root element has no prefix, and callers treat empty
                // as "do not qualify the path".
                return xmlDocument.DocumentElement.Prefix;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        ///  Returns data as a string from an Xml XPath Node from a XML string
        /// </summary>
        /// <param name="XmlDocument"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public static string GetXmlValue(string XmlDocument, string xPath, bool Clean)
        {
            try
            {
                XmlDocument _XmlDoc = XmlExtensions.CreateXmlDocument(XmlDocument, false);
                
                string _namespace = GetNamspace(_XmlDoc);
                XmlNamespaceManager _NSManager = GetNSManager(_XmlDoc, _namespace);

                // The path is rewritten only when the root has a prefix and the path has none, and
                // every '/' gets the prefix. With prefix "my", "/root/field" becomes
                // "/my:root/my:field".
                if (_namespace != string.Empty & xPath.Contains(":") == false)
                {
                    xPath = xPath.Replace("/", "/" + _namespace + ":");
                    // A missing node makes InnerXml throw on null. The catch turns that into "",
                    // so a missing node and an empty one look the same.
                    return RetreiveValue(_XmlDoc.SelectSingleNode(xPath, _NSManager).InnerXml, Clean);
                }
                else
                    return RetreiveValue(_XmlDoc.SelectSingleNode(xPath).InnerXml, Clean);

            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Only whole numbers in Int32 range count. "12.5" or "3000000000" is false and goes to
        /// Html2Text instead.
        /// </summary>
        private static bool isnumeric(string value)
        {
            try
            {
                int x = Int32.Parse(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reached only with text that parsed as Int32, so the result is that integer with
        /// surrounding whitespace dropped: " 42 " gives "42". Unparseable input comes back
        /// unchanged.
        /// </summary>
        private static string RoundToTwo(string value)
        {
            try
            {
                decimal tempNum = decimal.Parse(value);
                tempNum = Math.Round(tempNum, 2);
                return tempNum.ToString();
            }
            catch
            {
                return value;
            }

        }

        /// <summary>
        /// Convert Xml Code to text if clean is true
        /// </summary>
        /// <param name="value"></param>
        /// <param name="Clean"></param>
        /// <returns></returns>
        private static string RetreiveValue(string value, bool Clean)
        {
            try
            {
                // With Clean on, whole numbers are normalised and everything else is stripped to
                // plain text. With Clean off, the inner XML is returned as is.
                if (Clean)
                {
                    if (isnumeric(value)) return RoundToTwo(value);
                    else return Html2Text(value);
                }
                else return value;
            }
            catch
            {
                return value;
            }

        }

        /// <summary>
        /// Creates an XML Namespace manager for XmlDocument object
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static XmlNamespaceManager GetNSManager(XmlDocument xDoc, string prefix)
        {
            // The given prefix is bound to the root element's namespace URI, and that is the only
            // namespace this manager resolves.
            XmlNamespaceManager _NSManager = new XmlNamespaceManager(xDoc.NameTable);
            _NSManager.AddNamespace(prefix, xDoc.DocumentElement.NamespaceURI);
            return _NSManager;
        }

        /// <summary>
        /// Converts HTML code into text
        /// </summary>
        /// <param name="TextHTML">HTML code</param>
        /// <returns>Pure text</returns>
        private static string Html2Text(String TextHTML)
        {
            try
            {
                // Double-escaped brackets become real ones first, so escaped markup is stripped as
                // tags below rather than shown.
                TextHTML = Regex.Replace(TextHTML, @"&amp;lt;", "<");
                TextHTML = Regex.Replace(TextHTML, @"&amp;gt;", ">");
                // Remove new lines since they are not visible in HTML
                TextHTML = Regex.Replace(TextHTML, @"\s+", " ");
                // Replace line break with new lines
                TextHTML = Regex.Replace(TextHTML, @"<br[^>]*>|<p[^>]*>|<div[^>]*>|<tr[^>]*>|<li[^>]*>", Environment.NewLine);
                // Replace tables with a space character
                TextHTML = Regex.Replace(TextHTML, @"<td[^>]*>", "   ");
                // These must run before the generic tag removal, which would otherwise leave style
                // and script text behind. Whitespace is already collapsed, so the greedy ".*"
                // spans from the first opening tag to the last closing one.
                TextHTML = Regex.Replace(TextHTML, @"<style[^>]*>.*</style>", string.Empty);
                TextHTML = Regex.Replace(TextHTML, @"<script[^>]*>.*</script>", string.Empty);

                // Order matters. A link whose text equals its target collapses to one copy of the
                // target. Links with other text become "text target". The last pattern catches an
                // opening link tag with no closing tag.
                TextHTML = Regex.Replace(TextHTML, @"<a[^>]+href=[//|""]([^//|""]*)[//|""][^>]*>\1</a>", " $1 ");
                TextHTML = Regex.Replace(TextHTML, @"<a[^>]+href=[//|""]([^//|""]+)[//|""][^>]*>(.*)</a>", " $2 $1 ");
                TextHTML = Regex.Replace(TextHTML, @"<a[^>]+href=[//|""]([^//|""]+)[//|""][^>]*>([^<]*)", " $2 $1 ");
                // Remove remaining html tags
                TextHTML = Regex.Replace(TextHTML, @"<[^>]*>", " ");
                // Convert HTML to readable text, i.e. convert '&lt;' to '<'
                TextHTML = HttpContext.Current.Server.HtmlDecode(TextHTML);
                // Remove leading spaces
                TextHTML = Regex.Replace(TextHTML, @"^ +", string.Empty);
                // Replace double spaces with a single space
                // While any double spaces exists continue replacing with a single space
                while (TextHTML.Contains("  "))
                {
                    // A single pass is not enough, because three spaces become two.
                    TextHTML = TextHTML.Replace("  ", " ");
                }
                return TextHTML;
            }
            catch (Exception)
            {
                // On failure, such as no current HttpContext outside a request, the text is
                // returned as far as it was converted.
                return TextHTML;
            }
        }
    }
}
