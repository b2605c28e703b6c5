/*
 * Edits the output side of a document conversion event item: the target document library, a
 * reference field, and the save-as format. The library and reference controls are bound to the
 * same current event item in InitializeData, which also fills the format list and restores the
 * stored format by name. When the source is a SharePoint library, activation copies the source
 * site, library and folder into any output field still empty. SaveData writes the chosen format's
 * name and extension to the item before the base page saves.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Framework;

#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for ConvertDocumentsOutputPage.xaml
    /// </summary>
    public partial class ConvertDocumentsOutputPage : WordDocumentsEventPage
    {
        #region Private Members

        const string pageHelpIndex = "67006";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertDocumentsOutputPage"/> class.
        /// </summary>
        public ConvertDocumentsOutputPage()
            : base(new WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertDocumentsOutputPage"/> class.
        /// </summary>
        /// <param name="wdEvent">The WordDocumentsEvent.</param>
        public ConvertDocumentsOutputPage(WordDocumentsEvent wdEvent)
            : base(wdEvent)
        {
            InitializeComponent();
            PageHelpIndex = pageHelpIndex;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the current ConvertDocumentsEventItem
        /// </summary>
        /// <value>The current ConvertDocumentsEventItem.</value>
        public ConvertDocumentsEventItem EventItem
        {
            // Looked up on each access, so every caller sees whichever conversion item the event
            // currently holds.
            get { return WordDocumentsEvent.GetCurrentEventItem<ConvertDocumentsEventItem>(); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the data.
        /// </summary>
        public override void InitializeData()
        {
            docLibControl.EventItem = EventItem;
            refFieldControl.EventItem = EventItem;
            comboSaveAs.ItemsSource = SaveDocumentType.GetSaveDocumentTypes();
            
            // The output target here is a library location only, so the content type and file name
            // inputs are hidden.
            docLibControl.ShowContentType = false;
            docLibControl.ShowFileName = false;
            
            docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
            docLibControl.SetDesignTimeEditValue();
            
            // With no stored format, the first entry is used. If a stored name is not in the list,
            // GetComboBoxItem returns null and nothing is selected.
            if (String.IsNullOrEmpty(EventItem.SaveDocumentType))
                comboSaveAs.SelectedIndex = 0;
            else
                comboSaveAs.SelectedItem = GetComboBoxItem(comboSaveAs.ItemsSource, EventItem.SaveDocumentType);

            base.InitializeData();
        }

        protected override bool OnActivate()
        {
            // Each output field is defaulted separately. For example, with an output library
            // already set but the URL and folder empty, only the URL and folder take the source
            // values. The values go to the control, not straight to the item.
            if (EventItem is ConvertDocsSharePointEventItem)
            {
                if (!EventItem.OutputSharePointUrl.IsNotEmpty())
                    docLibControl.SharePointUrl = ((ConvertDocsSharePointEventItem)EventItem).SourceSharePointUrl;

                if (!EventItem.OutputLibraryName.IsNotEmpty())
                    docLibControl.LibraryName = ((ConvertDocsSharePointEventItem)EventItem).SourceLibraryName;

                if (!EventItem.OutputFolder.IsNotEmpty())
                    docLibControl.FolderName = ((ConvertDocsSharePointEventItem)EventItem).SourceFolderName;
            }
            return base.OnActivate();
        }

        /// <summary>
        /// Linear search comparing Name with == (exact, case-sensitive); returns null when no entry
        /// matches.
        /// </summary>
        private SaveDocumentType GetComboBoxItem(System.Collections.IEnumerable itemsSource, string name)
        {
            foreach (SaveDocumentType type in itemsSource)
            {
                if (type.Name == name)
                    return type;
            }
            return null;
        }

        public override void SaveData()
        {
            // With no selection, the item keeps its previous format name and extension.
            if (comboSaveAs.SelectedValue != null)
            {
                EventItem.SaveDocumentType = ((SaveDocumentType)comboSaveAs.SelectedValue).Name;
                EventItem.SaveAsDocumentExtension = ((SaveDocumentType)comboSaveAs.SelectedValue).Extension;
            }
            base.SaveData();
        }

        /// <summary>
        /// Clicking the label opens the library control's design-time values editor, which
        /// InitializeData tied to this label.
        /// </summary>
        private void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
        {
            docLibControl.OpenDesignTimeValues();
        }
        #endregion
    }
}
