/*
 * Registers a plugin named Services whose tree starts at a ServicesRootItem. The parameterless
 * constructor gives the root the literal "Root" as data, while the dictionary constructor passes
 * its host keys on to the root.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.SmartObjects.Services.Management;

namespace SourceCode.Management.Plugins.SmartObjects.Services
{
    [PluginDescription("SmartObject Services Management Plugin")]
    public class ServicesPlugin : ManagementPlugin
    {
        public ServicesPlugin()
            : base()
        {
            PluginName = @"Services";
            Root = new ServicesRootItem(Resources.Services_Root, "Root");
        }

        public ServicesPlugin(Dictionary<string, string> xdata)
            : base(xdata)
        {
            PluginName = @"Services";
            Root = new ServicesRootItem(Resources.Services_Root, xdata);
        }
    }
}
