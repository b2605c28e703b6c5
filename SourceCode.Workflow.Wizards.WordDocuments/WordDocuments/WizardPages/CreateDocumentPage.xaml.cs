#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;

using SourceCode.Framework;

#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
	/// <summary>
	/// Interaction logic for CreateDocumentPage.xaml
	/// </summary>
	public partial class CreateDocumentPage : WordDocumentsEventPage
	{
		#region Private Members

		private const string pageHelpIndex = "67003";

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateDocumentPage"/> class.
		/// </summary>
		/// <param name="wordDocumentsEvent">The word documents event.</param>
		public CreateDocumentPage(WordDocumentsEvent wordDocumentsEvent)
			: base(wordDocumentsEvent)
		{
			// PageHelpIndex is set before InitializeComponent here, the reverse of the other
			// pages.
			PageHelpIndex = pageHelpIndex;
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateDocumentPage"/> class.
		/// </summary>
		public CreateDocumentPage()
			: base(new WordDocumentsEvent())
		{
			// This constructor skips InitializeComponent, so the named controls are null.
			PageHelpIndex = pageHelpIndex;
		}
		#endregion

        #region Public Properties
        /// <summary>
        /// Gets the current CreateDocumentEventItem
        /// </summary>
        /// <value>The current CreateDocumentEventItem.</value>
        public CreateDocumentEventItem EventItem
        {
            // Assumes the current event item is a CreateDocumentEventItem, the item for the
            // create-document action.
            get { return WordDocumentsEvent.GetCurrentEventItem<CreateDocumentEventItem>(); }
        }
        #endregion

        #region Protected Methods

        protected override bool OnActivate()
        {
            // Resources are reapplied on every activation, so the title and the file-name
            // requirement are restored each time the page is shown.
            InitializeResources();

            return base.OnActivate();
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        public override void InitializeData()
		{
            refFieldControl.EventItem = EventItem;
			docLibControl.EventItem = EventItem;
            docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
			base.InitializeData();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Loads the resources.
		/// </summary>
		protected override void InitializeResources()
		{
			base.InitializeResources();
            TitleBarContent = WordDocumentsResource.pageCreateDocument_TitleBarContent;
            InfoBarContent = WordDocumentsResource.pageCreateDocument_InfoBarContent;
		    // A created document needs a file name, so the output control is told to require one.
		    docLibControl.FileNameRequired = true;
		}

        /// <summary>
        /// Adds nothing beyond the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

		#endregion

        private void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
        {
            docLibControl.OpenDesignTimeValues();
        }
	}
}
