/*
 * Describes a property template by name, assembly path, type and data, filled either from an XML
 * element's attributes or, by type, from a matching entry in a PropertyTemplates set.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Xml;

    public partial class PropertyTemplate : Super
    {
        private string m_AssemblyPath;
        internal string m_Type;
        internal string m_Data;

        /// <summary>
        /// Expects an element node, since Attributes is read without a null check; each missing
        /// attribute becomes an empty string, so no field is left null.
        /// </summary>
        internal void LoadXML(XmlNode node)
        {
            string name;
            XmlNode namedItem = node.Attributes.GetNamedItem("Name");
            if (namedItem == null)
            {
                name = "";
            }
            else
            {
                name = namedItem.Value;
            }
            this.m_Name = name;
            XmlNode assemblyNode = node.Attributes.GetNamedItem("Assembly");
            this.m_AssemblyPath = (assemblyNode == null) ? "" : assemblyNode.Value;
            XmlNode typeNode = node.Attributes.GetNamedItem("Type");
            this.m_Type = (typeNode == null) ? "" : typeNode.Value;
            XmlNode dataNode = node.Attributes.GetNamedItem("Data");
            this.m_Data = (dataNode == null) ? "" : dataNode.Value;
        }

        /// <summary>
        /// Overwrites only Name and AssemblyPath, keeping its own Type and Data. Because FindType
        /// falls back to the first entry, an unmatched type still copies that entry's name and
        /// path; nothing changes only when templs is null or empty.
        /// </summary>
        internal void GetDefinition(PropertyTemplates templs)
        {
            if (templs != null)
            {
                PropertyTemplate template = templs.FindType(this.m_Type);
                if (template != null)
                {
                    this.m_Name = template.Name;
                    this.m_AssemblyPath = template.m_AssemblyPath;
                }
            }
        }

        public string AssemblyPath
        {
            get
            {
                return this.m_AssemblyPath;
            }
        }

        public string Type
        {
            get
            {
                return this.m_Type;
            }
        }

        public string Data
        {
            get
            {
                return this.m_Data;
            }
        }
    }
}
