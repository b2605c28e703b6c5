/*
 * Wizard page for an UpdateDocContentControlReferenceEventItem. Its only logic gives
 * referenceControl the current item, taken from the shared WordDocumentsEvent, before the base
 * page initializes.
 */
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    // Interaction logic for UpdateContentControlFromReferenceItemPage.xaml
    public partial class UpdateContentControlFromReferenceItemPage
    {
        const string pageHelpIndex = "67009";

        /// <summary>
        /// The parameterless form builds a fresh WordDocumentsEvent and sets only the help key. The
        /// XAML controls are loaded only by the constructor that takes an event.
        /// </summary>
        public UpdateContentControlFromReferenceItemPage()
            : base(new SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateContentControlFromReferenceItemPage(SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent wdEvent)
            : base(wdEvent)
		{
            InitializeComponent();

            // setup the help index locator key
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateDocContentControlReferenceEventItem EventItem
        {
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlReferenceEventItem>(); }
        }

        public override void InitializeData()
        {
            // Assigned ahead of the base call, so the item is in place for whatever base
            // initialization does.
            this.referenceControl.EventItem = EventItem;

            base.InitializeData();
        }
    }
}
