#region Using Directives

using System.Windows;
using System.Windows.Input;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Framework;

#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for ConvertFromDocumentLibraryPage.xaml
    /// </summary>
    public partial class ConvertFromDocumentLibraryPage : WordDocumentsEventPage
    {
        #region Private Members

        const string pageHelpIndex = "67005";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertFromDocumentLibraryPage"/> class.
        /// </summary>
        public ConvertFromDocumentLibraryPage()
            : base(new WordDocumentsEvent())
        {
            // This constructor skips InitializeComponent, so docLibControl is null when it is
            // used.
            PageHelpIndex = pageHelpIndex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertFromDocumentLibraryPage"/> class.
        /// </summary>
        /// <param name="wdEvent">The WordDocumentsEvent.</param>
        public ConvertFromDocumentLibraryPage(WordDocumentsEvent wdEvent)
            : base(wdEvent)
        {
            InitializeComponent();
            PageHelpIndex = pageHelpIndex;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the current ConvertDocsSharePointEventItem
        /// </summary>
        /// <value>The current ConvertDocsSharePointEventItem.</value>
        public ConvertDocsSharePointEventItem EventItem
        {
            // Assumes the current event item is a ConvertDocsSharePointEventItem, the item for the
            // library-source conversion action.
            get { return WordDocumentsEvent.GetCurrentEventItem<ConvertDocsSharePointEventItem>(); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the data.
        /// </summary>
        public override void InitializeData()
        {
            docLibControl.EventItem = EventItem;
            // The design-time values label is handed to the control so the control can drive it,
            // while the click handler below opens the dialog.
            docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
            base.InitializeData();
        }

        private void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
        {
            docLibControl.OpenDesignTimeValues();
        }
        #endregion
    }
}
