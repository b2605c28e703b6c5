using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    /// <summary>
    /// This Plugin Creates Nodes for a TreeView inside the Management and the Workflow Admintools based on K2 Server Information.
    /// There is a root node, and subnodes below this namely Processes and Worklists. 
    /// </summary>
    [PluginDescription("K2 Server Management Plugin")]
    public class K2ServerPlugin : ManagementPlugin
    {
        #region Methods

        /// <summary>
        /// The constructor without arguments builds a root from an empty data string, which suits
        /// the descriptive server list; the other constructor passes the host dictionary to the
        /// root.
        /// </summary>
        private Dictionary<String, String> dic;

        public K2ServerPlugin()
        {
            this.PluginName = Resources.K2Server_PluginName;

            // Ovverridden Methods:
            this.Root = new K2ServerRootItem(Resources.K2Server_Root, String.Empty);
        }

        public K2ServerPlugin(Dictionary<String, String> xdata)
            : base(xdata)
        {
            this.PluginName = Resources.K2Server_PluginName;
            // Overridden Methods:
            this.Root = new K2ServerRootItem(Resources.K2Server_Root, xdata);
        }

        #endregion

    }
}
