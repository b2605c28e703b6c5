/*
 * Edits where a generated Word document is stored in SharePoint: a site URL, a document library,
 * an optional folder, a content type and a file name, each held in a text box whose value is
 * exposed as a SolriVo. Browse buttons first check the parent level (site before library, library
 * before folder or content type), then open a SharePoint browser dialog through GetSPSDetails,
 * whose result may also enable or clear the content type and default the file name. DoValidation
 * runs local checks on the URL, file name and folder, and only when those pass asks the shared
 * SharePointValidation object to evaluate the site, library and content type. Those evaluations
 * write resolved design-time fields back into the wizard definition, which SetDesignTimeEditValue
 * then reads to decide whether the design-time values label is shown. Host, parent page and wizard
 * definition are all found through GetParent, so the control must sit inside a
 * WordDocumentsEventPage under a wizard host before these members run.
 */
#region Using Directives
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;


using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;

using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.Validation;

using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design;

using System.Net;
using System.Collections.Generic;
using SourceCode.Workflow.Wizards.Common.Extensions;
#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
    /// <summary>
    /// Interaction logic for DocumentLibraryControl.xaml
    /// </summary>
    public partial class DocumentLibraryControl : DataControl {
        #region Private Members

        /// <summary>
        /// Created lazily by the SharePointValidation property; a value assigned through its setter
        /// replaces it and is reused by every later validation and lookup in this control.
        /// </summary>
        private SharePointValidation _sharePointValidation;

        #endregion

        #region Properties

        /// <summary>
        /// The URL of the SharePoint site hosting the MOSS document library
        /// </summary>
        public SolriVo SharePointUrl {
            // Each of these text-box properties reads or replaces the whole SolriVo of the
            // matching box, so assigning one overwrites the value currently in the box.
            get { return txtSharePointSiteUrl.SolriVo; }
            set {
                txtSharePointSiteUrl.SolriVo = value;
            }
        }

        /// <summary>
        /// The label to display SharePoint design time values
        /// </summary>
        public TextBlock DesignTimeValuesLabel { get; set; }

        /// <summary>
        /// The name of the MOSS document library
        /// </summary>
        public SolriVo LibraryName {
            get { return txtLibraryName.SolriVo; }
            set {
                txtLibraryName.SolriVo = value;
            }
        }

        /// <summary>
        /// The name of the folder we want to save the document to
        /// </summary>
        public SolriVo FolderName {
            get { return txtFolder.SolriVo; }
            set {
                txtFolder.SolriVo = value;
            }
        }

        /// <summary>
        /// The content type to use in SharePoint
        /// </summary>
        public SolriVo ContentType {
            get { return txtContentType.SolriVo; }
            set {
                txtContentType.SolriVo = value;
            }
        }

        /// <summary>
        /// The filename to use in SharePoint (this is what the end user
        /// will see in SharePoint)
        /// </summary>
        public SolriVo FileName {
            get { return txtFileName.SolriVo; }
            set {
                txtFileName.SolriVo = value;
            }
        }

        /// <summary>
        /// The object used to perform SharePoint validation
        /// </summary>
        public SharePointValidation SharePointValidation {
            get {
                if (_sharePointValidation == null) {
                    // Built on first use from the wizard host, the parent page's event item and an
                    // empty CredentialCache; because Host and ParentPage come from GetParent, the
                    // first read must happen after the control sits inside its page.
                    _sharePointValidation = new SharePointValidation(Host, ParentPage.WordDocumentsEvent.EventItem, new CredentialCache());
                }
                return _sharePointValidation;
            }
            set { _sharePointValidation = value; }
        }

        /// <summary>
        /// Show or hide the content type row
        /// </summary>
        public bool ShowContentType {
            // Reports the row as shown only while its height is Auto; the setter uses height 0 to
            // hide it, so any fixed height would read as hidden.
            get { return contentTypeRow.Height.IsAuto; }
            set {
                // Hiding collapses both the row and its 3-pixel padding row, and also drops the
                // required flag so the hidden box is no longer marked required.
                contentTypeRow.Height = value ? new GridLength(1, GridUnitType.Auto) : new GridLength(0);
                contentTypeRowPad.Height = value ? new GridLength(3) : new GridLength(0);
                txtContentType.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                txtContentType.IsRequired = value;
            }
        }

        /// <summary>
        /// Show or hide the filename row
        /// </summary>
        public bool ShowFileName {
            get { return fileNameRow.Height.IsAuto; }
            set {
                // Unlike ShowContentType this leaves IsRequired alone; FileNameRequired controls
                // that separately. DoValidation checks the file name only while this row is shown.
                fileNameRow.Height = value ? new GridLength(1, GridUnitType.Auto) : new GridLength(0);
                fileNameRowPad.Height = value ? new GridLength(3) : new GridLength(0);
                txtFileName.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool ContentTypeEnabled
        {
            get { return this.txtContentType.IsEnabled; }
            set 
            {
                bool state;
                // The chained assignment enables or disables the text box and both browse buttons
                // together, and state carries that same value into the required flag.
                this.txtContentType.IsEnabled = (state = this.btnBrowseContentType.IsEnabled = this.btnContentTypeContextBrowser.IsEnabled = value);
                this.txtContentType.IsRequired = state;

                // Disabling also clears any chosen content type, so a library without content
                // types does not keep an earlier selection.
                if(!value)
                    this.txtContentType.Clear();
               
            }
        }

        /// <summary>
        /// Whether the filename is required
        /// </summary>
        public bool FileNameRequired {
            get { return txtFileName.IsRequired; }
            set { txtFileName.IsRequired = value; }
        }

        /// <summary>
        /// The wizard definition supplying design time values
        /// </summary>
        protected WordDocumentsWizardDefinition WizardDefinition {
            // Uses as, so this is null when the event's definition is of another type;
            // SetDesignTimeEditValue checks for that, while the validation methods read it
            // directly.
            get { return this.ParentPage.WordDocumentsEvent.WizardDefinition as WordDocumentsWizardDefinition; }
        }

        /// <summary>
        /// Finds the parent WordDocumentsEventPage
        /// </summary>
        protected WordDocumentsEventPage ParentPage {
            // Looked up again on each access rather than stored.
            get { return this.GetParent<WordDocumentsEventPage>(); }
        }

        /// <summary>
        /// Finds the IWizardHostService
        /// </summary>
        protected IWizardHostService Host {
            get { return this.GetParent<IWizardHostService>(); }
        }

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public DocumentLibraryControl() {
            InitializeComponent();
        }

        #region Eventhandlers

        private void btnBrowseSharePointSiteUrl_Click(object sender, RoutedEventArgs e) {
            // Passes the site box's design-time value and a fresh CredentialCache to the
            // connection test, then refreshes the design-time label.
            WizardHelper.TestConnection(this.Host.CurrentWizard as PropertyWizard, this.txtSharePointSiteUrl.DesignTimeValue, new CredentialCache());
            SetDesignTimeEditValue();
        }

        private void btnBrowseFolder_Click(object sender, RoutedEventArgs e) {
            // Folder browsing needs a valid site and library, because the dialog is given the
            // library as its parent value; the label refresh runs whether or not the check passed.
            if (IsValidList(true)) {
                GetSPSDetails(BrowserType.Folder, txtFolder);
            }
            SetDesignTimeEditValue();
        }

        private void btnBrowseLibraryName_Click(object sender, RoutedEventArgs e) {
            // A library can only be browsed once the site evaluates; picking one may in turn
            // switch content types on or off in GetSPSDetails.
            if (IsValidSite(true)) {
                GetSPSDetails(BrowserType.DocumentLibraryAll, txtLibraryName);
            }
            SetDesignTimeEditValue();
        }

        private void btnBrowseContentType_Click(object sender, RoutedEventArgs e) {
            // Content types are listed per library, so the library is validated first.
            if (IsValidList(true)) {
                GetSPSDetails(BrowserType.ContentType, txtContentType);
            }
            SetDesignTimeEditValue();
        }

        #endregion

        /// <summary>
        /// Performs validation to return an error message to the page
        /// </summary>
        public override void DoValidation() {
            // valid collects all local failures instead of stopping at the first, so every bad
            // field gets its own error shown.
            bool valid = true;

            if (!StandardValidation.IsUrl(txtSharePointSiteUrl)) {
                this.Page.ShowK2Error(txtSharePointSiteUrl, WordDocumentsResource.errorErrorInvalidSiteUrl);
                valid = false;
            }

            if (this.ShowFileName) {
                // The check sits before && valid so it still runs, and shows its error, even when
                // an earlier check failed.
                valid = IsValidFileName(txtFileName) && valid;
            }

            // An empty folder is allowed and means no folder check at all.
            if (!txtFolder.IsEmpty) {
                valid = IsValidFolderName(txtFolder) && valid;
            }
            
            // The SharePoint evaluations only run once every local check has passed, so they are
            // skipped while any of those has failed.
            if (valid) {
                //Test The Actual Parent Values
                valid = IsValidSite(true);

                valid = IsValidList(true) && valid;

                // The content type is evaluated only when the box is both enabled and visible; a
                // library without content types or a hidden row skips this step.
                if (ContentTypeEnabled && txtContentType.Visibility == Visibility.Visible)
                    valid = IsValidContentType(true) && valid;
            }

            // Page.IsValid is set from the combined result before the base class runs its own
            // validation.
            this.Page.IsValid = valid;

            SetDesignTimeEditValue();
            base.DoValidation();
        }


        /// <summary>
        ///  Sets the initial ContentTypesEnabled value when the control is setup
        /// </summary>
        public override void InitializeData()
        {
            // A stored content type turns the field on at load; an empty one turns it off, which
            // also disables both browse buttons and clears the box.
            this.ContentTypeEnabled = !this.txtContentType.IsEmpty;
            base.InitializeData();
        }

        #region Misc

            /// <summary>
            /// Resets the label to empty and disabled, then enables it with the setup text and
            /// makes it visible when the definition has a design-time site URL or library.
            /// </summary>
            internal void SetDesignTimeEditValue() {
                if (this.DesignTimeValuesLabel != null) {
                    this.DesignTimeValuesLabel.Text = "";
                    this.DesignTimeValuesLabel.IsEnabled = false;
                    if (this.WizardDefinition != null) {
                        // Comparing with the empty string treats an empty design-time value as not
                        // set; either the site or the library being set is enough.
                        if (this.WizardDefinition.DesignTimeSiteURL.DesignTimeValue.Equals("") == false ||
                                this.WizardDefinition.DesignTimeDocLib.DesignTimeValue.Equals("") == false) {
                            this.DesignTimeValuesLabel.IsEnabled = true;
                            this.DesignTimeValuesLabel.Text = WordDocumentsResource.lblSetupDesignTimeValues;
                            this.DesignTimeValuesLabel.Visibility = Visibility.Visible;
                        }
                    }
                }
            }

            internal void OpenDesignTimeValues() {
                // Opens the editor for the deepest level that has a design-time value: content
                // type, else library, else site. The ref fields start as the definition's current
                // values and are written back afterwards whichever branch ran, or if none did.
                var wizardDef = this.WizardDefinition;

                var sharepoint = new SharePointValidation(Host, ParentPage.WordDocumentsEvent, new CredentialCache());

                var siteField = wizardDef.DesignTimeSiteURL;
                var listField = wizardDef.DesignTimeDocLib;
                var typeField = wizardDef.DesignTimeContentType;

                // The content type editor takes all three fields by ref, so it is tried first and
                // covers the site and library as well.
                if (wizardDef.DesignTimeContentType.DesignTimeValue.Equals("") == false) {
                    sharepoint.EditSharePointContentType(this.SharePointUrl, ref siteField, this.LibraryName, ref listField, this.ContentType, ref typeField, false, BrowserType.DocumentLibraryAll);
                }
                else if (wizardDef.DesignTimeDocLib.DesignTimeValue.Equals("") == false) {
                    sharepoint.EditSharePointList(this.SharePointUrl, ref siteField, this.LibraryName, ref listField, BrowserType.DocumentLibraryAll);
                }
                else if (wizardDef.DesignTimeSiteURL.DesignTimeValue.Equals("") == false) {
                    sharepoint.EditSharePointSite(this.SharePointUrl, ref siteField);
                }

                // Writing back happens in every case; when no branch ran, the fields still hold
                // what was read above.
                wizardDef.DesignTimeSiteURL = siteField;
                wizardDef.DesignTimeDocLib = listField;
                wizardDef.DesignTimeContentType = typeField;
                SetDesignTimeEditValue();
            }

        #endregion

        /// <summary>
        /// Returns the part before the first slash of the resolved list value, so "Shared
        /// Documents/Reports" gives "Shared Documents", and a value without a slash comes back
        /// whole.
        /// </summary>
        private string GetMainListName() {
            var listField = GetListName();
            if (listField.DesignTimeValue.Contains("/")) {
                return listField.DesignTimeValue.Split('/')[0];
            }
            else {
                return listField.DesignTimeValue;
            }
        }

        private SolriVo GetListName() {
            // Passes the library box's own SolriVo as the design-time field, unlike GetDocLib,
            // which passes the definition's DesignTimeDocLib.
            return this.SharePointValidation.GetSharePointList(txtLibraryName, txtLibraryName.SolriVo);
        }

        #region Validation

        private bool IsValidSite(bool isRequired) {
            // Works on a copy of the stored design-time site; only an OK result stores the
            // possibly updated field back into the definition.
            SolriVo siteField = WizardDefinition.DesignTimeSiteURL;
            string url;

            StandardValidation.GetFormattedUri(txtSharePointSiteUrl, out url);

            // Any result other than OK shows the validator's ErrorMessage on the site box and
            // leaves the definition untouched.
            if (!SharePointValidation.EvaluateDesignTimeSharePointSite(txtSharePointSiteUrl, ref siteField, isRequired).Equals(ModalWindowButtonTypes.OK)) {
                this.Page.ShowK2Error(txtSharePointSiteUrl, SharePointValidation.ErrorMessage);
                return false;
            }

            WizardDefinition.DesignTimeSiteURL = siteField;

            return true;
        }

        internal bool IsValidFileName(K2TextBox textBox) {
            // Rejects a name that starts or ends with a dot, contains two dots in a row, or
            // contains any of ~ " % & * : > < ? / \ { } | ;. For example "Report.docx" passes,
            // while ".Report" and "Report..docx" fail.
            if (textBox.DesignTimeValue.StartsWith(".") ||
                textBox.DesignTimeValue.EndsWith(".") ||
                textBox.DesignTimeValue.Contains("..") ||
                textBox.DesignTimeValue.Contains("~") ||
                textBox.DesignTimeValue.Contains("\"") ||
                textBox.DesignTimeValue.Contains("%") ||
                textBox.DesignTimeValue.Contains("&") ||
                textBox.DesignTimeValue.Contains("*") ||
                textBox.DesignTimeValue.Contains(":") ||
                textBox.DesignTimeValue.Contains(">") ||
                textBox.DesignTimeValue.Contains("<") ||
                textBox.DesignTimeValue.Contains("?") ||
                textBox.DesignTimeValue.Contains("/") ||
                textBox.DesignTimeValue.Contains(@"\") ||
                textBox.DesignTimeValue.Contains(@"{") ||
                textBox.DesignTimeValue.Contains(@"}") ||
                textBox.DesignTimeValue.Contains(@"|") ||
                textBox.DesignTimeValue.Contains(@";")
                ) {
                // The message is the name formatted into the general resource text, followed by
                // the invalid-characters text.
                this.Page.ShowK2Error(textBox, string.Format(WordDocumentsResource.errorInvalidFileOrFolderName, textBox.DesignTimeValue) + WordDocumentsResource.errorInvalidCharacters);
                return false;
            }

            return true;
        }

        internal bool IsValidFolderName(K2TextBox textBox) {
            // Same rules as IsValidFileName except that / is allowed, so a nested path such as
            // "Reports/Archive" passes while "Reports/../Archive" fails on the double dot.
            if (textBox.DesignTimeValue.StartsWith(".") ||
                textBox.DesignTimeValue.EndsWith(".") ||
                textBox.DesignTimeValue.Contains("..") ||
                textBox.DesignTimeValue.Contains("~") ||
                textBox.DesignTimeValue.Contains("\"") ||
                textBox.DesignTimeValue.Contains("%") ||
                textBox.DesignTimeValue.Contains("&") ||
                textBox.DesignTimeValue.Contains("*") ||
                textBox.DesignTimeValue.Contains(":") ||
                textBox.DesignTimeValue.Contains(">") ||
                textBox.DesignTimeValue.Contains("<") ||
                textBox.DesignTimeValue.Contains("?") ||
                textBox.DesignTimeValue.Contains(@"\") ||
                textBox.DesignTimeValue.Contains(@"{") ||
                textBox.DesignTimeValue.Contains(@"}") ||
                textBox.DesignTimeValue.Contains(@"|") ||
                textBox.DesignTimeValue.Contains(@";")
                ) {
                this.Page.ShowK2Error(textBox, string.Format(WordDocumentsResource.errorInvalidFileOrFolderName, textBox.DesignTimeValue) + WordDocumentsResource.errorInvalidCharacters);
                return false;
            }

            return true;
        }

        internal bool IsValidList(bool isRequired) {
            // Works on local copies of the stored site and library fields; they are written back
            // only when this method returns true.
            SolriVo siteField = WizardDefinition.DesignTimeSiteURL;
            SolriVo listField = WizardDefinition.DesignTimeDocLib;

            // Filled by the evaluation; each entry carries a type that picks which box shows its
            // message.
            List<SharePointValidation.SharePointEvaluationError> errorList = new List<SharePointValidation.SharePointEvaluationError>();

            if (!SharePointValidation.EvaluateDesignTimeSharePointList(txtSharePointSiteUrl, ref siteField, txtLibraryName, ref listField, isRequired, BrowserType.DocumentLibraryAll, ref errorList).Equals(ModalWindowButtonTypes.OK)) {
                // Only a non-OK result with listed errors fails; a non-OK result with an empty
                // list falls through, stores the fields and returns true.
                if (!errorList.Count.Equals(0)) {
                    foreach (SharePointValidation.SharePointEvaluationError evaluationError in errorList) {
                        // Site errors go to the URL box and list errors to the library box; any
                        // other error type is not shown here.
                        switch (evaluationError.SharePointErrorType) {
                            case SharePointValidation.eSharePointErrorType.Site:
                                this.Page.ShowK2Error(txtSharePointSiteUrl, evaluationError.ErrorMessage);
                                break;
                            case SharePointValidation.eSharePointErrorType.List:
                                this.Page.ShowK2Error(txtLibraryName, evaluationError.ErrorMessage);
                                break;
                        }
                    }
                    
                    return false;
                }
            }

            WizardDefinition.DesignTimeSiteURL = siteField;
            WizardDefinition.DesignTimeDocLib = listField;
            return true;
        }

        internal bool IsValidContentType(bool isRequired) {
            SolriVo siteField = WizardDefinition.DesignTimeSiteURL;
            SolriVo listField = WizardDefinition.DesignTimeDocLib;
            SolriVo typeField = WizardDefinition.DesignTimeContentType;

            List<SharePointValidation.SharePointEvaluationError> errorList = new List<SharePointValidation.SharePointEvaluationError>();

            // Evaluates site, library and content type in one call, browsing with
            // BrowserType.ContentType; the same isRequired flag fills two parameters.
            if (!SharePointValidation.EvaluateDesignTimeSharePointContentType(txtSharePointSiteUrl, ref siteField, txtLibraryName, ref listField, txtContentType, ref typeField, isRequired, isRequired, BrowserType.ContentType, ref errorList).Equals(ModalWindowButtonTypes.OK)) {
                if (!errorList.Count.Equals(0)) {
                    foreach (SharePointValidation.SharePointEvaluationError evaluationError in errorList) {
                        // Errors are routed by level as in IsValidList, with content type errors
                        // going to the third box.
                        switch (evaluationError.SharePointErrorType) {
                            case SharePointValidation.eSharePointErrorType.Site:
                                this.Page.ShowK2Error(txtSharePointSiteUrl, evaluationError.ErrorMessage);
                                break;
                            case SharePointValidation.eSharePointErrorType.List:
                                this.Page.ShowK2Error(txtLibraryName, evaluationError.ErrorMessage);
                                break;
                            case SharePointValidation.eSharePointErrorType.ContentType:
                                this.Page.ShowK2Error(txtContentType, evaluationError.ErrorMessage);
                                break;
                        }
                    }

                    return false;
                }
            }

            // All three copies go back, since the evaluation received each of them by ref.
            WizardDefinition.DesignTimeSiteURL = siteField;
            WizardDefinition.DesignTimeDocLib = listField;
            WizardDefinition.DesignTimeContentType = typeField;
            return true;
        }

        #endregion

        internal void GetSPSDetails(BrowserType returnType, K2TextBox resultField) {
            // Declared outside the try so finally can read the dialog's selection and dispose it.
            DialogWindow window = null;
            try {
                window = new DialogWindow(this.Host);
                window.Type = returnType;
                // The site URL comes from the validator's resolution of the site box against the
                // stored design-time site.
                window.SiteURL = this.GetSiteUrl();
                window.CredentialCache = new CredentialCache();
                window.ResultField = resultField;
                window.ViewHidden = false;

                // Folder and content type lists depend on a library, so only these two modes get
                // the design-time library as parent value.
                if (returnType.Equals(BrowserType.Folder) || returnType.Equals(BrowserType.ContentType)) {
                    window.ParentValue = this.GetDocLib().DesignTimeValue;
                }

                window.ReturnSelectedObject = true;
                window.IncludeObjects = true;
                window.IncludeLongOperations = false;

                // Modal; the selection is read back from the window in finally.
                window.ShowDialog();
            }
            catch (Exception ex) {
                // A failure while building or showing the dialog is shown on the target box
                // instead of being thrown.
                this.Page.ShowK2Error(resultField, ex.Message);
            }
            finally {
                // The follow-up work runs in finally, so it also runs after a failed dialog, and
                // only while the content type row is visible.
                if (this.txtContentType.Visibility == Visibility.Visible) {
                    if (returnType.Equals(BrowserType.DocumentLibraryAll) && window.SelectedDocumentLibrary != null) {
                        // A library with content types enables the field and takes the first
                        // content type whose template ends in .docx or .dotx, compared in lower
                        // case; if none matches, the content type box keeps its old value.
                        if (window.SelectedDocumentLibrary.ContentTypesEnabled) {
                            this.ContentTypeEnabled = true;

                            if (window.SelectedDocumentLibrary.ContentTypes.Length != 0) {
                                foreach (K2SPContentType type in window.SelectedDocumentLibrary.ContentTypes) {
                                    if (!string.IsNullOrEmpty(type.DocumentTemplate)) {
                                        var fileInfo = new System.IO.FileInfo(type.DocumentTemplate);
                                        if (fileInfo.Extension.ToLower() == ".docx" ||
                                            fileInfo.Extension.ToLower() == ".dotx") {
                                            if (this.txtFileName.IsEmpty) {
                                                SolriVo filenameField = new SolriVo();
                                                filenameField.Parts.Clear();
                                                // Formats to "*.docx", set only when no file name
                                                // has been entered yet, so an existing name is kept.
                                                filenameField.Parts.Add(new ValueTypePart(String.Format("*{0}", ".docx")));
                                                this.txtFileName.SolriVo = filenameField;
                                            }

                                            SolriVo contenttypeField = new SolriVo();
                                            contenttypeField.Parts.Clear();
                                            contenttypeField.Parts.Add(new ValueTypePart(type.Name));
                                            this.txtContentType.SolriVo = contenttypeField;
                                            // Stops at the first matching content type; later ones
                                            // are ignored.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            // Without content types the library's own template decides: its URL is
                            // split on / and the last segment's extension is checked, so
                            // ".../Forms/template.dotx" gives template.dotx and passes.
                            this.ContentTypeEnabled = false;

                            if (!string.IsNullOrEmpty(window.SelectedDocumentLibrary.DocumentTemplateUrl)) {
                                var splittedUrl = window.SelectedDocumentLibrary.DocumentTemplateUrl.Split('/');
                                // A URL ending in a slash leaves an empty last segment, and then
                                // no check, message or clearing happens.
                                if (splittedUrl.Length != 0 && !string.IsNullOrEmpty(splittedUrl[splittedUrl.Length - 1])) {
                                    var fileInfo = new System.IO.FileInfo(splittedUrl[splittedUrl.Length - 1]);
                                    if (fileInfo.Extension.ToLower() == ".docx" ||
                                        fileInfo.Extension.ToLower() == ".dotx") {
                                        if (this.txtFileName.IsEmpty) {
                                            SolriVo filenameField = new SolriVo();
                                            filenameField.Parts.Clear();
                                            filenameField.Parts.Add(new ValueTypePart(String.Format("*{0}", ".docx")));
                                            this.txtFileName.SolriVo = filenameField;
                                        }
                                    }
                                    else {
                                        // Any other template type is rejected by showing a message
                                        // and clearing the library name, so the user has to pick
                                        // again.
                                        WizardHost.ModalWindow.ShowMessage(this.Host.WindowHandle, ModalWindowIconTypes.Information, WordDocumentsResource.errError, string.Format(WordDocumentsResource.errorInavlidContentType, fileInfo.Extension), ModalWindowButtonTypes.OK);
                                        this.txtLibraryName.Clear();
                                    }
                                }
                            }
                            else {
                                // A library with neither content types nor a template URL is
                                // rejected the same way and its name cleared.
                                WizardHost.ModalWindow.ShowMessage(this.Host.WindowHandle, ModalWindowIconTypes.Information, WordDocumentsResource.errError, string.Format(WordDocumentsResource.errorEmptyDocTemplate), ModalWindowButtonTypes.OK);
                                this.txtLibraryName.Clear();
                            }
                        }
                    }

                    // After browsing content types directly, the chosen type's template is checked
                    // in the same way.
                    if (returnType.Equals(BrowserType.ContentType) && window.SelectedContentType != null && !string.IsNullOrEmpty(window.SelectedContentType.DocumentTemplate)) {
                        var fileInfo = new System.IO.FileInfo(window.SelectedContentType.DocumentTemplate);
                        var extension = fileInfo.Extension;
                        // Here the extension is compared exactly as returned, without lowering
                        // case, so ".DOCX" goes to the error branch.
                        if (extension == ".docx" ||
                            extension == ".dotx"
                            ) {
                            if (this.txtFileName.IsEmpty) {
                                SolriVo filenameField = new SolriVo();
                                filenameField.Parts.Clear();
                                filenameField.Parts.Add(new ValueTypePart(String.Format("*{0}", ".docx")));
                                this.txtFileName.SolriVo = filenameField;
                            }

                            SolriVo contenttypeField = new SolriVo();
                            contenttypeField.Parts.Clear();
                            contenttypeField.Parts.Add(new ValueTypePart(window.SelectedContentType.Name));
                            this.txtContentType.SolriVo = contenttypeField;
                        }
                        else {
                            WizardHost.ModalWindow.ShowMessage(this.Host.WindowHandle, ModalWindowIconTypes.Information, WordDocumentsResource.errError, string.Format(WordDocumentsResource.errorInavlidContentType, fileInfo.Extension), ModalWindowButtonTypes.OK);
                            this.txtContentType.Clear();
                        }
                    }
                }

                // Disposed only after all checks, because they read SelectedDocumentLibrary and
                // SelectedContentType from it.
                window.Dispose();
            }
        }

        internal SolriVo GetSiteUrl() {
            // Resolves the site box against the definition's stored design-time site; GetDocLib
            // does the same for the library box and DesignTimeDocLib.
            return this.SharePointValidation.GetSharePointSite(txtSharePointSiteUrl, this.WizardDefinition.DesignTimeSiteURL);
        }

        internal SolriVo GetDocLib() {
            return this.SharePointValidation.GetSharePointList(txtLibraryName, this.WizardDefinition.DesignTimeDocLib);
        }
    }
}
