#region Using Directives

using System.Windows;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Framework;

#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for ConvertFromReferenceItemPage.xaml
    /// </summary>
    public partial class ConvertFromReferenceItemPage : WordDocumentsEventPage
    {
        #region Private Members

        /// <summary>
        /// The help index for this page; each page in the wizard sets its own.
        /// </summary>
        const string pageHelpIndex = "67004";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertFromReferenceItemPage"/> class.
        /// </summary>
        public ConvertFromReferenceItemPage()
            : base(new WordDocumentsEvent())
        {
            // This constructor skips InitializeComponent, so referenceControl stays null and
            // InitializeData would fail on it.
            PageHelpIndex = pageHelpIndex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertFromReferenceItemPage"/> class.
        /// </summary>
        /// <param name="wdEvent">The WordDocumentsEvent.</param>
        public ConvertFromReferenceItemPage(WordDocumentsEvent wdEvent)
            : base(wdEvent)
        {
            InitializeComponent();
            PageHelpIndex = pageHelpIndex;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the current ConvertDocsReferenceEventItem
        /// </summary>
        /// <value>The current ConvertDocsReferenceEventItem.</value>
        public ConvertDocsReferenceEventItem EventItem
        {
            // Assumes the current event item is a ConvertDocsReferenceEventItem, the item for the
            // reference-item conversion action.
            get { return WordDocumentsEvent.GetCurrentEventItem<ConvertDocsReferenceEventItem>(); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the data.
        /// </summary>
        public override void InitializeData()
        {
            // The control reads and writes its values through the shared event item, which is set
            // before base initialization runs.
            referenceControl.EventItem = EventItem;
            base.InitializeData();
        }
        #endregion
    }
}
