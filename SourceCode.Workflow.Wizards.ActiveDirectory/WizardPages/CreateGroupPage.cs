using SourceCode.Workflow.Design.ActiveDirectory;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Base for pages that edit the create-group event item of the shared directory event.
    /// </summary>
    public class CreateGroupPage : ActiveDirectoryEventPage
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateGroupPage"/> class.
        /// </summary>
        public CreateGroupPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
        }

        public CreateGroupPage()
            : this(
                new ActiveDirectoryEvent())
        {
        }
        #endregion Construction

        #region Required Properties
        /// <summary>
        /// Gets the event item.
        /// </summary>
        /// <value>The event item.</value>
        public CreateGroupEventItem EventItem
        {
            // Resolves the current item on every access rather than caching it, so all pages see
            // the same item.
            get { return ActiveDirectoryEvent.GetCurrentEventItem<CreateGroupEventItem>(); }
        }
        #endregion Required Properties
    }
}
