using System;
using System.Collections.Generic;
using SourceCode.Workflow.Plugins.ObjectBrowser;

namespace SourceCode.Workflow.Plugins
{
    /// <summary>
    /// The object-browser plug-ins the studio has loaded.
    /// </summary>
    public class ObjectBrowserPluginsManager
    {
        private readonly List<IObjectBrowserPlugin> _plugins = new List<IObjectBrowserPlugin>();

        public List<IObjectBrowserPlugin> ObjectBrowserPlugins
        {
            get { return _plugins; }
        }

        /// <summary>
        /// Creates the plug-in class named by an assembly-qualified type name; it must derive from
        /// ObjectBrowserPlugin and carry [PluginDescription]. It gets the given services and window.
        /// </summary>
        public ObjectBrowserPlugin LoadPlugin(string typeName, IServiceProvider site, IntPtr windowHandle)
        {
            Type type = Type.GetType(typeName, true);
            if (!typeof(ObjectBrowserPlugin).IsAssignableFrom(type))
                throw new InvalidOperationException(type.FullName + " is not an object browser plug-in.");
            if (type.GetCustomAttributes(typeof(PluginDescriptionAttribute), false).Length == 0)
                throw new InvalidOperationException(type.FullName + " has no PluginDescription.");
            ObjectBrowserPlugin plugin = (ObjectBrowserPlugin)Activator.CreateInstance(type);
            plugin.Site = site;
            plugin.WindowHandle = windowHandle;
            _plugins.Add(plugin);
            return plugin;
        }
    }

    /// <summary>
    /// Settings of the object-browser plug-ins: the &lt;settings&gt;&lt;add name value/&gt; of the
    /// plug-in's entry under &lt;plugins&gt; in the configuration file.
    /// </summary>
    public class ObjectBrowserPluginSetting
    {
        /// <summary>The named setting of the named plug-in; throws when either is not configured.</summary>
        public string GetPluginSettings(string pluginName, string settingName)
        {
            SourceCode.Configuration.PluginElement plugin = SourceCode.Configuration.ConfigurationManager.Plugins[pluginName];
            if (plugin == null)
                throw new ArgumentException("No object browser plug-in is configured as '" + pluginName + "'.", "pluginName");
            SourceCode.Configuration.SettingElement setting = plugin.Settings[settingName];
            if (setting == null)
                throw new ArgumentException("The plug-in '" + pluginName + "' has no setting '" + settingName + "'.", "settingName");
            return setting.Value;
        }
    }

    /// <summary>
    /// Object browser of the studio: its plug-ins and the context they follow.
    /// </summary>
    public interface IObjectBrowserService
    {
        ObjectBrowserPluginsManager ObjectBrowserPluginsManager { get; }
        UI.ObjectBrowserUIManager ObjectBrowserUIManager { get; }
        object Context { get; set; }
    }

    /// <summary>
    /// Object browser of a wizard, which follows the item the wizard's page edits.
    /// </summary>
    public interface IContextBrowserService
    {
        ObjectBrowserPluginsManager ObjectBrowserPluginsManager { get; }
        object Context { get; set; }
    }

    public class ObjectBrowserService : IObjectBrowserService, IContextBrowserService
    {
        private readonly ObjectBrowserPluginsManager _manager = new ObjectBrowserPluginsManager();
        private readonly UI.ObjectBrowserUIManager _uiManager = new UI.ObjectBrowserUIManager();
        private object _context;

        public ObjectBrowserPluginsManager ObjectBrowserPluginsManager
        {
            get { return _manager; }
        }

        public UI.ObjectBrowserUIManager ObjectBrowserUIManager
        {
            get { return _uiManager; }
        }

        /// <summary>The designer's current object; each plug-in is told of a change.</summary>
        public object Context
        {
            get { return _context; }
            set
            {
                _context = value;
                foreach (IObjectBrowserPlugin plugin in _manager.ObjectBrowserPlugins)
                    plugin.Context = value;
            }
        }
    }
}
