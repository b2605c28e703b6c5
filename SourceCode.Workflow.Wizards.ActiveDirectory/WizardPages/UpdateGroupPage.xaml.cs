using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    #region UpdateGroupPage Class
    /// <summary>
    /// Base page for the wizard pages that update a group.
    /// </summary>
    public class UpdateGroupPage : ActiveDirectoryEventPage
    {
        #region Constructors
        /// <summary>
        /// Construct a new UpdateGroupPage instance.
        /// </summary>
        /// <param name="adEvent">The event this wizard page is to work with.</param>
        public UpdateGroupPage(Design.ActiveDirectory.ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
           
        }

        /// <summary>
        /// Construct a new UpdateGroupPage instance.
        /// </summary>
        public UpdateGroupPage()
            : this(new Design.ActiveDirectory.ActiveDirectoryEvent())
        {
           
        }
        #endregion

        /// <summary>
        /// The event item this wizard page is to work with.
        /// </summary>
        public UpdateGroupEventItem EventItem
        {
            // All update-group pages share this one item. Each page writes only its own properties
            // to it.
            get { return ActiveDirectoryEvent.GetCurrentEventItem<UpdateGroupEventItem>(); }
        }
    }
    #endregion
}
