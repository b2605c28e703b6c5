using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Design.ActiveDirectory;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Create User page
    /// </summary>
    public class CreateUserPage : ActiveDirectoryEventPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateUserPage"/> class.
        /// </summary>
        /// <param name="adEvent">The ad event.</param>
        public CreateUserPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateUserPage"/> class.
        /// </summary>
        public CreateUserPage()
            : this(new ActiveDirectoryEvent())
        {
        }

        /// <summary>
        /// Gets the event item associated with this wizard page.
        /// </summary>
        /// <value>The event item.</value>
        public CreateUserEventItem EventItem
        {
            // Looked up on every access, so the page always works on the event's current
            // CreateUserEventItem rather than a cached one.
            get { return this.ActiveDirectoryEvent.GetCurrentEventItem<CreateUserEventItem>(); }
        }
    }
}
