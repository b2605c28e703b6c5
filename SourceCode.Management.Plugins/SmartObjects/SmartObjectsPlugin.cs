using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects
{
    /// <summary>
    /// The management plugin that represents SmartObjects.
    /// This is the root of the management node tree.
    /// </summary>
    [PluginDescription("SmartObjects Management Plugin")]
    public class SmartObjectsPlugin : ManagementPlugin
    {
        /// <summary>
        /// Creates a new instance of the SmartObjectsPlugin class.
        /// </summary>
        public SmartObjectsPlugin()
        {
            // The parameterless form passes the literal "Root" as the root item's data string.
            PluginName = "SmartObjects";
            Root = new SmartObjectsRootItem(Resources.SmartObjects_Root, "Root");
        }

        /// <summary>
        /// Creates a new instance of the SmartObjectsPlugin class.
        /// </summary>
        /// <param name="xdata"></param>
        public SmartObjectsPlugin(Dictionary<string, string> xdata) : base(xdata)
        {
            PluginName = "SmartObjects";
            // Passes the plugin's xdata to the root, which uses it in non-descriptive views.
            Root = new SmartObjectsRootItem(Resources.SmartObjects_Root, xdata);
        }
    }
}
