/*
 * Builds the property wizard that edits an existing item reference event. Initialize takes the
 * event from the parent being edited, adds five pages in a fixed order that all share it, and
 * opens on the first page. The credential cache created in the constructor goes only to the
 * SharePoint settings page and is dropped on dispose. Finish succeeds only when WizardHelper finds
 * no page with an error.
 */
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.Wizards.ItemReference.Pages;
using SourceCode.Workflow.WizardFramework;
using System.Net;

namespace SourceCode.Workflow.Wizards.ItemReference
{
    [ConfigurationName("A116FE30-87C1-44FC-93AD-E49F049BE3D5")]
    [DisplayName("SourceCode.Workflow.Wizards.ItemReference.Resources.Strings", "PropertyWizardDisplayName", typeof(ItemReferenceEventPropertyWizard))]
    [Description("SourceCode.Workflow.Wizards.ItemReference.Resources.Strings", "PropertyWizardDescription", typeof(ItemReferenceEventPropertyWizard))]
    public class ItemReferenceEventPropertyWizard : PropertyWizard
    {
        private CredentialCache _credentialsCache;
        private ItemReferenceEvent _event;

        public ItemReferenceEventPropertyWizard()
        {
            Definition = new ItemReferencePropertyWizardDefinition();
            _credentialsCache = new CredentialCache();
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            // The Parent property of WizardInitializeArgs
            // allow you to access the object you were working on.
            // You can use it for your wizard.
            base.Initialize(e);
            // When the parent is not an ItemReferenceEvent, _event stays null and every page is
            // built with null.
            if (e.Parent is ItemReferenceEvent)
            {
                _event = e.Parent as ItemReferenceEvent;
            }

            Pages.Add(new ActionSelectionPage(_event));
            Pages.Add(new CrmSettingsPage(_event));
            Pages.Add(new CrmAttributesPage(_event));
            Pages.Add(new SharePointSettingsPage(_event, _credentialsCache));
            Pages.Add(new SharePointFilterPage(_event));
            StartupPage = Pages[0];
        }

        #region Methods

        protected override void Dispose(bool disposing)
        {
            _credentialsCache = null;

            base.Dispose(disposing);
        }

        protected override bool OnFinish(IWizardHostService host)
        {
            // A null result means no page reports an error, so the finish is allowed.
            var errorPage = WizardHelper.GetErrorPage(Host, Pages);
            if (errorPage == null)
            {
                return true;
            }

            // Moving back to the failing page and returning false refuses the finish, so the user
            // can correct the page first.
            OnNavigateToPage(errorPage, Direction.Backward);
            return false;
        }

        #endregion Methods
    }
}
