/*
 * Refreshes the item list of one named item reference inside a process instance's XML. The
 * attribute filter XML is parsed into name/value pairs, CrmHelper fetches the primary keys of
 * matching records, each returned field becomes an item element, and the new items element
 * replaces the old one under the item reference.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

public static class RuntimeHelper {
    private const string _webServiceUrlPropertyName = "URL";
    public static string GetProcessInstanceXmlFieldValue(string currentProcessInstanceXmlFieldValue, string itemReferenceName, Uri webServiceUrl, string organizationName, string entityName, bool returnAllItems, string attributesXml) {
        if (string.IsNullOrEmpty(itemReferenceName)) { throw new ArgumentNullException("itemReferenceName"); }
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(attributesXml)) { throw new ArgumentNullException("attributesXml"); }
        var attributes = GetAttributesDictionary(attributesXml);
        var pageNumber = 0;
        var pageSize = 0;
        // With returnAllItems false the fetch asks for page 1 with one record, so at most one
        // match comes back; zero for both leaves paging off.
        if (!returnAllItems) {
            pageNumber = 1;
            pageSize = 1;
        }
        var entityData = CrmHelper.GetEntityData(webServiceUrl, organizationName, entityName, pageNumber, pageSize, attributes);
        var crmEntityXml = CreateCrmEntityXml(webServiceUrl, organizationName, entityName, returnAllItems, entityData);
        return ReplaceItemsXml(itemReferenceName, currentProcessInstanceXmlFieldValue, crmEntityXml);
    }
    /// <summary>
    /// Accepts either a bare URL or a settings string containing URL=...; the extracted value, or
    /// the whole string when none is found, must be an absolute URI or the Uri constructor throws.
    /// </summary>
    public static string GetProcessInstanceXmlFieldValue(string currentProcessInstanceXmlFieldValue, string itemReferenceName, string webServiceUrl, string organizationName, string entityName, bool returnAllItems, string attributesXml) {
        if (string.IsNullOrEmpty(itemReferenceName)) { throw new ArgumentNullException("itemReferenceName"); }
        if (string.IsNullOrEmpty(webServiceUrl)) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(attributesXml)) { throw new ArgumentNullException("attributesXml"); }
        var propertyValue = CrmEnvironmentSettingsHelper.GetPropertyValue(_webServiceUrlPropertyName, webServiceUrl);
        if (!string.IsNullOrEmpty(propertyValue)) { webServiceUrl = propertyValue; }
        return GetProcessInstanceXmlFieldValue(currentProcessInstanceXmlFieldValue, itemReferenceName, new Uri(webServiceUrl), organizationName, entityName, returnAllItems, attributesXml);
    }
    /// <summary>
    /// Writes an items element with one item per field of each /resultset/result row; each item
    /// records the source URL, organization and entity, plus the field's element name and text as
    /// entityField and entityId. With returnAllItems false only the first field of each row is
    /// written. Two rows of one field each give two items, and no rows give an empty items element.
    /// </summary>
    private static string CreateCrmEntityXml(Uri webServiceUrl, string organizationName, string entityName, bool returnAllItems, string resultSet) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(entityName)) { throw new ArgumentNullException("entityName"); }
        if (string.IsNullOrEmpty(resultSet)) { throw new ArgumentNullException("resultSet"); }
        var itemXml = new StringBuilder();
        var xmlWriterSettings = new XmlWriterSettings();
        // No XML declaration is written, so ReadNode in ReplaceItemsXml reads the items element as
        // the first node.
        xmlWriterSettings.OmitXmlDeclaration = true;
        using (var itemXmlWriter = XmlWriter.Create(itemXml, xmlWriterSettings)) {
            itemXmlWriter.WriteStartElement("items");
            using (var stringReader = new StringReader(resultSet))
            using (var resultSetReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
                var xmlDoc = new XPathDocument(resultSetReader);
                foreach (XPathNavigator result in xmlDoc.CreateNavigator().Select("/resultset/result")) {
                    foreach (XPathNavigator field in result.SelectChildren(XPathNodeType.Element)) {
                        itemXmlWriter.WriteStartElement("item");
                        itemXmlWriter.WriteElementString("webServiceUrl", webServiceUrl.ToString());
                        itemXmlWriter.WriteElementString("organizationName", organizationName);
                        itemXmlWriter.WriteElementString("entityName", entityName);
                        itemXmlWriter.WriteElementString("entityField", field.Name);
                        itemXmlWriter.WriteElementString("entityId", field.Value);
                        itemXmlWriter.WriteEndElement();
                        if (!returnAllItems) { break; }
                    }
                }
            }
            itemXmlWriter.WriteEndElement();
        }
        return itemXml.ToString();
    }
    /// <summary>
    /// Expects &lt;attributes&gt;&lt;attribute
    /// name="x"&gt;value&lt;/attribute&gt;...&lt;/attributes&gt;; each attribute element's name
    /// becomes a key and its text the value. A repeated name makes Dictionary.Add throw
    /// ArgumentException, and no attribute elements give an empty dictionary that
    /// CrmHelper.GetEntityData then rejects.
    /// </summary>
    private static Dictionary<string, string> GetAttributesDictionary(string attributesXml) {
        if (string.IsNullOrEmpty(attributesXml)) { throw new ArgumentNullException("attributesXml"); }
        var attributes = new Dictionary<string, string>();
        using (var stringReader = new StringReader(attributesXml))
        using (var attributesReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
            var xmlDoc = new XPathDocument(attributesReader);
            foreach (XPathNavigator attribute in xmlDoc.CreateNavigator().Select("/attributes/attribute")) { attributes.Add(attribute.GetAttribute("name", string.Empty), attribute.Value); }
        }
        return attributes;
    }
    /// <summary>
    /// Loads the process instance XML, whose root must be itemReferences for the relative path to
    /// match. It removes the existing items child of the itemReference whose name equals
    /// itemReferenceName, then appends the new items node built by ReadNode, which creates the node
    /// in this document so AppendChild accepts it. Returns the whole updated document as text.
    /// </summary>
    private static string ReplaceItemsXml(string itemReferenceName, string? currentProcessInstanceXmlFieldValue, string itemsXml) {
        var processInstanceXmlDoc = new XmlDocument();
        processInstanceXmlDoc.XmlResolver = null;
        try {
            processInstanceXmlDoc.LoadXml(currentProcessInstanceXmlFieldValue);
            var itemReferenceNode = processInstanceXmlDoc.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "itemReferences/itemReference[@name='{0}']", itemReferenceName));
            var existingItemsNode = itemReferenceNode.SelectSingleNode("items");
            if (existingItemsNode != null) { itemReferenceNode.RemoveChild(existingItemsNode); }
            using (var itemReader = new StringReader(itemsXml))
            using (var itemXmlReader = XmlReader.Create(itemReader)) {
                var itemsNode = processInstanceXmlDoc.ReadNode(itemXmlReader);
                itemReferenceNode.AppendChild(itemsNode);
            }
            return processInstanceXmlDoc.OuterXml;
        } finally { processInstanceXmlDoc = null; }
    }
}
