/*
 * Lets a user run one method of a single SmartObject, fetched by Guid, and inspect its results.
 * UpdateSmartObject caches the server copy in _originalObject and binds the methods of a deep
 * clone to the method list; choosing a method runs MethodChange, which rebuilds one row per input
 * property whose value control carries its SmartProperty in Tag. Execute reads those controls
 * back, checks required properties, runs a list or scalar call on a fresh client server and shows
 * a grid, text rows or per-property tabs. The string "scnull" marks an explicit null, and temp
 * files for file results stay in tempFiles until the next run or Dispose.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SourceCode.SmartObjects.Client;
using System.Data;
using SourceCode.SmartObjects.Client.Filters;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace SmartObjectServiceTester
{
    /// <summary>
    /// Two designer tabs, List Results and Return Properties, are reused across runs: Execute
    /// removes every results tab and adds back only the ones a run needs, while tabs built for
    /// single property values are created fresh each time.
    /// </summary>
    public class frmExecuteClientMethod : Form
    {
        /// <summary>
        /// This shared object acts only as an identity tag on result tabs and is compared by
        /// reference.
        /// </summary>
        private static object _property = "property";
        /// <summary>
        /// Cached server copy of the SmartObject. It stays null until the first load and is
        /// replaced only when a reload is forced. The controls are only ever given deep clones of
        /// it, so edits never reach it.
        /// </summary>
        private SmartObject _originalObject;
        /// <summary>
        /// Set once in the constructor and used for every fetch, including the version lookup in
        /// PopulateSmartObjectVersions.
        /// </summary>
        private readonly Guid _smartObjectGuid;

        /// <summary>
        /// The random seed is the current millisecond, 0 to 999, so forms opened in the same
        /// millisecond generate the same data.
        /// </summary>
        private Random rnd = new Random(DateTime.Now.Millisecond);
        /// <summary>
        /// Full paths of temp files written by CreateWebBrowser for file and image results. A set
        /// is used, so a path recorded twice is kept once; ClearTempFiles deletes the files and
        /// empties it.
        /// </summary>
        private HashSet<string> tempFiles = new HashSet<string>();
        /// <summary>
        /// "Null" is both the Null button's caption and the state it tests in btnNull_Click.
        /// </summary>
        const string NULL = "Null";

        /// <summary>
        /// Windows message id sent through SendMessage. Passing false as wParam stops the form
        /// painting, and passing true lets it paint again; CreateProperties brackets its control
        /// building with the two calls.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        /// <summary>
        /// Imported from user32 so the redraw message can be sent to the form's own handle. The
        /// return value is not read by any caller.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        #region Constructors
        /// <summary>
        /// methodName picks the method to preselect and may be null. Items in the method list are
        /// shown through cboMethods_Format, which is attached only after the first load has bound
        /// them.
        /// </summary>
        public frmExecuteClientMethod(Guid smartObjectGuid, string methodName)
        {
            // Controls must exist before loading, because UpdateSmartObject writes to cboMethods,
            // rtfXml and pgSelectedObject.
            this.InitializeComponent();
            try
            {
                // The Guid is stored before loading because UpdateSmartObject passes it to
                // GetSmartObject.
                _smartObjectGuid = smartObjectGuid;

                // Loading may throw. The error is shown, and the form closes from inside its own
                // constructor.
                UpdateSmartObject(true, methodName);

                cboMethods.FormattingEnabled = true;
                cboMethods.Format += this.cboMethods_Format;
                btnExecute.Focus();
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
                Close();
            }
        }

        /// <summary>
        /// Takes a method description from the management API and forwards its object's Guid and
        /// method name, so that method is selected when the form opens.
        /// </summary>
        public frmExecuteClientMethod(SourceCode.SmartObjects.Management.SmartMethodInfo smartMethod)
            : this(smartMethod.SmartObjectInfo.Guid, smartMethod.Name)
        {
        }

        /// <summary>
        /// With no method name, UpdateSmartObject falls back to the first entry of AllMethods.
        /// </summary>
        public frmExecuteClientMethod(Guid smartObjectGuid)
            : this(smartObjectGuid, null)
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Returns true only when the user name and password were given, the caching question was
        /// not cancelled, and Authenticate was called on the connection. An exception from
        /// Authenticate is not caught here and reaches the outer catch in Execute, where it is
        /// displayed.
        /// </summary>
        private bool AddProvideAuthentication(SourceCode.Hosting.Exceptions.AuthenticationException authEx, SmartObjectClientServer clientServer)
        {
            // Each prompt returns null or empty when cancelled. Cancelling the user name or
            // password returns false, and nothing is sent to the server.
            string userId = frmInputBox.Show(string.Format("Provide UserName for {0}", authEx.ProviderFriendlyName), "Provide User Name");
            if (string.IsNullOrEmpty(userId))
            {
                // This is a confirm CANCEL, hence no login info provided so return false
                return false;
            }

            string password = frmInputBox.Show(string.Format("Provide Password for {0}", authEx.ProviderFriendlyName), "Provide Password", true);
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }

            // Ask for some authdata as well, should be optional.
            var authData = frmInputBox.Show(string.Format("Provide Extra data for {0}", authEx.ProviderFriendlyName), "Provide Extra Data");
            // Yes allows the password to be cached and No refuses; Cancel stops the whole login.
            var dialogResult = new frmInputBox(string.Format("Allow Caching of Password for {0} ?", authEx.ProviderFriendlyName), "Allow Password Caching") { btnNo = { Visible = true } }.ShowDialog();
            if(dialogResult == DialogResult.Cancel)
            {
                return false;
            }
            var cachePassword = dialogResult == DialogResult.Yes;

            // The new connection string starts from the main server connection string. It is then
            // switched to an explicit, non-primary login against the security label named in the
            // exception.
            var labelConnectionString = new SourceCode.Hosting.Client.BaseAPI.SCConnectionStringBuilder(frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder.ConnectionString);

            labelConnectionString.Authenticate = true;
            labelConnectionString.IsPrimaryLogin = false;
            labelConnectionString.Integrated = false;
            labelConnectionString.SecurityLabelName = authEx.ProviderFriendlyName;
            labelConnectionString.UserID = userId;
            labelConnectionString.Password = password;
            // The extra-data prompt is never checked, so whatever it returns, including an empty
            // or null answer after a cancel, is passed on as AuthData.
            labelConnectionString.AuthData = authData;
            labelConnectionString.CachePassword = cachePassword;

            // Authentication is applied to the existing connection of clientServer, so the retry
            // in Execute reuses that same connection.
            clientServer.Connection.Authenticate(labelConnectionString.ConnectionString);

            // A true result makes Execute run the same call again on the now authenticated
            // connection.
            return true;
        }

        /// <summary>
        /// Builds one grid row from a SmartObject's property values. CreateDataTable calls it once
        /// per list item, and UpdateReturnProperties once for a scalar result; properties with no
        /// matching column are skipped.
        /// </summary>
        private void AddReturnProperties(SmartObject smartObject, DataTable returnTable)
        {
            // NewRow only gives a row with the table's columns. The row joins the table when
            // Rows.Add runs below.
            DataRow currentRow = returnTable.NewRow();
            foreach (SmartProperty smartProperty in smartObject.Properties)
            {
                // Existence is checked by DisplayName, but the cell is written by
                // Metadata.ToString(), the key GetReturnTable used for the columns. The two must
                // agree, or the indexer throws for a missing column.
                if (returnTable.Columns.Contains(smartProperty.Metadata.DisplayName))
                {
                    // A null property value is stored as an empty string, so every returned column
                    // gets a cell in the row.
                    currentRow[smartProperty.Metadata.ToString()] = smartProperty.Value ?? string.Empty;
                }
            }

            // The row is added even when no property matched a column, so each item still yields
            // one row, with empty cells.
            returnTable.Rows.Add(currentRow);
        }

        /// <summary>
        /// The button's Tag holds the SmartFileProperty set up by CreateProperties. The chosen
        /// file's bytes go into Content and its name into FileName; then every input box is redrawn
        /// from the property values.
        /// </summary>
        private void btnAddFile_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var smProperty = (SmartFileProperty)button.Tag;
            var ofdAddFile = new OpenFileDialog();
            ofdAddFile.Title = string.Format("Select file for property: {0}", smProperty.Metadata.DisplayName);
            ofdAddFile.ShowDialog();
            // When the dialog is cancelled, FileName is empty and the property keeps its earlier
            // content.
            if (!String.IsNullOrEmpty(ofdAddFile.FileName))
            {
                // The file is read whole into memory and stored as base64 content. The lengths fit
                // because Convert.ToInt32 throws for files over int.MaxValue bytes.
                using (FileStream fileStream = new FileStream(ofdAddFile.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int length = Convert.ToInt32(fileStream.Length);
                    byte[] buffer = new byte[length];

                    fileStream.Read(buffer, 0, length);
                    smProperty.Content = Convert.ToBase64String(buffer);
                    var fileInfo = new FileInfo(ofdAddFile.FileName);
                    // Only the name is kept, without its folder; for example a file picked from
                    // "C:\docs\a.pdf" is stored as "a.pdf".
                    smProperty.FileName = fileInfo.Name;
                }
            }
            // Every input box is refreshed, not just this one, because UpdateTextBoxValues walks
            // the whole input list.
            this.UpdateTextBoxValues(this.scInput);
        }

        /// <summary>
        /// frmHyperLink edits the SmartHyperlinkProperty from the button's Tag directly. The dialog
        /// result is not checked, so whatever the dialog wrote into the property stays.
        /// </summary>
        private void btnAddhyper_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            using (var frm = new frmHyperLink((SmartHyperlinkProperty)button.Tag))
            {
                frm.ShowDialog();
            }
            this.UpdateTextBoxValues(this.scInput);
        }

        /// <summary>
        /// Same steps as btnAddFile_Click, for an image property: the file is read whole, stored as
        /// base64 Content, and its bare name goes into FileName.
        /// </summary>
        private void btnAddImage_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var smProperty = (SmartImageProperty)button.Tag;
            var ofdAddFile = new OpenFileDialog();
            ofdAddFile.Title = string.Format("Select file for property: {0}", smProperty.Metadata.DisplayName);
            ofdAddFile.ShowDialog();
            if (!String.IsNullOrEmpty(ofdAddFile.FileName))
            {
                using (FileStream fileStream = new FileStream(ofdAddFile.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int length = Convert.ToInt32(fileStream.Length);
                    byte[] buffer = new byte[length];

                    fileStream.Read(buffer, 0, length);
                    smProperty.Content = Convert.ToBase64String(buffer);
                    var fileInfo = new FileInfo(ofdAddFile.FileName);
                    smProperty.FileName = fileInfo.Name;
                }
            }
            this.UpdateTextBoxValues(this.scInput);
        }

        /// <summary>
        /// The information group and the toolbar Execute button are disabled for the whole run, and
        /// finally turns them back on even when Execute throws. Execute calls Application.DoEvents,
        /// so clicks can be processed while it runs.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                gbInformation.Enabled = false;
                tsbExecute.Enabled = false;
                Execute();
            }
            finally
            {
                gbInformation.Enabled = true;
                tsbExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Used only for list methods; the Filter and Order By buttons sit in a group that
        /// MethodChange shows only for a SmartListMethod. The dialog result is not checked, so the
        /// filter the dialog reports is applied or cleared either way.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var listMethod = cboMethods.SelectedItem as SmartListMethod;
            using (var frmFilterBuilder = new frmFilter(listMethod))
            {
                frmFilterBuilder.ShowDialog();
                // An empty filter text counts as no filter, so the method's filter is cleared.
                if (frmFilterBuilder.Filter != null && !String.IsNullOrEmpty(frmFilterBuilder.Filter.ToString()))
                {
                    listMethod.Filter = frmFilterBuilder.Filter;
                    rtfFilter.Text = frmFilterBuilder.Filter.ToString();
                }
                else
                {
                    listMethod.Filter = null;
                    rtfFilter.Text = String.Empty;
                }
            }
        }

        /// <summary>
        /// Toggles a property between an explicit null and normal editing. Set and reset both end
        /// by redrawing the input boxes from the property values.
        /// </summary>
        private void btnNull_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var txtBox = (TextBox)button.Tag;
            var prop = txtBox.Tag as SmartProperty;
            // The button text holds the toggle state: "Null" means the next click sets a null, and
            // "Value" means it restores editing.
            if (button.Text == NULL)
            {
                // File, hyperlink and image properties store the null marker in both of their
                // parts. Other properties store it in Value.
                if (prop is SmartFileProperty)
                {
                    (prop as SmartFileProperty).FileName = "scnull";
                    (prop as SmartFileProperty).Content = "scnull";
                }
                else if (prop is SmartHyperlinkProperty)
                {
                    (prop as SmartHyperlinkProperty).Link = "scnull";
                    (prop as SmartHyperlinkProperty).Display = "scnull";
                }
                else if (prop is SmartImageProperty)
                {
                    (prop as SmartImageProperty).FileName = "scnull";
                    (prop as SmartImageProperty).Content = "scnull";
                }
                else
                {
                    prop.Value = "scnull";
                }
                button.Text = "Value";
                // Behaviour goes back to None so GetInputProperties copies the "scnull" text shown
                // in the box into Value; any other behaviour would make it send null instead.
                prop.ValueBehaviour = ValueBehaviour.None;
                this.UpdateTextBoxValues(this.scInput);
                // The box is disabled last, after it has been refreshed with the "scnull" marker.
                txtBox.Enabled = false;
            }
            else
            {
                // ResetNullButton puts the button caption back to "Null", clears the box and the
                // value, re-enables the box and applies behaviour None.
                this.ResetNullButton(txtBox, ValueBehaviour.None);
                this.UpdateTextBoxValues(this.scInput);
            }
        }

        /// <summary>
        /// Works like the filter button. When the dialog reports sort entries, only the displayed
        /// text is set here; when it reports none, the method's own OrderBy list is emptied.
        /// </summary>
        private void btnOrderBy_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var listMethod = cboMethods.SelectedItem as SmartListMethod;
            using (var frmOrderBy = new frmOrderBy(listMethod))
            {
                frmOrderBy.ShowDialog();
                // If the dialog returns no sort entries, the method's OrderBy list is emptied.
                if (frmOrderBy.OrderBy != null && frmOrderBy.OrderBy.Count > 0)
                {
                    rtfOrderBy.Text = frmOrderBy.Display;
                }
                else
                {
                    listMethod.OrderBy.Clear();
                    rtfOrderBy.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Opens a larger editor for a Text or Memo property; CreateProperties adds this Edit
        /// button only for those two types. The property is edited inside the dialog, and the boxes
        /// are redrawn afterwards.
        /// </summary>
        private void btnText_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            using (var frmText = new frmTextInput(button.Tag as SmartProperty))
            {
                frmText.ShowDialog();
            }
            this.UpdateTextBoxValues(this.scInput);
        }

        /// <summary>
        /// The button's Tag is the value control, whose Tag is the property. Nothing changes unless
        /// the dialog returns OK.
        /// </summary>
        private void btnValueBehaviour_Click(object sender, EventArgs e)
        {
            var button = (sender as Button);
            var textBox = button.Tag as Control;
            var smartProperty = textBox.Tag as SmartProperty;
            using (var frmProp = new frmValueBehaviour(smartProperty.ValueBehaviour))
            {
                var result = frmProp.ShowDialog();
                if (result == DialogResult.OK)
                {
                    smartProperty.ValueBehaviour = frmProp.ValueBehaviour;
                    // ResetNullButton runs first, clearing any "scnull" state and Value. Date
                    // pickers have no Null button, so for them only the behaviour set just above
                    // applies.
                    this.ResetNullButton(textBox, smartProperty.ValueBehaviour);
                    // With behaviour None the box is emptied and enabled; with any other behaviour
                    // it shows the "ValueBehaviour.X" label and is disabled.
                    UpdateTextBox(smartProperty, textBox);
                }

            }
        }

        private void btnViewXml_Click(object sender, EventArgs e)
        {
            this.ViewSmartObjectXml();
        }

        /// <summary>
        /// Each list item is a SmartMethodBase from the bound list; it is shown by its
        /// Metadata.DisplayName instead of its ToString text.
        /// </summary>
        private void cboMethods_Format(object sender, ListControlConvertEventArgs e)
        {
            var method = e.Value as SmartMethodBase;
            e.Value = method.Metadata.DisplayName;
        }

        /// <summary>
        /// MethodChange detaches this handler while it rebinds the list, so setting the selection
        /// there does not call back into it.
        /// </summary>
        private void cboMethods_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.MethodChange();
        }

        /// <summary>
        /// Passing true forces a fetch from the server. UpdateSmartObject requests the selected
        /// version only while the version view is switched on.
        /// </summary>
        private void cboVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshSmartObject(true);
        }

        /// <summary>
        /// Only the enabled state changes here; Execute reads the paging boxes only when the check
        /// box is ticked.
        /// </summary>
        private void chkPaging_CheckedChanged(object sender, EventArgs e)
        {
            nudPageNumber.Enabled = chkPaging.Checked;
            nudPageSize.Enabled = chkPaging.Checked;
        }

        /// <summary>
        /// Clears Value on every property of the parent object and on the method's input
        /// properties. ValueBehaviour is kept, so a box with a behaviour other than None shows its
        /// "ValueBehaviour.X" label again after the redraw.
        /// </summary>
        private void ClearInputValues()
        {
            var selectedMethod = cboMethods.SelectedItem as SmartMethodBase;
            foreach (SmartProperty smartProperty in selectedMethod.ParentObject.Properties)
            {
                smartProperty.Value = null;
            }
            foreach (SmartProperty smartProperty in selectedMethod.InputProperties)
            {
                smartProperty.Value = null;
            }
            this.UpdateTextBoxValues(this.scInput);
        }

        /// <summary>
        /// The set is copied to an array before the loop. If a delete throws, the empty catch also
        /// skips Clear, so the paths stay recorded and the next call tries again; File.Delete does
        /// not throw for a file that is already gone.
        /// </summary>
        private void ClearTempFiles()
        {
            try
            {
                foreach (string file in tempFiles.ToArray())
                {
                    File.Delete(file);
                }
                tempFiles.Clear();
            }
            catch { }
        }

        /// <summary>
        /// A non-zero count is shown on the navigator strip; for example 25 gives "Total Records:
        /// 25". Zero clears the label.
        /// </summary>
        private void CreateDataSource(int totalRecords, DataTable returnTable)
        {
            if (totalRecords != 0)
            {
                tsTotalRecords.Text = string.Concat("Total Records: ", totalRecords);
            }
            else
            {
                tsTotalRecords.Text = string.Empty;
            }

            this.UpdateDataGridView(returnTable);
        }

        /// <summary>
        /// Columns come from the return properties of the list's ExecutingSmartObject, then one row
        /// is added per returned item.
        /// </summary>
        private DataTable CreateDataTable(SmartObjectList list)
        {
            DataTable returnTable = GetReturnTable(list.ExecutingSmartObject);
            foreach (SmartObject smartObject in list.SmartObjectsList)
            {
                this.AddReturnProperties(smartObject, returnTable);
            }
            return returnTable;
        }

        /// <summary>
        /// Unlike the list version, columns here come from the reader's own schema, not from return
        /// properties. BeginLoadData and EndLoadData wrap the bulk load, and AcceptChanges marks
        /// the loaded rows as unchanged.
        /// </summary>
        private static DataTable CreateDataTable(SmartObjectReader reader)
        {
            DataTable returnTable = new DataTable();
            returnTable.BeginLoadData();
            returnTable.Load(reader);
            returnTable.AcceptChanges();
            returnTable.EndLoadData();
            return returnTable;
        }

        /// <summary>
        /// Lays out a file name row at the top, a "Content:" label and a browser filling the rest.
        /// When CreateWebBrowser returns null for an empty or "scnull" result, null is returned and
        /// the tab page built so far is not added anywhere.
        /// </summary>
        private TabPage CreateFileTabPage(string fileName, string fileResults, string filePropertyName)
        {
            TabPage tabPage = CreatePropertyTabPage(filePropertyName);
          
            Panel fileNamePanel = new Panel();
            fileNamePanel.Dock = DockStyle.Top;
            Label fileNameLabel = new Label();
            fileNameLabel.Text = "File Name:";
            fileNameLabel.Dock = DockStyle.Left;
            fileNameLabel.AutoSize = true;
            fileNamePanel.Controls.Add(fileNameLabel);
            TextBox fileNameTextBox = new TextBox();
            fileNameTextBox.Text = fileName;
            fileNameTextBox.Dock = DockStyle.Fill;
            fileNamePanel.Height = fileNameTextBox.Height;
            fileNamePanel.Controls.Add(fileNameTextBox);
            // Bringing the filling text box to the front makes it dock last, after the label has
            // taken its place on the left.
            fileNameTextBox.BringToFront();

            Label fileContentsLabel = new Label();
            fileContentsLabel.Text = "Content:";
            fileContentsLabel.Dock = DockStyle.Top;
            fileContentsLabel.AutoSize = true;
            tabPage.Controls.Add(fileContentsLabel);

            WebBrowser webBrowser = CreateWebBrowser(fileName, fileResults);
            if (webBrowser == null)
            {
                return null;
            }
          
            webBrowser.Dock = DockStyle.Fill;
            tabPage.Controls.Add(fileNamePanel);
            tabPage.Controls.Add(webBrowser);
            
            // The browser is docked last of the tab's controls, so it fills the space left below
            // the top-docked panel and label.
            webBrowser.BringToFront();
            return tabPage;
        }

        /// <summary>
        /// Rebuilds the input rows for the selected method. Rows are marked Required, boxes stay
        /// editable, and Value Behaviour buttons appear only while that View menu item is checked.
        /// </summary>
        private void CreateInputProperties()
        {
            var method = cboMethods.SelectedItem as SmartMethodBase;
            this.CreateProperties(method.InputProperties, this.scInput, true, false, true, this.viewValueBehaviourToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Builds one docked panel per property, holding a label, a value control and, for the
        /// input list, helper buttons. The input list gets the Add, Edit, Null and Value Behaviour
        /// buttons; the return list passes read-only true and gets plain boxes.
        /// </summary>
        private void CreateProperties(PropertyReferenceCollection smartProperties, ScrollableControl scrollableControl, bool indicateRequired, bool textBoxReadOnly, bool includeFilters, bool includeValueBehaviour)
        {
            // Redrawing is suspended while dozens of panels are created, then resumed below.
            // Without the matching resume the form would stop painting.
            // user32 is not there under Mono; the form then just repaints as it goes.
            try { SendMessage(this.Handle, WM_SETREDRAW, false, 0); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { }

            // Required markers are found by comparing names with the selected method's
            // RequiredProperties, so they follow the method in the list, not the properties passed
            // in.
            var method = cboMethods.SelectedItem as SmartMethodBase;
            // Old property rows are removed before new ones are added; each call rebuilds the
            // whole list.
            scrollableControl.Controls.Clear();

            int totalHeight = 0;
            int largestWidth = 0;
            Color backColor = this.BackColor;

            foreach (SmartProperty smProperty in smartProperties)
            {
                bool required = false;
                bool isDateControl = false;
                // Only DateTime properties count as dates here; Date and Time properties get an
                // ordinary text box.
                if (smProperty.Type == PropertyType.DateTime)
                {
                    isDateControl = true;
                }
                if (indicateRequired)
                {
                    foreach (SmartProperty reqProperty in method.RequiredProperties)
                    {
                        if (smProperty.Name == reqProperty.Name)
                        {
                            required = true;
                            break;
                        }
                    }
                }

                var panel = new Panel();
                var label = new Label();
                var button = new Button();
                Control textBox;
                // Date properties get a date picker only in editable lists. In the read-only
                // return list they use a plain text box.
                if (isDateControl && textBoxReadOnly == false)
                {
                    textBox = new SmartObjectServiceTester.Controls.ucDateTimePicker();
                    (textBox as SmartObjectServiceTester.Controls.ucDateTimePicker).dateTimePickerNullDate.Format = DateTimePickerFormat.Short;
                    panel.Height = textBox.Height;
                }
                else
                {
                    textBox = new TextBox();
                }
                // Every value control, read-only or not, writes its text back into its property
                // when it loses focus.
                textBox.LostFocus += this.txtProperty_LostFocus;
                label.AutoSize = true;
                label.Text = smProperty.Metadata.DisplayName;
                // For example a required text property named Title gets the label "Title ( Text )
                // - Required".
                label.Text = label.Text + " ( " + smProperty.Type.ToString() + " ) ";

                if (required)
                {
                    label.Text += " - Required";
                }
                // Only a TextBox has ReadOnly; the date picker is created only for editable lists,
                // so it never needs it.
                if (textBox is TextBox)
                {
                    (textBox as TextBox).ReadOnly = textBoxReadOnly;
                }
                label.Dock = DockStyle.Left;
                textBox.Dock = DockStyle.Fill;
                panel.Controls.Add(label);

                // The extra Add, Edit, Null and Value Behaviour buttons are added only to the
                // input list, matched by control name.
                if (scrollableControl.Name == scInput.Name)
                {
                    // Buttons are docked to the right of the panel, so they sit between the value
                    // control and the panel's right edge.
                    if (smProperty is SmartFileProperty)
                    {
                        Button openDialogButton = new Button();
                        openDialogButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        openDialogButton.Text = "Add";
                        openDialogButton.AutoSize = true;
                        openDialogButton.Dock = DockStyle.Right;
                        openDialogButton.BackColor = this.BackColor;
                        openDialogButton.Tag = smProperty;
                        panel.Controls.Add(openDialogButton);
                        openDialogButton.Click += this.btnAddFile_Click;
                    }

                    if (smProperty is SmartImageProperty)
                    {
                        Button openDialogButton = new Button();
                        openDialogButton.Text = "Add";
                        openDialogButton.AutoSize = true;
                        openDialogButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        openDialogButton.Dock = DockStyle.Right;
                        openDialogButton.BackColor = this.BackColor;
                        openDialogButton.Tag = smProperty;
                        panel.Controls.Add(openDialogButton);
                        openDialogButton.Click += this.btnAddImage_Click;
                    }

                    if (smProperty.Type == PropertyType.Text || smProperty.Type == PropertyType.Memo)
                    {
                        Button openDialogButton = new Button();
                        openDialogButton.Text = "Edit";
                        openDialogButton.AutoSize = true;
                        openDialogButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        openDialogButton.Dock = DockStyle.Right;
                        openDialogButton.BackColor = this.BackColor;
                        openDialogButton.Tag = smProperty;
                        panel.Controls.Add(openDialogButton);
                        openDialogButton.Click += this.btnText_Click;
                    }

                    if (smProperty is SmartHyperlinkProperty)
                    {
                        Button openDialogButton = new Button();
                        openDialogButton.Text = "Add";
                        openDialogButton.AutoSize = true;
                        openDialogButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        openDialogButton.Dock = DockStyle.Right;
                        openDialogButton.BackColor = this.BackColor;
                        openDialogButton.Tag = smProperty;
                        panel.Controls.Add(openDialogButton);
                        openDialogButton.Click += this.btnAddhyper_Click;
                    }

                    // Date pickers get no Null button, and ResetNullButton finds that button by
                    // the name "btnNull".
                    if (!isDateControl)
                    {
                        button.Name = "btnNull";
                        button.Text = NULL;
                        button.Dock = DockStyle.Right;
                        button.BackColor = this.BackColor;
                        // The button's Tag holds the value control, and that control's Tag holds
                        // the SmartProperty. btnNull_Click and btnValueBehaviour_Click follow this
                        // two-step chain.
                        button.Tag = textBox;
                        button.Click += this.btnNull_Click;
                        panel.Controls.Add(button);
                        button.AutoSize = true;
                        button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    }

                    // The Value Behaviour button is added for date pickers as well, although they
                    // get no Null button.
                    if (includeValueBehaviour)
                    {
                        Button valueBehaviourButton = new Button();
                        valueBehaviourButton.Text = "Value Behaviour";
                        valueBehaviourButton.Dock = DockStyle.Right;
                        valueBehaviourButton.BackColor = this.BackColor;
                        valueBehaviourButton.Tag = textBox;
                        valueBehaviourButton.Click += this.btnValueBehaviour_Click;
                        panel.Controls.Add(valueBehaviourButton);
                        valueBehaviourButton.AutoSize = true;
                        valueBehaviourButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    }
                }

                // The value control is added after the label and buttons, then brought to the
                // front below, so it docks last and fills the gap between them.
                panel.Controls.Add(textBox);
                panel.Height = textBox.Height;
                panel.BackColor = backColor;
                // Row background alternates between the form colour and silver.
                backColor = (backColor == this.BackColor) ? Color.Silver : this.BackColor;

                textBox.BringToFront();
                // GetTextboxes, UpdateTextBoxValues and GetInputProperties all cast this Tag back
                // to SmartProperty, so every value control must carry one.
                textBox.Tag = smProperty;
                scrollableControl.Controls.Add(panel);
                // Docking each panel to the top and bringing it to the front stacks the rows in
                // the order the properties are listed.
                panel.Dock = DockStyle.Top;
                panel.BringToFront();
                if (label.Width > largestWidth)
                {
                    largestWidth = label.Width;
                }
                totalHeight = totalHeight + panel.Height;
            }

            // A second pass gives every label the width of the widest label, so all value boxes
            // start at the same column.
            foreach (Control ctrl in scrollableControl.Controls)
            {
                if (ctrl is Panel)
                {
                    foreach (Control panelCtrl in (ctrl as Panel).Controls)
                    {
                        if (panelCtrl is Label)
                        {
                            Label panelCtrlLabel = (Label)panelCtrl;
                            panelCtrlLabel.AutoSize = false;
                            panelCtrlLabel.Width = largestWidth;
                        }
                    }
                }
            }

            // The input list is redrawn here even when the rows just built belong to the return
            // list; UpdateReturnProperties then fills scReturn itself.
            this.UpdateTextBoxValues(this.scInput);

            // user32 is not there under Mono; the form then just repaints as it goes.
            try { SendMessage(this.Handle, WM_SETREDRAW, true, 0); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { }
            // Painting was suspended while the rows were built, so Refresh forces one full repaint
            // once it is back on.
            this.Refresh();
        }

        private static TabPage CreatePropertyTabPage(string text)
        {
            // Tabs created here are marked with the shared _property object. DisposeTabPages
            // disposes only marked tabs, which keeps the designer's list and return tabs alive for
            // reuse.
            return new TabPage { Text = text, Tag = _property };
        }

        /// <summary>
        /// Returns a tab for a Memo, Xml, Image, File or HyperLink value worth showing, and null
        /// for every other type and for empty or "scnull" values. Execute adds only the non-null
        /// results.
        /// </summary>
        private TabPage CreateTabPage(SmartProperty prop)
        {
            TabPage tabPage = null;

            // Create the appropriate type of TabPage (depending on the type of output
            // parameter)
            switch (prop.Type)
            {
                case PropertyType.Memo:
                case PropertyType.Xml:
                    // Memo output (SmartProperty.Value = string)
                    if (!String.IsNullOrEmpty(prop.Value) && prop.Value != "scnull")
                    {
                        tabPage = CreatePropertyTabPage(prop.Metadata.DisplayName);

                        RichTextBox result = new RichTextBox();
                        result.Text = prop.Value;
                        result.Dock = DockStyle.Fill;

                        tabPage.Controls.Add(result);
                    }
                    break;
                case PropertyType.Image:
                    // Image output (base64 encoded content)
                    var imageProp = prop as SmartImageProperty;
                    // The cast gives null when the property is not a SmartImageProperty, and then
                    // no tab is made.
                    if (imageProp != null)
                    {
                        var fileName = imageProp.FileName;
                        var fileResults = imageProp.Content;
                        var filePropertyName = imageProp.Metadata.DisplayName;
                        tabPage = this.CreateFileTabPage(fileName, fileResults, filePropertyName);
                    }
                    break;
                case PropertyType.File:
                    // File output (base64 encoded content)
                    var fileProp = prop as SmartFileProperty;
                    if (fileProp != null)
                    {
                        var fileName = fileProp.FileName;
                        var fileResults = fileProp.Content;
                        var filePropertyName = fileProp.Metadata.DisplayName;
                        tabPage = this.CreateFileTabPage(fileName, fileResults, filePropertyName);
                    }
                    break;
                case PropertyType.HyperLink:
                    // Hyperlink output
                    var linkProp = prop as SmartHyperlinkProperty;
                    // The check is on Value, while the tab shows the separate Display and Link
                    // parts in two rows.
                    if (linkProp != null && !string.IsNullOrEmpty(linkProp.Value) && linkProp.Value != "scnull")
                    {
                        tabPage = CreatePropertyTabPage(linkProp.Metadata.DisplayName);
                        Panel displayPanel = new Panel();
                        displayPanel.Dock = DockStyle.Top;
                        tabPage.Controls.Add(displayPanel);
                        Label displayLabel = new Label();
                        displayLabel.Text = "Display:";
                        displayLabel.Dock = DockStyle.Left;
                        displayPanel.Controls.Add(displayLabel);
                        TextBox displayValue = new TextBox();
                        displayValue.Text = linkProp.Display;
                        displayValue.Dock = DockStyle.Fill;
                        displayPanel.Controls.Add(displayValue);
                        displayPanel.Height = displayValue.Height;
                        displayValue.BringToFront();
                        Panel linkPanel = new Panel();
                        linkPanel.Dock = DockStyle.Top;
                        tabPage.Controls.Add(linkPanel);
                        Label linkLabel = new Label();
                        linkLabel.Text = "Link:";
                        linkLabel.Dock = DockStyle.Left;
                        linkPanel.Controls.Add(linkLabel);
                        TextBox linkValue = new TextBox();
                        linkValue.Text = linkProp.Link;
                        linkValue.Dock = DockStyle.Fill;
                        linkPanel.Controls.Add(linkValue);
                        linkPanel.Height = linkValue.Height;
                        linkValue.BringToFront();
                        linkPanel.BringToFront();
                    }
                    break;

                // Unused cases:
                case PropertyType.Text:
                case PropertyType.Guid:
                case PropertyType.Autoguid:
                    break;
                default:
                    break;
            }

            return tabPage;
        }

        /// <summary>
        /// Turns a base64 result into a browser. A named file is written to a temp file and opened
        /// by path; an unnamed one is loaded from memory.
        /// </summary>
        private WebBrowser CreateWebBrowser(string fileName, string results)
        {
            // "scnull" is this form's marker for an explicit null value. Both it and an empty
            // result produce no browser, and CreateFileTabPage then returns null so no tab is
            // added.
            if (string.IsNullOrEmpty(results) || results == "scnull")
            {
                return null;
            }
            WebBrowser webBrowser = new WebBrowser();
            // Text that is not valid base64 makes FromBase64String throw a FormatException, which
            // reaches the catch in Execute and is displayed.
            byte[] decodedContent = Convert.FromBase64String(results);
            if (!String.IsNullOrEmpty(fileName))
            {
                var tempPath = System.IO.Path.GetTempPath();
                // The temp name is the temp folder, then a new Guid, then only the file-name part
                // of the server's name. For example "a.pdf" becomes "<temp>\<guid>a.pdf", so names
                // never collide between runs.
                var tempFileName = Path.GetFullPath(string.Format(@"{0}{1}{2}", tempPath, Guid.NewGuid().ToString(), Path.GetFileName(fileName)));
                // After GetFullPath, the result must still lie under the temp folder; any other
                // name is rejected with an ArgumentException before anything is written.
                if (!tempFileName.StartsWith(Path.GetFullPath(tempPath), StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException(string.Format("Invalid file name: {0}", fileName));
                }
                // The name includes a new Guid, so the file normally does not exist yet and this
                // delete does nothing.
                File.Delete(tempFileName);
                // The path is recorded before the file is created, so ClearTempFiles can remove it
                // on the next Execute or on Dispose even if the write fails.
                tempFiles.Add(tempFileName);
                using (FileStream fileStream = File.Create(tempFileName))
                {
                    fileStream.Write(decodedContent, 0, decodedContent.Length);
                }
                // The browser is pointed at the temp file by path and decides itself how to show
                // its content.
                webBrowser.Navigate(tempFileName);
            }
            else
            {
                // A file with no name is not written to disk; its decoded bytes are fed straight
                // to the browser as its document stream.
                using (MemoryStream contentStream = new MemoryStream(decodedContent))
                {
                    webBrowser.DocumentStream = contentStream;
                }
            }
            return webBrowser;
        }

        private void DisposeResultTable()
        {
            // The grid's DataSource is a DataTable only when it was bound directly. A
            // BindingSource set by UpdateDataGridView is disposed through the navigator instead.
            if (dgReturn.DataSource is DataTable)
            {
                (dgReturn.DataSource as DataTable).Rows.Clear();
                (dgReturn.DataSource as DataTable).Dispose();
            }

            if (bnResult.BindingSource != null)
            {
                bnResult.BindingSource.Dispose();
                bnResult.BindingSource = null;
            }

            // Columns left over from the previous binding are removed so the next bound table
            // starts with an empty grid.
            dgReturn.Columns.Clear();
            dgReturn.DataSource = null;
            tsTotalRecords.Text = string.Empty;
            dgReturn.Refresh();
            // A full collection is forced so the memory of the discarded table and binding is
            // reclaimed at once.
            GC.Collect();
        }

        /// <summary>
        /// The pages are copied to an array first, because disposing a page can remove it from the
        /// TabPages collection being looped over.
        /// </summary>
        private void DisposeTabPages()
        {
            foreach (var page in resultsTabControl.TabPages.Cast<TabPage>().ToArray())
            {
                // The designer-owned tabs are only removed from the control, never disposed,
                // because Execute adds them back.
                if (page.Tag == _property)
                {
                    page.Dispose();
                }
            }

            // Clear also removes the designer tabs, leaving the results control empty until
            // Execute or nothing adds them back.
            resultsTabControl.TabPages.Clear();
        }

        private void Execute()
        {
            var method = cboMethods.SelectedItem as SmartMethodBase;
            // With nothing selected, Execute returns without clearing any earlier results.
            if (method == null) return;

            SmartObject smartObject = method.ParentObject;
            if (smartObject == null) return;

            // The old result tabs, temp files and grid are cleared before the new inputs are read,
            // so a failed run never shows the previous results.
            DisposeTabPages();
            ClearTempFiles();
            DisposeResultTable();
            // Inputs must be read before validation below, because validation checks the Value
            // that this step writes.
            GetInputProperties();

            // The return rows from an earlier scalar run are removed, so a list run never shows
            // them.
            scReturn.Controls.Clear();

            // validate values based on property property value behaviour
            StringBuilder validationBuilder = null;
            // For example, a required property with behaviour None and an empty box is listed;
            // typing "abc" passes it; switching it to Optional also passes, even though
            // GetInputProperties sends null for it.
            foreach (SmartProperty property in method.RequiredProperties)
            {
                // A required property fails validation when it has no typed value under
                // ValueBehaviour.None, or whenever its behaviour is Required, whatever its text.
                if ((property.ValueBehaviour == ValueBehaviour.None && string.IsNullOrEmpty(property.Value)) ||
                     (property.ValueBehaviour == ValueBehaviour.Required))
                {
                    if (validationBuilder == null)
                    {
                        validationBuilder = new StringBuilder("Required properties:");
                        validationBuilder.AppendLine();
                    }

                    validationBuilder.AppendLine(property.Metadata.DisplayName);
                }
            }

            // All missing required properties are reported together in one message, and the method
            // is not executed.
            if (validationBuilder != null)
            {
                Common.DisplayError(validationBuilder.ToString(), "Supply values to required properties");
                return;
            }

            DateTime timeStart = DateTime.Now;
            DateTime timeDone = new DateTime();
            SmartObjectClientServer server = Common.GetK2Server<SmartObjectClientServer>();

            try
            {
                // Common.Busy is matched by Common.Stop in the finally block below, which runs
                // whatever the outcome.
                Common.Busy(this);

                this.SetStatus("Executing method: '" + smartObject.MethodToExecute + "' SmartObject: '" + smartObject.Metadata.DisplayName + "'");
                // DoEvents lets the status text repaint before the blocking server call.
                Application.DoEvents();
                timeStart = DateTime.Now;

                // List methods can return many rows and offer four result forms; every other
                // method type runs as a scalar call returning one object.
                if (method.Type == MethodType.List)
                {
                    // execute list method using selection:
                    // SmartObjectList, SmartObjectReader, CSV or DataTable.

                    bool retry = true;
                    // The call is repeated only when AddProvideAuthentication has collected
                    // credentials and authenticated the connection. OAuth and SAML challenges only
                    // inform the user and end the loop without retrying.
                    while (retry)
                    {
                        retry = false;
                        try
                        {
                            // Paging values are re-read on each pass of the loop, so a retry after
                            // authentication uses the same settings as the first try.
                            int pageNumber = 0;
                            int pageSize = 0;

                            int totalRecords = 0;

                            // With paging off, page number and size stay 0 and are passed as 0 to
                            // every list call.
                            if (chkPaging.Checked)
                            {
                                pageNumber = (int)nudPageNumber.Value;
                                pageSize = (int)nudPageSize.Value;
                            }

                            // The CSV result is shown as raw document text in a web browser on its
                            // own tab, not in the grid.
                            if (radCSV.Checked)
                            {
                                // The CSV branch fills neither the grid nor the List Results tab;
                                // only its own tab is added.
                                string csv = server.ExecuteListCSV(smartObject, pageNumber, pageSize);
                                timeDone = DateTime.Now;
                                TabPage pageCSV = CreatePropertyTabPage(smartObject.Metadata.DisplayName);
                                var webBrowser = new WebBrowser();
                                webBrowser.DocumentText = csv;
                                webBrowser.Dock = DockStyle.Fill;
                                pageCSV.Controls.Add(webBrowser);
                                resultsTabControl.TabPages.Add(pageCSV);
                            }
                            else
                            {
                                DataTable dataTable = null;
                                if (radSmartObjectList.Checked)
                                {
                                    using (SmartObjectList list = server.ExecuteList(smartObject, pageNumber, pageSize))
                                    {
                                        timeDone = DateTime.Now;                                        
                                        // The returned list carries its own ExecutingSmartObject.
                                        // Copying the method name onto it lets GetReturnTable find
                                        // the method's return properties when building columns.
                                        list.ExecutingSmartObject.MethodToExecute = smartObject.MethodToExecute;
                                        // The table is built inside the using block, so every item
                                        // is read before the list is disposed.
                                        dataTable = this.CreateDataTable(list);
                                    }
                                }
                                else if (radSmartObjectReader.Checked)
                                {
                                    var listReaderOptions = new ExecuteListReaderOptions { PageNumber = pageNumber, PageSize = pageSize };

                                    if (chkPaging.Checked)
                                    {
                                        listReaderOptions.IncludeTotalRecordCount = true;
                                    }
                                    using (SmartObjectReader reader = server.ExecuteListReader(smartObject, listReaderOptions))
                                    {
                                        timeDone = DateTime.Now;                                        
                                        if (chkPaging.Checked)
                                        {
                                            // With paging on, the reader is asked for the total
                                            // record count; without paging, RecordsAffected is
                                            // shown instead. CreateDataSource hides the label when
                                            // the count is 0.
                                            totalRecords = reader.TotalRecordCount;
                                        }
                                        else
                                        {
                                            totalRecords = reader.RecordsAffected;
                                        }
                                        // The reader is read to the end here, before the using
                                        // block disposes it.
                                        dataTable = CreateDataTable(reader);
                                    }
                                }
                                else if (radDataTable.Checked)
                                {
                                    // The server returns a ready table; totalRecords stays 0, so
                                    // CreateDataSource clears the record count label.
                                    dataTable = server.ExecuteListDataTable(smartObject, pageNumber, pageSize);
                                    timeDone = DateTime.Now;

                                }
                            
                                this.CreateDataSource(totalRecords, dataTable);
                                // The List Results tab was removed by DisposeTabPages at the start
                                // of the run, so it is added back here.
                                resultsTabControl.TabPages.Add(listResultsTabPage);
                                resultsTabControl.SelectedTab = listResultsTabPage;
                            }

                            GC.Collect();
                        }
                        catch (SourceCode.Hosting.Exceptions.AuthenticationException authEx)
                        {
                            if (authEx.ExceptionCode == SourceCode.Hosting.Exceptions.AuthExceptionCode.OAuthAuthenticationRequired)
                            {
                                // For an OAuth challenge, CustomData is passed to Process.Start,
                                // which opens it with the shell. The user has to run the method
                                // again once authorization is done.
                                Process.Start(authEx.CustomData);
                                MessageBox.Show("Please retry the operation after successful OAuth Authorization.", "OAuth Authorization Required");
                            }
                            else if (authEx.ExceptionCode == SourceCode.Hosting.Exceptions.AuthExceptionCode.SAMLAuthenticationRequired)
                            {
                                // A SAML challenge only shows the exception's message; the loop
                                // then ends without retrying.
                                MessageBox.Show(authEx.Message);
                            }
                            else if (AddProvideAuthentication(authEx, server))
                            {
                                retry = true;
                            }
                            else
                            {
                                AddProvideAuthentication(authEx, server);
                            }
                        }
                    }
                }
                else
                {
                    // execute scalar method (return properties) 

                    bool retry = true;

                    // Holds the object the server returns, with its return values filled in; it
                    // stays null unless ExecuteScalar completes.
                    SmartObject scalarSmObj = null;
                    while (retry)
                    {
                        retry = false;
                        try
                        {
                            scalarSmObj = server.ExecuteScalar(smartObject);
                            retry = false;
                        }
                        catch (SourceCode.Hosting.Exceptions.AuthenticationException authEx)
                        {
                            // Only OAuth is handled on its own in the scalar path; any other
                            // challenge, SAML included, goes to the credential prompts.
                            if (authEx.ExceptionCode == SourceCode.Hosting.Exceptions.AuthExceptionCode.OAuthAuthenticationRequired)
                            {
                                Process.Start(authEx.CustomData);
                                MessageBox.Show("Please retry the operation after successful OAuth Authorization.", "OAuth Authorization Required");
                            }
                            else
                                if (AddProvideAuthentication(authEx, server))
                                {
                                    retry = true;
                                }
                                else
                                {
                                    // Cancelling the prompts leaves Execute here; the finally
                                    // block still runs, disposing the connection and reporting the
                                    // time.
                                    return;
                                }
                        }
                    }

                    timeDone = DateTime.Now;

                    // The scalar result is shown both as text boxes on the Return Properties tab
                    // and as a one-row table on the List Results tab. Each Memo, Xml, Image, File
                    // or HyperLink return value can add its own tab.
                    DataTable returnTable = GetReturnTable(scalarSmObj);
                    // Fills both the read-only return rows and a one-row grid, from the returned
                    // object's values.
                    this.UpdateReturnProperties(scalarSmObj, returnTable);
                    resultsTabControl.TabPages.Add(returnPropertiesTabPage);
                    resultsTabControl.TabPages.Add(listResultsTabPage);
                    resultsTabControl.SelectedTab = returnPropertiesTabPage;

                    // These tabs are built from the return properties of the method bound in
                    // cboMethods, not from scalarSmObj.
                    foreach (SmartProperty prop in method.ReturnProperties)
                    {
                        TabPage tabPage = this.CreateTabPage(prop);
                        if (tabPage != null)
                        {
                            resultsTabControl.TabPages.Add(tabPage);
                        }
                    }
                }

                // After a run, the input boxes are redrawn from the current property values.
                this.UpdateTextBoxValues(this.scInput);
            }
                
            catch (Exception ex)
            {
                // Any failure, including errors from the authentication prompts, base64 decoding
                // or a rejected temp file name, is shown here and ends the run.
                Common.DisplayError(ex, this);
            }
            finally
            {
                Common.Stop(this);
                // A fresh client server is fetched for each Execute, and its connection is
                // disposed here whatever the outcome.
                if (server != null && server.Connection != null)
                {
                    server.Connection.Dispose();
                }

                // If the call failed before finishing, timeDone is still default(DateTime). Using
                // the current time keeps the reported duration at the time spent so far rather
                // than a large negative span.
                if (timeDone == new DateTime())
                {
                    timeDone = DateTime.Now;
                }
                // For example a start of 10:00:00.000 and a finish of 10:00:01.250 gives
                // "Execution Time: 1.25 seconds".
                TimeSpan span = timeDone - timeStart;
                string statusMessage = "Execution Time: " + span.TotalSeconds.ToString() + " seconds";
                this.SetStatus(statusMessage);
                GC.Collect();
            }
        }

        /// <summary>
        /// View Xml starts checked in the designer, so the call to ViewSmartObjectXml here flips it
        /// off, removing the two SmartObject tabs and selecting Input Properties. The Options tab
        /// is also removed until View Execute Types is checked.
        /// </summary>
        private void frmExecuteClientMethod_Load(object sender, EventArgs e)
        {
            this.methodsSplitContainer.Panel2Collapsed = true;
            tsEditValues.Focus();
            btnExecute.Focus();
            btnExecute.Select();
            this.ViewSmartObjectXml();
            if (inputTabControl.TabPages.Contains(this.optionsTabPage))
            {
                inputTabControl.TabPages.Remove(this.optionsTabPage);
            }
        }

        /// <summary>
        /// Copies every value control in the input list back into its SmartProperty just before a
        /// run.
        /// </summary>
        private void GetInputProperties()
        {
            // Return properties are cleared first so values from the previous run are not shown as
            // if they came from this one.
            foreach (SmartProperty prop in (cboMethods.SelectedItem as SmartMethodBase).ReturnProperties)
            {
                prop.Value = null;
            }

            foreach (Control ctrl in GetTextboxes(scInput))
            {
                SmartProperty prop = (SmartProperty)ctrl.Tag;
                string value = ctrl.Text;
                // An empty box becomes null, so the server gets no value rather than an empty
                // string.
                if (ctrl.Text == string.Empty)
                {
                    value = null;
                }
                // Any behaviour other than None sends null instead of the text box contents. The
                // box then only shows a "ValueBehaviour.X" label, and the label must not be sent
                // as data.
                switch (prop.ValueBehaviour)
                {
                    case ValueBehaviour.None:
                        break;
                    case ValueBehaviour.Optional:
                    case ValueBehaviour.Required:
                    case ValueBehaviour.System:
                    default:
                        value = null;
                        break;
                }
                // File, image and hyperlink properties keep the parts set through their own
                // dialogs. Their text box shows only a name or display text, so copying it back
                // into Value is skipped.
                if (!(prop is SmartFileProperty) && !(prop is SmartImageProperty) && !(prop is SmartHyperlinkProperty))
                {
                    prop.Value = value;
                }
            }
        }

        private DateTime GetRandomDate()
        {
            // Each offset is a random negative amount, so the generated date always lies before
            // now.
            int day = rnd.Next(1, 25) * -1;
            int month = rnd.Next(1, 12) * -1;
            int year = rnd.Next(0, 80) * -1;

            int hour = rnd.Next(0, 23);
            int min = rnd.Next(0, 59);
            int sec = rnd.Next(0, 59);

            DateTime date = DateTime.Now;
            date = date.AddYears(year);
            date = date.AddDays(day);
            date = date.AddMonths(month);
            date = date.AddHours(year);
            date = date.AddMinutes(day);
            date = date.AddSeconds(month);

            return date;
        }

        private string GetRandomString()
        {
            // Random.Next's upper bound is exclusive, so lengths run from 8 to 24. Likewise index
            // 0 to 32 is drawn from the 34 entries.
            int length = rnd.Next(8, 25);

            string[] chars = new string[] { "A", "B", "C", "D", "E", "F", "G", "H",
                            "I", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V", "W",
                            "X", "Y", "Z", "2", "3", "4", "5", "6", "7", "8", "9", " "};
            string randomString = String.Empty;
            for (int i = 0; i < length; i++)
            {
                randomString += chars[rnd.Next(0, 33)];
            }

            return randomString;
        }

        /// <summary>
        /// The method is found by MethodToExecute, which must name one of AllMethods; MethodChange
        /// and the list path in Execute set it first. Return properties that give the same Metadata
        /// text share one column, and every column holds strings.
        /// </summary>
        private DataTable GetReturnTable(SmartObject smartObject)
        {
            var smartMethod = smartObject.AllMethods.FirstOrDefault(i => i.Name == smartObject.MethodToExecute);
            var outputTable = new DataTable();
            foreach (SmartProperty smProp in smartMethod.ReturnProperties)
            {
                if (!outputTable.Columns.Contains(smProp.Metadata.ToString()))
                {
                    outputTable.Columns.Add(smProp.Metadata.ToString());
                }
            }
            return outputTable;
        }

        /// <summary>
        /// Collects the value controls, TextBox or date picker, that sit directly inside each row
        /// panel; labels and buttons are skipped. The order follows the scrollable control's
        /// Controls collection.
        /// </summary>
        private Control[] GetTextboxes(ScrollableControl scrollabControl)
        {
            List<Control> textboxes = new List<Control>();
            foreach (Control ctrl in scrollabControl.Controls)
            {
                if (ctrl is Panel)
                {
                    foreach (Control panelCtrl in (ctrl as Panel).Controls)
                    {
                        if (panelCtrl is TextBox || panelCtrl is SmartObjectServiceTester.Controls.ucDateTimePicker)
                        {
                            textboxes.Add(panelCtrl);
                        }
                    }
                }
            }
            return textboxes.ToArray();
        }

        private static void logMessage(string message)
        {
            string text = (System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1024).ToString() + "k";
        }

        /// <summary>
        /// Reloads the object for the chosen method and resets the form around it. The selection
        /// handler is detached because RefreshSmartObject rebinds the list and sets its selection,
        /// which would otherwise raise SelectedIndexChanged and call back in here.
        /// </summary>
        private void MethodChange()
        {
            SmartMethodBase method;

            try
            {
                //Detach the method selection handler.
                cboMethods.SelectedIndexChanged -= this.cboMethods_SelectedIndexChanged;

                //Refresh the smartobject using the fresh copy from the cache.
                method = this.RefreshSmartObject(false);
            }
            finally
            {
                //Reattach the method selection handler.
                cboMethods.SelectedIndexChanged += this.cboMethods_SelectedIndexChanged;
            }

            // The window title names both the SmartObject and the method, for example "Execute
            // SmartObject: 'Customer' Method: 'Load'".
            this.Text = "Execute SmartObject: '" + method.ParentObject.Metadata.DisplayName + "' Method: '" + method.Metadata.DisplayName + "'";
            lblSmartObjectName.Text = method.ParentObject.Metadata.DisplayName;
            this.SetStatus(string.Empty);
            tsTotalRecords.Text = string.Empty;
            // All earlier results are dropped, so the grid never shows rows from another method.
            this.DisposeResultTable();
            dgReturn.DataSource = null;
            dgReturn.Refresh();
            bnResult.BindingSource = null;
            bnResult.Refresh();
            scReturn.Controls.Clear();
            if (method is SmartListMethod)
            {
                listMethodOptionsgroupBox.Visible = true;
                tsbViewExecuteTypes.Visible = true;
            }
            else
            {
                // Unchecking raises CheckedChanged, which hides the execute types and removes the
                // Options tab for a method that is not a list method.
                tsbViewExecuteTypes.Checked = false;
                listMethodOptionsgroupBox.Visible = false;
                tsbViewExecuteTypes.Visible = false;
            }
            // MethodToExecute must be set on the clone before the inputs are built and before
            // Execute runs. GetReturnTable and UpdateReturnProperties look the method up by this
            // name.
            method.ParentObject.MethodToExecute = method.Name;
            this.CreateInputProperties();
            // Result tabs from the previous method are removed after the new input rows are in
            // place.
            this.DisposeTabPages();
        }

        /// <summary>
        /// Does nothing unless the version view is on; it asks the management server for this
        /// Guid's SmartObjects and lists their versions.
        /// </summary>
        private void PopulateSmartObjectVersions()
        {
            if (this.tsmViewVersion.Checked)
            {
                var smoManagementServer = Common.GetK2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer>();
                var result = smoManagementServer.GetSmartObjects(new Guid[] { _smartObjectGuid }, true);
                // Versions are listed newest first.
                this.cboVersion.DataSource = result.SmartObjectList.Select(i => i.Version).OrderByDescending(i => i).ToList();
            }
        }

        /// <summary>
        /// Keeps the current method's name, so the same method stays selected after the reload.
        /// false reuses the cached object; true fetches it again from the server.
        /// </summary>
        private SmartMethodBase RefreshSmartObject(Boolean getSmartObject)
        {
            SmartMethodBase smartMethod = cboMethods.SelectedItem as SmartMethodBase;
            return this.UpdateSmartObject(getSmartObject, smartMethod == null ? null : smartMethod.Name);
        }

        /// <summary>
        /// The Null button is looked up in the value control's parent panel, so the control must
        /// sit directly in one of the row panels.
        /// </summary>
        private void ResetNullButton(Control control, ValueBehaviour valueBehaviour)
        {
            var panel = control.Parent as Panel;
            // Controls without a Null button, such as date pickers, are left untouched.
            var btnNullIndex = panel.Controls.IndexOfKey("btnNull");
            if (btnNullIndex > -1)
            {
                var button = panel.Controls[btnNullIndex] as Button;
                var smartProperty = control.Tag as SmartProperty;
                button.Text = NULL;
                control.Text = string.Empty;
                control.Enabled = true;
                // Resetting puts an empty value back in place of the "scnull" marker and applies
                // the chosen behaviour.
                smartProperty.Value = string.Empty;
                smartProperty.ValueBehaviour = valueBehaviour;
            }
        }

        private void SetStatus(string Message)
        {
            Status.Text = Message;
        }

        /// <summary>
        /// Shows or hides the input and results panels. For example, with both shown, clicking
        /// Results hides the results; clicking Input then shows the results again, since the input
        /// panel is already visible.
        /// </summary>
        private void tabDividerButton_Click(object sender, EventArgs e)
        {
            if (sender.Equals(this.resultsButton))
            {
                if (this.inputTabControl.Visible)
                {
                    this.resultsTabControl.Visible = !resultsTabControl.Visible;
                }
                else
                {
                    this.inputTabControl.Visible = true;
                }
            }
            else
            {
                if (this.resultsTabControl.Visible)
                {
                    this.inputTabControl.Visible = !inputTabControl.Visible;
                }
                else
                {
                    this.resultsTabControl.Visible = true;
                }
            }
            // At least one of the two panels always stays visible; hiding both shows both again.
            if (!this.inputTabControl.Visible && !this.resultsTabControl.Visible)
            {
                inputTabControl.Visible = true;
                resultsTabControl.Visible = true;
            }

            // The visible results panel fills the remaining space, with input docked above it.
            // Otherwise the input panel fills, and the results button drops to the bottom.
            if (this.resultsTabControl.Visible)
            {
                resultsTabControl.Dock = DockStyle.Fill;
                resultsButton.Dock = DockStyle.Top;
                inputTabControl.Dock = DockStyle.Top;
                resultsButton.BringToFront();
                resultsTabControl.BringToFront();
                // Image index 0 is the list entry keyed "Expanded" and index 1 the one keyed
                // "Collapsed".
                resultsButton.ImageIndex = 0;
            }
            else
            {
                inputTabControl.Dock = DockStyle.Fill;
                resultsButton.Dock = DockStyle.Bottom;
                inputTabControl.BringToFront();
                resultsButton.ImageIndex = 1;
            }

            if (inputTabControl.Visible)
            {
                this.inputButton.ImageIndex = 0;
            }
            else
            {
                this.inputButton.ImageIndex = 1;
            }
        }

        private void tsbClearValues_Click(object sender, EventArgs e)
        {
            ClearInputValues();
        }

        /// <summary>
        /// Selects and copies the whole XML box, not just any text the user has highlighted.
        /// </summary>
        private void tsbCopyAll_Click(object sender, EventArgs e)
        {
            this.rtfXml.SelectAll();
            this.rtfXml.Copy();
        }

        /// <summary>
        /// Runs Execute directly, without the control disabling done by btnExecute_Click.
        /// </summary>
        private void tsbExecute_Click(object sender, EventArgs e)
        {
            Execute();
        }

        /// <summary>
        /// Fills every input with test data. Each box is first cleared and set to behaviour None,
        /// then the property gets a value chosen by its type, and all boxes are redrawn at the end.
        /// </summary>
        private void tsbGenerateData_Click(object sender, EventArgs e)
        {
            foreach (Control ctrl in GetTextboxes(scInput))
            {
                //Clear values and behaviors
                ResetNullButton(ctrl, ValueBehaviour.None);
                // ResetNullButton changes nothing for a date picker without a Null button, so
                // these lines re-enable and clear those controls too.
                ctrl.Enabled = true;
                ctrl.Text = string.Empty;
                SmartProperty prop = (SmartProperty)ctrl.Tag;
                prop.ValueBehaviour = ValueBehaviour.None;

                // Generate random data
                switch (prop.Type)
                {
                    case PropertyType.Autonumber:
                    case PropertyType.Autoguid:
                        // Autonumber and Autoguid properties are left without a value.
                        prop.Value = null;
                        break;
                    case PropertyType.DateTime:
                        // The full date and time text follows the current culture's format.
                        prop.Value = GetRandomDate().ToString();
                        break;
                    case PropertyType.Date:
                        prop.Value = GetRandomDate().ToShortDateString();
                        break;
                    case PropertyType.Time:
                        // The "hh" pattern is the 12-hour clock, so 15:04:05 becomes "03:04:05".
                        prop.Value = GetRandomDate().ToString("hh:mm:ss");
                        break;
                    case PropertyType.Decimal:
                        // Next(80) gives 0 to 79, so decimals run from "0.05" to "79.05".
                        prop.Value = rnd.Next(80).ToString() + ".05";
                        break;
                    case PropertyType.File:
                        // The temporary file only produces base64 content and is deleted in
                        // finally, even if reading fails.
                        string fileName = Path.GetTempFileName();
                        try
                        {

                            string fileContent;
                            using (FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
                            {
                                using (StreamWriter writer = new StreamWriter(fileStream))
                                {
                                    // WM_SETREDRAW is 11, so this writes lines "LINE 0" to "LINE
                                    // 10", the same as the image case below.
                                    for (int x = 0; x < WM_SETREDRAW; x++)	// 11 lines
                                    {
                                        writer.WriteLine("LINE " + x);
                                    }
                                }
                            }

                            using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
                            {
                                int length = Convert.ToInt32(fileStream.Length);
                                byte[] buffer = new byte[length];

                                fileStream.Read(buffer, 0, length);
                                fileContent = Convert.ToBase64String(buffer);
                            }
                            (prop as SmartFileProperty).Content = fileContent;
                            (prop as SmartFileProperty).FileName = "file.txt";
                        }
                        finally
                        {
                            File.Delete(fileName);
                        }
                        break;
                    case PropertyType.Image:
                        string imageFileName = Path.GetTempFileName();
                        try
                        {

                            string imageFileContent;
                            using (FileStream fileStream = new FileStream(imageFileName, FileMode.OpenOrCreate))
                            {
                                using (StreamWriter writer = new StreamWriter(fileStream))
                                {
                                    for (int x = 0; x < 11; x++)
                                    {
                                        writer.WriteLine("LINE " + x);
                                    }
                                }
                            }

                            using (FileStream fileStream = new FileStream(imageFileName, FileMode.Open))
                            {
                                int length = Convert.ToInt32(fileStream.Length);
                                byte[] buffer = new byte[length];

                                fileStream.Read(buffer, 0, length);
                                imageFileContent = Convert.ToBase64String(buffer);
                            }
                            (prop as SmartImageProperty).Content = imageFileContent;
                            (prop as SmartImageProperty).FileName = "image.txt";
                        }
                        finally
                        {
                            File.Delete(imageFileName);
                        }
                        break;
                    case PropertyType.Guid:
                        prop.Value = Guid.NewGuid().ToString();
                        break;
                    case PropertyType.HyperLink:
                        var propHyper = prop as SmartHyperlinkProperty;
                        var smartPropertyName = prop.Name;
                        propHyper.Display = prop.Name;
                        propHyper.Link = "http://" + smartPropertyName + ".com";
                        break;
                    case PropertyType.Number:
                        prop.Value = rnd.Next(80).ToString();
                        break;
                    case PropertyType.Text:
                        // Text properties simply get their own display name as value.
                        prop.Value = prop.Metadata.DisplayName;
                        break;
                    case PropertyType.Memo:
                        StringBuilder sb = new StringBuilder();
                        // This builds "Memo 0Memo 1..." up to "Memo 999", which is 7890
                        // characters: 60 for 0 to 9, 630 for 10 to 99 and 7200 for 100 to 999.
                        for (int x = 0; x < 1000; x++)
                        {
                            sb.Append("Memo " + x);
                        }
                        prop.Value = sb.ToString();
                        break;
                    case PropertyType.YesNo:
                        // The yes/no value depends on whether the current millisecond is even.
                        if ((DateTime.Now.Millisecond % 2) == 0)
                            prop.Value = "true";
                        else
                            prop.Value = "false";
                        break;
                    default:
                        break;
                }

            }
            this.UpdateTextBoxValues(this.scInput);
        }

        /// <summary>
        /// Fetches the object again from the server, then reloads the version list while the
        /// version view is on.
        /// </summary>
        private void tsbRefreshSmartObject_Click(object sender, EventArgs e)
        {
            this.RefreshSmartObject(true);
            this.PopulateSmartObjectVersions();
        }

        private void tsbShowHideXml_Click(object sender, EventArgs e)
        {
            this.ViewSmartObjectXml();
        }

        /// <summary>
        /// The execute type choices live on the Options tab, so the tab is added or removed
        /// together with the group's visibility.
        /// </summary>
        private void tsbViewExecuteTypes_CheckedChanged(object sender, EventArgs e)
        {
            this.gbExecuteType.Visible = tsbViewExecuteTypes.Checked;
            if (tsbViewExecuteTypes.Checked)
            {
                if (!inputTabControl.TabPages.Contains(this.optionsTabPage))
                {
                    inputTabControl.TabPages.Add(this.optionsTabPage);
                }
            }
            else
            {
                if (inputTabControl.TabPages.Contains(this.optionsTabPage))
                {
                    inputTabControl.TabPages.Remove(this.optionsTabPage);
                }
            }
        }

        /// <summary>
        /// Flipping Checked raises CheckedChanged, which does the showing and hiding.
        /// </summary>
        private void tsbViewExecuteTypes_Click(object sender, EventArgs e)
        {
            tsbViewExecuteTypes.Checked = tsbViewExecuteTypes.Checked ? false : true;
        }

        private void tsbViewXml_Click(object sender, EventArgs e)
        {
            ViewSmartObjectXml();
        }

        private void tsmViewDisplayXml_Click(object sender, EventArgs e)
        {
            ViewSmartObjectXml();
        }

        private void tsmViewExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmViewSmOXml_Click(object sender, EventArgs e)
        {
            ViewSmartObjectXml();
        }

        /// <summary>
        /// Panel2 of the split container holds the version list, so collapsing it hides the version
        /// choice.
        /// </summary>
        private void tsmViewVersion_Click(object sender, EventArgs e)
        {
            this.tsmViewVersion.Checked = !this.tsmViewVersion.Checked;
            this.methodsSplitContainer.Panel2Collapsed = !this.tsmViewVersion.Checked;

            // The first time versions are shown, the list is filled from the server. After that,
            // toggling only reloads the object for the current selection.
            if (this.cboVersion.Items.Count == 0)
            {
                this.PopulateSmartObjectVersions();
            }
            else
            {
                // Toggling reuses the cached object without a fetch, so turning the view off does
                // not reload the latest version.
                this.RefreshSmartObject(false);
            }
        }

        /// <summary>
        /// Typed text goes to FileName or Display for file, image and hyperlink properties. It
        /// never goes into their content or link.
        /// </summary>
        private void txtProperty_LostFocus(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // The Tag is the SmartProperty that CreateProperties attached to this control.
            SmartProperty prop = control.Tag as SmartProperty;
            string text = control.Text;
            if (prop is SmartFileProperty)
            {
                ((SmartFileProperty)prop).FileName = text;
                return;
            }
            else if (prop is SmartHyperlinkProperty)
            {
                (prop as SmartHyperlinkProperty).Display = text;
                return;
            }
            else if (prop is SmartImageProperty)
            {
                ((SmartImageProperty)prop).FileName = text;
                return;
            }
            // For all other types the typed text becomes Value as it stands, including an empty
            // string.
            prop.Value = text;
        }

        /// <summary>
        /// One BindingSource is shared by the grid and the navigator, so the navigator's position
        /// and count follow the grid. DisposeResultTable later disposes it through the navigator.
        /// </summary>
        private void UpdateDataGridView(DataTable dataTable)
        {
            var bs = new BindingSource();
            bs.DataSource = dataTable;
            dgReturn.DataSource = bs;
            bnResult.BindingSource = bs;
            dgReturn.AutoResizeColumns();
            dgReturn.AutoResizeRows();
            dgReturn.Refresh();
        }

        /// <summary>
        /// An empty result clears the return rows and adds nothing to the grid.
        /// </summary>
        private void UpdateReturnProperties(SmartObject smartObject, DataTable _returnTable)
        {
            if (smartObject.IsEmpty)
            {
                scReturn.Controls.Clear();
                return;
            }
            // The rows are built from the returned object's own method, found by MethodToExecute
            // on that object.
            var method = smartObject.AllMethods.FirstOrDefault(i => i.Name == smartObject.MethodToExecute);
            this.AddReturnProperties(smartObject, _returnTable);
            this.CreateProperties(method.ReturnProperties, scReturn, false, true, false, this.viewValueBehaviourToolStripMenuItem.Checked);
            this.UpdateTextBoxValues(scReturn);
            this.UpdateDataGridView(_returnTable);
        }

        /// <summary>
        /// Loads or reuses the SmartObject, binds its methods and returns the selected one. A
        /// server fetch happens when nothing is cached yet or getSmartObject is true; otherwise the
        /// cached copy is reused.
        /// </summary>
        private SmartMethodBase UpdateSmartObject(Boolean getSmartObject, String methodName)
        {
            String statusMessage = null;

            //Get the SmartObject from the server.
            if (_originalObject == null || getSmartObject)
            {
                var server = Common.GetK2Server<SmartObjectClientServer>();
                // The using block disposes the connection once the object is fetched.
                using (var connection = server.Connection)
                {
                    var timer = new System.Diagnostics.Stopwatch();
                    timer.Start();
                    // The version combo holds boxed long values, so the "as long?" cast yields
                    // null when nothing is selected. A specific version is requested only when the
                    // version view is also switched on.
                    long? version = this.cboVersion.SelectedItem as long?;
                    if (version.HasValue && this.tsmViewVersion.Checked)
                    {
                        this._originalObject = server.GetSmartObject(_smartObjectGuid, version.Value);
                    }
                    else
                    {
                        this._originalObject = server.GetSmartObject(_smartObjectGuid);
                    }
                    timer.Stop();
                    // For example "GetSmartObject Time: 0.42 seconds"; it is shown on the status
                    // bar at the end.
                    statusMessage = String.Format("GetSmartObject Time: {0} seconds", timer.Elapsed.TotalSeconds);

                    // The XML box is refilled from the fresh copy, so the lazy load in
                    // ViewSmartObjectXml is skipped while it holds text.
                    rtfXml.Text = _originalObject.ToXml();
                }
            }

            // Every refresh hands the controls a deep clone of the cached object, so values typed
            // into one method never leak into _originalObject, and switching methods starts from
            // the server's copy.
            SmartObject smartObject = (SmartObject)_originalObject.DeepClone();

            // The property grid shows the clone, the same object the method list is built from.
            pgSelectedObject.SelectedObject = smartObject;
            // Methods are listed in display-name order.
            cboMethods.DataSource = smartObject.AllMethods.OrderBy(o => o.Metadata.DisplayName).ToList();
            // If methodName is null or names no method, the first method in AllMethods is
            // selected. That list may be ordered differently from the sorted DataSource shown to
            // the user.
            // Binding the list selects its first method, whose handler may bind a fresh copy; the
            // method is therefore looked up by name in the list that is bound now.
            var bound = (List<SmartMethodBase>)cboMethods.DataSource;
            cboMethods.SelectedItem = bound.FirstOrDefault(i => i.Name == methodName) ?? bound.First(i => i.Name == smartObject.AllMethods[0].Name);

            // The status is changed only when a fetch happened; a reload from cache keeps the
            // current message.
            if (!String.IsNullOrEmpty(statusMessage))
            {
                this.SetStatus(statusMessage);
            }
            return cboMethods.SelectedItem as SmartMethodBase;
        }

        /// <summary>
        /// Shows a property in its control according to its ValueBehaviour.
        /// </summary>
        private static void UpdateTextBox(SmartProperty smartProp, Control control)
        {
            if (smartProp.ValueBehaviour == ValueBehaviour.None)
            {
                // With no special behaviour, the box shows the raw value and stays editable.
                control.Text = smartProp.Value;
                control.Enabled = true;
            }
            else
            {
                if (control is TextBox)
                {
                    control.Text = string.Format("ValueBehaviour.{0}", smartProp.ValueBehaviour.ToString());
                }
                else
                {
                    control.Text = string.Empty;
                }
                // For a non-None behaviour, the property's Value is overwritten with the label
                // text, or with empty for non-text-box controls. GetInputProperties turns this
                // into null before execution.
                smartProp.Value = control.Text;
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Redraws every value control in the given list from its SmartProperty.
        /// </summary>
        private void UpdateTextBoxValues(ScrollableControl scrollabControl)
        {
            foreach (Control ctrl in GetTextboxes(scrollabControl))
            {
                ctrl.Refresh();
                SmartProperty prop = (SmartProperty)ctrl.Tag;
                // A property with a value shows its file name, display text or Value. One with no
                // value falls through to UpdateTextBox, which shows the behaviour label when there
                // is one.
                if (!string.IsNullOrEmpty(prop.Value))
                {
                    if (prop is SmartFileProperty)
                    {
                        ctrl.Text = (prop as SmartFileProperty).FileName;
                    }
                    else if (prop is SmartImageProperty)
                    {
                        ctrl.Text = (prop as SmartImageProperty).FileName;
                    }
                    else if (prop is SmartHyperlinkProperty)
                    {
                        ctrl.Text = (prop as SmartHyperlinkProperty).Display;
                    }
                    else
                    {
                        ctrl.Text = prop.Value;
                    }
                }
                else
                {
                    UpdateTextBox(prop, ctrl);
                }
            }
        }

        /// <summary>
        /// Shows or hides the SmartObject property grid tab and the XML tab together.
        /// </summary>
        private void ViewSmartObjectXml()
        {
            // The XML view is toggled from the current button state. The button and both menu
            // items are then set to match.
            bool show = !tsbViewXml.Checked;

            if (show)
            {
                if (!inputTabControl.TabPages.Contains(this.smartObjectTabPage))
                {
                    inputTabControl.TabPages.Add(this.smartObjectTabPage);
                }

                if (!inputTabControl.TabPages.Contains(this.smartObjectXmlTabPage))
                {
                    inputTabControl.TabPages.Add(this.smartObjectXmlTabPage);
                }

                inputTabControl.SelectedTab = this.smartObjectXmlTabPage;

                // The XML is loaded lazily from the selected method's object only when the box is
                // still empty.
                if (rtfXml.Text == String.Empty)
                {
                    // The lazy load fills the box from the selected method's object and shows that
                    // object in the property grid.
                    var method = cboMethods.SelectedItem as SmartMethodBase;
                    rtfXml.Text = method.ParentObject.ToXml();
                    pgSelectedObject.SelectedObject = method.ParentObject;
                }

            }
            else
            {
                if (inputTabControl.TabPages.Contains(this.smartObjectTabPage))
                {
                    inputTabControl.TabPages.Remove(this.smartObjectTabPage);
                }
                if (inputTabControl.TabPages.Contains(this.smartObjectXmlTabPage))
                {
                    inputTabControl.TabPages.Remove(this.smartObjectXmlTabPage);
                }

                // Hiding the XML tabs returns the user to the input rows.
                inputTabControl.SelectedTab = this.inputPropertiesTabPage;
            }

            tsbViewXml.Checked = show;
            tsmViewDisplayXml.Checked = show;
            tsmViewSmOXml.Checked = show;
        }

        /// <summary>
        /// The menu item toggles its own check mark, then the input rows are rebuilt with or
        /// without Value Behaviour buttons. Values survive because the rows are redrawn from the
        /// property values.
        /// </summary>
        private void viewValueBehaviourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.viewValueBehaviourToolStripMenuItem.Checked = !this.viewValueBehaviourToolStripMenuItem.Checked;
            this.CreateInputProperties();
        }

        #endregion

        /// <summary>
        /// Cleanup any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Temp files and the result table are released before the base form disposes its
            // controls.
            ClearTempFiles();
            // The grid binding is released before the base form disposes the grid itself.
            DisposeResultTable();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Data bindings are cleared after the base disposal has run.
            this.DataBindings.Clear();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExecuteClientMethod));
            this.dgReturn = new System.Windows.Forms.DataGridView();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnExecute = new System.Windows.Forms.Button();
            this.gbInformation = new System.Windows.Forms.GroupBox();
            this.methodsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.cboMethods = new System.Windows.Forms.ComboBox();
            this.cboVersion = new System.Windows.Forms.ComboBox();
            this.lblSmartObjectName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbExecuteType = new System.Windows.Forms.GroupBox();
            this.radSmartObjectList = new System.Windows.Forms.RadioButton();
            this.radCSV = new System.Windows.Forms.RadioButton();
            this.radSmartObjectReader = new System.Windows.Forms.RadioButton();
            this.radDataTable = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rtfOrderBy = new System.Windows.Forms.RichTextBox();
            this.btnOrderBy = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rtfFilter = new System.Windows.Forms.RichTextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.gbPaging = new System.Windows.Forms.GroupBox();
            this.chkPaging = new System.Windows.Forms.CheckBox();
            this.nudPageNumber = new System.Windows.Forms.NumericUpDown();
            this.nudPageSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rtfXml = new System.Windows.Forms.RichTextBox();
            this.bnResult = new System.Windows.Forms.BindingNavigator(this.components);
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsTotalRecords = new System.Windows.Forms.ToolStripLabel();
            this.tsExecuteSmO = new System.Windows.Forms.ToolStrip();
            this.tsbExecute = new System.Windows.Forms.ToolStripButton();
            this.tsbViewXml = new System.Windows.Forms.ToolStripButton();
            this.tsbRefreshSmartObject = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewSmOXml = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbViewExecuteTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewDisplayXml = new System.Windows.Forms.ToolStripMenuItem();
            this.inputTabControl = new System.Windows.Forms.TabControl();
            this.inputPropertiesTabPage = new System.Windows.Forms.TabPage();
            this.scInput = new System.Windows.Forms.ScrollableControl();
            this.listMethodOptionsgroupBox = new System.Windows.Forms.GroupBox();
            this.tsEditValues = new System.Windows.Forms.ToolStrip();
            this.tsbClearValues = new System.Windows.Forms.ToolStripButton();
            this.tsbGenerateData = new System.Windows.Forms.ToolStripButton();
            this.optionsTabPage = new System.Windows.Forms.TabPage();
            this.smartObjectTabPage = new System.Windows.Forms.TabPage();
            this.pgSelectedObject = new System.Windows.Forms.PropertyGrid();
            this.smartObjectXmlTabPage = new System.Windows.Forms.TabPage();
            this.resultsTabControl = new System.Windows.Forms.TabControl();
            this.listResultsTabPage = new System.Windows.Forms.TabPage();
            this.returnPropertiesTabPage = new System.Windows.Forms.TabPage();
            this.scReturn = new System.Windows.Forms.ScrollableControl();
            this.mainSplitter = new System.Windows.Forms.Splitter();
            this.inputButton = new System.Windows.Forms.Button();
            this.mainImageList = new System.Windows.Forms.ImageList(this.components);
            this.resultsButton = new System.Windows.Forms.Button();
            this.viewValueBehaviourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            ((System.ComponentModel.ISupportInitialize)(this.dgReturn)).BeginInit();
            this.StatusStrip.SuspendLayout();
            this.gbInformation.SuspendLayout();
            this.methodsSplitContainer.Panel1.SuspendLayout();
            this.methodsSplitContainer.Panel2.SuspendLayout();
            this.methodsSplitContainer.SuspendLayout();
            this.gbExecuteType.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbPaging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnResult)).BeginInit();
            this.bnResult.SuspendLayout();
            this.tsExecuteSmO.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.inputTabControl.SuspendLayout();
            this.inputPropertiesTabPage.SuspendLayout();
            this.listMethodOptionsgroupBox.SuspendLayout();
            this.tsEditValues.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            this.smartObjectTabPage.SuspendLayout();
            this.smartObjectXmlTabPage.SuspendLayout();
            this.resultsTabControl.SuspendLayout();
            this.listResultsTabPage.SuspendLayout();
            this.returnPropertiesTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgReturn
            // 
            this.dgReturn.AllowUserToAddRows = false;
            this.dgReturn.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgReturn.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgReturn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgReturn.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgReturn.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgReturn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgReturn.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgReturn.Location = new System.Drawing.Point(3, 28);
            this.dgReturn.Name = "dgReturn";
            this.dgReturn.ReadOnly = true;
            this.dgReturn.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgReturn.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgReturn.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgReturn.RowTemplate.Height = 15;
            this.dgReturn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgReturn.Size = new System.Drawing.Size(697, 164);
            this.dgReturn.TabIndex = 14;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status});
            this.StatusStrip.Location = new System.Drawing.Point(0, 656);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(711, 22);
            this.StatusStrip.TabIndex = 17;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // Status
            // 
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(53, 17);
            this.Status.Text = "Ready ...";
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExecute.Location = new System.Drawing.Point(630, 47);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(75, 21);
            this.btnExecute.TabIndex = 0;
            this.btnExecute.Text = "Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // gbInformation
            // 
            this.gbInformation.Controls.Add(this.methodsSplitContainer);
            this.gbInformation.Controls.Add(this.lblSmartObjectName);
            this.gbInformation.Controls.Add(this.btnExecute);
            this.gbInformation.Controls.Add(this.label1);
            this.gbInformation.Controls.Add(this.label2);
            this.gbInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gbInformation.Location = new System.Drawing.Point(0, 49);
            this.gbInformation.Name = "gbInformation";
            this.gbInformation.Size = new System.Drawing.Size(711, 85);
            this.gbInformation.TabIndex = 0;
            this.gbInformation.TabStop = false;
            this.gbInformation.Text = "Information";
            // 
            // methodsSplitContainer
            // 
            this.methodsSplitContainer.IsSplitterFixed = true;
            this.methodsSplitContainer.Location = new System.Drawing.Point(115, 47);
            this.methodsSplitContainer.Name = "methodsSplitContainer";
            // 
            // methodsSplitContainer.Panel1
            // 
            this.methodsSplitContainer.Panel1.Controls.Add(this.cboMethods);
            // 
            // methodsSplitContainer.Panel2
            // 
            this.methodsSplitContainer.Panel2.Controls.Add(this.cboVersion);
            this.methodsSplitContainer.Size = new System.Drawing.Size(509, 21);
            this.methodsSplitContainer.SplitterDistance = 445;
            this.methodsSplitContainer.TabIndex = 6;
            // 
            // cboMethods
            // 
            this.cboMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboMethods.DropDownWidth = 400;
            this.cboMethods.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMethods.FormattingEnabled = true;
            this.cboMethods.Location = new System.Drawing.Point(0, 0);
            this.cboMethods.Name = "cboMethods";
            this.cboMethods.Size = new System.Drawing.Size(445, 21);
            this.cboMethods.TabIndex = 1;
            this.cboMethods.SelectedIndexChanged += new System.EventHandler(this.cboMethods_SelectedIndexChanged);
            // 
            // cboVersion
            // 
            this.cboVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboVersion.FormattingEnabled = true;
            this.cboVersion.Location = new System.Drawing.Point(0, 0);
            this.cboVersion.Name = "cboVersion";
            this.cboVersion.Size = new System.Drawing.Size(60, 21);
            this.cboVersion.TabIndex = 5;
            this.cboVersion.SelectedIndexChanged += new System.EventHandler(this.cboVersion_SelectedIndexChanged);
            // 
            // lblSmartObjectName
            // 
            this.lblSmartObjectName.AutoSize = true;
            this.lblSmartObjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblSmartObjectName.Location = new System.Drawing.Point(112, 22);
            this.lblSmartObjectName.Name = "lblSmartObjectName";
            this.lblSmartObjectName.Size = new System.Drawing.Size(99, 13);
            this.lblSmartObjectName.TabIndex = 2;
            this.lblSmartObjectName.Text = "SmartObject Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "SmartObject Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Method to Execute:";
            // 
            // gbExecuteType
            // 
            this.gbExecuteType.Controls.Add(this.radSmartObjectList);
            this.gbExecuteType.Controls.Add(this.radCSV);
            this.gbExecuteType.Controls.Add(this.radSmartObjectReader);
            this.gbExecuteType.Controls.Add(this.radDataTable);
            this.gbExecuteType.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbExecuteType.Location = new System.Drawing.Point(3, 3);
            this.gbExecuteType.Name = "gbExecuteType";
            this.gbExecuteType.Size = new System.Drawing.Size(129, 220);
            this.gbExecuteType.TabIndex = 0;
            this.gbExecuteType.TabStop = false;
            this.gbExecuteType.Text = "Execute Type";
            this.gbExecuteType.Visible = false;
            // 
            // radSmartObjectList
            // 
            this.radSmartObjectList.AutoSize = true;
            this.radSmartObjectList.Location = new System.Drawing.Point(7, 88);
            this.radSmartObjectList.Name = "radSmartObjectList";
            this.radSmartObjectList.Size = new System.Drawing.Size(99, 17);
            this.radSmartObjectList.TabIndex = 3;
            this.radSmartObjectList.Text = "SmartObjectList";
            this.radSmartObjectList.UseVisualStyleBackColor = true;
            // 
            // radCSV
            // 
            this.radCSV.AutoSize = true;
            this.radCSV.Location = new System.Drawing.Point(7, 65);
            this.radCSV.Name = "radCSV";
            this.radCSV.Size = new System.Drawing.Size(46, 17);
            this.radCSV.TabIndex = 2;
            this.radCSV.Text = "CSV";
            this.radCSV.UseVisualStyleBackColor = true;
            // 
            // radSmartObjectReader
            // 
            this.radSmartObjectReader.AutoSize = true;
            this.radSmartObjectReader.Checked = true;
            this.radSmartObjectReader.Location = new System.Drawing.Point(7, 42);
            this.radSmartObjectReader.Name = "radSmartObjectReader";
            this.radSmartObjectReader.Size = new System.Drawing.Size(118, 17);
            this.radSmartObjectReader.TabIndex = 1;
            this.radSmartObjectReader.Text = "SmartObjectReader";
            this.radSmartObjectReader.UseVisualStyleBackColor = true;
            // 
            // radDataTable
            // 
            this.radDataTable.AutoSize = true;
            this.radDataTable.Location = new System.Drawing.Point(7, 20);
            this.radDataTable.Name = "radDataTable";
            this.radDataTable.Size = new System.Drawing.Size(75, 17);
            this.radDataTable.TabIndex = 0;
            this.radDataTable.TabStop = true;
            this.radDataTable.Text = "DataTable";
            this.radDataTable.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rtfOrderBy);
            this.groupBox3.Controls.Add(this.btnOrderBy);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(3, 153);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(138, 39);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Order By";
            // 
            // rtfOrderBy
            // 
            this.rtfOrderBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfOrderBy.Location = new System.Drawing.Point(3, 16);
            this.rtfOrderBy.Name = "rtfOrderBy";
            this.rtfOrderBy.Size = new System.Drawing.Size(83, 20);
            this.rtfOrderBy.TabIndex = 6;
            this.rtfOrderBy.Text = "";
            // 
            // btnOrderBy
            // 
            this.btnOrderBy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOrderBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrderBy.Location = new System.Drawing.Point(86, 16);
            this.btnOrderBy.Name = "btnOrderBy";
            this.btnOrderBy.Size = new System.Drawing.Size(49, 20);
            this.btnOrderBy.TabIndex = 5;
            this.btnOrderBy.Text = "Set";
            this.btnOrderBy.UseVisualStyleBackColor = true;
            this.btnOrderBy.Click += new System.EventHandler(this.btnOrderBy_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rtfFilter);
            this.groupBox2.Controls.Add(this.btnFilter);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(3, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(138, 39);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filter";
            // 
            // rtfFilter
            // 
            this.rtfFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfFilter.Location = new System.Drawing.Point(3, 16);
            this.rtfFilter.Name = "rtfFilter";
            this.rtfFilter.Size = new System.Drawing.Size(83, 20);
            this.rtfFilter.TabIndex = 6;
            this.rtfFilter.Text = "";
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.Location = new System.Drawing.Point(86, 16);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(49, 20);
            this.btnFilter.TabIndex = 5;
            this.btnFilter.Text = "Set";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // gbPaging
            // 
            this.gbPaging.Controls.Add(this.chkPaging);
            this.gbPaging.Controls.Add(this.nudPageNumber);
            this.gbPaging.Controls.Add(this.nudPageSize);
            this.gbPaging.Controls.Add(this.label4);
            this.gbPaging.Controls.Add(this.label3);
            this.gbPaging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPaging.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gbPaging.Location = new System.Drawing.Point(3, 16);
            this.gbPaging.Name = "gbPaging";
            this.gbPaging.Size = new System.Drawing.Size(138, 98);
            this.gbPaging.TabIndex = 9;
            this.gbPaging.TabStop = false;
            this.gbPaging.Text = "Paging";
            // 
            // chkPaging
            // 
            this.chkPaging.AutoSize = true;
            this.chkPaging.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chkPaging.Location = new System.Drawing.Point(8, 17);
            this.chkPaging.Name = "chkPaging";
            this.chkPaging.Size = new System.Drawing.Size(95, 17);
            this.chkPaging.TabIndex = 13;
            this.chkPaging.Text = "Enable Paging";
            this.chkPaging.UseVisualStyleBackColor = true;
            this.chkPaging.CheckedChanged += new System.EventHandler(this.chkPaging_CheckedChanged);
            // 
            // nudPageNumber
            // 
            this.nudPageNumber.Enabled = false;
            this.nudPageNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudPageNumber.Location = new System.Drawing.Point(86, 40);
            this.nudPageNumber.Name = "nudPageNumber";
            this.nudPageNumber.Size = new System.Drawing.Size(46, 20);
            this.nudPageNumber.TabIndex = 12;
            this.nudPageNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudPageSize
            // 
            this.nudPageSize.Enabled = false;
            this.nudPageSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudPageSize.Location = new System.Drawing.Point(86, 63);
            this.nudPageSize.Name = "nudPageSize";
            this.nudPageSize.Size = new System.Drawing.Size(46, 20);
            this.nudPageSize.TabIndex = 11;
            this.nudPageSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Page Size:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Page Number:";
            // 
            // rtfXml
            // 
            this.rtfXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfXml.Location = new System.Drawing.Point(3, 3);
            this.rtfXml.Name = "rtfXml";
            this.rtfXml.Size = new System.Drawing.Size(697, 220);
            this.rtfXml.TabIndex = 8;
            this.rtfXml.Text = "";
            // 
            // bnResult
            // 
            this.bnResult.AddNewItem = null;
            this.bnResult.CountItem = this.toolStripLabel1;
            this.bnResult.DeleteItem = null;
            this.bnResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripTextBox1,
            this.toolStripLabel1,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripSeparator3,
            this.tsTotalRecords});
            this.bnResult.Location = new System.Drawing.Point(3, 3);
            this.bnResult.MoveFirstItem = this.toolStripButton1;
            this.bnResult.MoveLastItem = this.toolStripButton4;
            this.bnResult.MoveNextItem = this.toolStripButton3;
            this.bnResult.MovePreviousItem = this.toolStripButton2;
            this.bnResult.Name = "bnResult";
            this.bnResult.PositionItem = this.toolStripTextBox1;
            this.bnResult.Size = new System.Drawing.Size(697, 25);
            this.bnResult.TabIndex = 17;
            this.bnResult.Text = "bindingNavigator1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(36, 22);
            this.toolStripLabel1.Text = "of {0}";
            this.toolStripLabel1.ToolTipText = "Total number of items";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.RightToLeftAutoMirrorImage = true;
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Move first";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.RightToLeftAutoMirrorImage = true;
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "Move previous";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.AccessibleName = "Position";
            this.toolStripTextBox1.AutoSize = false;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(50, 21);
            this.toolStripTextBox1.Text = "0";
            this.toolStripTextBox1.ToolTipText = "Current position";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.RightToLeftAutoMirrorImage = true;
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "Move next";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.RightToLeftAutoMirrorImage = true;
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "Move last";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsTotalRecords
            // 
            this.tsTotalRecords.Name = "tsTotalRecords";
            this.tsTotalRecords.Size = new System.Drawing.Size(0, 22);
            // 
            // tsExecuteSmO
            // 
            this.tsExecuteSmO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExecute,
            this.tsbViewXml,
            this.tsbRefreshSmartObject});
            this.tsExecuteSmO.Location = new System.Drawing.Point(0, 24);
            this.tsExecuteSmO.Name = "tsExecuteSmO";
            this.tsExecuteSmO.Size = new System.Drawing.Size(711, 25);
            this.tsExecuteSmO.TabIndex = 1;
            this.tsExecuteSmO.Text = "toolStrip1";
            // 
            // tsbExecute
            // 
            this.tsbExecute.Image = ((System.Drawing.Image)(resources.GetObject("tsbExecute.Image")));
            this.tsbExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExecute.Name = "tsbExecute";
            this.tsbExecute.Size = new System.Drawing.Size(66, 22);
            this.tsbExecute.Text = "Execute";
            this.tsbExecute.Click += new System.EventHandler(this.tsbExecute_Click);
            // 
            // tsbViewXml
            // 
            this.tsbViewXml.Checked = true;
            this.tsbViewXml.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbViewXml.Image = ((System.Drawing.Image)(resources.GetObject("tsbViewXml.Image")));
            this.tsbViewXml.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbViewXml.Name = "tsbViewXml";
            this.tsbViewXml.Size = new System.Drawing.Size(68, 22);
            this.tsbViewXml.Text = "View Xml";
            this.tsbViewXml.Click += new System.EventHandler(this.tsbViewXml_Click);
            // 
            // tsbRefreshSmartObject
            // 
            this.tsbRefreshSmartObject.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefreshSmartObject.Image")));
            this.tsbRefreshSmartObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefreshSmartObject.Name = "tsbRefreshSmartObject";
            this.tsbRefreshSmartObject.Size = new System.Drawing.Size(128, 22);
            this.tsbRefreshSmartObject.Text = "Refresh SmartObject";
            this.tsbRefreshSmartObject.Click += new System.EventHandler(this.tsbRefreshSmartObject_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmView});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(711, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileExit});
            this.tsmFile.Name = "tsmFile";
            this.tsmFile.Size = new System.Drawing.Size(35, 20);
            this.tsmFile.Text = "&File";
            // 
            // tsmFileExit
            // 
            this.tsmFileExit.Name = "tsmFileExit";
            this.tsmFileExit.Size = new System.Drawing.Size(92, 22);
            this.tsmFileExit.Text = "E&xit";
            this.tsmFileExit.Click += new System.EventHandler(this.tsmViewExit_Click);
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewSmOXml,
            this.tsbViewExecuteTypes,
            this.tsmViewVersion,
            this.viewValueBehaviourToolStripMenuItem,
            this.tsmViewDisplayXml});
            this.tsmView.Name = "tsmView";
            this.tsmView.Size = new System.Drawing.Size(41, 20);
            this.tsmView.Text = "&View";
            // 
            // tsmViewSmOXml
            // 
            this.tsmViewSmOXml.Name = "tsmViewSmOXml";
            this.tsmViewSmOXml.Size = new System.Drawing.Size(178, 22);
            this.tsmViewSmOXml.Text = "View SmartObject Xml";
            this.tsmViewSmOXml.Click += new System.EventHandler(this.tsmViewSmOXml_Click);
            // 
            // tsbViewExecuteTypes
            // 
            this.tsbViewExecuteTypes.Name = "tsbViewExecuteTypes";
            this.tsbViewExecuteTypes.Size = new System.Drawing.Size(178, 22);
            this.tsbViewExecuteTypes.Text = "View Execute Types";
            this.tsbViewExecuteTypes.CheckedChanged += new System.EventHandler(this.tsbViewExecuteTypes_CheckedChanged);
            this.tsbViewExecuteTypes.Click += new System.EventHandler(this.tsbViewExecuteTypes_Click);
            // 
            // tsmViewVersion
            // 
            this.tsmViewVersion.Name = "tsmViewVersion";
            this.tsmViewVersion.Size = new System.Drawing.Size(178, 22);
            this.tsmViewVersion.Text = "View Version";
            this.tsmViewVersion.Click += new System.EventHandler(this.tsmViewVersion_Click);
            // 
            // tsmViewDisplayXml
            // 
            this.tsmViewDisplayXml.Enabled = false;
            this.tsmViewDisplayXml.Name = "tsmViewDisplayXml";
            this.tsmViewDisplayXml.Size = new System.Drawing.Size(178, 22);
            this.tsmViewDisplayXml.Text = "Display Xml View";
            this.tsmViewDisplayXml.Visible = false;
            this.tsmViewDisplayXml.Click += new System.EventHandler(this.tsmViewDisplayXml_Click);
            // 
            // inputTabControl
            // 
            this.inputTabControl.Controls.Add(this.inputPropertiesTabPage);
            this.inputTabControl.Controls.Add(this.optionsTabPage);
            this.inputTabControl.Controls.Add(this.smartObjectTabPage);
            this.inputTabControl.Controls.Add(this.smartObjectXmlTabPage);
            this.inputTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputTabControl.Location = new System.Drawing.Point(0, 157);
            this.inputTabControl.Name = "inputTabControl";
            this.inputTabControl.SelectedIndex = 0;
            this.inputTabControl.Size = new System.Drawing.Size(711, 252);
            this.inputTabControl.TabIndex = 0;
            // 
            // inputPropertiesTabPage
            // 
            this.inputPropertiesTabPage.Controls.Add(this.scInput);
            this.inputPropertiesTabPage.Controls.Add(this.listMethodOptionsgroupBox);
            this.inputPropertiesTabPage.Controls.Add(this.tsEditValues);
            this.inputPropertiesTabPage.Location = new System.Drawing.Point(4, 22);
            this.inputPropertiesTabPage.Name = "inputPropertiesTabPage";
            this.inputPropertiesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputPropertiesTabPage.Size = new System.Drawing.Size(703, 226);
            this.inputPropertiesTabPage.TabIndex = 0;
            this.inputPropertiesTabPage.Text = "Input Properties";
            this.inputPropertiesTabPage.UseVisualStyleBackColor = true;
            // 
            // scInput
            // 
            this.scInput.AutoScroll = true;
            this.scInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scInput.Location = new System.Drawing.Point(3, 28);
            this.scInput.Name = "scInput";
            this.scInput.Size = new System.Drawing.Size(553, 195);
            this.scInput.TabIndex = 1;
            this.scInput.Text = "scrollableControl1";
            // 
            // listMethodOptionsgroupBox
            // 
            this.listMethodOptionsgroupBox.Controls.Add(this.gbPaging);
            this.listMethodOptionsgroupBox.Controls.Add(this.groupBox2);
            this.listMethodOptionsgroupBox.Controls.Add(this.groupBox3);
            this.listMethodOptionsgroupBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.listMethodOptionsgroupBox.Location = new System.Drawing.Point(556, 28);
            this.listMethodOptionsgroupBox.Name = "listMethodOptionsgroupBox";
            this.listMethodOptionsgroupBox.Size = new System.Drawing.Size(144, 195);
            this.listMethodOptionsgroupBox.TabIndex = 2;
            this.listMethodOptionsgroupBox.TabStop = false;
            this.listMethodOptionsgroupBox.Text = "List Method Options";
            this.listMethodOptionsgroupBox.Visible = false;
            // 
            // tsEditValues
            // 
            this.tsEditValues.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClearValues,
            this.tsbGenerateData});
            this.tsEditValues.Location = new System.Drawing.Point(3, 3);
            this.tsEditValues.Name = "tsEditValues";
            this.tsEditValues.Size = new System.Drawing.Size(697, 25);
            this.tsEditValues.TabIndex = 0;
            this.tsEditValues.Text = "toolStrip1";
            // 
            // tsbClearValues
            // 
            this.tsbClearValues.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearValues.Image")));
            this.tsbClearValues.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearValues.Name = "tsbClearValues";
            this.tsbClearValues.Size = new System.Drawing.Size(86, 22);
            this.tsbClearValues.Text = "Clear Values";
            this.tsbClearValues.Click += new System.EventHandler(this.tsbClearValues_Click);
            // 
            // tsbGenerateData
            // 
            this.tsbGenerateData.Image = ((System.Drawing.Image)(resources.GetObject("tsbGenerateData.Image")));
            this.tsbGenerateData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGenerateData.Name = "tsbGenerateData";
            this.tsbGenerateData.Size = new System.Drawing.Size(98, 22);
            this.tsbGenerateData.Text = "Generate Data";
            this.tsbGenerateData.Click += new System.EventHandler(this.tsbGenerateData_Click);
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.gbExecuteType);
            this.optionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.optionsTabPage.Size = new System.Drawing.Size(703, 226);
            this.optionsTabPage.TabIndex = 1;
            this.optionsTabPage.Text = "Options";
            this.optionsTabPage.UseVisualStyleBackColor = true;
            // 
            // smartObjectTabPage
            // 
            this.smartObjectTabPage.Controls.Add(this.pgSelectedObject);
            this.smartObjectTabPage.Location = new System.Drawing.Point(4, 22);
            this.smartObjectTabPage.Name = "smartObjectTabPage";
            this.smartObjectTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.smartObjectTabPage.Size = new System.Drawing.Size(703, 226);
            this.smartObjectTabPage.TabIndex = 2;
            this.smartObjectTabPage.Text = "SmartObject";
            this.smartObjectTabPage.UseVisualStyleBackColor = true;
            // 
            // pgSelectedObject
            // 
            this.pgSelectedObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgSelectedObject.HelpVisible = false;
            this.pgSelectedObject.Location = new System.Drawing.Point(3, 3);
            this.pgSelectedObject.Name = "pgSelectedObject";
            this.pgSelectedObject.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgSelectedObject.Size = new System.Drawing.Size(697, 220);
            this.pgSelectedObject.TabIndex = 2;
            // 
            // smartObjectXmlTabPage
            // 
            this.smartObjectXmlTabPage.Controls.Add(this.rtfXml);
            this.smartObjectXmlTabPage.Location = new System.Drawing.Point(4, 22);
            this.smartObjectXmlTabPage.Name = "smartObjectXmlTabPage";
            this.smartObjectXmlTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.smartObjectXmlTabPage.Size = new System.Drawing.Size(703, 226);
            this.smartObjectXmlTabPage.TabIndex = 3;
            this.smartObjectXmlTabPage.Text = "SmartObject Xml";
            this.smartObjectXmlTabPage.UseVisualStyleBackColor = true;
            // 
            // resultsTabControl
            // 
            this.resultsTabControl.Controls.Add(this.listResultsTabPage);
            this.resultsTabControl.Controls.Add(this.returnPropertiesTabPage);
            this.resultsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsTabControl.Location = new System.Drawing.Point(0, 435);
            this.resultsTabControl.Name = "resultsTabControl";
            this.resultsTabControl.SelectedIndex = 0;
            this.resultsTabControl.Size = new System.Drawing.Size(711, 221);
            this.resultsTabControl.TabIndex = 18;
            // 
            // listResultsTabPage
            // 
            this.listResultsTabPage.Controls.Add(this.dgReturn);
            this.listResultsTabPage.Controls.Add(this.bnResult);
            this.listResultsTabPage.Location = new System.Drawing.Point(4, 22);
            this.listResultsTabPage.Name = "listResultsTabPage";
            this.listResultsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.listResultsTabPage.Size = new System.Drawing.Size(703, 195);
            this.listResultsTabPage.TabIndex = 0;
            this.listResultsTabPage.Text = "List Results";
            this.listResultsTabPage.UseVisualStyleBackColor = true;
            // 
            // returnPropertiesTabPage
            // 
            this.returnPropertiesTabPage.Controls.Add(this.scReturn);
            this.returnPropertiesTabPage.Location = new System.Drawing.Point(4, 22);
            this.returnPropertiesTabPage.Name = "returnPropertiesTabPage";
            this.returnPropertiesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.returnPropertiesTabPage.Size = new System.Drawing.Size(703, 195);
            this.returnPropertiesTabPage.TabIndex = 1;
            this.returnPropertiesTabPage.Text = "Return Properties";
            this.returnPropertiesTabPage.UseVisualStyleBackColor = true;
            // 
            // scReturn
            // 
            this.scReturn.AutoScroll = true;
            this.scReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scReturn.Location = new System.Drawing.Point(3, 3);
            this.scReturn.Name = "scReturn";
            this.scReturn.Size = new System.Drawing.Size(697, 189);
            this.scReturn.TabIndex = 0;
            this.scReturn.Text = "scrollableControl1";
            // 
            // mainSplitter
            // 
            this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainSplitter.Location = new System.Drawing.Point(0, 409);
            this.mainSplitter.Name = "mainSplitter";
            this.mainSplitter.Size = new System.Drawing.Size(711, 3);
            this.mainSplitter.TabIndex = 20;
            this.mainSplitter.TabStop = false;
            this.mainSplitter.Visible = false;
            // 
            // inputButton
            // 
            this.inputButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.inputButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.inputButton.ImageIndex = 0;
            this.inputButton.ImageList = this.mainImageList;
            this.inputButton.Location = new System.Drawing.Point(0, 134);
            this.inputButton.Name = "inputButton";
            this.inputButton.Size = new System.Drawing.Size(711, 23);
            this.inputButton.TabIndex = 21;
            this.inputButton.Text = "Input Properties";
            this.inputButton.UseVisualStyleBackColor = true;
            this.inputButton.Click += new System.EventHandler(this.tabDividerButton_Click);
            // 
            // mainImageList
            // 
            this.mainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImageList.ImageStream")));
            this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImageList.Images.SetKeyName(0, "Expanded");
            this.mainImageList.Images.SetKeyName(1, "Collapsed");
            this.mainImageList.Images.SetKeyName(2, "DataContainer_Down.png");
            // 
            // resultsButton
            // 
            this.resultsButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.resultsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.resultsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsButton.ImageIndex = 0;
            this.resultsButton.ImageList = this.mainImageList;
            this.resultsButton.Location = new System.Drawing.Point(0, 412);
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Size = new System.Drawing.Size(711, 23);
            this.resultsButton.TabIndex = 22;
            this.resultsButton.Text = "Results";
            this.resultsButton.UseVisualStyleBackColor = true;
            this.resultsButton.Click += new System.EventHandler(this.tabDividerButton_Click);
            // 
            // viewValueBehaviourToolStripMenuItem
            // 
            this.viewValueBehaviourToolStripMenuItem.Name = "viewValueBehaviourToolStripMenuItem";
            this.viewValueBehaviourToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.viewValueBehaviourToolStripMenuItem.Text = "View Value Behaviour";
            this.viewValueBehaviourToolStripMenuItem.Click += new System.EventHandler(this.viewValueBehaviourToolStripMenuItem_Click);
            // 
            // frmExecuteClientMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 678);
            this.Controls.Add(this.resultsTabControl);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.mainSplitter);
            this.Controls.Add(this.inputTabControl);
            this.Controls.Add(this.inputButton);
            this.Controls.Add(this.gbInformation);
            this.Controls.Add(this.tsExecuteSmO);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.StatusStrip);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmExecuteClientMethod";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Execute SmartObject";
            this.Load += new System.EventHandler(this.frmExecuteClientMethod_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgReturn)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.gbInformation.ResumeLayout(false);
            this.gbInformation.PerformLayout();
            this.methodsSplitContainer.Panel1.ResumeLayout(false);
            this.methodsSplitContainer.Panel2.ResumeLayout(false);
            this.methodsSplitContainer.ResumeLayout(false);
            this.gbExecuteType.ResumeLayout(false);
            this.gbExecuteType.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbPaging.ResumeLayout(false);
            this.gbPaging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnResult)).EndInit();
            this.bnResult.ResumeLayout(false);
            this.bnResult.PerformLayout();
            this.tsExecuteSmO.ResumeLayout(false);
            this.tsExecuteSmO.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.inputTabControl.ResumeLayout(false);
            this.inputPropertiesTabPage.ResumeLayout(false);
            this.inputPropertiesTabPage.PerformLayout();
            this.listMethodOptionsgroupBox.ResumeLayout(false);
            this.tsEditValues.ResumeLayout(false);
            this.tsEditValues.PerformLayout();
            this.optionsTabPage.ResumeLayout(false);
            this.smartObjectTabPage.ResumeLayout(false);
            this.smartObjectXmlTabPage.ResumeLayout(false);
            this.resultsTabControl.ResumeLayout(false);
            this.listResultsTabPage.ResumeLayout(false);
            this.listResultsTabPage.PerformLayout();
            this.returnPropertiesTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the binding navigator and the image list, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only grid, bound through a BindingSource by UpdateDataGridView and unbound by
        /// DisposeResultTable.
        /// </summary>
        private System.Windows.Forms.DataGridView dgReturn;
        private System.Windows.Forms.StatusStrip StatusStrip;
        /// <summary>
        /// Target of SetStatus; it shows load times, the running method and the execution time.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel Status;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.GroupBox gbInformation;
        private System.Windows.Forms.ToolStrip tsExecuteSmO;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmFileExit;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsmViewSmOXml;
        private System.Windows.Forms.ToolStripMenuItem tsmViewDisplayXml;
        /// <summary>
        /// Starts checked, and its state decides whether ViewSmartObjectXml shows or hides the XML
        /// tabs.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbViewXml;
        /// <summary>
        /// Disabled while btnExecute_Click runs a method.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbExecute;
        /// <summary>
        /// Holds the input rows. CreateProperties compares a list's Name with this one's to decide
        /// whether to add helper buttons.
        /// </summary>
        private System.Windows.Forms.ScrollableControl scInput;
        /// <summary>
        /// Holds the read-only return rows of a scalar run; Execute and MethodChange clear it.
        /// </summary>
        private System.Windows.Forms.ScrollableControl scReturn;
        private System.Windows.Forms.ToolStrip tsEditValues;
        private System.Windows.Forms.ToolStripButton tsbClearValues;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ToolStripButton tsbGenerateData;
        /// <summary>
        /// Its BindingSource is the one the grid uses, and DisposeResultTable disposes it from
        /// here.
        /// </summary>
        private System.Windows.Forms.BindingNavigator bnResult;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label lblSmartObjectName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Bound to the methods of the current clone, sorted by display name; its selection drives
        /// MethodChange.
        /// </summary>
        private System.Windows.Forms.ComboBox cboMethods;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox gbPaging;
        /// <summary>
        /// When ticked, the page boxes are enabled and the reader is asked for a total record
        /// count.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPaging;
        /// <summary>
        /// Starts at 1 and is disabled until paging is enabled.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudPageNumber;
        /// <summary>
        /// Starts at 10 and is disabled until paging is enabled.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudPageSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RichTextBox rtfOrderBy;
        private System.Windows.Forms.Button btnOrderBy;
        private System.Windows.Forms.RichTextBox rtfFilter;
        /// <summary>
        /// Shows the record count set by CreateDataSource; an empty text hides the count.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel tsTotalRecords;
        /// <summary>
        /// Holds the SmartObject XML. While it has text, ViewSmartObjectXml does not reload it.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtfXml;
        /// <summary>
        /// Shows the SmartObject clone set by UpdateSmartObject or by the lazy load in
        /// ViewSmartObjectXml.
        /// </summary>
        private System.Windows.Forms.PropertyGrid pgSelectedObject;
        private System.Windows.Forms.GroupBox gbExecuteType;
        private System.Windows.Forms.RadioButton radSmartObjectList;
        private System.Windows.Forms.RadioButton radCSV;
        /// <summary>
        /// Checked by default in the designer, so list methods run through the reader unless
        /// another type is chosen.
        /// </summary>
        private System.Windows.Forms.RadioButton radSmartObjectReader;
        private System.Windows.Forms.RadioButton radDataTable;
        /// <summary>
        /// Its Checked state shows or hides the Options tab and the execute type choices.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsbViewExecuteTypes;
        private System.Windows.Forms.TabControl resultsTabControl;
        /// <summary>
        /// Designer tab holding the grid. DisposeTabPages removes it without disposing it, and
        /// Execute adds it back.
        /// </summary>
        private System.Windows.Forms.TabPage listResultsTabPage;
        /// <summary>
        /// Designer tab holding scReturn, added back only for scalar runs.
        /// </summary>
        private System.Windows.Forms.TabPage returnPropertiesTabPage;
        private System.Windows.Forms.TabControl inputTabControl;
        private System.Windows.Forms.TabPage inputPropertiesTabPage;
        /// <summary>
        /// Removed at Load and added back only while execute types are shown.
        /// </summary>
        private System.Windows.Forms.TabPage optionsTabPage;
        /// <summary>
        /// Added and removed together with the XML tab by ViewSmartObjectXml.
        /// </summary>
        private System.Windows.Forms.TabPage smartObjectTabPage;
        private System.Windows.Forms.TabPage smartObjectXmlTabPage;
        private System.Windows.Forms.Splitter mainSplitter;
        /// <summary>
        /// Shares tabDividerButton_Click with resultsButton; the handler tells them apart by
        /// sender.
        /// </summary>
        private System.Windows.Forms.Button inputButton;
        private System.Windows.Forms.Button resultsButton;
        /// <summary>
        /// Shown only for list methods, because paging, filter and order by apply only to them.
        /// </summary>
        private System.Windows.Forms.GroupBox listMethodOptionsgroupBox;
        /// <summary>
        /// Provides the expanded and collapsed images of the two divider buttons.
        /// </summary>
        private System.Windows.Forms.ImageList mainImageList;
        private System.Windows.Forms.ToolStripButton tsbRefreshSmartObject;
        /// <summary>
        /// Its Checked state decides whether a specific version is fetched and whether the version
        /// list is visible.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmViewVersion;
        /// <summary>
        /// Holds version numbers as boxed long values, which UpdateSmartObject reads with an "as
        /// long?" cast.
        /// </summary>
        private System.Windows.Forms.ComboBox cboVersion;
        private System.Windows.Forms.SplitContainer methodsSplitContainer;
        /// <summary>
        /// Its Checked state is passed to CreateProperties to add Value Behaviour buttons to the
        /// input rows.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem viewValueBehaviourToolStripMenuItem;
    }
    #endregion
}
