/*
 * Describes a template by name, description, assembly path, type and group, filled either from an
 * XML element's attributes or from a Templates entry. Templates loads the entries from XML, and
 * GetDefinition then fills an item from the entry whose Type matches its own.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Xml;

    public partial class Template : Super
    {
        private string m_Description;
        private string m_AssemblyPath;
        private string m_TemplateGroup;
        internal string m_Type;
        internal string m_Data;

        /// <summary>
        /// Expects an element node, since Attributes is read without a null check; it reads Name,
        /// Description, Assembly, Type and Group, each defaulting to an empty string when absent.
        /// </summary>
        internal void LoadXML(XmlNode node)
        {
            string description;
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
            XmlNode descriptionNode = node.Attributes.GetNamedItem("Description");
            if (descriptionNode == null)
            {
                description = "";
            }
            else
            {
                description = descriptionNode.Value;
            }
            this.m_Description = description;
            XmlNode assemblyNode = node.Attributes.GetNamedItem("Assembly");
            this.m_AssemblyPath = (assemblyNode == null) ? "" : assemblyNode.Value;
            XmlNode typeNode = node.Attributes.GetNamedItem("Type");
            this.m_Type = (typeNode == null) ? "" : typeNode.Value;
            XmlNode groupNode = node.Attributes.GetNamedItem("Group");
            this.m_TemplateGroup = (groupNode == null) ? "" : groupNode.Value;
        }

        /// <summary>
        /// Copies name, description, assembly path and group from the found entry, keeping its own
        /// Type and Data. FindType falls back to the first entry, so with entries typed "Grid" and
        /// "Chart", an item typed "Map" takes the "Grid" entry's values; nothing changes only when
        /// templs is null or empty.
        /// </summary>
        internal void GetDefinition(Templates templs)
        {
            if (templs != null)
            {
                Template template = templs.FindType(this.m_Type);
                if (template != null)
                {
                    this.m_Name = template.Name;
                    this.m_Description = template.m_Description;
                    this.m_AssemblyPath = template.m_AssemblyPath;
                    this.m_TemplateGroup = template.m_TemplateGroup;
                }
            }
        }

        public string Description
        {
            get
            {
                return this.m_Description;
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

        public string TemplateGroup
        {
            get
            {
                return this.m_TemplateGroup;
            }
        }
    }
}
