/*
 * Shared base for the update-user pages, giving them typed access to the UpdateUserEventItem of
 * their Active Directory event without adding any state of its own.
 */
using SourceCode.Framework;
using System.Windows;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public class UpdateUserPage: ActiveDirectoryEventPage
    {
        #region Properties
        public UpdateUserEventItem EventItem
        {
            // Read afresh on each access from the event's current item, so it always reflects
            // whatever item the event holds at that moment.
            get { return ActiveDirectoryEvent.GetCurrentEventItem<UpdateUserEventItem>(); }
        }

        #endregion

        #region Constructors
        public UpdateUserPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
        }

        public UpdateUserPage()
            : this(new ActiveDirectoryEvent())
        {
        }
        #endregion

        #region Methods
        #endregion
    }
}
