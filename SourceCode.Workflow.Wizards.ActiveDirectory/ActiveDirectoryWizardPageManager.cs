/*
 * Builds the ordered list of page entries for the Active Directory event wizard. A welcome/action
 * pair comes first, then an entry tied to Configure mode, then one entry for each event action
 * listing that action's pages, and a summary page last. Each entry pairs a condition on the wizard
 * state and mode with a page action and page factories. The factories are lambdas, so a page is
 * only constructed when its factory is invoked. The starting action is handed to the base class
 * through the constructor.
 */
using System;
using System.Linq.Expressions;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages;

namespace SourceCode.Workflow.Wizards.ActiveDirectory
{
    public class ActiveDirectoryWizardPageManager : WizardPageManager
    {
        /// <summary>
        /// With only the wizard supplied, the manager starts in the CreateUser action.
        /// </summary>
        public ActiveDirectoryWizardPageManager(PropertyWizard wizard)
            : base(wizard, ActiveDirectoryEventAction.CreateUser)
        {
        }
        public ActiveDirectoryWizardPageManager(PropertyWizard wizard, ActiveDirectoryEventAction action)
            : base(wizard, action)
        {
        }
        /// <summary>
        /// Casts the wizard on every read, so each page factory receives the event the wizard holds
        /// at the moment the factory runs. The cast throws InvalidCastException if the wizard does
        /// not implement IActiveDirectoryWizard.
        /// </summary>
        protected ActiveDirectoryEvent AdEvent { get { return ((IActiveDirectoryWizard)Wizard).ActiveDirectoryEvent; } }
        
        protected override WizardPageStates GetWizardPageStates()
        {
            var pageStates = new WizardPageStates();

            // This entry has no condition. ActionPage is the only page here that receives the
            // manager itself as well as the event.
            pageStates.Add(new WizardPageState(() => new WelcomePage(AdEvent), () => new ActionPage(AdEvent, this)));

            // This is the only entry whose condition tests the mode rather than the state. It
            // pairs a Configure-mode test with the Remove action for AdvancedUserSettingsPage.
            pageStates.Add(new WizardPageState((state, mode) => mode.Is(WizardModes.Configure), WizardPageAction.Remove,
                                               () => new AdvancedUserSettingsPage(AdEvent)));
            
            // Each action entry below ignores the mode and tests only whether the state is its
            // action. The factories are listed in the order the pages appear. For example,
            // CreateUser replaces with three pages: details, contact details, then additional
            // properties.
            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.CreateUser), WizardPageAction.Replace,
                                               () => new SetUserDetailsPage(AdEvent), () => new SetUserContactDetailsPage(AdEvent), () => new SetUserAdditionalPropertiesPage(AdEvent)));
            
            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.UpdateUser), WizardPageAction.Replace,
                                               () => new SetUserToUpdatePage(AdEvent), () => new UpdateUserDetailsPage(AdEvent)));
            
            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.DisableUser), WizardPageAction.Replace,
                                               () => new SetUserToDisablePage(AdEvent)));
            
            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.CreateGroup), WizardPageAction.Replace,
                                               () => new SetCreateGroupDetailsPage(AdEvent),
                                               () => new SetGroupManagementPage(AdEvent)));
            
            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.UpdateGroup), WizardPageAction.Replace,
                                               () => new SetGroupToUpdatePage(AdEvent), () => new SetUpdateGroupDetailsPage(AdEvent), () => new UpdateGroupManagementPage(AdEvent)));
            
            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.RemoveGroup), WizardPageAction.Replace, 
                                               () => new SetGroupToRemovePage(AdEvent)));

            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.AddUserToGroup), WizardPageAction.Replace,
                                               () => new AddUserToGroupPage(AdEvent)));

            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.RemoveUserFromGroup), WizardPageAction.Replace,
                                               () => new RemoveUserFromGroupPage(AdEvent)));

            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.RemoveUserFromAllGroups), WizardPageAction.Replace,
                                               () => new RemoveUserFromAllGroupsPage(AdEvent)));

            pageStates.Add(new WizardPageState((state, m) => state.Is(ActiveDirectoryEventAction.AddMembersToGroup), WizardPageAction.Replace,
                                               () => new AddGroupMembersPage(AdEvent)));

            // The predicate parameter is named whenState here, but it performs the same state test
            // as the entries above.
            pageStates.Add(new WizardPageState((whenState, m) => whenState.Is(ActiveDirectoryEventAction.RemoveMembersFromGroup), WizardPageAction.Replace, 
                                               () => new RemoveGroupMembersPage(AdEvent)));

            // Passes an empty condition array, so no state or mode test is attached to the summary
            // entry.
            pageStates.Add(new WizardPageState(() => new SummaryPage(AdEvent), new Func<WizardState, WizardMode, bool>[] { }));

            return pageStates;
        }
    }
}
