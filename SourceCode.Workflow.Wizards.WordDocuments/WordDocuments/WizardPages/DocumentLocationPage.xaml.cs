/*
 * Wizard page where the user chooses where the generated Word document is written: a local or
 * network path, a SharePoint document library, or an item reference. InitializeData fills the
 * location combo and copies the event item's saved output settings into the child controls, using
 * the source SharePoint values wherever an output value is empty. SaveData writes the chosen type
 * and the SharePoint library fields back to the event item. Changing the combo selection binds
 * child data controls to the event item through reflection and then resizes grid rows for the
 * chosen type. Clicking the design-time label opens a SharePoint editor and stores the edited
 * values on the wizard definition.
 */
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Authoring;
using System.Net;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    public partial class DocumentLocationPage : WordDocumentsEventPage
    {
        /// <summary>
        /// Holds the event passed to the constructor so the design-time label handler can reach its
        /// wizard definition; it is set to null on dispose.
        /// </summary>
        WordDocumentsEvent _exEvent;

        /// <summary>
        /// Sets the help index, builds the XAML content, then keeps the event for later use.
        /// </summary>
        public DocumentLocationPage(WordDocumentsEvent wordDocumentsEvent)
            : base(wordDocumentsEvent)
        {
            PageHelpIndex = "67012";
            InitializeComponent();

            _exEvent = wordDocumentsEvent;
        }

        /// <summary>
        /// Parameterless constructor that wraps a new, empty WordDocumentsEvent and sets the same
        /// help index.
        /// </summary>
        public DocumentLocationPage()
            : base(new WordDocumentsEvent())
        {
            PageHelpIndex = "67012";
        }

        /// <summary>
        /// Not cached: each access asks the event for its current item as an
        /// UpdateDocContentControlEventItem, so it follows whichever item is current.
        /// </summary>
        public SourceCode.Workflow.Design.WordDocuments.EventItems.UpdateDocContentControlEventItem EventItem { get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlEventItem>(); } }

        /// <summary>
        /// Adds no checks of its own; all validation comes from the base page.
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();
        }

        /// <summary>
        /// Update the object 
        /// </summary>
        public override void SaveData()
        {
            // SelectedValue is the Value member of the anonymous items built in InitializeData, so
            // it unboxes to DocumentLocationType; a selection must exist here, because unboxing a
            // null value throws.
            EventItem.OutputLocationType = (DocumentLocationType)comboLocatedAt.SelectedValue;

            // Only the SharePoint library case copies control values back in this method; for the
            // other types nothing beyond the location type is written here.
            switch (EventItem.OutputLocationType)
            {
                case DocumentLocationType.SharePointDocumentLibrary:
                    EventItem.OutputSharePointUrl = docLibControl.SharePointUrl;
                    EventItem.OutputLibraryName = docLibControl.LibraryName;
                    EventItem.OutputFolder = docLibControl.FolderName;
                    EventItem.OutputFileName = docLibControl.FileName;
                    break;
            }

                // The base save runs after the event item has been updated.
                base.SaveData();
        }

        protected override bool OnActivate()
        {
            return base.OnActivate();
        }

        public override void InitializeData()
        {
            // set up location open type
            
            comboLocatedAt.ItemsSource = new[] {
               new { Text = WordDocumentsResource.strDocumentLocationTypeLocalOrNetwork, Value = DocumentLocationType.LocalOrNetwork },
               new { Text = WordDocumentsResource.strDocumentLocationTypeSharePointDocumentLibrary, Value = DocumentLocationType.SharePointDocumentLibrary },
                new { Text = WordDocumentsResource.strDocumnetLocationTypeItemReference, Value = DocumentLocationType.ItemReference },
              };

            // Restores the saved location type by setting the combo's Text to that type's display
            // string.
            switch (EventItem.OutputLocationType)
            {
                case DocumentLocationType.LocalOrNetwork:
                    comboLocatedAt.Text = WordDocumentsResource.strDocumentLocationTypeLocalOrNetwork;
                    locPathControl.Item.OutputLocationPath = EventItem.OutputLocationPath;
                    locPathControl.Item.OutputFileName = EventItem.OutputFileName;
                    break;
                case DocumentLocationType.SharePointDocumentLibrary:
                    comboLocatedAt.Text = WordDocumentsResource.strDocumentLocationTypeSharePointDocumentLibrary;

                    // Evaluate the output location url - if empty intialize it to the source location
                    // The source location could be empty too, but in this case, user is expected to provide an output sharepoint location
                    if (EventItem.OutputSharePointUrl.IsNotEmpty())
                    {
                        docLibControl.SharePointUrl = EventItem.OutputSharePointUrl;
                    }
                    else
                    {
                        // For example, an empty OutputSharePointUrl with a saved source URL shows
                        // the source URL, so the output defaults to the same site.
                        docLibControl.SharePointUrl = EventItem.SourceSharePointUrl;
                    }

                    // Evaluate the output library name - if empty intialize it to the source doc library, else use the svaed value
                    if (EventItem.OutputLibraryName.IsNotEmpty())
                    {
                        docLibControl.LibraryName = EventItem.OutputLibraryName;
                    }
                    else
                    {
                        docLibControl.LibraryName = EventItem.SourceLibraryName;
                    }

                    // Evaluate the output folder name - if empty intialize it to the source folder name, else use the svaed value
                    if (EventItem.OutputFolder.IsNotEmpty())
                    {
                        docLibControl.FolderName = EventItem.OutputFolder;
                    }
                    else
                    {
                        docLibControl.FolderName = EventItem.SourceFolderName;
                    }
                    // Evaluate the output file name - if empty intialize it to the source file name, else use the svaed value
                    if (EventItem.OutputFileName.IsNotEmpty())
                    {
                        docLibControl.FileName = EventItem.OutputFileName;
                    }
                    else
                    {
                        docLibControl.FileName = EventItem.SourceFileName;
                    }
                    break;
                // No child control values are restored here for an item reference.
                case DocumentLocationType.ItemReference:
                    comboLocatedAt.Text = WordDocumentsResource.strDocumnetLocationTypeItemReference;
                    break;
                // Any other value falls back to the local or network display text.
                default:
                    comboLocatedAt.Text = WordDocumentsResource.strDocumentLocationTypeLocalOrNetwork;
                    break;
            }


            // Set properties on the document library control
            docLibControl.ShowFileName = true;
            // For the output location, a file name is shown and required, and the content type
            // picker is hidden.
            docLibControl.FileNameRequired = true;
            docLibControl.ShowContentType = false;

            // Set Content Control Name
            contentControlControl.Item.OutputContentControlName = EventItem.OutputContentControlName;

            // Called last, after the combo and child controls have been filled from the event
            // item.
            base.InitializeData();
        }

        protected override void Dispose(bool disposing)
        {
            // The event reference is dropped only on an explicit dispose, not from a finalizer
            // path.
            if (disposing)
                _exEvent = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebinds and relayouts the page whenever the location type changes, including when
        /// InitializeData sets the combo text.
        /// </summary>
        private void comboLocatedAt_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Set up data context for selected item
            if (EventItem != null)
            {
                // Starts by hiding every data control so that only the controls matched below
                // become visible.
                GetDataControls().ToList().ForEach(c =>
                {
                   ((UserControl)c).Visibility = Visibility.Collapsed;
                });
            }
                
            
            // Only interfaces are listed, so a control matches only when its Item property is
            // declared with an interface type that the event item implements.
            var interfaces = EventItem.GetType().GetInterfaces();

            foreach (var dataControl in GetDataControls())
            {
                var dataControlProperties = dataControl.GetType().GetProperties();

                // Convention: If the control implements there is single property "Item", and it
                // matches the event item interface - set it and show the control

                if (
                    dataControlProperties.Any(p => p.Name == "Item")
                    &&
                    interfaces.Contains(dataControlProperties.First(p => p.Name == "Item").PropertyType)
                )
                {
                    // Item is not indexed, so the index argument is null; the control is then
                    // shown and initialized so it reads its fields from the event item.
                    dataControlProperties.First(p => p.Name == "Item").SetValue(dataControl, EventItem, null);
                    ((UserControl)dataControl).Visibility = Visibility.Visible;
                    dataControl.InitializeData();

                } else
                {
                    ((UserControl)dataControl).Visibility = Visibility.Collapsed;
                }   
            }


            // Row height 0 collapses a row, Auto sizes it to its content, and the pad row is 3
            // pixels when the file name row is shown.
            switch(((DocumentLocationType)comboLocatedAt.SelectedValue))
            {
                case DocumentLocationType.LocalOrNetwork:
                    // Local or network: the network path and file name rows are shown; the label
                    // is Hidden rather than Collapsed, so it keeps its layout space.
                    ReferenceRow.Height = new GridLength(0);
                    FileNameRowPad.Height = new GridLength(3);
                    FileNameRow.Height = new GridLength(1, GridUnitType.Auto);
                    NetworkRow.Height = new GridLength(1, GridUnitType.Auto);
                    docLibControl.Visibility = Visibility.Collapsed;
                    itemRefField.Visibility = Visibility.Collapsed;
                    lblSetupDesignTimeValues.Visibility = Visibility.Hidden;
                    break;
                case DocumentLocationType.SharePointDocumentLibrary:
                    ReferenceRow.Height = new GridLength(0);
                    NetworkRow.Height = new GridLength(0);
                    FileNameRowPad.Height = new GridLength(3);
                    FileNameRow.Height = new GridLength(1, GridUnitType.Auto);
                    docLibControl.Visibility = System.Windows.Visibility.Visible;
                    itemRefField.Visibility = Visibility.Collapsed;
                    locPathControl.Visibility = Visibility.Collapsed;
                    // SharePoint: the design-time label is handed to the library control, which
                    // then refreshes the label's text.
                    docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
                    docLibControl.SetDesignTimeEditValue();
                    break;
                case DocumentLocationType.ItemReference:
                    // Item reference: only the reference row keeps a size. There is no default
                    // case, so other values leave the layout unchanged.
                    ReferenceRow.Height = new GridLength(1, GridUnitType.Auto);
                    NetworkRow.Height = new GridLength(0);
                    FileNameRowPad.Height = new GridLength(0);
                    FileNameRow.Height = new GridLength(0);
                    docLibControl.Visibility = Visibility.Collapsed;
                    locPathControl.Visibility = Visibility.Collapsed;
                    lblSetupDesignTimeValues.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Opens a SharePoint editor for the design-time values and then writes whatever it returns
        /// back to the wizard definition.
        /// </summary>
        private void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //launch the edit popup
            WordDocumentsWizardDefinition definition = _exEvent.WizardDefinition as WordDocumentsWizardDefinition;
            // The validator is built from the wizard host, this page's data object and a new,
            // empty CredentialCache.
            SharePointValidation validator = new SharePointValidation(this.Wizard.Host, this.DataObject, new CredentialCache());
            // Local copies are needed because the editors take these values by ref and may replace
            // them.
            SolriVo designTimeSiteURL = definition.DesignTimeSiteURL;
            SolriVo designTimeDocLib = definition.DesignTimeDocLib;
            SolriVo designTimeContentType = definition.DesignTimeContentType;

            // The most specific value that is set decides which editor opens: content type first,
            // then library, then site.
            if (!definition.DesignTimeContentType.DesignTimeValue.Equals(""))
            {
                validator.EditSharePointContentType(
                    docLibControl.SharePointUrl,
                    ref designTimeSiteURL,
                    docLibControl.LibraryName,
                    ref designTimeDocLib,
                    docLibControl.ContentType,
                    ref designTimeContentType,
                    false,
                    BrowserType.SiteCollection);
            }
            else if (!definition.DesignTimeDocLib.DesignTimeValue.Equals(""))
            {
                validator.EditSharePointList(
                    docLibControl.SharePointUrl,
                    ref designTimeSiteURL,
                    docLibControl.LibraryName,
                    ref designTimeDocLib,
                    BrowserType.SiteCollection);
            }
            else if (!definition.DesignTimeSiteURL.DesignTimeValue.Equals(""))
            {
                // Only the site value can change in this branch.
                validator.EditSharePointSite(
                    docLibControl.SharePointUrl,
                    ref designTimeSiteURL);
            }
            // Written back whichever branch ran; when no editor opened, the values are reassigned
            // unchanged.
            definition.DesignTimeSiteURL = designTimeSiteURL;
            definition.DesignTimeDocLib = designTimeDocLib;
            definition.DesignTimeContentType = designTimeContentType;
            // Refreshes the label so it shows the values that were just stored.
            docLibControl.SetDesignTimeEditValue();
        }
    }
}
