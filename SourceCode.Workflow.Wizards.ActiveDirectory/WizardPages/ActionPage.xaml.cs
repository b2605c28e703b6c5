/*
 * Wizard page where the user names the Active Directory event and picks its action.
 * InitializeActions builds an action selector with eleven items and places it in the grid, and
 * InitializeData loads the event name and selects the item matching the event's action. Selection
 * changes write the chosen action to both the event and the page manager's CurrentState. SaveData
 * copies CurrentState and the name back to the event and also saves the advanced user settings
 * page. Validation only requires a non-empty event name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Design.Common.Extensions;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;

#pragma warning disable 618

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for ActionPage.xaml
    /// </summary>
    public partial class ActionPage : ActiveDirectoryEventPage
    {
        private readonly WizardPageManager _wizardPageManager;

        protected ActiveDirectoryEvent AdEvent
        {
            get
            {
                // Casts the page's data object, which must be an ActiveDirectoryEvent.
                return (ActiveDirectoryEvent)DataObject;
            }
        }

        public K2ActionSelector ActionSelector { get; private set; }

        public ActionPage(ActiveDirectoryEvent adEvent, WizardPageManager wizardPageManager)
            : base(adEvent)
        {
            _wizardPageManager = wizardPageManager;
            InitializeComponent();

            PageHelpIndex = "61002";
        }

        protected override void OnInitialized(EventArgs e)
        {
            // The selector is built before the base initialization runs, and every other member
            // that touches ActionSelector needs it to exist.
            InitializeActions();
            base.OnInitialized(e);
        }

        public override void SaveData()
        {
            // The action comes from the page manager, not the selector, because
            // UpdateEventWizardState keeps CurrentState in step with the selection.
            AdEvent.Action = (ActiveDirectoryEventAction)_wizardPageManager.CurrentState;

            // An empty name leaves the event's existing name in place.
            if (string.IsNullOrEmpty(txtEventName.SolriVo.DesignTimeValue) == false)
            {
                //persists text box name to object.
                AdEvent.Name = txtEventName.SolriVo.DesignTimeValue;
            }

            if (this.Wizard != null)
            {
                // The advanced user settings page is saved along with this one whenever it is part
                // of the wizard.
                var principlePage = this.Wizard.Pages.GetPage<AdvancedUserSettingsPage>();
                if (principlePage != null)
                {
                    principlePage.SaveData();
                }
            }
        }

        public override void InitializeData()
        {
            this.txtEventName.FieldPartFilter = new Type[0];
            // The name box starts as a single value part holding the event's current name.
            this.txtEventName.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(AdEvent.Name) });

            this.SetSelectedItem();

            // Subscribed here and removed again in OnActivate and in UpdateEventWizardState. It
            // therefore mirrors outside Action changes only until the page is activated or the
            // selection is first synced.
            AdEvent.PropertyChanged += AdEvent_PropertyChanged;
        }

        protected override bool OnActivate()
        {
            AdEvent.PropertyChanged -= AdEvent_PropertyChanged;
            // While the page is active, the selector drives the event rather than the other way
            // round.
            ActionSelector.SelectedItemChanged += ActionSelector_SelectedItemChanged;
            return base.OnActivate();
        }

        void ActionSelector_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Detached during the update so that a selection change raised while updating does not
            // re-enter this handler.
            ActionSelector.SelectedItemChanged -= ActionSelector_SelectedItemChanged;
            this.UpdateEventWizardState();
            ActionSelector.SelectedItemChanged += ActionSelector_SelectedItemChanged;
        }

        void UpdateEventWizardState()
        {

            AdEvent.PropertyChanged -= AdEvent_PropertyChanged;
            // The selected item's Tag holds its ActiveDirectoryEventAction. The same action goes
            // to the event and to the page manager, which SaveData later reads.
            var action = (ActiveDirectoryEventAction)((K2ActionItem)this.ActionSelector.SelectedItem).Tag;
            AdEvent.Action = action;
            _wizardPageManager.CurrentState = (ActiveDirectoryEventAction)((K2ActionItem)this.ActionSelector.SelectedItem).Tag;
        }

        void AdEvent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reselects and resyncs only when Action changes to a value other than the current
            // selection, so a change this page made itself is ignored.
            var crt = (ActiveDirectoryEventAction)((K2ActionItem)this.ActionSelector.SelectedItem).Tag;
            if (e.PropertyName == "Action" && (ActiveDirectoryEventAction)e.NewValue != crt)
            {

                this.SetSelectedItem();
                this.UpdateEventWizardState();
            }
        }

        void SetSelectedItem()
        {
            // Finds the item whose Tag equals the event's action; the action is expected to be one
            // of the eleven added by InitializeActions.
            var i = ((from K2ActionItem o in ActionSelector.Items where (ActiveDirectoryEventAction)o.Tag == AdEvent.Action select o).FirstOrDefault());
            i.IsSelected = true;
        }

        public override void DoValidation()
        {
            // Flags an empty event name with the errorEmptyEventName message.
            base.ValidateControl(TextBoxIsNotEmpty, txtEventName, ActiveDirectoryWizardResources.errorEmptyEventName);
        }

        public void InitializeActions()
        {
            this.ActionSelector = new K2ActionSelector();

            var createUser = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionCreateUser,
                Tag = ActiveDirectoryEventAction.CreateUser,
            };

            var updateUser = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionUpdateUser,
                Tag = ActiveDirectoryEventAction.UpdateUser,
            };

            var disableUser = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionDisableUser,
                Tag = ActiveDirectoryEventAction.DisableUser,
            };

            var addUserToGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionAddUserToGroup,
                Tag = ActiveDirectoryEventAction.AddUserToGroup,
            };

            var removeUserFromGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionRemoveUserFromGroup,
                Tag = ActiveDirectoryEventAction.RemoveUserFromGroup,
            };

            var removeUserFromAllgroups = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionRemoveUserFromAllGroups,
                Tag = ActiveDirectoryEventAction.RemoveUserFromAllGroups,
            };

            var createGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionCreateGroup,
                Tag = ActiveDirectoryEventAction.CreateGroup,
            };

            var updateGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionUpdateGroup,
                Tag = ActiveDirectoryEventAction.UpdateGroup,
            };

            var deleteGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionRemoveGroup,
                Tag = ActiveDirectoryEventAction.RemoveGroup,
            };

            var addmemberToGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionAddMembersToGroup,
                Tag = ActiveDirectoryEventAction.AddMembersToGroup,
            };

            var removeMemberFromGroup = new K2ActionItem
            {
                Text = ActiveDirectoryWizardResources.txtActionRemoveMembersFromGroup,
                Tag = ActiveDirectoryEventAction.RemoveMembersFromGroup,
            };

            this.ActionSelector.Items.Add(createUser);
            this.ActionSelector.Items.Add(updateUser);
            this.ActionSelector.Items.Add(disableUser);
            this.ActionSelector.Items.Add(addUserToGroup);
            this.ActionSelector.Items.Add(removeUserFromGroup);
            this.ActionSelector.Items.Add(removeUserFromAllgroups);
            this.ActionSelector.Items.Add(createGroup);
            this.ActionSelector.Items.Add(updateGroup);
            this.ActionSelector.Items.Add(deleteGroup);
            this.ActionSelector.Items.Add(addmemberToGroup);
            this.ActionSelector.Items.Add(removeMemberFromGroup);
            // Create user is selected by default until SetSelectedItem applies the event's saved
            // action.
            createUser.IsSelected = true;
            this.grdActions.Children.Add(this.ActionSelector);
        }
    }
}
