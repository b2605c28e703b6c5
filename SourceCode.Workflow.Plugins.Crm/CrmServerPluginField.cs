/*
 * A browser node for one configured CRM server. It shows the server URL, can be dragged and
 * queried, and expanding it lists the server's organizations as child nodes. Dragging yields a
 * serialized artifact-library part wrapping the server field. Failures while loading children are
 * shown in an error dialog instead of propagating to the caller.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using System;
    using System.Collections.ObjectModel;
    using System.Security.Principal;
    using SourceCode.Workflow.Common.ItemReference;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Plugins.EnvironmentSettings;
    using SourceCode.Workflow.Plugins.ObjectBrowser;
    using SourceCode.Workflow.Plugins.Crm;
    using System.Globalization;
    using SourceCode.EnvironmentSettings.Client;

    public class CrmServerPluginField : EnvironmentPluginField
    {
        #region Constructors

        public CrmServerPluginField(ObjectBrowserPlugin plugin, CrmServerField environmentField)
            : base(plugin, environmentField)
        {
            // The check runs after the base constructor has already received the argument. It does
            // stop the WebServiceUrl read below from failing on null.
            if (environmentField == null)
                throw new ArgumentNullException("environmentField");

            Image = ObjectBrowserPlugin.Images["CrmServer"];
            Text = environmentField.WebServiceUrl;
            AllowDrag = true;
            AllowQuery = true;
        }
        #endregion // Constructors

        public CrmServerField CrmEnvironmentField
        {
            // A missing instance falls back to a new blank CrmServerField on every call, so
            // callers get a non-null field with empty properties. A non-CRM instance makes the
            // cast throw.
            get { return (CrmServerField)EnvironmentFieldInstance ?? new CrmServerField(); }
        }

        public override string Description
        {
            get { return CrmEnvironmentField.WebServiceUrl; }
        }

        #region ObjectBrowserPluginField Members
        public override object DragData
        {
            get
            {
                if (AllowDrag)
                {
                    // The stream is taken before the using block disposes the part.
                    using (ArtifactLibraryFieldPart part = new ArtifactLibraryFieldPart(CrmEnvironmentField))
                        return part.CloneToStream();
                }
                else return null;
            }
        }

        #endregion // ObjectBrowserPluginField Members

        protected override void OnLoadItems()
        {
            try
            {
                // A null or malformed URL makes the Uri constructor throw, and the catch below
                // reports that in a dialog.
                Collection<CrmOrganization> organizations = CrmWizardHelper.GetOrganizations(new Uri(this.CrmEnvironmentField.WebServiceUrl));
                // Zero organizations shows an error naming the URL and the current Windows
                // account. The loop then adds nothing.
                if (organizations.Count == 0)
                {
                    CrmServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, new Exception(string.Format(CultureInfo.InvariantCulture, Properties.Resources.errorNoOrganizations, this.CrmEnvironmentField.WebServiceUrl, WindowsIdentity.GetCurrent().Name)));
                }
                foreach (CrmOrganization organization in organizations)
                {
                    // Every child shares this node's server field and differs only in the names
                    // passed in.
                    Items.Add(new CrmOrganizationPluginField(ObjectBrowserPlugin, CrmEnvironmentField, organization.UniqueName, organization.FriendlyName));
                }
            }
            catch (Exception ex)
            {
                // Children added before the failure remain in Items.
                CrmServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, ex);
            }
        }
    }
}
