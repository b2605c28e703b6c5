/*
 * The root node of the CRM server browser. It cannot be dragged but can be queried. It wraps each
 * environment field supplied through the base root in a CrmServerPluginField.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using SourceCode.Workflow.Plugins.EnvironmentSettings;
    using SourceCode.Workflow.Plugins.ObjectBrowser;
    using SourceCode.Workflow.Plugins.Crm;
    using SourceCode.EnvironmentSettings.Client;

    public class CrmServersPluginRoot : EnvironmentPluginRoot
    {
        #region Constructors
        public CrmServersPluginRoot(ObjectBrowserPlugin plugin, string fieldType) :
            base(plugin, fieldType)
        {
            CollapsedImage = ObjectBrowserPlugin.CollapsedImages["CrmServersClosed"];
            Image = ObjectBrowserPlugin.Images["CrmServersOpen"];
            Text = Properties.Resources.CrmServers;
            AllowDrag = false;
            AllowQuery = true;
        }
        #endregion // Constructors

        public override ObjectBrowserItem CreateNewFieldContainer(EnvironmentField field)
        {
            // A field that is not a CrmServerField becomes null here, so the CrmServerPluginField
            // constructor throws ArgumentNullException.
            return new CrmServerPluginField(ObjectBrowserPlugin, field as CrmServerField);
        }
    }
}
