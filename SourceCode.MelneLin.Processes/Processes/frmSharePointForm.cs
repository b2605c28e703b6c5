/*
 * Builds and validates the SharePoint site choice for a new process dialog. At construction the
 * form lists every SharePointURL environment field from the current environment, then the
 * profile's URL history. These go into _siteComboBoxItems, which cboSites mirrors entry for entry,
 * so both lists must always be rebuilt together and in the same order. btnAddSite_Click can add a
 * site URL or a new environment field and rebuild the list. btnOk_Click checks the selected URL
 * against the K2 SharePoint web services. On success it records the URL in history, hides the form
 * and raises OnFormCompleted, so callers read Description and the site properties from the hidden
 * form.
 */
namespace SourceCode.MelneLin.Processes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SourceCode.EnvironmentSettings.Client;
    using SourceCode.Framework.Management;
    using SourceCode.MelneLin.Common;
    using SourceCode.MelneLin.Resources;
    using SourceCode.Workflow.Common.Validation;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Design.EnvironmentSettings;
    using SourceCode.Workflow.Plugins;
    using SourceCode.Workflow.Plugins.UI;


    public partial class frmSharePointForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region declarations

        #region private variable declarations

        /// <summary>
        /// Kept by PopulateSiteComboBox so btnAddSite_Click can pass the same service instance to
        /// frmSiteLocation.
        /// </summary>
        private IEnvironmentLibraryService _enviromentservice = null;
        private int _originalExStyle = -1;
        /// <summary>
        /// Backing value for DoubleBuffer; defaults to true.
        /// </summary>
        private bool _enableFormLevelDoubleBuffering = true;
        #endregion

        private IEnvironmentLibraryService environmentLibraryService;
        private K2ApplicationManager _applicationManager;
        /// <summary>
        /// Source list for cboSites. Index i here describes cboSites.Items[i], and every
        /// SelectedIndex lookup on this form relies on that.
        /// </summary>
        public List<ComboItem> _siteComboBoxItems = new List<ComboItem>();
        /// <summary>
        /// Starts as FormOK and is changed only by the OK and Cancel handlers; btnOk_Click resets
        /// it to FormCancel before validating.
        /// </summary>
        public Shared.FormResults _formResults = Shared.FormResults.FormOK;

        #endregion

        #region
        /// <summary>
        /// Order matters here: ApplicationManager must be set before PopulateSiteComboBox reads its
        /// URL history, and InitializeComponent must run first so cboSites exists.
        /// </summary>
        public frmSharePointForm(K2ApplicationManager AppManager, string path)
        {
            this.ApplicationManager = AppManager;
            this.InitializeComponent();
            this.environmentLibraryService = new EnvironmentLibraryService();
            this.ApplicationManager.GetService(typeof(IEnvironmentLibraryService));
            // The combo is filled from the EnvironmentLibraryService created two lines above.
            this.PopulateSiteComboBox();
            // Preselects the default environment field; if none is flagged default, nothing is
            // selected and SelectedIndex stays -1.
            this.SelectEnvironmentField(true, "");
        }
        #endregion
        #region
        public bool DoubleBuffer
        {
            get
            {
                return this._enableFormLevelDoubleBuffering;
            }
            set
            {
                this._enableFormLevelDoubleBuffering = value;
                this.MaximizeBox = true;
            }
        }
        #endregion Public Properties
        public K2ExceptionManager K2ExceptionManager
        {
            // Looked up from the application manager on every access and cast to
            // K2ExceptionManager; the cast throws if the registered IExceptionManager is another
            // type.
            get { return (K2ExceptionManager)ApplicationManager.GetService(typeof(IExceptionManager)); }
        }

        #region properties

        public K2ApplicationManager ApplicationManager
        {
            get { return this._applicationManager; }
            set { this._applicationManager = value; }
        }

        public Shared.FormResults FormResult
        {
            get { return this._formResults; }
            set { this._formResults = value; }
        }

        public string Description
        {
            get { return this.txtDescription.Text; }
        }

        /// <summary>
        /// The site properties index _siteComboBoxItems by cboSites.SelectedIndex, so they throw
        /// when nothing is selected (-1); btnOk_Click checks for -1 before reading them.
        /// </summary>
        public string ComboBoxSharePointSiteValue
        {
            get { return this._siteComboBoxItems[this.cboSites.SelectedIndex].Value; }
        }

        public string ComboBoxSharePointSiteName
        {
            get { return this._siteComboBoxItems[this.cboSites.SelectedIndex].Name; }
        }

        public string EnvironmentLibrarySharePointSiteURL
        {
            // Prefers the value of the environment field whose name matches the selected item. It
            // falls back to the item's own Value when no field matches or the lookup fails. For a
            // history URL the item Name is "", so only a field with an empty FieldName could
            // match.
            get
            {
                SharePointURL sharePointURL = this.EnvironmentLibrarySharePointSitePart;
                if (sharePointURL != null)
                    return sharePointURL.Value;
                else
                    return this._siteComboBoxItems[this.cboSites.SelectedIndex].Value;
            }
        }

        public SharePointURL EnvironmentLibrarySharePointSitePart
        {
            // Creates a fresh EnvironmentLibraryService on each call and scans the current
            // environment for a SharePointURL whose FieldName equals the selected item's name,
            // ignoring case. The first match is returned.
            get
            {
                try
                {
                    var environmentLibraryService = new EnvironmentLibraryService();
                    this.ApplicationManager.GetService(typeof(IEnvironmentLibraryService));

                    foreach (var val in environmentLibraryService.EnvironmentSettingsManager.CurrentEnvironment.EnvironmentFields)
                    {
                        if (val is SharePointURL && (val as SharePointURL).FieldName.ToLower().Equals(this.ComboBoxSharePointSiteName.ToLower()))
                            return val as SharePointURL;
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    this.K2ExceptionManager.PublishException(ex);
                    return null;
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Shows a modal OK-only message box owned by the main window and disposes it once closed.
        /// </summary>
        private void ShowErrorMessage(string Title, string ErrorString)
        {
            frmErrorMsg oMesseageBox = new frmErrorMsg();
            oMesseageBox.Error = ErrorString;
            oMesseageBox.MsgTitel = Title;
            oMesseageBox.MessageType = frmErrorMsg.MesseageboxType.OKMsg.ToString();
            oMesseageBox.ShowDialog(_applicationManager.MainForm);
            oMesseageBox.Dispose();
        }

        /// <summary>
        /// Rebuilds _siteComboBoxItems from scratch. Environment SharePointURL fields come first,
        /// flagged as environment fields and carrying their default flag, value and name. History
        /// URLs follow as non-environment items with an empty name. EnlistComboBoxItems then copies
        /// the list into the combo.
        /// </summary>
        private void PopulateSiteComboBox()
        {
            try
            {
                // build up list of sites to add to combo box

                // clear list first
                this._siteComboBoxItems.Clear();

                // A missing current environment skips the environment fields, so only history URLs
                // are listed.
                if (this.environmentLibraryService.EnvironmentSettingsManager.CurrentEnvironment != null)
                {
                    foreach (var val in this.environmentLibraryService.EnvironmentSettingsManager.CurrentEnvironment.EnvironmentFields)
                    {
                        if (val is SharePointURL)
                        {
                            this._siteComboBoxItems.Add(new ComboItem(true, (val as SharePointURL).IsDefaultField, (val as SharePointURL).Value, (val as SharePointURL).FieldName));
                        }
                    }
                }
                this._enviromentservice = environmentLibraryService;

                foreach (string val in this.ApplicationManager.MelneLinProfileConfiguration.URLHistory)
                {
                    this._siteComboBoxItems.Add(new ComboItem(false, false, val, ""));
                }
                this.EnlistComboBoxItems();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies _siteComboBoxItems into cboSites in order, which keeps the index alignment. It
        /// then switches the combo to a non-editable, owner-drawn list.
        /// </summary>
        public void EnlistComboBoxItems()
        {
            this.cboSites.BeginUpdate();
            this.cboSites.Items.Clear();
            foreach (ComboItem item in this._siteComboBoxItems)
            {
                cboSites.Items.Add(item);
            }
            this.cboSites.EndUpdate();
            // set look and feel
            this.cboSites.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSites.DrawMode = DrawMode.OwnerDrawVariable;
            this.cboSites.ItemHeight = 18;
            this.cboSites.Width = 370;
            // Removing before adding leaves exactly one DrawItem handler however many times the
            // list is rebuilt.
            this.cboSites.DrawItem -= new DrawItemEventHandler(cboSites_DrawItem);
            this.cboSites.DrawItem += new DrawItemEventHandler(cboSites_DrawItem);
        }

        /// <summary>
        /// With isEnvironmentField false, it looks for a non-environment item whose Value matches,
        /// ignoring case. Otherwise it compares each item's stored Name against the lower-cased
        /// name argument.
        /// </summary>
        private bool DoesExistInCollection(bool isEnvironmentField, string value, string name)
        {
            foreach (var item in this._siteComboBoxItems)
            {
                if (!isEnvironmentField)
                {
                    if (!item.IsEnvironmentField && value.ToLower().Equals(item.Value.ToLower()))
                    { return true; }
                }
                else if (item.Name.Equals(name.ToLower()))
                { return true; }
            }

            return false;
        }

        /// <summary>
        /// The loops do not stop at a match, so the last matching item wins. For example, with
        /// items [A default, B, C default], index 2 is selected. With no match the current
        /// selection is left unchanged.
        /// </summary>
        private void SelectEnvironmentField(bool selectTheDefaultOne, string Name)
        {
            int currentIndex = -1;

            if (selectTheDefaultOne)
            {
                // select the default Environment field
                foreach (var item in this._siteComboBoxItems)
                {
                    currentIndex++;
                    if (item.IsDefaultEnvironmentField)
                    {
                        this.cboSites.SelectedIndex = currentIndex;
                    }
                }
            }
            else
            {
                // select Environment field with value - Name
                foreach (var item in this._siteComboBoxItems)
                {
                    currentIndex++;
                    if (item.Name.ToLower().Equals(Name.ToLower()))
                    {
                        this.cboSites.SelectedIndex = currentIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Matches on Value, ignoring case; as above, the last match wins and no match leaves the
        /// selection alone.
        /// </summary>
        private void SelectSharePointValue(string Value)
        {
            int currentIndex = -1;

            // select site comobox item with value - Value
            foreach (var item in this._siteComboBoxItems)
            {
                currentIndex++;
                if (item.Value.ToLower().Equals(Value.ToLower()))
                {
                    this.cboSites.SelectedIndex = currentIndex;
                }
            }

        }

        #endregion

        # region event handlers

        #region private void ShowErrMsg(string Msg)
        /// <summary>
        /// Like ShowErrorMessage but with a fixed title and an exclamation icon. A failure while
        /// showing the box is published instead of thrown, because this runs inside exception
        /// handlers.
        /// </summary>
        private void ShowErrMsg(string Msg)
        {
            try
            {
                frmErrorMsg oMsgBox = new frmErrorMsg();
                oMsgBox.Error = Msg;
                oMsgBox.MsgTitel = Resource2.String_Process_SPMsgTitel;
                oMsgBox.MessageType = frmErrorMsg.MesseageboxType.ExclamationMsg.ToString();
                oMsgBox.ShowDialog(_applicationManager.MainForm);
                oMsgBox.Dispose();
            }
            catch (System.Exception ex)
            {
                this.K2ExceptionManager.PublishException(ex);
            }

        }
        #endregion

        #region private void btnOk_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Both buttons are disabled while validation runs and only re-enabled on failure.
        /// FormResult is set to FormCancel first, so every early exit leaves the dialog cancelled.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.Refresh();
            this.btnOk.Enabled = false;
            this.btnCancel.Enabled = this.btnOk.Enabled;

            // set form result
            bool Ok = false;
            this.FormResult = Shared.FormResults.FormCancel;

            // The -1 check must come before any site property is read, because those properties
            // index the list with SelectedIndex.
            if (this.cboSites.SelectedIndex == -1)
            {
                this.ShowErrorMessage(Resource2.String_SPSiteEmptyMsgTitel, Resource2.String_SPSiteEmptyMsg);
                Ok = false;
                this.btnOk.Enabled = true;
                this.btnCancel.Enabled = this.btnOk.Enabled;

                return;
            }

            // An empty URL shows the message but does not return, so the connection check below
            // still runs and decides Ok.
            if (this.ComboBoxSharePointSiteValue.Trim().Equals(String.Empty))
            {
                this.ShowErrorMessage(Resource2.String_SPSiteEmptyMsgTitel, Resource2.String_SPSiteEmptyMsg);
                Ok = false;
            }

            //1)connect to site and check it's k2
            try
            {
                this.ApplicationManager.Wait = "Validating site";

                if (WebServiceHelpers.CanConnectToWebSerive(new K2Uri(this.ComboBoxSharePointSiteValue).FormatURI(true) + Resource2.String_Process_K2SPSites))
                {
                    if (SourceCode.MelneLin.Shared.CanConnectToK2SPWebservices(this.ComboBoxSharePointSiteValue))
                    {
                        Ok = true;
                    }
                }
                else
                {
                    this.ShowErrorMessage(Resource2.String_SPSiteEmptyMsgTitel, Resource2.String_SPSiteEmptyMsg);
                    Ok = false;
                }

                if (Ok == false)
                {
                    this.ShowErrorMessage(Resource2.String_Exception_SiteCannotConnect, Resource2.String_SPSiteEmptyMsg);
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions are published and shown, and Ok stays false, so the buttons are
                // re-enabled below.
                this.K2ExceptionManager.PublishException(ex);
                this.ShowErrMsg(ex.Message);
            }
            finally
            {
                // Clears the wait indicator whether or not validation threw.
                this.ApplicationManager.Wait = string.Empty;
            }

            // raise the form completed event
            if (Ok)
            {
                this.FormResult = Shared.FormResults.FormOK;

                // An empty Name marks a history or newly added URL rather than an environment
                // field; only those are added to the profile's URL history, and only once.
                if (this._siteComboBoxItems[this.cboSites.SelectedIndex].Name == string.Empty)
                {
                    if (!this.ApplicationManager.MelneLinProfileConfiguration.URLHistory.Contains(this._siteComboBoxItems[this.cboSites.SelectedIndex].Value))
                    {
                        this.ApplicationManager.MelneLinProfileConfiguration.URLHistory.Add(this._siteComboBoxItems[this.cboSites.SelectedIndex].Value);
                    }
                }
                // The form is hidden, not closed, so OnFormCompleted subscribers can still read
                // Description and the site properties.
                this.Visible = false;
                this.Refresh();

                if (this.OnFormCompleted != null)
                {
                    this.OnFormCompleted(this, System.EventArgs.Empty);
                }
            }
            else
            {
                this.btnOk.Enabled = true;
                this.btnCancel.Enabled = this.btnOk.Enabled;
            }
            this.Refresh();
        }
        #endregion
        #region private void kryptonButton1_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Handler for btnCancel; because btnCancel is also the form's CancelButton, Escape leads
        /// here too.
        /// </summary>
        private void kryptonButton1_Click(object sender, System.EventArgs e)
        {
            //set form result
            this.FormResult = Shared.FormResults.FormCancel;

            this.Close();
        }

        #endregion

        #region private void cboSites_DrawItem(object sender, DrawItemEventArgs e)
        /// <summary>
        /// Owner-draw for cboSites. Indexes outside _siteComboBoxItems, such as the -1 used for the
        /// edit area, draw nothing.
        /// </summary>
        private void cboSites_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index != -1 && e.Index <= (this._siteComboBoxItems.Count - 1))
            {
                e.DrawBackground();
                e.DrawFocusRectangle();

                PointF newPoint = new PointF(5, e.Bounds.Top + 2);
                Brush newBrush = Brushes.Black;
                SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(110, 180, 63));
                string textToDraw = string.Empty;

                if (this._siteComboBoxItems[e.Index].IsEnvironmentField)
                {
                    // Environment fields show their Name in white on a green box, and history
                    // items show their URL in black.
                    textToDraw = this._siteComboBoxItems[e.Index].Name;

                    // resize the width
                    this.label1.Text = textToDraw;
                    this.label1.Refresh();
                    Rectangle rect = new Rectangle(1, e.Bounds.Top + 2, this.label1.Width + 5, 14);

                    newBrush = Brushes.White;
                    e.Graphics.DrawRectangle(Pens.SeaGreen, rect);
                    e.Graphics.FillRectangle(backgroundBrush, rect);
                }
                else
                {
                    textToDraw = this._siteComboBoxItems[e.Index].Value;
                }

                // Text always starts at x = 5 from the item's top plus 2, using kryptonLabel1's
                // font.
                e.Graphics.DrawString(textToDraw, this.kryptonLabel1.Font, newBrush, newPoint);
            }
        }
        #endregion

        #region private void btnAddSite_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Opens frmSiteLocation, which can return a new environment field, a plain site URL, or
        /// both.
        /// </summary>
        private void btnAddSite_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmSiteLocation frm = new frmSiteLocation(this.ApplicationManager);
                frm.EnviromentSerive = this._enviromentservice;

                frm.ShowDialog(this.ApplicationManager.MainForm);
                this.Refresh();

                if (frm.NewField != null)
                {
                    // The connection opened here is used to save the new field and is closed once
                    // the save completes.
                    this.environmentLibraryService.EnvironmentSettingsManager.ConnectToServer();
                    // A field whose display name already exists in the current environment is
                    // rejected with a message, and no site is added.
                    if (this.environmentLibraryService.EnvironmentSettingsManager.CurrentEnvironment.
                        EnvironmentFields.Contains(frm.NewField.DisplayName))
                    {
                        frmErrorMsg frmMesgbox = new frmErrorMsg();
                        frmMesgbox.Error = Resource2.String_Environmentfield_Error1 + " " + frm.NewField.DisplayName + " " + Resource2.String_Environmentfield_Error2;
                        frmMesgbox.MessageType = frmErrorMsg.MesseageboxType.ExclamationMsg.ToString();
                        frmMesgbox.MsgTitel = Resource2.String_Process_MelneLin;
                        frmMesgbox.ShowDialog(this._applicationManager.MainForm);
                        frmMesgbox.Dispose();
                        frmMesgbox = null;
                        return;
                    }
                    else
                    {
                        this.environmentLibraryService.EnvironmentSettingsManager.CurrentEnvironment.
                            EnvironmentFields.Add(frm.NewField);
                        if (frm.DefualtField)
                        {
                            frm.NewField.SetAsDefaultField();
                        }
                        frm.NewField.SaveUpdate();
                        // Reloads the fields of every environment in the current template after
                        // the save, before the environment itself is saved.
                        foreach (EnvironmentInstance instance in this.environmentLibraryService.EnvironmentSettingsManager.CurrentTemplate.Environments)
                        {
                            this.environmentLibraryService.EnvironmentSettingsManager.GetEnvironmentFields(instance);
                        }

                        this.environmentLibraryService.EnvironmentSettingsManager.CurrentEnvironment.SaveUpdate();
                        this.environmentLibraryService.EnvironmentSettingsManager.Disconnect();

                        // Tells the environment plugin in the object browser to refresh so it
                        // shows the new field.
                        foreach (ObjectBrowserTabItem tabs in ((IObjectBrowser)(this.ApplicationManager.GetService(typeof(IObjectBrowser)))).ObjectBrowserTreeView.Items)
                        {
                            if (tabs.Plugin is SourceCode.Workflow.Plugins.EnvironmentSettings.EnvironmentPlugin)
                            {
                                (tabs.Plugin as SourceCode.Workflow.Plugins.EnvironmentSettings.EnvironmentPlugin).NotifyRefresh(false);
                            }
                        }
                    }
                }

                string SiteName = frm.Site;

                // check form result
                if (frm.FormResult == Shared.FormResults.FormCancel)
                {
                    return;
                }

                if (SiteName == string.Empty)
                {
                    return;
                }
                else
                {

                    //Check for if the Item is already in the Collection.
                    if (!this.DoesExistInCollection(false, SiteName, ""))
                    {
                        //Add the Item only if its unique.
                        this._siteComboBoxItems.Add(new ComboItem(false, false, SiteName, ""));
                    }

                    this.EnlistComboBoxItems();

                    // A new environment field needs a full rebuild from the environment so it
                    // appears in the list; the loop then selects it by display name.
                    if (frm.NewField != null)
                    {
                        this.PopulateSiteComboBox();
                        for (int no = 0; no < this.cboSites.Items.Count; no++)
                        {
                            if (((ComboItem)this.cboSites.Items[no]).Name == frm.NewField.DisplayName)
                            {
                                this.cboSites.SelectedItem = this.cboSites.Items[no] as ComboItem; break;
                            }
                        }
                    }

                    // select new Site value for browsing
                    if (frm.NewField != null)
                        this.SelectSharePointValue(frm.NewField.DisplayName);
                    else
                        this.SelectSharePointValue(SiteName);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in the dialog, the environment save or the rebuild is reported
                // through Shared.ShowException and leaves the form open.
                Shared.ShowException(ex, this.K2ExceptionManager);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Raised only after btnOk_Click validates the site, with this form as sender and the form
        /// already hidden.
        /// </summary>
        public event EventHandler OnFormCompleted;

        /// <summary>
        /// Enter runs the same validation as the OK button. Passing null sender and args is
        /// harmless because btnOk_Click uses neither.
        /// </summary>
        private void cboSites_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnOk_Click(null, null);
            }
        }

    }
}
