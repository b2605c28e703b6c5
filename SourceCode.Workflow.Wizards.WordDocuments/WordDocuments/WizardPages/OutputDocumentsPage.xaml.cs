/*
 * Wizard page that edits where a converted document is written: a SharePoint site, library and
 * folder chosen in docLibControl, plus the save-as format chosen in comboSaveAs. Each activation
 * reloads the controls from the current ConvertDocumentsEventItem and then applies the titles.
 * SaveData copies the edited values back into that same item before the base save runs. The
 * design-time values label is linked to docLibControl during loading, and clicking it opens the
 * control's design-time editor.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Wizards.SharePoint.Common;
#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for OutputDocumentsPage.xaml
    /// </summary>
    public partial class OutputDocumentsPage
    {
        #region Fields

        private WordDocumentsEvent _exEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputDocumentsPage"/> class.
        /// </summary>
        /// <param name="wordDocumentsEvent"></param>
        public OutputDocumentsPage(WordDocumentsEvent wordDocumentsEvent) : base(wordDocumentsEvent)
        {
            PageHelpIndex = "67006";
            InitializeComponent();
            _exEvent = wordDocumentsEvent;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputDocumentsPage"/> class.
        /// </summary>
        public OutputDocumentsPage() : base(new WordDocumentsEvent())
        {
            PageHelpIndex = "67006";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        /// <value>The event item.</value>
        public ConvertDocumentsEventItem EventItem
        {
            // Resolved afresh on every access, so each read in SaveData and InitializeData sees
            // whichever item is current at that moment.
            get { return WordDocumentsEvent.GetCurrentEventItem<ConvertDocumentsEventItem>(); }
        }

        #region Event Handlers

        /// <summary>
        /// Saves the data.
        /// </summary>
        public override void SaveData()
        {
            EventItem.OutputSharePointUrl = docLibControl.SharePointUrl;
            EventItem.OutputLibraryName = docLibControl.LibraryName;
            EventItem.OutputFolder = docLibControl.FolderName;
            EventItem.OutputFileName = docLibControl.FileName;
            // With nothing selected, the stored type and extension are left unchanged. When a
            // format is selected, both values come from the same SaveDocumentType, so the name and
            // extension stay paired.
            if (comboSaveAs.SelectedValue != null)
            {
                EventItem.SaveDocumentType =  ((SaveDocumentType)comboSaveAs.SelectedValue).Name;
                EventItem.SaveAsDocumentExtension = ((SaveDocumentType)comboSaveAs.SelectedValue).Extension;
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
            // Loading runs on every activation, so returning to the page reloads the controls from
            // the event item. Titles are applied after that, and the base result decides whether
            // activation is allowed.
            InitializeData();
            InitializeResources();
            return base.OnActivate();
        }

        public override void InitializeData()
        {
            comboSaveAs.ItemsSource = SaveDocumentType.GetSaveDocumentTypes();
            // Content type and file name inputs are hidden, so only site, library and folder are
            // edited on this page. The label is assigned before SetDesignTimeEditValue runs.
            docLibControl.ShowContentType = false;
            docLibControl.ShowFileName = false;
            docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
            docLibControl.SetDesignTimeEditValue();
            // Stored values are copied only when not empty, so an unset field keeps whatever the
            // control already holds instead of blanking it.
            if (EventItem.OutputSharePointUrl.IsNotEmpty())
            {
                docLibControl.SharePointUrl = EventItem.OutputSharePointUrl;
            }
            if (EventItem.OutputLibraryName.IsNotEmpty())
            {
                docLibControl.LibraryName = EventItem.OutputLibraryName;
            }
            if (EventItem.OutputFolder.IsNotEmpty())
            {
                docLibControl.FolderName = EventItem.OutputFolder;
            }
            // An item with no saved type defaults to the first entry in the list. Otherwise the
            // entry with a matching Name is selected; an unmatched name yields null, which leaves
            // nothing selected.
            if(string.IsNullOrEmpty(EventItem.SaveDocumentType))
            {
                comboSaveAs.SelectedIndex = 0;
            }
            else
            {
                comboSaveAs.SelectedItem = GetComboBoxItem(comboSaveAs.ItemsSource, EventItem.SaveDocumentType);
            }
            refFieldControl.InitializeData();
            base.InitializeData();
        }

        /// <summary>
        /// Linear search by exact, case-sensitive Name that returns null when nothing matches. Each
        /// item is cast to SaveDocumentType, so the source must hold only that type.
        /// </summary>
        private SaveDocumentType GetComboBoxItem(System.Collections.IEnumerable itemsSource, string name)
        {
            foreach ( SaveDocumentType item in itemsSource)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// This function is called after plug-in-context has been set
        /// and before data is initialized.
        /// </summary>
        protected override void InitializeResources()
        {
            base.InitializeResources();

            // The alternate title and info text are used when the runtime type name of the current
            // item contains Multi. Other items keep the text set by the base.
            if(EventItem.GetType().Name.Contains("Multi"))
            {
                TitleBarContent = WordDocumentsResource.pageOutputMultiDocumentControl_TitleBarContent;
                InfoBarContent = WordDocumentsResource.pageOutputMultiDocumentControl_InfoBarContent;
            }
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
            docLibControl.OpenDesignTimeValues();
        }

    }
}
