/*
 * Final page of the Active Directory wizard, showing follow-up options that depend on the chosen
 * action; ticking one chains a second wizard onto the current one. Ticking a box creates a wizard
 * from the configuration by name and initialises it on the same activity for a new execution. It
 * then sets that wizard's action, copies the user or group name from this wizard's create item and
 * adds it to AdWizard.ChainedWizards. Unticking removes the chained wizards' events from the
 * activity and drops them from the list. SetControlsVisibility shows or hides the check boxes
 * whenever the event's action or the page manager's state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing.Imaging;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.Wizards.ActiveDirectory.Controls;
using SourceCode.Workflow.Wizards.Exchange.WizardPages;
using SourceCode.Workflow.Wizards.Common;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for SummaryPage.xaml
    /// </summary>
    public partial class SummaryPage: ActiveDirectoryEventPage
    {
        #region Properties
        /// <summary>
        /// The result of an as-cast, so it is null when Wizard is not an IActiveDirectoryWizard.
        /// </summary>
        public IActiveDirectoryWizard AdWizard
        {
            get { return Wizard as IActiveDirectoryWizard; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the page without an event, so no initial visibility is applied and no
        /// PropertyChanged handler is attached.
        /// </summary>
        public SummaryPage()
        {
            InitializeComponent();

            PageHelpIndex = "61022";
        }

        /// <summary>
        /// Creates a new instance of Summary page.
        /// </summary>
        /// <param name="adEvent">A <see cref="ActiveDirectoryEvent"/> class that represents the AD event.</param>
        public SummaryPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            // Applies the current action straight away, before any change notification arrives.
            SetControlsVisibility(adEvent.Action);

            // Removing the handler first means this page never holds two subscriptions to the same
            // event.
            adEvent.PropertyChanged -= adEvent_PropertyChanged;
            adEvent.PropertyChanged += adEvent_PropertyChanged;

            PageHelpIndex = "61022";
        }

        void adEvent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes whose new value is an ActiveDirectoryEventAction reach
            // SetControlsVisibility; other property changes are ignored.
            if (e.NewValue is ActiveDirectoryEventAction)
            {
                SetControlsVisibility(
                    (ActiveDirectoryEventAction)e.NewValue
                    );
            }
        }
        #endregion

        #region Methods
        protected override void InitializeResources()
        {
            base.InitializeResources();

            //Set watermarkbitmap
            Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.ActiveDirectoryWizardPNG, ImageFormat.Png));
        }

        private void chkAddUserToGroup_Checked(object sender, RoutedEventArgs e)
        {
            // Nothing is created while any IActiveDirectoryWizard is already chained, so repeated
            // Checked events never add a second one here.
            if (!AdWizard.ChainedWizards.Any(w => w is IActiveDirectoryWizard))
            {
                var wiz = ConfigurationManager.Wizards["Active Directory Wizard"].CreateInstance() as ActiveDirectoryWizard;
                var initArgs = new WizardInitializeArgs(AdWizard.ActiveDirectoryEvent.Activity, false, WizardExecutionModes.NewExecution);
                wiz.InitializeForNewExecution(initArgs);

                // Sets the action first, then reads the current item as an
                // AddUserToGroupsEventItem and gives it a clone of the logon name from this
                // wizard's CreateUserEventItem.
                wiz.ActiveDirectoryEvent.Action = ActiveDirectoryEventAction.AddUserToGroup;
                var adEventItem = wiz.ActiveDirectoryEvent.GetCurrentEventItem<AddUserToGroupsEventItem>();
                var createEventItem = AdWizard.ActiveDirectoryEvent.GetCurrentEventItem<CreateUserEventItem>();
                adEventItem.UserLogonName = createEventItem.UserLogonName.Clone<SolriVo>();

                // The chained wizard's AddUserToGroupPage reloads its controls from the item just
                // filled in, before the wizard joins the chain.
                wiz.Pages.OfType<AddUserToGroupPage>().First().InitializeData();
                AdWizard.ChainedWizards.Add(wiz);
            }
        }

        private void chkAddUserToGroup_Unchecked(object sender, RoutedEventArgs e)
        {
            // Every chained ActiveDirectoryWizard has its event removed from this activity and is
            // then dropped from the list, whichever check box added it.
            foreach (ActiveDirectoryWizard wiz in AdWizard.ChainedWizards.OfType<ActiveDirectoryWizard>())
            {
                AdWizard.ActiveDirectoryEvent.Activity.Events.Remove(wiz.ActiveDirectoryEvent);
            }

            AdWizard.ChainedWizards.RemoveAll(w => w is ActiveDirectoryWizard);
        }

        private void chkAddMembersToGroup_Checked(object sender, RoutedEventArgs e)
        {
            if (!AdWizard.ChainedWizards.Any(w => w is IActiveDirectoryWizard))
            {
                var wiz = ConfigurationManager.Wizards["Active Directory Wizard"].CreateInstance() as ActiveDirectoryWizard;
                var initArgs = new WizardInitializeArgs(AdWizard.ActiveDirectoryEvent.Activity, false, WizardExecutionModes.NewExecution);
                wiz.InitializeForNewExecution(initArgs);

                // Unlike the user-to-group path, no page of the chained wizard is reinitialised
                // here. Only the group name from CreateGroupEventItem is copied.
                wiz.ActiveDirectoryEvent.Action = ActiveDirectoryEventAction.AddMembersToGroup;
                var adEventItem = wiz.ActiveDirectoryEvent.GetCurrentEventItem<AddMembersToGroupEventItem>();
                var createEventItem = AdWizard.ActiveDirectoryEvent.GetCurrentEventItem<CreateGroupEventItem>();
                adEventItem.GroupName = createEventItem.GroupName.Clone<SolriVo>();

                AdWizard.ChainedWizards.Add(wiz);
            }
        }

        private void chkAddMembersToGroup_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same removal as chkAddUserToGroup_Unchecked: every chained ActiveDirectoryWizard and
            // its event are removed, not only the one this box added.
            foreach (ActiveDirectoryWizard wiz in AdWizard.ChainedWizards.OfType<ActiveDirectoryWizard>())
            {
                AdWizard.ActiveDirectoryEvent.Activity.Events.Remove(wiz.ActiveDirectoryEvent);
            }

            AdWizard.ChainedWizards.RemoveAll(w => w is ActiveDirectoryWizard);
        }

        private void chkCreateExchangeMailBox_Checked(object sender, RoutedEventArgs e)
        {
            // Guarded on IExchangeWizard, so these handlers can chain an Exchange wizard alongside
            // an Active Directory one, but only one of each kind.
            if (!AdWizard.ChainedWizards.Any(w => w is Exchange.IExchangeWizard))
            {
                var wiz = ConfigurationManager.Wizards["Exchange Wizard"].CreateInstance() as Exchange.ExchangeWizard;
                var initArgs = new WizardInitializeArgs(AdWizard.ActiveDirectoryEvent.Activity, false, WizardExecutionModes.NewExecution);
                wiz.InitializeForNewExecution(initArgs);

                wiz.ExchangeEvent.Action = Design.Exchange.ExchangeEventAction.CreateMailbox;
                var exEventItem = wiz.ExchangeEvent.GetCurrentEventItem<Design.Exchange.CreateMailboxEventItem>();
                var createEventItem = AdWizard.ActiveDirectoryEvent.GetCurrentEventItem<CreateUserEventItem>();
                exEventItem.UserName = createEventItem.UserLogonName.Clone<SolriVo>();
                // When the new user is set to create an item reference, the mailbox item is told
                // to use it and takes the same reference name.
                if (exEventItem != null && createEventItem.CreateItemReference)
                {
                    exEventItem.UseItemReference = true;
                    exEventItem.ItemReferenceName = createEventItem.ItemReferenceName;
                }

                // Reloads the chained wizard's mailbox details page from the prepared item before
                // chaining.
                wiz.Pages.OfType<SetCreateMailboxDetailsPage>().First().InitializeData();
                AdWizard.ChainedWizards.Add(wiz);
            }
        }

        private void chkCreateExchangeMailBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Removes the event of each chained Exchange wizard from the activity, then drops
            // those wizards; chained Active Directory wizards stay.
            foreach (Exchange.ExchangeWizard wiz in AdWizard.ChainedWizards.OfType<Exchange.ExchangeWizard>())
            {
                AdWizard.ActiveDirectoryEvent.Activity.Events.Remove(wiz.ExchangeEvent);
            }

            AdWizard.ChainedWizards.RemoveAll(w => w is Exchange.ExchangeWizard);
        }

        private void PageManager_WizardStateChanged(object sender, WizardStateChangedEventArgs e)
        {
            // The page manager's state is unboxed directly as an ActiveDirectoryEventAction, so
            // any other state type throws here.
            ActiveDirectoryEventAction action = (ActiveDirectoryEventAction)e.NewState;
            SetControlsVisibility(action);
        }

        private void AdvancedUserSettingsPage_EnabledChanged(object sender, EventArgs e)
        {
            IActiveDirectoryWizard wiz = Wizard as IActiveDirectoryWizard;
            // Syncs visibility to the page manager's current state, then subscribes to its later
            // state changes. The handler is added again on every call where PageManager is set.
            if (wiz.PageManager != null)
            {
                SetControlsVisibility((ActiveDirectoryEventAction)wiz.PageManager.CurrentState);
                wiz.PageManager.WizardStateChanged +=
                    new EventHandler<WizardStateChangedEventArgs>(PageManager_WizardStateChanged);
            }
        }

        private void SetControlsVisibility(ActiveDirectoryEventAction state)
        {
            // Everything is collapsed first. Any action other than CreateUser or CreateGroup
            // therefore shows none of the options and leaves InfoBarContent unchanged.
            chkAddMembersToGroup.Visibility = chkCreateExchangeMailBox.Visibility = chkAddUserToGroup.Visibility = Visibility.Collapsed;

            // CreateUser offers the mailbox and add-to-group options; CreateGroup offers only the
            // add-members option.
            if (state == ActiveDirectoryEventAction.CreateUser)
            {
                chkCreateExchangeMailBox.Visibility = chkAddUserToGroup.Visibility = Visibility.Visible;
                InfoBarContent = ActiveDirectoryWizardResources.pageFinish_InfoBarContentCreateUser;
            }
            else if (state == ActiveDirectoryEventAction.CreateGroup)
            {
                chkAddMembersToGroup.Visibility = Visibility.Visible;
                InfoBarContent = ActiveDirectoryWizardResources.pageFinish_InfoBarContentCreateGroup;
            }
        }
        #endregion
    }
}
