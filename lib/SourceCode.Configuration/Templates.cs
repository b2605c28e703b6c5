using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.Configuration
{
    /// <summary>A property template of the legacy templates file: the class that edits an item's properties.</summary>
    public class RegisteredPropertyTemplate
    {
        public string Name { get; set; }
        public string AssemblyPath { get; set; }
        public string Type { get; set; }
        public string Data { get; set; }
    }

    /// <summary>A template of the legacy templates file: the class that creates an item.</summary>
    public class RegisteredTemplate
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string AssemblyPath { get; set; }
        public string Type { get; set; }
        public string Data { get; set; }
        public string Group { get; set; }
    }

    /// <summary>
    /// Entries of one category of the templates file, in file order, by index and by name
    /// (case-insensitive); an unknown name gives null.
    /// </summary>
    public abstract class RegisteredTemplateCollection<T> : NameObjectCollectionBase where T : class
    {
        protected RegisteredTemplateCollection()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public T this[int index]
        {
            get { return (T)BaseGet(index); }
        }

        public T this[string name]
        {
            get { return (T)BaseGet(name); }
        }

        public IEnumerable<T> Values
        {
            get { return BaseGetAllValues().Cast<T>(); }
        }

        internal void Add(string name, T item)
        {
            BaseAdd(name ?? string.Empty, item);
        }
    }

    public class PropertyTemplateCollection : RegisteredTemplateCollection<RegisteredPropertyTemplate>
    {
    }

    public class TemplateCollection : RegisteredTemplateCollection<RegisteredTemplate>
    {
    }

    /// <summary>The property templates of the templates file, one collection per kind of item.</summary>
    public class PropertyTemplateSections
    {
        private readonly XElement _section;

        internal PropertyTemplateSections(XElement section)
        {
            _section = section;
        }

        private PropertyTemplateCollection Read(string category)
        {
            PropertyTemplateCollection items = new PropertyTemplateCollection();
            XElement node = _section == null ? null : _section.Element(category);
            if (node != null)
                foreach (XElement e in node.Elements())
                    items.Add((string)e.Attribute("Name"), new RegisteredPropertyTemplate
                    {
                        Name = (string)e.Attribute("Name") ?? string.Empty,
                        AssemblyPath = (string)e.Attribute("Assembly") ?? string.Empty,
                        Type = (string)e.Attribute("Type") ?? string.Empty,
                        Data = (string)e.Attribute("Data") ?? string.Empty
                    });
            return items;
        }

        public PropertyTemplateCollection Activity { get { return Read("Activity"); } }
        public PropertyTemplateCollection CodeModule { get { return Read("CodeModule"); } }
        public PropertyTemplateCollection DataFields { get { return Read("DataFields"); } }
        public PropertyTemplateCollection DestinationQueue { get { return Read("DestinationQueue"); } }
        public PropertyTemplateCollection DestRule { get { return Read("DestRule"); } }
        public PropertyTemplateCollection EscAction { get { return Read("EscAction"); } }
        public PropertyTemplateCollection Escalation { get { return Read("Escalation"); } }
        public PropertyTemplateCollection EscRule { get { return Read("EscRule"); } }
        public PropertyTemplateCollection Event { get { return Read("Event"); } }
        public PropertyTemplateCollection EventCodeItem { get { return Read("EventCodeItem"); } }
        public PropertyTemplateCollection Exception { get { return Read("Exception"); } }
        public PropertyTemplateCollection ExportServers { get { return Read("ExportServers"); } }
        public PropertyTemplateCollection Imports { get { return Read("Imports"); } }
        public PropertyTemplateCollection Line { get { return Read("Line"); } }
        public PropertyTemplateCollection LineRule { get { return Read("LineRule"); } }
        public PropertyTemplateCollection PrecRule { get { return Read("PrecRule"); } }
        public PropertyTemplateCollection Process { get { return Read("Process"); } }
        public PropertyTemplateCollection Project { get { return Read("Project"); } }
        public PropertyTemplateCollection References { get { return Read("References"); } }
        public PropertyTemplateCollection StartRule { get { return Read("StartRule"); } }
        public PropertyTemplateCollection StringTable { get { return Read("StringTable"); } }
        public PropertyTemplateCollection SucRule { get { return Read("SucRule"); } }
        public PropertyTemplateCollection WorkingHours { get { return Read("WorkingHours"); } }
        public PropertyTemplateCollection XmlFields { get { return Read("XmlFields"); } }
    }

    /// <summary>The templates of the templates file, one collection per kind of item.</summary>
    public class TemplateSections
    {
        private readonly XElement _section;

        internal TemplateSections(XElement section)
        {
            _section = section;
        }

        private TemplateCollection Read(string category)
        {
            TemplateCollection items = new TemplateCollection();
            XElement node = _section == null ? null : _section.Element(category);
            if (node != null)
                foreach (XElement e in node.Elements())
                    items.Add((string)e.Attribute("Name"), new RegisteredTemplate
                    {
                        Name = (string)e.Attribute("Name") ?? string.Empty,
                        Description = (string)e.Attribute("Description") ?? string.Empty,
                        AssemblyPath = (string)e.Attribute("Assembly") ?? string.Empty,
                        Type = (string)e.Attribute("Type") ?? string.Empty,
                        Data = (string)e.Attribute("Data") ?? string.Empty,
                        Group = (string)e.Attribute("Group") ?? string.Empty
                    });
            return items;
        }

        public TemplateCollection Activity { get { return Read("Activity"); } }
        public TemplateCollection CodeModule { get { return Read("CodeModule"); } }
        public TemplateCollection Escalation { get { return Read("Escalation"); } }
        public TemplateCollection Event { get { return Read("Event"); } }
        public TemplateCollection Line { get { return Read("Line"); } }
        public TemplateCollection Process { get { return Read("Process"); } }
        public TemplateCollection Project { get { return Read("Project"); } }
        public TemplateCollection Solution { get { return Read("Solution"); } }
    }

    public static partial class ConfigurationManager
    {
        /// <summary>The appSettings key naming the legacy templates file (relative to the configuration folder).</summary>
        public const string TemplatesConfigFileSetting = "TemplatesConfigFile";
        private static string _templatesConfigFile;

        /// <summary>
        /// The templates file of the legacy designer (&lt;MelneLin&gt;&lt;PropertyTemplates&gt; and
        /// &lt;Templates&gt;, one element per kind of item): appSettings "TemplatesConfigFile", by
        /// default Interop/MelneLin.config in the configuration folder. The assemblies the legacy
        /// code uses stand beside it.
        /// </summary>
        public static string TemplatesConfigFile
        {
            get
            {
                if (_templatesConfigFile != null)
                    return _templatesConfigFile;
                string configured = AppSettings[TemplatesConfigFileSetting];
                return Path.Combine(ConfigurationFolder, string.IsNullOrEmpty(configured) ? Path.Combine("Interop", "MelneLin.config") : configured);
            }
            set { _templatesConfigFile = value; }
        }

        private static XElement TemplatesSection(string name)
        {
            string path = TemplatesConfigFile;
            return File.Exists(path) ? XDocument.Load(path).Root.Element(name) : null;
        }

        /// <summary>
        /// A new instance of the type an item is registered with (a wizard, a property wizard,
        /// ...), typed by the caller as the interface it expects; null for no item.
        /// </summary>
        public static dynamic CreateInstance(RegisteredItemElement item)
        {
            if (item == null)
                return null;
            return Activator.CreateInstance(item.ResolveType());
        }

        /// <summary>The property templates of the templates file, read when asked for.</summary>
        public static PropertyTemplateSections PropertyTemplates
        {
            get { return new PropertyTemplateSections(TemplatesSection("PropertyTemplates")); }
        }

        /// <summary>The templates of the templates file, read when asked for.</summary>
        public static TemplateSections Templates
        {
            get { return new TemplateSections(TemplatesSection("Templates")); }
        }
    }
}
