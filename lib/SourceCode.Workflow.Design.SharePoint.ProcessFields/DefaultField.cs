using System;
using System.Xml.Linq;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.SharePoint.ProcessFields;

namespace SourceCode.Workflow.Common.SharePoint.ProcessFields
{
    /// <summary>What a SharePoint process XML field holds.</summary>
    public enum ItemTypes
    {
        Item,
        List,
        Number,
        Text,
        ReferenceItem,
        IDReferenceItem,
        RequestItem
    }
}

namespace SourceCode.Workflow.Design.SharePoint.ProcessFields
{
    /// <summary>
    /// Creates the process XML fields SharePoint steps use. A field's MetaData names its item type
    /// (&lt;sharePointProcessField itemType="..."/&gt;), which is how the wizards tell the fields apart.
    /// </summary>
    public static class DefaultField
    {
        private const string MetaDataElement = "sharePointProcessField";

        /// <summary>Adds an XML field of the given item type to the process; an existing field of that name is left as it is.</summary>
        public static XmlField CreateXMLField(Process process, string fieldName, ItemTypes itemType)
        {
            if (process.XmlFields.Contains(fieldName))
                return process.XmlFields[fieldName];

            string root = itemType.ToString();
            XmlField field = new XmlField(fieldName)
            {
                Description = string.Format("SharePoint process field ({0}).", root),
                Value = new XElement(root).ToString(),
                MetaData = new XElement(MetaDataElement, new XAttribute("itemType", root)).ToString(),
                SchemaURI = string.Format(
                    "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"{0}\"><xs:complexType mixed=\"true\">" +
                    "<xs:sequence><xs:any minOccurs=\"0\" maxOccurs=\"unbounded\" processContents=\"lax\" /></xs:sequence>" +
                    "<xs:anyAttribute processContents=\"lax\" /></xs:complexType></xs:element></xs:schema>", root)
            };
            process.XmlFields.Add(field);
            return field;
        }

        /// <summary>The item type the field was created with; null for a field no SharePoint step created.</summary>
        public static ItemTypes? GetItemType(XmlField field)
        {
            if (field == null || string.IsNullOrEmpty(field.MetaData))
                return null;
            try
            {
                XElement meta = XElement.Parse(field.MetaData);
                ItemTypes type;
                if (meta.Name.LocalName == MetaDataElement && Enum.TryParse((string)meta.Attribute("itemType"), out type))
                    return type;
            }
            catch (System.Xml.XmlException)
            {
            }
            return null;
        }
    }
}
