using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.Configuration
{
    /// <summary>
    /// A service the studio adds for an environment: the interface it is asked for by and the
    /// class that provides it (assembly-qualified type names).
    /// </summary>
    public class RegisteredService
    {
        public string Name { get; set; }
        public string Interface { get; set; }
        public string Type { get; set; }

        /// <summary>The interface type, or null when it cannot be loaded.</summary>
        public Type GetInterfaceType()
        {
            return string.IsNullOrEmpty(Interface) ? null : System.Type.GetType(Interface, false);
        }

        /// <summary>A new instance of the service class, or null when the class cannot be loaded.</summary>
        public object CreateInstance()
        {
            Type type = string.IsNullOrEmpty(Type) ? null : System.Type.GetType(Type, false);
            return type == null ? null : Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// An environment of the studio (&lt;environments&gt;&lt;environment name="..."&gt; in the
    /// configuration file): the services it adds (&lt;services&gt;&lt;service name interface
    /// type/&gt;) and the studio plug-ins it loads (&lt;plugins&gt;&lt;plugin name text type/&gt;).
    /// </summary>
    public class EnvironmentElement
    {
        private readonly List<RegisteredService> _services = new List<RegisteredService>();
        private readonly RegisteredItemElementCollection<PluginElement> _plugins = new RegisteredItemElementCollection<PluginElement>();

        public string Name { get; set; }

        public List<RegisteredService> Services
        {
            get { return _services; }
        }

        public RegisteredItemElementCollection<PluginElement> Plugins
        {
            get { return _plugins; }
        }

        internal void Read(XElement element)
        {
            Name = (string)element.Attribute("name");
            XElement services = element.Element("services");
            if (services != null)
                foreach (XElement service in services.Elements("service"))
                    _services.Add(new RegisteredService { Name = (string)service.Attribute("name"), Interface = (string)service.Attribute("interface"), Type = (string)service.Attribute("type") });
            XElement plugins = element.Element("plugins");
            if (plugins != null)
                foreach (XElement plugin in plugins.Elements("plugin"))
                {
                    PluginElement item = new PluginElement();
                    item.Read(plugin);
                    _plugins.Add(item);
                }
        }
    }

    /// <summary>
    /// The environments of the configuration file, by name (case-insensitive). ConfigurationManager
    /// exposes them as
    /// <c>public static EnvironmentElementCollection Environments { get { return EnvironmentElementCollection.Read(FilePath); } }</c>.
    /// </summary>
    public class EnvironmentElementCollection : IEnumerable<EnvironmentElement>
    {
        private static readonly object _lock = new object();
        private static string _readPath;
        private static EnvironmentElementCollection _read;
        private readonly List<EnvironmentElement> _items = new List<EnvironmentElement>();

        /// <summary>The named environment, or null.</summary>
        public EnvironmentElement this[string name]
        {
            get { return _items.FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>The environments of a configuration file, read once per file; none when it does not exist.</summary>
        public static EnvironmentElementCollection Read(string filePath)
        {
            lock (_lock)
            {
                if (_read != null && _readPath == filePath)
                    return _read;
                EnvironmentElementCollection environments = new EnvironmentElementCollection();
                XElement root = File.Exists(filePath) ? XDocument.Load(filePath).Root : null;
                XElement section = root == null ? null : root.Element("environments");
                if (section != null)
                    foreach (XElement element in section.Elements("environment"))
                    {
                        EnvironmentElement environment = new EnvironmentElement();
                        environment.Read(element);
                        environments._items.Add(environment);
                    }
                _readPath = filePath;
                _read = environments;
                return environments;
            }
        }

        public IEnumerator<EnvironmentElement> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
