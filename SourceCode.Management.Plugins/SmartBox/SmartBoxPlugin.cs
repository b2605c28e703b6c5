/*
 * Plugin entry point described as "SmartBox Management Plugin". Both constructors set PluginName
 * to "SmartBox" and build the tree root, passing SmartBoxRootItem either the literal data "Root"
 * or the caller's xdata dictionary.
 */
using System;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartBox
{
    [PluginDescription("SmartBox Management Plugin")]
    public class SmartBoxPlugin : ManagementPlugin
    {
        public SmartBoxPlugin()
        {
            PluginName = "SmartBox";
            Root = new SmartBoxRootItem(Resources.SmartBox_Root,
                                        "Root");
        }



        public SmartBoxPlugin(System.Collections.Generic.Dictionary<String, String> xdata)
            : base(xdata)
        {
            PluginName = "SmartBox";
            Root = new SmartBoxRootItem(Resources.SmartBox_Root,
                                        xdata);
        }
    }
}
