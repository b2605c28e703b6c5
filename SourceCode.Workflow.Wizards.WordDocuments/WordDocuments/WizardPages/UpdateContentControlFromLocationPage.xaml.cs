/*
 * Wizard page for an UpdateDocContentControlLocationEventItem: InitializeData passes the current
 * item from the shared WordDocumentsEvent to LocationControl, then lets the base page finish
 * initializing.
 */
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    // Interaction logic for UpdateContentControlFromLocationPage.xaml
    public partial class UpdateContentControlFromLocationPage
    {
        const string pageHelpIndex = "67010";

        public UpdateContentControlFromLocationPage()
            : base(new SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateContentControlFromLocationPage(SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent wdEvent)
            : base(wdEvent)
		{
            InitializeComponent();

            // setup the help index locator key
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateDocContentControlLocationEventItem EventItem
        {
            // The item is looked up on every access rather than cached, so it follows whichever
            // item is current in the event.
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlLocationEventItem>(); }
        }

        public override void InitializeData()
        {
            // Set before base.InitializeData so the control already has its item when base
            // initialization runs.
            this.LocationControl.EventItem = EventItem;

            base.InitializeData();
        }
    }
}
