/*
 * Lets the user choose the kind of item reference an event uses and name the event, then shows
 * either the SharePoint or the CRM wizard pages to match. One item is built per
 * ReferenceItemEventAction value, and the item matching the event's current action is preselected.
 * Changing the selection re-initializes the event for the new action and reapplies page
 * visibility. The name box is reloaded from Event.Name on each activation, checked in OnValidate,
 * and copied back to Event.Name on deactivation when it holds a value. Double-clicking any item
 * advances the wizard.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Input;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ItemReference.Resources;
using EnumHelper = SourceCode.Workflow.Design.ItemReference.EnumHelper;
using Shared = SourceCode.Workflow.Wizards.SharePoint.Common.Shared;
using FieldFilters = SourceCode.Workflow.Wizards.SharePoint.Common.FieldFilters;

#endregion

namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
	/// <summary>
	/// Interaction logic for ActionSelectionPage.xaml
	/// </summary>
    public partial class ActionSelectionPage
    {
        #region Constructors

        public ActionSelectionPage(ItemReferenceEvent itemReferenceEvent): base(itemReferenceEvent)
		{
            InitializeComponent();

            // InitializeComponent must run first, because this fills the selector and text box
            // that it creates.
            InitializePageContent();
		}

        #endregion

        #region Properties

        public ItemReferenceEvent Event
        {
            // Yields null when DataObject is not an ItemReferenceEvent, and every member that
            // dereferences Event would then throw.
            get { return (DataObject as ItemReferenceEvent); }
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (k2ActionSelector != null)
                {
                    // Unhooks the handler attached to each item in InitializePageContent; the cast
                    // holds because K2ActionItem is the only type added there.
                    foreach (object obj in k2ActionSelector.Items)
                        ((K2ActionItem) obj).MouseDoubleClick -= k2Action_MouseDoubleClick;

                    k2ActionSelector.Dispose();
                }

                if (k2TextBoxEvent != null) k2TextBoxEvent.Dispose();

                if (actionSelectionPage != null) actionSelectionPage.Dispose();
            }

            // Fields are cleared even when disposing is false, and the null checks above then make
            // a repeated call skip disposal.
            k2ActionSelector = null;
            k2TextBoxEvent = null;
            actionSelectionPage = null;

            base.Dispose(disposing);
        }

        protected override bool OnActivate()
        {
            k2TextBoxEvent.ParentWindowHandle = Wizard.Host.WindowHandle;
            // Builds a fresh value from Event.Name on every activation, so an edit survives
            // leaving the page only if OnDeactivate copied it back.
            k2TextBoxEvent.SolriVo = Shared.GetNewSolriVo(Event.Name);

            return base.OnActivate();
        }

        protected override bool OnDeactivate()
        {
            // A null or empty value leaves Event.Name as it was, and leaving the page is never
            // blocked here.
            if (k2TextBoxEvent.SolriVo != null && !string.IsNullOrEmpty(k2TextBoxEvent.SolriVo.DesignTimeValue))
            {
                Event.Name = k2TextBoxEvent.SolriVo.DesignTimeValue;
            }

            return true;
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            // Page visibility is applied once the plugin context is set, since InitializePages
            // does nothing while Wizard is null.
            InitializePages();
        }

        protected override bool OnValidate()
        {
            // The empty check comes first so a blank name gets the specific empty message instead
            // of the general name-rule error.
            if (k2TextBoxEvent.IsEmpty)
            {
                ShowK2Error(k2TextBoxEvent, Strings.validation_Empty);

                return false;
            }

            string error;
            if (!SourceCode.Workflow.Wizards.Validation.StandardValidation.IsValidK2ObjectName(Event,
                                                                                               k2TextBoxEvent.
                                                                                                   DesignTimeValue,
                                                                                               out error))
            {
                ShowK2Error(k2TextBoxEvent, error);

                return false;
            }

            return true;
        }

        private void InitializePageContent()
        {
            this.InitializeResources(false, Constants.ActionSelectionPage_HelpIndex);

            // Enum.GetValues returns values sorted by their underlying numbers, which sets the
            // list order. Item text comes from ConvertToString and is mapped back with
            // ConvertToEventType in the selection handler, so the two must round-trip.
            foreach (ReferenceItemEventAction eventAction in Enum.GetValues(typeof(ReferenceItemEventAction)))
            {
                var item =
                    new K2ActionItem(
                        EnumHelper.ConvertToString(eventAction));

                k2ActionSelector.Items.Add(item);

                item.MouseDoubleClick += k2Action_MouseDoubleClick;

                if (eventAction == Event.Definition.SelectedAction)
                {
                    item.IsSelected = true;
                }
            }

            k2TextBoxEvent.SolriVo = Shared.GetNewSolriVo(Event.Name);
            // The name box is restricted to the parts that FieldFilters.ValueTypeParts allows.
            k2TextBoxEvent.FieldPartFilter = FieldFilters.ValueTypeParts;
        }

        private void InitializePages()
        {
            // With no wizard yet there are no pages to toggle, so the call is a no-op.
            if (Wizard != null)
            {
                // Initialize Pages based on Event Type
                switch (Event.Definition.SelectedAction)
                {
                    case ReferenceItemEventAction.SharePointListItem:
                    case ReferenceItemEventAction.SharePointDocument:

                        // List items and documents both use the SharePoint settings and filter pages, so
                        // each page's content is rebuilt here before it is shown, and the two CRM
                        // pages are hidden.
                        var sharePointSettingsPage = (SharePointSettingsPage)Wizard.Pages["sharePointSettingsPage"];
                        sharePointSettingsPage.InitializePageContent();
                        Wizard.Pages["sharePointSettingsPage"].Visible = true;

                        var sharePointFilterPage = (SharePointFilterPage)Wizard.Pages["sharePointFilterPage"];
                        sharePointFilterPage.InitializePageContent();
                        Wizard.Pages["sharePointFilterPage"].Visible = true;

                        Wizard.Pages["crmSettingsPage"].Visible = false;
                        Wizard.Pages["crmAttributesPage"].Visible = false;
                        break;
                    // Only CRMEntity switches to the CRM pages. Any other action value matches no
                    // case and leaves every page's visibility as it was.
                    case ReferenceItemEventAction.CRMEntity:
                        Wizard.Pages["sharePointSettingsPage"].Visible = false;
                        Wizard.Pages["sharePointFilterPage"].Visible = false;

                        Wizard.Pages["crmSettingsPage"].Visible = true;
                        Wizard.Pages["crmAttributesPage"].Visible = true;
                        break;
                }
            }
        }

        #endregion

        #region Event Handlers

        private void k2Action_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Moves forward through the wizard host no matter which item was double-clicked.
            Wizard.Host.ShowNextPage();
        }

        private void k2ActionSelector_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var item = (k2ActionSelector.SelectedItem as K2ActionItem);

            // Skips a missing selection or blank text, so ConvertToEventType is only called with
            // an item's label.
            if (item != null && !string.IsNullOrEmpty(item.Text))
            {
                var eventAction = EnumHelper.ConvertToEventType(item.Text);

                // Must run before InitializePages, whose switch reads
                // Event.Definition.SelectedAction to decide which pages to show.
                Event.InitializeEventItem(eventAction);

                InitializePages();
            }
        }

        #endregion
    }
}
