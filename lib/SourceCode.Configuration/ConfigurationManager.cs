using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.Configuration
{
    /// <summary>
    /// Names the item under which a class is registered in the designer configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ConfigurationNameAttribute : Attribute
    {
        public ConfigurationNameAttribute(string name)
        {
            Name = name;
        }

        public ConfigurationNameAttribute(string name, LicensedComponentType componentType)
            : this(name)
        {
            ComponentType = componentType;
        }

        public string Name { get; private set; }

        /// <summary>The kind of licensed component the class belongs to.</summary>
        public LicensedComponentType ComponentType { get; private set; }
    }

    /// <summary>One named value of a registered item.</summary>
    public class SettingElement : System.Configuration.KeyValueConfigurationElement
    {
        public SettingElement(string name, string value)
            : base(name, value)
        {
        }

        public string Name
        {
            get { return Key; }
        }
    }

    /// <summary>Settings of a registered item by name (case-insensitive); null for an unknown name.</summary>
    public class SettingElementCollection : IEnumerable<SettingElement>
    {
        private readonly List<SettingElement> _items = new List<SettingElement>();

        public SettingElement this[string name]
        {
            get { return _items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(SettingElement setting)
        {
            _items.Add(setting);
        }

        public IEnumerator<SettingElement> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// An item registered in the designer configuration file: its name (usually a GUID), the
    /// text shown for it, the type that implements it and its settings.
    /// </summary>
    public class RegisteredItemElement
    {
        private readonly SettingElementCollection _settings = new SettingElementCollection();

        public string Name { get; set; }
        public string Text { get; set; }
        public string Type { get; set; }

        public SettingElementCollection Settings
        {
            get { return _settings; }
        }

        /// <summary>The class the item names in Type.</summary>
        public virtual System.Type ResolveType()
        {
            return System.Type.GetType(Type, true);
        }

        internal virtual void Read(XElement element)
        {
            Name = (string)element.Attribute("name");
            Text = (string)element.Attribute("text") ?? Name;
            Type = (string)element.Attribute("type");
            XElement settings = element.Element("settings");
            if (settings != null)
                foreach (XElement add in settings.Elements("add"))
                    _settings.Add(new SettingElement((string)add.Attribute("name") ?? (string)add.Attribute("key"), (string)add.Attribute("value")));
        }
    }

    /// <summary>A wizard registered under &lt;wizards&gt;.</summary>
    public class WizardElement : RegisteredItemElement
    {
        /// <summary>
        /// The assembly of the wizard's type (a name or a file path): the "assembly" attribute, or
        /// else the assembly part of an assembly-qualified Type.
        /// </summary>
        public string Assembly { get; set; }

        /// <summary>A Type that names no assembly is found in Assembly.</summary>
        public override System.Type ResolveType()
        {
            if (string.IsNullOrEmpty(Assembly) || Type == null || Type.IndexOf(',') >= 0)
                return base.ResolveType();
            System.Reflection.Assembly assembly = Path.IsPathRooted(Assembly) ? System.Reflection.Assembly.LoadFrom(Assembly) : System.Reflection.Assembly.Load(Assembly);
            return assembly.GetType(Type, true);
        }

        internal override void Read(XElement element)
        {
            base.Read(element);
            int comma = Type == null ? -1 : Type.IndexOf(',');
            Assembly = (string)element.Attribute("assembly") ?? (comma < 0 ? null : Type.Substring(comma + 1).Trim());
        }
    }

    /// <summary>A property wizard registered under &lt;propertyWizards&gt;.</summary>
    public class PropertyWizardElement : RegisteredItemElement
    {
    }

    /// <summary>A plug-in registered under &lt;plugins&gt;.</summary>
    public class PluginElement : RegisteredItemElement
    {
    }

    /// <summary>Registered items of one kind by name (case-insensitive); null for an unknown name.</summary>
    public class RegisteredItemElementCollection<T> : IEnumerable<T> where T : RegisteredItemElement
    {
        private readonly List<T> _items = new List<T>();

        public T this[string name]
        {
            get { return _items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        internal void Add(T item)
        {
            _items.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The designer configuration: an XML file (FilePath) in the configuration folder, which
    /// also holds the assemblies that processes are built against and the Functions folder.
    /// The file is read on first use and again after FilePath changes.
    /// </summary>
    public static partial class ConfigurationManager
    {
        /// <summary>The appSettings key of the application's own .config that names the file.</summary>
        public const string FilePathSetting = "SourceCode.Configuration.FilePath";
        private const string DefaultFileName = "SourceCode.Configuration.config";

        private static readonly object _lock = new object();
        private static string _filePath;
        private static string _configurationFolder;
        private static XElement _root;
        private static NameValueCollection _appSettings;
        private static SettingElementCollection _settings;
        private static RegisteredItemElementCollection<WizardElement> _wizards;
        private static RegisteredItemElementCollection<PropertyWizardElement> _propertyWizards;
        private static RegisteredItemElementCollection<PluginElement> _plugins;

        /// <summary>Full path of the configuration file.</summary>
        public static string FilePath
        {
            get
            {
                if (_filePath == null)
                {
                    string configured = System.Configuration.ConfigurationManager.AppSettings[FilePathSetting];
                    _filePath = string.IsNullOrEmpty(configured)
                        ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName)
                        : Path.GetFullPath(configured);
                }
                return _filePath;
            }
            set
            {
                lock (_lock)
                {
                    _filePath = value;
                    _root = null;
                }
            }
        }

        /// <summary>The folder of the configuration file, unless set otherwise.</summary>
        public static string ConfigurationFolder
        {
            get { return _configurationFolder ?? Path.GetDirectoryName(FilePath); }
            set { _configurationFolder = value; }
        }

        public static NameValueCollection AppSettings
        {
            get { Load(); return _appSettings; }
        }

        /// <summary>The designer settings of the &lt;settings&gt; section, by name.</summary>
        public static SettingElementCollection Settings
        {
            get { Load(); return _settings; }
        }

        public static RegisteredItemElementCollection<WizardElement> Wizards
        {
            get { Load(); return _wizards; }
        }

        public static RegisteredItemElementCollection<PropertyWizardElement> PropertyWizards
        {
            get { Load(); return _propertyWizards; }
        }

        public static RegisteredItemElementCollection<PluginElement> Plugins
        {
            get { Load(); return _plugins; }
        }

        /// <summary>The appSettings key of the host server's connection string.</summary>
        public const string HostServerSetting = "HostServer";

        /// <summary>
        /// Connection string of the host server the designer works with (SmartObject,
        /// environment settings and workflow services), from appSettings "HostServer".
        /// </summary>
        public static string HostServer
        {
            get { return AppSettings[HostServerSetting]; }
            set { AppSettings[HostServerSetting] = value; }
        }

        /// <summary>The environments of the configuration file.</summary>
        public static EnvironmentElementCollection Environments
        {
            get { return EnvironmentElementCollection.Read(FilePath); }
        }

        private static void Load()
        {
            lock (_lock)
            {
                if (_root != null)
                    return;
                string path = FilePath;
                XElement root = File.Exists(path) ? XDocument.Load(path).Root : new XElement("configuration");

                _appSettings = new NameValueCollection();
                foreach (XElement add in Section(root, "appSettings", "add"))
                    _appSettings[(string)add.Attribute("key")] = (string)add.Attribute("value");
                _settings = new SettingElementCollection();
                foreach (XElement add in Section(root, "settings", "add"))
                    _settings.Add(new SettingElement((string)add.Attribute("name"), (string)add.Attribute("value")));
                _wizards = Read<WizardElement>(root, "wizards", "wizard");
                _propertyWizards = Read<PropertyWizardElement>(root, "propertyWizards", "propertyWizard");
                _plugins = Read<PluginElement>(root, "plugins", "plugin");
                _root = root;
            }
        }

        private static IEnumerable<XElement> Section(XElement root, string section, string item)
        {
            XElement element = root.Element(section);
            return element == null ? Enumerable.Empty<XElement>() : element.Elements(item);
        }

        private static RegisteredItemElementCollection<T> Read<T>(XElement root, string section, string item) where T : RegisteredItemElement, new()
        {
            RegisteredItemElementCollection<T> items = new RegisteredItemElementCollection<T>();
            foreach (XElement element in Section(root, section, item))
            {
                T registered = new T();
                registered.Read(element);
                items.Add(registered);
            }
            return items;
        }
    }
}
