/*
 * Drives a wizard page where the user enters a site URL and a list or document library name for an
 * item-reference event, kept on a SharePoint event item attached to that event. The constructor
 * takes a credential cache, builds the XAML controls, then sets the label, title bar, info bar,
 * help index and browser type from the event's selected action. Values move from the event item
 * into the two text boxes on activation and back on deactivation. Browsing checks the site first,
 * then opens a modal browser dialog whose OK handler writes the picked value back and can replace
 * the shared credential cache.
 */
using System;
using System.Net;
using System.Windows;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.Wizards.ItemReference.Resources;
using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows.Controls;
using SourceCode.Workflow.Design.EnvironmentSettings;
using SourceCode.Workflow.Design.SharePoint.Search;
using System.Globalization;

namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
    /// <summary>
    /// Interaction logic for SharePointSettingsPage.xaml
    /// </summary>
    public partial class SharePointSettingsPage : WizardPage
    {
        #region Fields

        /// <summary>
        /// Shared by the connection test, site validation and the browser dialog; replaced by the
        /// dialog's cache when OK is clicked, so later calls use whatever credentials the dialog
        /// ended with.
        /// </summary>
        private CredentialCache _credentials;
        /// <summary>
        /// Non-null only while OpenDialog has the dialog open; the OK and Cancel handlers read it,
        /// and it is set to null after disposal.
        /// </summary>
        private DialogWindow _browserDialog;
        /// <summary>
        /// Holds the latest site-validation message so OpenDialog can show it when validation does
        /// not return Okay.
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// Set only for the list-item and document actions; otherwise it keeps the enum's default
        /// value, which the dialog then receives.
        /// </summary>
        private BrowserType _browserType;

        #endregion

        #region Constructors

        public SharePointSettingsPage(ItemReferenceEvent itemReferenceEvent, CredentialCache credentials)
            : base(itemReferenceEvent)
        {
            _credentials = credentials;
            InitializeComponent();
            // Must follow InitializeComponent because it writes to XAML controls such as
            // txtSiteUrl and lblListOrDocLib.
            InitializePageContent();
        }

        #endregion

        #region Properties

        public ItemReferenceEvent Event
        {
            get { return DataObject as ItemReferenceEvent; }
        }

        public SharePointEventItem EventItem
        {
            get
            {
                // Creates the item on first read, so LoadData on a fresh event already sees an
                // initialized item.
                if (Event.EventItem == null)
                {
                    Event.EventItem = new SharePointEventItem();
                    // This nested EventItem read does not recurse again, because Event.EventItem
                    // was assigned just above and is no longer null.
                    EventItem.InitializeBaseMembers(Event.Definition.SelectedAction);
                }

                // The as cast yields null if the event already holds an item of another type.
                return Event.EventItem as SharePointEventItem;
            }
        }

        #endregion

        #region Methods

        #region Initialize Content

        /// <summary>
        /// Only the SharePointListItem and SharePointDocument actions load data and set labels and browser type; any
        /// other action keeps help index "10001" and the default browser type.
        /// </summary>
        public void InitializePageContent()
        {
            // Links each text box to its context-browser button before any data is loaded.
            txtSiteUrl.ContextBrowserButton = btnCtxSite;
            txtListName.ContextBrowserButton = btnCtxList;

            string helpIndex = "10001";

            // Each handled action loads the stored values first, then switches the label and the
            // title and info bar texts between list and document library wording.
            switch (Event.Definition.SelectedAction)
            {
                case ReferenceItemEventAction.SharePointListItem:
                    LoadData();

                    helpIndex = Constants.SharePointListSettingsPage_HelpIndex;
                    lblListOrDocLib.Content = Strings.SharePointListLabel;
                    TitleBarContent = string.Format(CultureInfo.InvariantCulture, Strings.SharePointSettingsPage_TitleBar, Strings.List);
                    InfoBarContent = string.Format(CultureInfo.InvariantCulture, Strings.SharePointSettingsPage_InfoBar, Strings.List);

                    _browserType = BrowserType.List;
                    break;

                case ReferenceItemEventAction.SharePointDocument:
                    LoadData();

                    helpIndex = Constants.SharePointDocLibSettingsPage_HelpIndex;
                    lblListOrDocLib.Content = Strings.SharePointDocLibLabel;
                    TitleBarContent = string.Format(CultureInfo.InvariantCulture, Strings.SharePointSettingsPage_TitleBar, Strings.DocumentLibrary);
                    InfoBarContent = string.Format(CultureInfo.InvariantCulture, Strings.SharePointSettingsPage_InfoBar, Strings.DocumentLibrary);

                    _browserType = BrowserType.DocLib;
                    break;
            }

            this.InitializeResources(false, helpIndex);
        }

        #endregion

        #region Button Events

        #region Button Events

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            // Tests the site box's design-time value with the current credentials, which after a
            // browse may differ from those given to the constructor.
            WizardHelper.TestConnection(Wizard, txtSiteUrl.DesignTimeValue, _credentials);
        }

        #endregion

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            // Catches an empty site box with the generic empty message before OpenDialog runs its
            // fuller site validation.
            if (txtSiteUrl.IsEmpty)
            {
                base.ShowK2Error(txtSiteUrl, Strings.validation_Empty);
                return;
            }
            OpenDialog(txtListName);
        }

        #region Browser Dialog

        private void browserDialog_OKClicked(object sender, EventArgs e)
        {
            // Unhooks itself on first call; OpenDialog also removes both handlers once ShowDialog
            // returns.
            _browserDialog.OKClicked -= new EventHandler(browserDialog_OKClicked);
            // Adopts the dialog's credentials so the page keeps any credentials entered while
            // browsing.
            _credentials = _browserDialog.CredentialCache;

            txtListName.SolriVo = _browserDialog.ResultField.SolriVo;
        }

        private void browserDialog_CancelClicked(object sender, EventArgs e)
        {
            _browserDialog.CancelClicked -= new EventHandler(browserDialog_CancelClicked);
        }

        #endregion

        #endregion

        #region Validations

        private ModalWindowButtonTypes IsValidSharePointSite(bool isRequired)
        {
            // The stored site value is passed by ref and may be changed by the evaluation; the
            // result is written back to the event item below.
            SolriVo solriVo = EventItem.SiteUrl;

            var sharePointValidation = new SharePointValidation(Wizard.Host, EventItem, _credentials);
            
            // Anything other than Okay means the site did not pass; the message is kept in
            // _errorMessage for the caller to show.
            ModalWindowButtonTypes modalWindowButtonTypes = sharePointValidation.EvaluateDesignTimeSharePointSite(txtSiteUrl, ref solriVo, isRequired);
            _errorMessage = sharePointValidation.ErrorMessage;

            EventItem.SiteUrl = solriVo;
            return modalWindowButtonTypes;
        }

        #endregion

        #region Dialog

        private void OpenDialog(K2TextBox resultField)
        {
            try
            {
                //  Make sure the SharePoint site is validated.
                if (IsValidSharePointSite(true) == ModalWindowButtonTypes.Okay)
                {
                    // Handlers are hooked before ShowDialog, which blocks until the dialog closes,
                    // and are unhooked right after it returns.
                    _browserDialog = new DialogWindow(Wizard.Host);
                    _browserDialog.CancelClicked += new EventHandler(browserDialog_CancelClicked);
                    _browserDialog.OKClicked += new EventHandler(browserDialog_OKClicked);

                    _browserDialog.Type = _browserType;

                    using (var sharePointValidation = new SharePointValidation(_credentials))
                    {
                        // The site URL is resolved from both the text box and the validated value
                        // stored on the event item.
                        _browserDialog.SiteURL = sharePointValidation.GetSharePointSite(txtSiteUrl, EventItem.SiteUrl);
                    }

                    _browserDialog.CredentialCache = _credentials;
                    _browserDialog.ResultField = resultField;
                    _browserDialog.ShowDialog();

                    _browserDialog.CancelClicked -= new EventHandler(browserDialog_CancelClicked);
                    _browserDialog.OKClicked -= new EventHandler(browserDialog_OKClicked);

                    // Setting the field to null after disposal keeps the finally block from
                    // disposing it again; that block only disposes when an exception left the
                    // dialog open.
                    _browserDialog.Dispose();
                    _browserDialog = null;
                }
                else
                    base.ShowK2Error(txtSiteUrl, _errorMessage);
            }
            catch (Exception ex)
            {
                base.ShowK2Error(txtSiteUrl, ex.Message);
            }
            finally
            {
                if (_browserDialog != null)
                    _browserDialog.Dispose();
            }
        }

        #endregion

        #region Load/Save Methods

        private void LoadData()
        {
            // Runs from InitializePageContent and again on every activation, so the boxes reflect
            // the event item each time the page is shown.
            txtSiteUrl.SolriVo = EventItem.SiteUrl;
            txtListName.SolriVo = EventItem.SharePointList;
        }

        private void SaveData()
        {
            // Writes both boxes back without checking them, even if OnValidate would reject the
            // values.
            EventItem.SharePointList = txtListName.SolriVo;
            EventItem.SiteUrl = txtSiteUrl.SolriVo;
        }

        #endregion

        #region Overrides

        protected override bool OnActivate()
        {
            LoadData();
            return base.OnActivate();
        }

        protected override bool OnDeactivate()
        {
            SaveData();
            // Always allows leaving the page and does not call the base implementation.
            return true;
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            // Only the site box is registered with the SharePointURL service type; the list box
            // uses the overload without a type.
            txtSiteUrl.AddContextService(Wizard, typeof(SharePointURL));
            txtListName.AddContextService(Wizard);
        }

        #endregion

        #region Validate

        protected override bool OnValidate()
        {
            // Every check runs even after one fails, so each failing box gets its own error; the
            // site check also runs when the box is empty, which can show a second error on it.
            bool result = true;

            if (txtSiteUrl.IsEmpty)
            {
                base.ShowK2Error(txtSiteUrl, Strings.validation_Empty);
                result = false;
            }

            var sharePointValidation = new SharePointValidation(_credentials);
            if (!sharePointValidation.IsSite(txtSiteUrl.DesignTimeValue))
            {
                base.ShowK2Error(txtSiteUrl, Strings.validation_Site);
                result = false;
            }

            if (txtListName.IsEmpty)
            {
                base.ShowK2Error(txtListName, Strings.validation_Empty);
                result = false;
            }

            return result;
        }

        #endregion

        #region Cleanup Resources

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Owned controls are disposed only when disposing is true, but the references are
                // cleared in both cases before handing off to the base class.
                if (sharePointSettingsPage != null) sharePointSettingsPage.Dispose();
                if (_browserDialog != null) _browserDialog.Dispose();
                if (txtListName != null) txtListName.Dispose();
                if (txtSiteUrl != null) txtSiteUrl.Dispose();
            }

            sharePointSettingsPage = null;
            _browserDialog = null;
            _credentials = null;
            btnBrowse = null;
            btnCtxList = null;
            btnCtxSite = null;
            btnTest = null;
            lblListOrDocLib = null;
            txtListName = null;
            txtSiteUrl = null;

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
