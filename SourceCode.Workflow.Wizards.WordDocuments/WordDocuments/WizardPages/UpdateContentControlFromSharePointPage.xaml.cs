/*
 * Wizard page for an UpdateDocContentControlSharePointEventItem: InitializeData gives
 * docListControl the current item and the design-time values label, and a click on that label asks
 * the same control to open its design-time values.
 */
using System.Windows.Input;

using SourceCode.Workflow.Design.WordDocuments.EventItems;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    // Interaction logic for UpdateContentControlFromSharePointPage.xaml
    public partial class UpdateContentControlFromSharePointPage
    {
        const string pageHelpIndex = "67011";

        public UpdateContentControlFromSharePointPage()
            : base(new SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateContentControlFromSharePointPage(SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent wdEvent)
            : base(wdEvent)
		{
            InitializeComponent();

            // setup the help index locator key
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateDocContentControlSharePointEventItem EventItem
        {
            // Fetched from the shared WordDocumentsEvent on each access, not stored.
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlSharePointEventItem>(); }
        }

        public override void InitializeData()
        {
            this.docListControl.EventItem = EventItem;
            // Gives the control a reference to this page's label; the page itself only routes
            // mouse clicks on the label to the control.
            this.docListControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;

            base.InitializeData();
        }

        private void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.docListControl.OpenDesignTimeValues();
        }
    }
}
