/*
 * Builds the ordered list of page states for the Word Documents event wizard. Welcome and action
 * pages come first, then the pages whose predicate matches the chosen WordDocumentsEventAction,
 * with the summary page last. When no action is given, the starting action is CreateDocument.
 * Pages are built through factory lambdas, and each one reads the event from the wizard, which
 * must implement IWordDocumentsWizard.
 */
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    public class WordDocumentsWizardPageManager : WizardPageManager
    {
        public WordDocumentsWizardPageManager(PropertyWizard wizard)
            : base(wizard, WordDocumentsEventAction.CreateDocument)
        {
        }

        public WordDocumentsWizardPageManager(PropertyWizard wizard, WordDocumentsEventAction action)
            : base(wizard, action)
        {
        }

        protected WordDocumentsEvent WordDocumentsEvent
        {
            // The cast throws if the wizard does not implement IWordDocumentsWizard.
            get { return ((IWordDocumentsWizard)this.Wizard).WordDocumentsEvent; }
        }

        private WizardPageStates States { get; set; }

        protected override WizardPageStates GetWizardPageStates()
        {
            // A new collection is built on each call, and the lambdas create new page instances
            // each time they run.
            var states = new WizardPageStates();

            // ActionPage gets this manager as well as the event.
            states.Add(new WizardPageState(() => new WelcomePage(WordDocumentsEvent), () => new ActionPage(WordDocumentsEvent, this)));

            // page states for: CreateDocument
            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.CreateDocument); },
                WizardPageAction.AddPage,
                () => new CreateDocumentPage(WordDocumentsEvent)));

            // page states for: ConvertDocument
            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.ConvertDocumentsFromReference); },
                WizardPageAction.AddPage,
                () => new ConvertFromReferenceItemPage(WordDocumentsEvent),
                () => new ConvertDocumentsOutputPage(WordDocumentsEvent)));

            // Converting from SharePoint differs from converting from a reference only in its
            // first page; both go on to a ConvertDocumentsOutputPage.
            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.ConvertDocumentsFromSharePoint); },
                WizardPageAction.AddPage,
                () => new ConvertFromDocumentLibraryPage(WordDocumentsEvent),
                () => new ConvertDocumentsOutputPage(WordDocumentsEvent)));

            // page states for: UpdateContentControl
            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.UpdateDocumentContentControlFromText); },
                WizardPageAction.AddPage,
                () => new UpdateContentControlFromTextPage(WordDocumentsEvent),
                () => new UpdateContentControlOutputPage(WordDocumentsEvent)));

            // The four remaining update variants (list, reference, location and SharePoint) each
            // add their own input page followed by the same UpdateContentControlOutputPage type as
            // the text variant above.
            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.UpdateDocumentContentControlFromList); },
                WizardPageAction.AddPage,
                () => new UpdateContentControlFromListPage(WordDocumentsEvent),
                () => new UpdateContentControlOutputPage(WordDocumentsEvent)));

            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.UpdateDocumentContentControlFromReference); },
                WizardPageAction.AddPage,
                () => new UpdateContentControlFromReferenceItemPage(WordDocumentsEvent),
                () => new UpdateContentControlOutputPage(WordDocumentsEvent)));

            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.UpdateDocumentContentControlFromLocation); },
                WizardPageAction.AddPage,
                () => new UpdateContentControlFromLocationPage(WordDocumentsEvent),
                () => new UpdateContentControlOutputPage(WordDocumentsEvent)));

            states.Add(new WizardPageState(
                (WizardState wizardState, WizardMode m) => { return wizardState.Is(WordDocumentsEventAction.UpdateDocumentContentControlFromSharePoint); },
                WizardPageAction.AddPage,
                () => new UpdateContentControlFromSharePointPage(WordDocumentsEvent),
                () => new UpdateContentControlOutputPage(WordDocumentsEvent)));

            // include summary page last so it will always have finish when chosen
            states.Add(new WizardPageState(
                () => new SummaryPage(WordDocumentsEvent)));

            // The states are returned in the order they were added, which sets the page order,
            // with the summary page last.
            return states;
        }
    }
}
