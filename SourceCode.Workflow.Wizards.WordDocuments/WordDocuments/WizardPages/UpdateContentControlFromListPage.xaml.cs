/*
 * Wizard page that edits an UpdateDocContentControlListEventItem by handing it to the embedded
 * list control. The page keeps no item of its own and reads it from the shared WordDocumentsEvent
 * each time.
 */
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    // Interaction logic for UpdateContentControlFromListPage.xaml
    public partial class UpdateContentControlFromListPage
    {
        const string pageHelpIndex = "67008";

        /// <summary>
        /// This constructor only sets the help key. The named XAML controls such as listControl are
        /// loaded by InitializeComponent, which runs only in the constructor that takes an event.
        /// </summary>
        public UpdateContentControlFromListPage()
            : base(new SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateContentControlFromListPage(SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent wdEvent)
            : base(wdEvent)
		{
            InitializeComponent();

            // setup the help index locator key
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateDocContentControlListEventItem EventItem
        {
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlListEventItem>(); }
        }

        public override void InitializeData()
        {
            this.listControl.EventItem = EventItem;

            base.InitializeData();
        }
    }
}
