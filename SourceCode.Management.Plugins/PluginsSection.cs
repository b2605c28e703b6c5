/*
 * Maps the "plugins" configuration section. Its unnamed default collection holds "plugin"
 * elements, each read as a PluginElement keyed by name and carrying a type and assembly, display
 * text, a nested key/value settings list and optional attributes. PluginSetting.GetPluginSettings
 * loads this section and scans it for a plugin by name.
 */
using System.Configuration;

namespace SourceCode.Management.Plugins
{
    public sealed class PluginsSection : ConfigurationSection
    {
        /// <summary>
        /// The empty property name together with IsDefaultCollection puts the plugin elements
        /// directly inside the section, with no wrapping element.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public PluginCollection Plugins
        {
            get { return (PluginCollection)base[""]; }
        }
    }

    public sealed class PluginCollection : NamedElementCollectionBase<PluginElement>
    {
        protected override string ElementName
        {
            // Child tags must be named "plugin" for the collection to accept them as PluginElement
            // entries.
            get { return "plugin"; }
        }
    }

    public sealed class PluginElement : TypeElementBase
    {
        public PluginElement()
        {
        }

        public PluginElement(string name, string type, string assembly) : base(name, type, assembly)
        {
        }

        /// <summary>
        /// GetPluginSettings reads values from this list by key, for example the SmartBox plugin's
        /// "ConfigFile" entry.
        /// </summary>
        [ConfigurationProperty("settings")]
        public KeyValueConfigurationCollection Settings
        {
            get { return (KeyValueConfigurationCollection) this["settings"]; }
            set { this["settings"] = value;  }
        }

        /// <summary>
        /// Text is required, so a plugin entry without a text attribute fails when the section is
        /// loaded.
        /// </summary>
        [ConfigurationProperty("text", IsRequired = true)]
        public string Text
        {
            get { return (string)this["text"]; }
            set { this["text"] = value; }
        }

        [ConfigurationProperty("description")]
        public string Description
        {
            get { return (string)this["description"]; }
            set { this["description"] = value; }
        }

        [ConfigurationProperty("makeAvailableOffline")]
        public bool MakeAvailableOffline
        {
            get { return (bool)this["makeAvailableOffline"]; }
            set { this["makeAvailableOffline"] = value; }
        }

        [ConfigurationProperty("minVersionRequired")]
        public string MinVersionRequired
        {
            get { return (string)this["minVersionRequired"]; }
            set { this["minVersionRequired"] = value; }
        }

        [ConfigurationProperty("viewType")]
        public string ViewType
        {
            get { return (string)this["viewType"]; }
            set { this["viewType"] = value; }
        }
    }
}
