/*
 * Drives the wizard that creates or re-runs an item reference event in a workflow. Each of the
 * four initialize entry points runs its base step and then InitializeWizard. That method chooses
 * the event by Status: new runs create an event, insert it into the parent's event activity at the
 * requested index and attach this wizard's definition, while re-execution reuses the parent event.
 * Seven pages, from welcome to success, then share that event and a fresh credential cache. On a
 * finish without page errors, a CRM event item generates its process XML field and attributes XML.
 */
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.ItemReference;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.Wizards.ItemReference.Pages;
using SourceCode.Workflow.WizardFramework;
using System.Drawing;
using System.Net;

namespace SourceCode.Workflow.Wizards.ItemReference
{
    [ConfigurationName("2FDD973F-7E5B-4E16-A2F2-A02C8054C6C8")]
    [DisplayName("SourceCode.Workflow.Wizards.ItemReference.Resources.Strings", "Toolbox_DisplayName", typeof(ItemReferenceEventWizard))]
    [Description("SourceCode.Workflow.Wizards.ItemReference.Resources.Strings", "Toolbox_Description", typeof(ItemReferenceEventWizard))]
    [ToolboxBitmap(typeof(ItemReferenceEventWizard), "Resources.Images.Toolbox.ico")]
    public class ItemReferenceEventWizard : Wizard
    {
        private CredentialCache _credentials;
        private ItemReferenceEvent _itemReferenceEvent;

        public ItemReferenceEventWizard()
        {
            Definition = new ItemReferenceWizardDefinition();
        }

        #region Public Properties

        /// <summary>
        /// The definition used to execute this wizard.
        /// </summary>
        public ItemReferenceWizardDefinition ItemReferenceDefinition
        {
            // The as cast gives null if Definition holds anything other than an
            // ItemReferenceWizardDefinition.
            get { return Definition as ItemReferenceWizardDefinition; }
        }

        #endregion Public Properties

        #region Public Methods

        public override void InitializeForDelayedExecution(WizardInitializeArgs e)
        {
            // Base initialization runs before the pages are built, and the other three entry
            // points keep the same order.
            base.InitializeForDelayedExecution(e);
            InitializeWizard(e);
        }

        public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewDelayedExecution(e);
            InitializeWizard(e);
        }

        public override void InitializeForNewExecution(WizardInitializeArgs e)
        {
            base.InitializeForNewExecution(e);
            InitializeWizard(e);
        }

        public override void InitializeForReExecution(WizardInitializeArgs e)
        {
            base.InitializeForReExecution(e);
            InitializeWizard(e);
        }

        #endregion Public Methods

        #region Methods

        protected override bool OnFinish(IWizardHostService host)
        {
            var errorPage = WizardHelper.GetErrorPage(Host, Pages);
            if (errorPage == null)
            {
                // Any other kind of event item, or a null one, skips XML generation and still
                // finishes successfully.
                var itemReferenceEventItem = _itemReferenceEvent.EventItem as CrmEventItem;
                if (itemReferenceEventItem != null)
                {
                    // The process XML field is created before the attributes XML, the order in
                    // which the two calls are made.
                    itemReferenceEventItem.CreateProcessXmlField();
                    itemReferenceEventItem.CreateAttributesXml();
                }

                return true;
            }

            // Going back to the page with the error and returning false keeps the wizard from
            // finishing.
            OnNavigateToPage(errorPage, Direction.Backward);
            return false;
        }

        protected override bool OnNavigateToPage(WizardPage destinationPage, Direction direction)
        {
            return base.OnNavigateToPage(destinationPage, direction);
        }

        #endregion Methods

        #region Private Methods

        private void InitializeWizard(WizardInitializeArgs wizardInitializeArgs)
        {
            // Each initialization makes a new cache, so credentials from an earlier initialization
            // of this instance are not reused.
            _credentials = new CredentialCache();

            // For any other status, _itemReferenceEvent keeps its previous value, which is null on
            // a new instance, and the pages receive that value.
            switch (Status)
            {
                case WizardStatus.New:
                case WizardStatus.NewDelayed:
                    _itemReferenceEvent = new ItemReferenceEvent();
                    // The event is inserted at the caller's index in the parent's event activity,
                    // and only then is this wizard's definition attached to it.
                    WizardHelper.GetEventActivity(wizardInitializeArgs.Parent).Events.Insert(wizardInitializeArgs.InsertIndex, _itemReferenceEvent);
                    _itemReferenceEvent.Definition = (ItemReferenceWizardDefinition)Definition;
                    break;
                case WizardStatus.ReExec:
                case WizardStatus.ReExecDelayed:
                    // A parent that is not an ItemReferenceEvent gives null here.
                    _itemReferenceEvent = wizardInitializeArgs.Parent as ItemReferenceEvent;
                    break;
            }

            // Every page receives the same event instance, so changes made on one page are seen by
            // the pages that follow.
            Pages.Add(new WelcomePage(_itemReferenceEvent));
            Pages.Add(new ActionSelectionPage(_itemReferenceEvent));
            Pages.Add(new SharePointSettingsPage(_itemReferenceEvent, _credentials));
            Pages.Add(new SharePointFilterPage(_itemReferenceEvent));
            Pages.Add(new CrmSettingsPage(_itemReferenceEvent));
            Pages.Add(new CrmAttributesPage(_itemReferenceEvent));
            Pages.Add(new SuccessfulPage(_itemReferenceEvent));
        }

        #endregion Private Methods
    }
}
