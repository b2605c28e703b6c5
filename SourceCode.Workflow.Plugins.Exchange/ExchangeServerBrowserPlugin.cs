/*
 * Registers the Exchange server browser as an object browser plugin. The constructor loads the
 * node icons into the plugin's shared image tables under string keys, then installs the root node
 * that lists Exchange server environment fields.
 */
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Design.Exchange.EnvironmentSettings;
using SourceCode.Workflow.Plugins.Exchange.Properties;

namespace SourceCode.Workflow.Plugins.Exchange
{
    [PluginDescriptionAttribute("ExchangeServerBrowser")]
    public class ExchangeServerBrowserPlugin : ObjectBrowserPlugin
    {
        #region Constructor

        public ExchangeServerBrowserPlugin()
        {
            // The root and item classes look these keys up by the same strings. The images must be
            // added before RootItem is created, because the root constructor reads two of them.
            Images.Add("ExchangeServerRootOpen", new ObjectBrowserImage(Resources.ExchangeServers16_open));
            Images.Add("ExchangeServerItem", new ObjectBrowserImage(Resources.ExchangeServer16_open));
            Images.Add("ExchangeStorageGroup", new ObjectBrowserImage(Resources.StorageGroup16));
            Images.Add("ExchangeMailboxDatabase", new ObjectBrowserImage(Resources.Mailboxdatabase16));
            CollapsedImages.Add("ExchangeServerRootCollapsed", new ObjectBrowserImage(Resources.ExchangeServers16_closed));

            // Setup root item
            RootItem = new ExchangeServerRoot(this, typeof(ExchangeServerField).ToString());
        }

        #endregion Constructor
    }
}
