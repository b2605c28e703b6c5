namespace MelneLinFileReader
{
    using System;
    using System.Xml;

    /// <summary>
    /// Template entry read from XML, with description and group beyond the fields of a property
    /// template.
    /// </summary>
    public partial class Template : Super
    {
        private string m_Description;
        private string m_AssemblyPath;
        private string m_TemplateGroup;
        internal string m_Type;
        internal string m_Data;

        /// <summary>
        /// Missing attributes become empty strings. Data is never read here, so it stays null.
        /// </summary>
        internal void LoadXML(XmlNode node)
        {
            string str2;
            string str3;
            string str4;
            string str5;
            XmlNode namedItem = node.Attributes.GetNamedItem("Name");
            if (namedItem == null)
            {
                str5 = "";
            }
            else
            {
                str5 = namedItem.Value;
            }
            this.m_Name = str5;
            XmlNode node3 = node.Attributes.GetNamedItem("Description");
            if (node3 == null)
            {
                str4 = "";
            }
            else
            {
                str4 = node3.Value;
            }
            this.m_Description = str4;
            XmlNode node4 = node.Attributes.GetNamedItem("Assembly");
            string fileName = (node4 == null) ? "" : node4.Value;
            this.m_AssemblyPath = fileName;
            XmlNode node5 = node.Attributes.GetNamedItem("Type");
            str3 = (node5 == null) ? "" : node5.Value;
            this.m_Type = str3;
            XmlNode node6 = node.Attributes.GetNamedItem("Group");
            str2 = (node6 == null) ? "" : node6.Value;
            this.m_TemplateGroup = str2;
        }

        /// <summary>
        /// Replaces name, description, assembly path and group from the entry matching this type;
        /// Type and Data are kept. Does nothing for a null collection or no match.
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
