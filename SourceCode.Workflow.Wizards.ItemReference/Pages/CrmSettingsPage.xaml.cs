/*
 * Collects a CRM web service URL, organization and entity for an item reference event and stores
 * them on the event's CrmEventItem. On activation it copies the stored values into the controls,
 * first filling URL and organization from the environment's default CRM server field when no
 * organization is stored, then reloads the entity list to reselect the saved entity. Edits to the
 * URL or organization boxes clear the entity list and selection through ClearEntities, but only
 * while _isWizardPageActivated is true. The list is then reloaded lazily when the drop-down opens.
 * Validation copies the control values back into the event item and asks the server for the chosen
 * entity, and a test button checks the URL by fetching organizations.
 */
namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using Design.ItemReference;
    using Plugins.Crm;
    using Resources;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Common.ItemReference;
    using SourceCode.Workflow.Design;
    using WizardFramework.Controls;
    using Wizards.SharePoint.Common;

    /// <summary>
    /// Interaction logic for CrmSettingsPage.xaml
    /// </summary>
    public partial class CrmSettingsPage
    {
        /// <summary>
        /// True from the end of OnActivate until OnDeactivate. It gates ClearEntities, and decides
        /// whether the Validate methods read the controls (true) or only the values already stored
        /// on CrmEventItem (false).
        /// </summary>
        private bool _isWizardPageActivated;
        /// <summary>
        /// Entity picked in the combo box. ValidateEntity writes its UniqueName back to the event
        /// item, and ClearAttributes compares it with the stored name.
        /// </summary>
        private CrmEntity _selectedEntity;
        /// <summary>
        /// Set by the test button before the dialog opens, because the CheckValidCrmUrl callback
        /// receives only the event args and reads the URL from here.
        /// </summary>
        private Uri _webServiceUrl;
        /// <summary>
        /// Written by CheckValidCrmUrl: null after a successful test, the exception text after a
        /// failure. The click handler reads it once the dialog has closed.
        /// </summary>
        private string _webServiceUrlErrorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrmSettingsPage"/> class.
        /// </summary>
        /// <param name="itemReferenceEvent">The item reference event.</param>
        public CrmSettingsPage(ItemReferenceEvent itemReferenceEvent)
            : base(itemReferenceEvent)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it wires up the named controls, which exist
            // only once the XAML has loaded.
            InitializePageContent();
        }

        /// <summary>
        /// Gets the CRM event item.
        /// </summary>
        /// <value>The CRM event item.</value>
        public CrmEventItem CrmEventItem
        {
            get
            {
                // Null when the event item is not a CrmEventItem; the page's methods use the
                // result without checking for null.
                return this.Event.EventItem as CrmEventItem;
            }
        }

        /// <summary>
        /// Gets the event.
        /// </summary>
        /// <value>The event.</value>
        public ItemReferenceEvent Event
        {
            get
            {
                return this.DataObject as ItemReferenceEvent;
            }
        }

        /// <summary>
        /// Releases unmanaged and, optionally, managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the dispose calls and the unsubscribe depend on disposing; the control
            // references and cached values below are nulled on every call.
            if (disposing)
            {
                if (null != crmSettingsPage)
                {
                    crmSettingsPage.Dispose();
                }

                if (null != webServiceUrlTestButton)
                {
                    // Detaching the handler stops the button's Click event from keeping a
                    // reference to this page.
                    webServiceUrlTestButton.Click -= webServiceUrlTestButton_Click;
                }

                if (null != entityNameComboBox)
                {
                    entityNameComboBox.Dispose();
                }

                if (null != organizationK2TextBox)
                {
                    organizationK2TextBox.Dispose();
                }

                if (null != webServiceUrlK2TextBox)
                {
                    webServiceUrlK2TextBox.Dispose();
                }
            }

            webServiceUrlContextButton = null;
            webServiceUrlTestButton = null;
            entityNameComboBox = null;
            organizationK2TextBox = null;
            organizationContextButton = null;
            webServiceUrlK2TextBox = null;
            _selectedEntity = null;
            _webServiceUrl = null;
            crmSettingsPage = null;
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Executed when the wizard page gets actived.
        /// </summary>
        /// <returns>
        /// <c>true</c> on successful activation.
        /// </returns>
        protected override bool OnActivate()
        {
            // An empty organization is taken to mean the event was never configured, so defaults
            // come from the environment.
            if (this.CrmEventItem.OrganizationName.IsEmpty())
            {
                this.PopulateEnvironmentFields();
            }

            this.webServiceUrlK2TextBox.SolriVo = this.CrmEventItem.WebServiceUrl;
            this.organizationK2TextBox.SolriVo = this.CrmEventItem.OrganizationName;
            if (this.CrmEventItem.WebServiceUrl.IsNotEmpty() && this.CrmEventItem.OrganizationName.IsNotEmpty())
            {
                // Replaces the organization box content with a SolriVo built from the design-time
                // string of the stored organization.
                this.organizationK2TextBox.SolriVo =
                   SolriVoFactory.CreateSolriVo<string>(this.CrmEventItem.OrganizationName.DesignTimeValue);
                if (null != this.CrmEventItem.EntityName &&
                    !string.IsNullOrEmpty(this.CrmEventItem.EntityName.DesignTimeValue))
                {
                    // PopulateEntities calls ClearEntities, which does nothing here because the
                    // activation flag is still false, so this explicit Clear is what stops the
                    // entities being added twice.
                    this.entityNameComboBox.Items.Clear();
                    this.PopulateEntities();

                    // select proper item
                    var selectedEntity =
                       this.entityNameComboBox.Items.Cast<CrmEntity>().FirstOrDefault(
                          i => i.UniqueName == this.CrmEventItem.EntityName.DesignTimeValue);
                    // Matching is on UniqueName while the box shows FriendlyName. If the stored
                    // entity no longer comes back from the server, nothing is selected and the
                    // check below drops the stored name.
                    if (selectedEntity != null)
                    {
                        this.entityNameComboBox.SolriVo = SolriVoFactory.CreateSolriVo<string>(selectedEntity.FriendlyName);
                        this._selectedEntity = selectedEntity;
                    }
                }
            }

            // For example, with a stored entity name but an empty URL, the entity is never
            // restored, the box stays empty and EntityName is reset to null.
            if (this.entityNameComboBox.SolriVo.IsEmpty())
            {
                this.CrmEventItem.EntityName = null;
            }

            Shared.AddContextService(this.webServiceUrlK2TextBox, this.Wizard);
            Shared.AddContextService(this.organizationK2TextBox, this.Wizard);

            // Set only after the fields are restored. Setting SolriVo on the text boxes above
            // raises TextChanged, and ClearEntities does nothing while this flag is false. The
            // restored entity name therefore survives activation.
            this._isWizardPageActivated = true;

            return base.OnActivate();
        }

        /// <summary>
        ///  Executed when the wizard page gets deactivated.
        /// </summary>
        /// <returns>
        /// <c>true</c> on successful deactivation.
        /// </returns>
        protected override bool OnDeactivate()
        {
            // After this, text changes no longer clear entities, and the Validate methods fall
            // back to the stored values without showing a URL error.
            this._isWizardPageActivated = false;
            return base.OnDeactivate();
        }

        /// <summary>
        /// Executed on wizard finish.
        /// </summary>
        /// <returns>
        /// True if valid; otherwise false.
        /// </returns>
        protected override bool OnValidate()
        {
            // All three are evaluated before the null check so each invalid field shows its own
            // error in one pass.
            var webServiceUrl = this.ValidateWebServiceUrl();
            var organization = this.ValidateOrganization();
            var entity = this.ValidateEntity();

            if (webServiceUrl == null || organization == null || entity == null)
            {
                return false;
            }

            try
            {
                // Accepts the page only if the server returns the entity; any exception's message
                // is shown beside the entity box.
                CrmHelper.GetEntity(webServiceUrl, organization, entity, SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata.EntityItems.EntityOnly);
            }
            catch (Exception ex)
            {
                this.ShowK2Error(this.entityNameComboBox, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called by the test connection dialog. It reports the result both in the dialog's event
        /// args and in _webServiceUrlErrorMessage.
        /// </summary>
        private void CheckValidCrmUrl(Controls.TestMethodEventArgs testMethodEventArgs)
        {
            if (testMethodEventArgs == null)
            {
                throw new ArgumentNullException("testMethodEventArgs");
            }

            try
            {
                // The test succeeds when this returns without throwing; the organizations it
                // returns are not used.
                CrmHelper.GetOrganizations(this._webServiceUrl);
                testMethodEventArgs.TestSucceeded = true;
                this._webServiceUrlErrorMessage = null;
            }
            catch (Exception ex)
            {
                testMethodEventArgs.TestFailedMessage = ex.Message;
                testMethodEventArgs.TestSucceeded = false;
                this._webServiceUrlErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Called from SelectionChanged before EntityName is overwritten, so the stored name is
        /// still the previous entity. For example, stored "account" and a new selection "contact"
        /// clear the attributes, while reselecting "account" keeps them.
        /// </summary>
        private void ClearAttributes()
        {
            if (this._selectedEntity == null || this.CrmEventItem == null || null == this.CrmEventItem.EntityName)
            {
                return;
            }

            if (this.CrmEventItem.EntityName.DesignTimeValue != this._selectedEntity.UniqueName)
            {
                this.CrmEventItem.Attributes.Clear();
            }
        }

        /// <summary>
        /// Resets error markers, the entity list and both the page's and the event item's entity,
        /// so a changed URL or organization cannot leave an entity from another server.
        /// </summary>
        private void ClearEntities()
        {
            if (this._isWizardPageActivated)
            {
                this.HideK2Error(this.webServiceUrlK2TextBox);
                this.HideK2Error(this.organizationK2TextBox);
                this.HideK2Error(this.entityNameComboBox);
                this.entityNameComboBox.Items.Clear();
                this.entityNameComboBox.Clear();
                this._selectedEntity = null;
                this.CrmEventItem.EntityName = null;
            }
        }

        /// <summary>
        /// Entities load on first open. If loading failed or returned nothing, the next open tries
        /// again.
        /// </summary>
        private void entityNameComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (!this.entityNameComboBox.HasItems)
            {
                this.PopulateEntities();
            }
        }

        private void entityNameComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing the items raises this with no added items; returning keeps the stored
            // entity untouched in that case.
            if (e.AddedItems.Count == 0)
            {
                return;
            }

            // The as cast yields null for a non-CrmEntity item, and that null clears EntityName
            // below.
            this._selectedEntity = e.AddedItems[0] as CrmEntity;
            this.ClearAttributes();
            if (this._selectedEntity != null)
            {
                this.CrmEventItem.EntityName =
                   SolriVoFactory.CreateSolriVo<string>(this._selectedEntity.UniqueName);
            }
            else
            {
                this.CrmEventItem.EntityName = null;
            }
        }

        /// <summary>
        /// Returns an empty collection when the URL is invalid or the fetch throws; in the second
        /// case the error is shown beside the URL box.
        /// </summary>
        private Collection<CrmOrganization> GetOrganizations()
        {
            Collection<CrmOrganization> organizations = new Collection<CrmOrganization>();
            var webServiceUrl = this.ValidateWebServiceUrl();

            if (webServiceUrl == null)
            {
                return organizations;
            }

            // Wait cursor during the blocking server call; finally restores it even when the call
            // throws.
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                organizations = CrmWizardHelper.GetOrganizations(webServiceUrl);
            }
            catch (Exception ex)
            {
                this.ShowK2Error(this.webServiceUrlK2TextBox, ex.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            return organizations;
        }

        private void InitializePageContent()
        {
            this.webServiceUrlK2TextBox.ContextBrowserButton = this.webServiceUrlContextButton;
            this.organizationK2TextBox.ContextBrowserButton = this.organizationContextButton;

            this.InitializeResources(
              false,
              Constants.CrmSettingsPage_HelpIndex);
        }

        /// <summary>
        /// Returns true on every path. For a CRM organization part it empties the box first so the
        /// part replaces the old content, and when the part carries a server it also fills the URL
        /// box with it.
        /// </summary>
        private bool organizationK2TextBox_AddingFieldPart(object sender, SolriVoPart part)
        {
            CrmOrganizationValueTypePart organizationPart = part as CrmOrganizationValueTypePart;
            if (organizationPart == null)
            {// Only support Crm organizations
                return true;
            }

            this.organizationK2TextBox.Clear();
            if (organizationPart.CrmServer != null)
            {
                this.webServiceUrlK2TextBox.SolriVo = null;
                this.webServiceUrlK2TextBox.SolriVo = new SolriVo(organizationPart.CrmServer);
            }

            return true;
        }

        private void organizationK2TextBox_FieldPartAdded(object sender, SolriVoPart part)
        {
            this.ClearEntities();
        }

        private void organizationK2TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.ClearEntities();
        }

        /// <summary>
        /// Both validations run before returning so missing URL and missing organization are
        /// flagged together.
        /// </summary>
        private void PopulateEntities()
        {
            this.ClearEntities();
            bool valid = true;

            var webServiceUrl = this.ValidateWebServiceUrl();
            if (webServiceUrl == null)
            {
                valid = false;
            }

            var organization = this.ValidateOrganization();
            if (organization == null)
            {
                valid = false;
            }

            if (!valid)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                var entities = CrmWizardHelper.GetAllEntities(webServiceUrl, organization);

                // A null result leaves the list empty without showing an error.
                if (entities == null)
                {
                    return;
                }

                foreach (var entity in entities)
                {
                    this.entityNameComboBox.Items.Add(entity);
                }
            }
            catch (Exception ex)
            {
                this.ShowK2Error(this.entityNameComboBox, ex.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Fills the event item from the environment's default CRM server field; returns with
        /// nothing changed if no such field exists.
        /// </summary>
        private void PopulateEnvironmentFields()
        {
            var file = DesignHelper.GetDefaultFieldFromEnvironment(typeof(CrmServerField));
            if (file == null)
            {
                return;
            }

            var crmServerField = CrmServerField.GetCrmServerField(file);
            if (crmServerField == null)
            {
                return;
            }

            // The URL is stored even when no organization can be settled below.
            this.CrmEventItem.WebServiceUrl = file;
            var organization = crmServerField.Organization;

            if (string.IsNullOrEmpty(organization))
            {
                // if no organization is specified the wizard loads the organizations from the server
                // if there is only one organization we select it, otherwise the user has to select one.
                Collection<CrmOrganization> organizations = this.GetOrganizations();

                // For example, one organization on the server is picked automatically; zero or two
                // or more leave the organization empty for the user to choose.
                if (organizations.Count == 1)
                {
                    organization = organizations[0].UniqueName;
                }
            }

            if (!string.IsNullOrEmpty(organization))
            {
                this.CrmEventItem.OrganizationName = new SolriVo(new ValueTypePart(organization));
            }
        }

        private string ValidateEntity()
        {
            // While the page is active the combo selection overrides the stored name; otherwise
            // the stored value is checked as it is.
            if (this._isWizardPageActivated && this._selectedEntity != null)
            {
                this.CrmEventItem.EntityName =
                   SolriVoFactory.CreateSolriVo<string>(this._selectedEntity.UniqueName);
            }

            // Returns the entity's unique name, or shows a supply-value error and returns null.
            if (null == this.CrmEventItem.EntityName || string.IsNullOrEmpty(this.CrmEventItem.EntityName.DesignTimeValue))
            {
                this.ShowK2Error(this.entityNameComboBox, Strings.Error_SupplyValue);
            }
            else
            {
                this.HideK2Error(this.entityNameComboBox);
                return this.CrmEventItem.EntityName.DesignTimeValue;
            }

            return null;
        }

        private string ValidateOrganization()
        {
            if (this._isWizardPageActivated)
            {
                // Copies the box even when it is empty, so clearing the box also clears the stored
                // organization.
                this.CrmEventItem.OrganizationName = this.organizationK2TextBox.SolriVo;
            }

            if (null == this.CrmEventItem.OrganizationName ||
                string.IsNullOrEmpty(this.CrmEventItem.OrganizationName.DesignTimeValue))
            {
                this.ShowK2Error(this.organizationK2TextBox, Strings.Error_SupplyValue);
            }
            else
            {
                this.HideK2Error(this.organizationK2TextBox);
                return this.CrmEventItem.OrganizationName.DesignTimeValue;
            }

            return null;
        }

        private Uri ValidateWebServiceUrl()
        {
            Uri uri = null;

            // Outside activation no error is shown and the stored value is used silently.
            if (this._isWizardPageActivated)
            {
                this.HideK2Error(this.webServiceUrlK2TextBox);
                this.CrmEventItem.WebServiceUrl = this.webServiceUrlK2TextBox.SolriVo;
            }

            if (null != this.CrmEventItem.WebServiceUrl && this.CrmEventItem.WebServiceUrl.DesignTimeValue != null)
            {
                // Converts the design-time string to a Uri; a null result means the value could
                // not be used as a web service URL.
                uri = CrmEnvironmentSettingsHelper.GetWebServiceUrl(this.CrmEventItem.WebServiceUrl.DesignTimeValue);
            }

            if (this._isWizardPageActivated && null == uri)
            {
                this.ShowK2Error(this.webServiceUrlK2TextBox, Strings.Error_SupplyValidUrlValue);
            }

            return uri;
        }

        /// <summary>
        /// Mirrors the organization handler: a CRM server field part empties the URL box first, and
        /// when the field names an organization, that name is put into the organization box.
        /// </summary>
        private bool webServiceUrlK2TextBox_AddingFieldPart(object sender, SolriVoPart part)
        {
            ArtifactLibraryFieldPart artifactLibraryFieldPart = part as ArtifactLibraryFieldPart;
            if (artifactLibraryFieldPart == null)
            {// Only support Server
                return true;
            }

            CrmServerField crmServerField = artifactLibraryFieldPart.Field as CrmServerField;
            if (crmServerField == null)
            {// Only support crm servers
                return true;
            }

            this.webServiceUrlK2TextBox.Clear();
            if (!string.IsNullOrEmpty(crmServerField.Organization))
            {
                this.organizationK2TextBox.SolriVo = null;
                this.organizationK2TextBox.SolriVo =
                   SolriVoFactory.CreateSolriVo<string>(crmServerField.Organization);
            }

            return true;
        }

        private void webServiceUrlK2TextBox_FieldPartAdded(object sender, SolriVoPart part)
        {
            this.ClearEntities();
        }

        private void webServiceUrlK2TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.ClearEntities();
        }

        private void webServiceUrlTestButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Stored in the field so the CheckValidCrmUrl callback can read it.
            this._webServiceUrl = this.ValidateWebServiceUrl();

            if (_webServiceUrl == null)
            {
                return;
            }

            // WizardData supplies the global credential cache to the dialog and is disposed once
            // the dialog has been shown.
            using (WizardData wizardData = new WizardData())
            {
                using (Controls.TestServerConnectionDialog testServerConnectionDialog = new Controls.TestServerConnectionDialog())
                {
                    testServerConnectionDialog.Show(this.Wizard, Controls.ConnectionType.WebService, this._webServiceUrl.ToString(), wizardData.GlobalCredentialCache, new Controls.TestMethodDelegate(this.CheckValidCrmUrl));
                }
            }

            // Relies on the callback having set the message during the dialog. If the dialog
            // closes without running the test, the message from the last test is used.
            if (!string.IsNullOrEmpty(this._webServiceUrlErrorMessage))
            {
                this.ShowK2Error(this.webServiceUrlK2TextBox, this._webServiceUrlErrorMessage);
            }
            else
            {
                this.HideK2Error(this.webServiceUrlK2TextBox);
            }
        }
    }
}
