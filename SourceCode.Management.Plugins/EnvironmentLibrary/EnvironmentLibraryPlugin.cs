using SourceCode.Management.Plugins.Management;
using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    /// <summary>
    /// Entry point of the plugin. The root node is chosen by which constructor the console calls.
    /// </summary>
    [PluginDescription("Environment Library Management Plugin")]
    public class EnvironmentLibraryPlugin : ManagementPlugin
    {
        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryPlugin class.
        /// </summary>
        public EnvironmentLibraryPlugin()
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            // The parameterless form passes an empty data string, so the root gets no XData.
            Root = new EnvironmentLibraryRootItem(Resources.EnvironmentLibrary_Root, string.Empty);
        }

        /// <summary>
        /// Initializes a new instance of the EnvironmentLibraryPlugin class.
        /// </summary>
        public EnvironmentLibraryPlugin(Dictionary<string, string> xdata)
            : base(xdata)
        {
            PluginName = Resources.EnvironmentLibrary_PluginName;
            // The XData form passes host server keys on to the root, which uses them in the
            // non-descriptive view.
            Root = new EnvironmentLibraryRootItem(Resources.EnvironmentLibrary_Root, xdata);
        }
    }
}
