/*
 * Wizard page for an UpdateDocContentControlTextEventItem that passes the current item from the
 * shared WordDocumentsEvent to textControl when data is initialized.
 */
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    // Interaction logic for UpdateContentControlFromTextPage.xaml
    public partial class UpdateContentControlFromTextPage
    {
        const string pageHelpIndex = "67007";

        /// <summary>
        /// Builds its own empty WordDocumentsEvent and sets the help key without loading the XAML;
        /// InitializeComponent runs only in the constructor taking an event.
        /// </summary>
        public UpdateContentControlFromTextPage()
            : base(new SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateContentControlFromTextPage(SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent wdEvent)
            : base(wdEvent)
		{
            InitializeComponent();

            // setup the help index locator key
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateDocContentControlTextEventItem EventItem
        {
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlTextEventItem>(); }
        }

        public override void InitializeData()
        {
            // Done before base.InitializeData so textControl holds the item first.
            this.textControl.EventItem = EventItem;

            base.InitializeData();
        }
    }
}
