/*
 * A browser node for one CRM organization listed under a server node. Its text is the
 * organization's unique name and its description is the friendly name. Dragging it yields a
 * serialized value part that pairs the parent server's environment field with that unique name.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using System.Security.Principal;
    using SourceCode.Workflow.Common.ItemReference;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Plugins.EnvironmentSettings;
    using SourceCode.Workflow.Plugins.ObjectBrowser;
    using SourceCode.Workflow.Plugins.Crm;
    using SourceCode.EnvironmentSettings.Client;

    public class CrmOrganizationPluginField : EnvironmentPluginField
    {
        public CrmOrganizationPluginField(ObjectBrowserPlugin plugin, CrmServerField environmentField, string uniqueName, string friendlyName)
            : base(plugin, environmentField)
        {
            AllowDrag = true;
            AllowQuery = false;
            Image = ObjectBrowserPlugin.Images["Organization"];
            Text = uniqueName;
            Description = friendlyName;
        }

        public override object DragData
        {
            get
            {
                if (AllowDrag)
                {
                    // The parent must be a CrmServerPluginField, because the server field is read
                    // from it. Any other parent makes the cast yield null and the member access
                    // throw.
                    using (ArtifactLibraryFieldPart part = new ArtifactLibraryFieldPart((Parent as CrmServerPluginField).CrmEnvironmentField))
                    {
                        using (CrmOrganizationValueTypePart dragPart = new CrmOrganizationValueTypePart(part, Text))
                        {
                            // The stream is produced inside both using blocks, so it is taken
                            // before either part is disposed.
                            return dragPart.CloneToStream();
                        }
                    }
                }
                else return null;
            }
        }
    }
}
