/*
 * Sets the input property values of a wrapped SmartMethod from three sources: an XML fragment, a
 * single string, or a string array joined into one delimited string. Each mapping looks up the
 * input property by name and overwrites its value.
 */
using System.Xml;
using System.Text;

using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Common.ActiveDirectory
{
    public class ActiveDirectorySmartObjectMethod
    {
        private SmartMethod _method;
        public ActiveDirectorySmartObjectMethod(SmartMethod method)
        {
            _method = method;
        }
        public void MapAdditionalProperties(string additionalPropertyXmlString)
        {
            XmlDocument properties = new XmlDocument();
            properties.LoadXml(additionalPropertyXmlString);

            // The root element must be named AdditionalProperties. Each child element's name
            // selects an input property, and the child's inner text becomes that property's value.
            foreach (XmlNode node in properties["AdditionalProperties"].ChildNodes)
            {
                _method.InputProperties[node.Name].Value = node.InnerText;
            }
        }
        public void MapProperty(string name, string value)
        {
            SmartProperty searchParameter = _method.InputProperties[name];
            // An empty string is stored as null, so the property is cleared rather than set to "".
            if (value != string.Empty)
                searchParameter.Value = value;
            else
                searchParameter.Value = null;
        }
        public void MapDelimitedProperty(string name, string[] value)
        {
            SmartProperty searchParameter = _method.InputProperties[name];
            StringBuilder delimitedResultSet = new StringBuilder();

            foreach (string result in value)
            {
                // Every element gets a trailing semicolon, so {"a","b"} becomes "a;b;". An empty
                // array gives "".
                delimitedResultSet.Append(string.Format("{0};", result));
            }
            searchParameter.Value = delimitedResultSet.ToString();
        }
    }
}
