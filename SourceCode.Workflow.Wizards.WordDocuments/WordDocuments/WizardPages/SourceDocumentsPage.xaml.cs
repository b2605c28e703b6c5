#region Using Directives
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Wizards.SharePoint.Common;
#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for SourceDocumentsPage.xaml
    /// </summary>
    public partial class SourceDocumentsPage
    {
        #region Fields

        private WordDocumentsEvent _exEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceDocumentsPage"/> class.
        /// </summary>
        /// <param name="wordDocumentsEvent">The word documents event.</param>
        public SourceDocumentsPage(WordDocumentsEvent wordDocumentsEvent) : base(wordDocumentsEvent)
        {
            InitializeComponent();
            _exEvent = wordDocumentsEvent;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceDocumentsPage"/> class.
        /// </summary>
        public SourceDocumentsPage() : base(new WordDocumentsEvent())
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        /// <value>The event item.</value>
        public WordDocumentsEventItem EventItem
        {
            get { return WordDocumentsEvent.GetCurrentEventItem<WordDocumentsEventItem>(); }
        }

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        /// <value>The event item.</value>
        public IItemReferenceField ReferenceFieldItem
        {
            // Reads the event item directly rather than the typed current item, so a null here
            // means the item is not reference-based.
            get { return WordDocumentsEvent.EventItem as IItemReferenceField; }
        }

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        /// <value>The event item.</value>
        public IItemSharePointFields DocumentLibraryItem
        {
            get { return WordDocumentsEvent.EventItem as IItemSharePointFields; }
        }

        /// <summary>
        /// This function is called at the end of OnInitialize and after WordDocumentsEvent
        /// has been initialized, so you can access all contextual information.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
        }

        #region Validation

        /// <summary>
        /// Does the validation.
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Saves the data.
        /// </summary>
        public override void SaveData()
        {
            // Reference-based items take precedence; the library branch assumes every other item
            // implements IItemSharePointFields and would throw if it did not.
            if (ReferenceFieldItem != null)
            {
                referenceControl.SaveData();
            }
            else
            {
                DocumentLibraryItem.SourceSharePointUrl = docLibControl.SharePointUrl;
                DocumentLibraryItem.SourceLibraryName = docLibControl.LibraryName;
                DocumentLibraryItem.SourceFolderName = docLibControl.FolderName;
            }
            base.SaveData();
        }
        #endregion

        /// <summary>
        /// Fires as the page is activated.  The OnActivate is called before
        /// the page becomes visible.  The default method returns true.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if activation is allowed; otherwise <c>false</c>.
        /// </returns>
        protected override bool OnActivate()
        {
            // Resources are loaded before the branch so the info bar text set below overrides the
            // base value.
            InitializeResources();
            if (ReferenceFieldItem != null)
            {
                PageHelpIndex = "67004";
                InfoBarContent = WordDocumentsResource.pageSourceDocumentsFromReference_InfoBarContent;
                // Row heights are switched together with visibility so the hidden control takes no
                // space and the visible one fills the star row.
                DocumentLibraryRow.Height = new GridLength(0);
                ItemReferenceRow.Height = new GridLength(1,GridUnitType.Star);
                referenceControl.Visibility = Visibility.Visible;
                docLibControl.Visibility  = Visibility.Collapsed;
                // The reference control is initialized only when shown, so its data is reloaded on
                // each activation.
                referenceControl.InitializeData();
            }
            else if(DocumentLibraryItem != null)
            {
                PageHelpIndex = "67005";
                InfoBarContent = WordDocumentsResource.pageSourceDocumentsFromSP_InfoBarContent;
                docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
                // The label must be assigned before this call so the control can write the
                // design-time text into it.
                docLibControl.SetDesignTimeEditValue();
                DocumentLibraryRow.Height = new GridLength(1, GridUnitType.Star);
                ItemReferenceRow.Height = new GridLength(0);
                referenceControl.Visibility = Visibility.Collapsed;
                docLibControl.Visibility = Visibility.Visible;
                docLibControl.SharePointUrl = DocumentLibraryItem.SourceSharePointUrl;
                docLibControl.LibraryName = DocumentLibraryItem.SourceLibraryName;
                docLibControl.FolderName = DocumentLibraryItem.SourceFolderName;
                docLibControl.ShowContentType = false;
            }
            return base.OnActivate();
        }

        public override void InitializeData()
        {
            base.InitializeData();
        }

        /// <summary>
        /// This function is called after plug-in-context has been set
        /// and before data is initialized.
        /// </summary>
        protected override void InitializeResources()
        {
            base.InitializeResources();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                _exEvent = null;
            }
            base.Dispose(disposing);
        }

        private void lblSetupDesignTimeValues_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same design-time editing as the update-content source page: the most specific
            // non-empty value picks the editor, and the ref results are copied back to the wizard
            // definition.
            var wordDocumentsEvent = _exEvent.WizardDefinition as WordDocumentsWizardDefinition;
            var sharePointValidation = new SharePointValidation(Wizard.Host, DataObject, new System.Net.CredentialCache());
            SolriVo siteUrl = wordDocumentsEvent.DesignTimeSiteURL;
            SolriVo docLib = wordDocumentsEvent.DesignTimeDocLib;
            SolriVo contentType = wordDocumentsEvent.DesignTimeContentType;
            if (!wordDocumentsEvent.DesignTimeContentType.DesignTimeValue.Equals(""))
            {
                sharePointValidation.EditSharePointContentType(docLibControl.SharePointUrl,ref siteUrl,
                    docLibControl.LibraryName,ref docLib, docLibControl.ContentType, ref contentType, false, BrowserType.Document);
            }
            else if (!wordDocumentsEvent.DesignTimeDocLib.DesignTimeValue.Equals(""))
            {
                sharePointValidation.EditSharePointList(docLibControl.SharePointUrl, ref siteUrl, docLibControl.LibraryName, ref docLib, BrowserType.Document);
            }
            else if (!wordDocumentsEvent.DesignTimeSiteURL.DesignTimeValue.Equals(""))
            {
                sharePointValidation.EditSharePointSite(docLibControl.SharePointUrl,ref siteUrl);
            }
            wordDocumentsEvent.DesignTimeSiteURL = siteUrl;
            wordDocumentsEvent.DesignTimeDocLib = docLib;
            wordDocumentsEvent.DesignTimeContentType = contentType;
            
            // Updates the label after the definition changes so the shown design-time values stay
            // current.
            docLibControl.SetDesignTimeEditValue();
             
        }
    }
}
