/*
 * Wizard page for the source inputs of a content-control update; it picks which input controls to
 * show from the runtime type of the current event item. On each activation it sets the help index.
 * For SharePoint items it then binds the document picker to the item's source location; for other
 * items it hands the item, by reflection, to each data control whose Item property accepts one of
 * the item's interfaces. SaveData writes the picker's values back only for SharePoint items.
 * Clicking the design-time label opens a SharePoint editor and stores the results on the wizard
 * definition.
 */
#region Using Directives
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for SourceContentPage.xaml
    /// </summary>
    public partial class SourceContentPage
    {
        #region Fields

        /// <summary>
        /// Event given to the main constructor; its wizard definition holds the design-time values
        /// edited in the label click handler.
        /// </summary>
        private WordDocumentsEvent _exEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceContentPage"/> class.
        /// </summary>
        /// <param name="wordDocumentsEvent"></param>
        public SourceContentPage(WordDocumentsEvent wordDocumentsEvent) : base(wordDocumentsEvent)
        {
            InitializeComponent();
            _exEvent = wordDocumentsEvent;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceContentPage"/> class.
        /// </summary>
        public SourceContentPage() : base(new WordDocumentsEvent())
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        /// <value>The event item.</value>
        public UpdateDocContentControlEventItem EventItem
        {
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlEventItem>(); }
        }

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        /// <value>The event item.</value>
        private UpdateDocContentControlSharePointEventItem SPItem
        {
            // Typed as the SharePoint subtype. It is read only inside the SharePoint branch of
            // ShowAndHideControls, where the current item is known to be of that type.
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlSharePointEventItem>(); }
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
            // Only the SharePoint subtype receives the picker values; for other item types nothing
            // is copied here before the base save.
            var item = EventItem as UpdateDocContentControlSharePointEventItem;
            if (item != null)
            {
                item.SourceSharePointUrl = docListControl.SharePointUrl;
                item.SourceLibraryName = docListControl.LibraryName;
                item.SourceFolderName = docListControl.FolderName;
                item.SourceFileName = docListControl.FileName;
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
            // Visibility and binding are redone on every activation, so the page follows any
            // change in the current item's type.
            ShowAndHideControls();
            return base.OnActivate();
        }

        private void ShowAndHideControls()
        {
            // The type checks are independent rather than else-if, so if an item matched several,
            // the last match would set the help index.
            if (EventItem is UpdateDocContentControlTextEventItem)
            {
                PageHelpIndex = "67007";
            }

            if (EventItem is UpdateDocContentControlListEventItem)
            {
                PageHelpIndex = "67008";
            }

            if (EventItem is UpdateDocContentControlReferenceEventItem)
            {
                PageHelpIndex = "67009";
            }

            if (EventItem is UpdateDocContentControlLocationEventItem)
            {
                PageHelpIndex = "67010";
            }
            if(EventItem is UpdateDocContentControlSharePointEventItem)
            {
                PageHelpIndex = "67011";
                // set the all controls displayed
                docListControl.ShowFileName = true;
                // The file name is shown but optional, and the content type is hidden. The label
                // is linked before SetDesignTimeEditValue refreshes its display.
                docListControl.FileNameRequired = false;
                docListControl.ShowContentType = false;
                docListControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
                docListControl.SetDesignTimeEditValue();

                // Loaded unconditionally, so empty stored values also clear the picker.
                docListControl.SharePointUrl = ((ChangeDocumentsEventItem)SPItem).SourceSharePointUrl;
                docListControl.LibraryName = ((ChangeDocumentsEventItem)SPItem).SourceLibraryName;
                docListControl.FolderName = ((ChangeDocumentsEventItem)SPItem).SourceFolderName;
                docListControl.FileName = ((ChangeDocumentsEventItem)SPItem).SourceFileName;

                // Every data control is collapsed first and the picker is shown after the loop, so
                // the picker ends up visible even if it is among the data controls. The return
                // skips the reflection binding below.
                GetDataControls().ToList().ForEach(c =>
                                                       {
                                                           ((UserControl)c).Visibility = Visibility.Collapsed;
                                                       });
                docListControl.Visibility  = Visibility.Visible;
                return;
            }
            // These interfaces are matched against the type of each data control's Item property.
            Type[] itemInterfaces = EventItem.GetType().GetInterfaces();
            Func<PropertyInfo, bool> whereItemIndexer = (p => p.Name == "Item");

            foreach (IDataControl dataControl in GetDataControls())
            {
                PropertyInfo[] properties = dataControl.GetType().GetProperties();

                // A control is bound when its first public property named Item is declared with
                // one of the item's interface types. For example, an item implementing the
                // interface that a control's Item property uses is assigned to it; the control is
                // then shown and loads its data from the item. Any other control is collapsed.
                // Every control is cast to UserControl, so each must derive from it.
                if (properties.Any(whereItemIndexer)
                    && itemInterfaces.Contains(properties.First(whereItemIndexer).PropertyType))
                {
                    properties.First(whereItemIndexer).SetValue(dataControl, EventItem, null);
                    ((UserControl)dataControl).Visibility = Visibility.Visible;
                    dataControl.InitializeData();
                }
                else
                {
                    ((UserControl)dataControl).Visibility = Visibility.Collapsed;
                }
            }
            // Besides being collapsed, the text control has its height forced to zero for any
            // non-text item.
            if(!(EventItem is UpdateDocContentControlTextEventItem))
            {
                textControl.Height = 0;
            }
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

            // Set after the base call, so these titles replace whatever the base assigned.
            TitleBarContent = WordDocumentsResource.pageSourceContent_TitleBar;
            InfoBarContent = WordDocumentsResource.pageSourceContent_InfoBar;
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
            // The three design-time values come from the wizard definition. They are copied to
            // locals because the editors take them by ref, and whatever the editor leaves in them
            // is written back afterwards.
            var wordDocumentsEvent = _exEvent.WizardDefinition as WordDocumentsWizardDefinition;
            var sharePointValidation = new SharePointValidation(Wizard.Host, DataObject, new System.Net.CredentialCache());
            SolriVo siteUrl = wordDocumentsEvent.DesignTimeSiteURL;
            SolriVo docLib = wordDocumentsEvent.DesignTimeDocLib;
            SolriVo contentType = wordDocumentsEvent.DesignTimeContentType;
            // The most specific non-empty design-time value chooses the editor: content type
            // first, then library, then site. When all three are empty, no editor opens and the
            // unchanged values are written back.
            if (!wordDocumentsEvent.DesignTimeContentType.DesignTimeValue.Equals(""))
            {
                sharePointValidation.EditSharePointContentType(docListControl.SharePointUrl,ref siteUrl,
                    docListControl.LibraryName,ref docLib, docListControl.ContentType, ref contentType, false, BrowserType.Document);
            }
            else if (!wordDocumentsEvent.DesignTimeDocLib.DesignTimeValue.Equals(""))
            {
                sharePointValidation.EditSharePointList(docListControl.SharePointUrl, ref siteUrl, docListControl.LibraryName, ref docLib, BrowserType.Document);
            }
            else if (!wordDocumentsEvent.DesignTimeSiteURL.DesignTimeValue.Equals(""))
            {
                sharePointValidation.EditSharePointSite(docListControl.SharePointUrl, ref siteUrl);
            }
            wordDocumentsEvent.DesignTimeSiteURL = siteUrl;
            wordDocumentsEvent.DesignTimeDocLib = docLib;
            wordDocumentsEvent.DesignTimeContentType = contentType;

            // Refreshes the picker's display once the edited values are stored.
            docListControl.SetDesignTimeEditValue();
             
        }
    }
}
