/*
 * An object browser plugin for CRM servers. It registers images under keys that the root, server
 * and organization nodes later look up, then builds the root node. The root is keyed by the full
 * type name of CrmServerField.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using System.Security.Principal;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Plugins.Crm.Properties;
    using SourceCode.Workflow.Plugins.EnvironmentSettings;
    using SourceCode.Workflow.Plugins.ObjectBrowser;

    [PluginDescriptionAttribute("CrmServerBrowser")]
    public class CrmServerBrowserPlugin : ObjectBrowserPlugin
    {
        #region Constructors
        public CrmServerBrowserPlugin()
        {
            Images.Add("CrmServersOpen", new ObjectBrowserImage(Resources.CrmServersOpen));
            Images.Add("CrmServer", new ObjectBrowserImage(Resources.CrmServer));
            Images.Add("Organization", new ObjectBrowserImage(Resources.Organization));
            // Collapsed images
            CollapsedImages.Add("CrmServersClosed", new ObjectBrowserImage(Resources.CrmServersClosed));
            // The root is built after the images are registered because its constructor reads the
            // "CrmServersClosed" and "CrmServersOpen" entries.
            RootItem = new CrmServersPluginRoot(this, typeof(CrmServerField).ToString());
        }
        #endregion // Constructors
    }
}
