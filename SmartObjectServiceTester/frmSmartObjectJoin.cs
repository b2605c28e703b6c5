/*
 * Lets the user build and run a two-object join on a SmartObject server, starting from the
 * SmartObject passed to the constructor. On load, Initialize fetches the From object and lists its
 * associated objects and its properties. Picking a target in either object grid loads its
 * properties and preselects the join columns through ChangeToSmartObject. GenerateJoin then builds
 * _joinDetails, which AddFilter, OrderBy and Execute read and change. Any change to the selection,
 * join type or scope goes through ChangeExecute(false), which disables execution and clears the
 * results, so Generate Join must be run again before Execute.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Data;

using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Client.Filters;
using SourceCode.SmartObjects.Management;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Hosting.Exceptions;
using System.Diagnostics;


namespace SmartObjectServiceTester
{
    public partial class frmSmartObjectJoin : Form
    {
        #region Private Fields

        /// <summary>
        /// Connection string used to open a new server connection for every call;
        /// AddProvideAuthentication also builds its credential string from it.
        /// </summary>
        string _connectionString;

        /// <summary>
        /// Metadata of the From object as passed in; its property order fills dgFromProperties.
        /// </summary>
        SmartObjectInfo _fromSmartObjectInfo;
        /// <summary>
        /// Full client object for the From side, loaded once in Initialize; its Associations drive
        /// the preselection in ChangeToSmartObject.
        /// </summary>
        SmartObject _fromSmartObject;

        /// <summary>
        /// Metadata of the object chosen as the join target; it stays null until a row is picked,
        /// and GenerateJoin refuses to run while it is null.
        /// </summary>
        SmartObjectInfo _toSmartObject;

        /// <summary>
        /// Filled once by GetRelatedSmartObjects and later calls return early, so it is never
        /// rebuilt; rows of dgRelatedSmartObjects index into it.
        /// </summary>
        List<SmartObjectMetaName> _relatedSmartObjects;
        /// <summary>
        /// Stays null until Get All SmartObjects succeeds, then is cached; rows of
        /// dgAllSmartObjects index into it.
        /// </summary>
        List<SmartObjectMetaName> _allSmartObjects;

        /// <summary>
        /// Rebuilt on each target change; its order matches the rows of dgToProperties.
        /// </summary>
        List<PropertyMetaName> _toProperties;
        List<PropertyMetaName> _fromProperties;

        /// <summary>
        /// The current join definition; it is null until GenerateJoin succeeds and is replaced on
        /// each call, and filter, order-by and execute all act on it.
        /// </summary>
        JoinDetails _joinDetails;
        #endregion  Private Fields

        #region Public Constructor
        /// <summary>
        /// Only stores its inputs; no server call happens until the Load event runs Initialize.
        /// </summary>
        public frmSmartObjectJoin(SmartObjectInfo smartObject, string connectionString)
        {
            InitializeComponent();

            _fromSmartObjectInfo = smartObject;
            _connectionString = connectionString;
        }
        #endregion  Public Constructor

        #region Private Methods
        private void frmSmartObjectJoin_Load(object sender, EventArgs e)
        {
            // The form closes itself only when Initialize returns false.
            if (Initialize() == false)
            {
                this.Close();
            }
        }

        private bool Initialize()
        {
            try
            {
                // A short-lived client connection is opened just to fetch the From object by Guid
                // and is disposed right after.
                using (K2Server<SourceCode.SmartObjects.Client.SmartObjectClientServer> k2 = new K2Server<SourceCode.SmartObjects.Client.SmartObjectClientServer>(_connectionString))
                {
                    _fromSmartObject = k2.Server.GetSmartObject(_fromSmartObjectInfo.Guid);
                }

                // Called before the From label and grid are filled, so the related objects grid is
                // populated first.
                GetRelatedSmartObjects();

                lblFromSmartObject.Text = _fromSmartObjectInfo.Metadata.DisplayName;
                _fromProperties = new List<PropertyMetaName>();
                foreach (SmartPropertyInfo property in _fromSmartObjectInfo.Properties)
                {
                    _fromProperties.Add(new PropertyMetaName(property));
                }
                dgFromProperties.DataSource = _fromProperties;
                dgFromProperties.Refresh();


                cboJoinType.Items.Clear();
                // Every JoinType enum value becomes a combo item and the first one is selected;
                // the cast in GenerateJoin relies on items being enum values, not strings.
                foreach (JoinType jt in Enum.GetValues(typeof(JoinType)))
                {
                    cboJoinType.Items.Add(jt);
                }
                cboJoinType.SelectedItem = cboJoinType.Items[0];

                // Items are added without clearing first, unlike cboJoinType.
                foreach (JoinScope item in Enum.GetValues(typeof(JoinScope)))
                {
                    cboJoinScope.Items.Add(item);
                }
                cboJoinScope.SelectedItem = cboJoinScope.Items[0];

                // Runs last so the SelectedIndexChanged events raised above are followed by one
                // clean state: no target, no results, execution disabled.
                ClearAll();

            }
            catch (Exception ex)
            {
                // Errors are shown in a dialog instead of being thrown, so the form still opens
                // with whatever was loaded before the failure.
                Cursor.Current = Cursors.Arrow;
                Common.DisplayError(ex, this);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
            return true;
        }

        /// <summary>
        /// Resets the target side and the result grid, then disables execution.
        /// </summary>
        private void ClearAll()
        {
            lblToSmartObject.Text = string.Empty;
            dgToProperties.DataSource = null;
            dgToProperties.Refresh();

            tsTotalRecords.Text = string.Empty;
            dgReturn.DataSource = null;
            dgReturn.Refresh();

            ChangeExecute(false);
        }

        /// <summary>
        /// Wired to both grids' CellEnter, and to the related grid's CellContentClick, so moving
        /// into a row picks the target as well as clicking it.
        /// </summary>
        private void dgRelatedSmartObjects_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ChangeToSmartObject(sender, e);
        }

        private void dgAllSmartObjects_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgRelatedSmartObjects_CellContentClick(sender, e);
        }

        /// <summary>
        /// Changing the From property selection invalidates the generated join, so execution is
        /// disabled until it is regenerated.
        /// </summary>
        private void dgFromProperties_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ChangeExecute(false);
        }

        private void dgToProperties_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ChangeExecute(false);
        }

        private void tsbExecute_Click(object sender, EventArgs e)
        {
            Execute();
        }
   
        private void tsmFileExit_Click(object sender, EventArgs e)
        {
            // Exit closes with DialogResult.OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void tsmExecute_Click(object sender, EventArgs e)
        {
            Execute();
        }

        private void tsmAddFilter_Click(object sender, EventArgs e)
        {
            AddFilter();
        }

        private void tsmGenerateJoin_Click(object sender, EventArgs e)
        {
            GenerateJoin();
        }

        private void tsbGenerateJoin_Click(object sender, EventArgs e)
        {
            GenerateJoin();
        }

        private void tsbAddFilter_Click(object sender, EventArgs e)
        {
            AddFilter();
        }

        private void btnAllSmartObjects_Click(object sender, EventArgs e)
        {
            GetAllSmartObjects();
        }

        private void btnAddFilter_Click(object sender, EventArgs e)
        {
            AddFilter();
        }

        private void btnGenerateJoin_Click(object sender, EventArgs e)
        {
            GenerateJoin();
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            Execute();
        }

        private void btnOrderBy_Click(object sender, EventArgs e)
        {
            OrderBy();
        }

        private void cboJoinType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeExecute(false);
        }

        private void cboJoinScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeExecute(false);
        }

        /// <summary>
        /// Page number and size can only be edited while paging is checked; Execute reads them only
        /// in that case.
        /// </summary>
        private void chkPaging_CheckedChanged(object sender, EventArgs e)
        {
            nudPageNumber.Enabled = chkPaging.Checked;
            nudPageSize.Enabled = chkPaging.Checked;
        }

        private void GetRelatedSmartObjects()
        {
            // Runs at most once per form: the list is created before the try, so even a failed
            // load is not retried.
            if (_relatedSmartObjects != null) return;
            _relatedSmartObjects = new List<SmartObjectMetaName>();
            try
            {
                using (K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer> k2 = new K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer>(_connectionString))
                {
                    SmartObjectExplorer explorer;
                    // Objects this one depends on are collected first, by name.
                    explorer = k2.Server.GetAssociationDependancies(_fromSmartObjectInfo.Guid, AssociationDependencyType.DependsOn);
                    List<string> names = new List<string>();  //quicker than foreach selecting objects from the collection
                    foreach (SmartObjectInfo item in explorer.SmartObjects) names.Add(item.Name);
                    // A second query with AssociationDependencyType.None is merged in; names
                    // already seen are skipped, so an object returned by both queries appears
                    // once.
                    explorer = k2.Server.GetAssociationDependancies(_fromSmartObjectInfo.Guid, AssociationDependencyType.None);
                    foreach (SmartObjectInfo item in explorer.SmartObjects)
                    {
                        if (!names.Contains(item.Name)) names.Add(item.Name);
                    }
                    // Full metadata for all names is fetched in one call; with no names, the
                    // server is not called and the grid binds to an empty list.
                    if (names.Count > 0)
                    {
                        explorer = k2.Server.GetSmartObjects(names.ToArray());

                        foreach (SmartObjectInfo item in explorer.SmartObjects)
                        {
                            SmartObjectMetaName smartObjectMetaName = new SmartObjectMetaName(item);
                            _relatedSmartObjects.Add(smartObjectMetaName);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Arrow;
                Common.DisplayError(ex, this);
            }
            // Binding happens even after an error, showing whatever was added before the failure.
            dgRelatedSmartObjects.DataSource = _relatedSmartObjects;
            dgRelatedSmartObjects.Refresh();
        }

        /// <summary>
        /// Sets the join target from the clicked row, loads its properties if needed, and
        /// preselects the property rows that match an existing association between the two objects.
        /// </summary>
        private void ChangeToSmartObject(object sender, DataGridViewCellEventArgs e)
        {
            // Negative row indexes come from header cells and are ignored.
            if (e.RowIndex < 0) return; // ignore header rows
            List<SmartObjectMetaName> so;
            // Both object grids route here; any sender not named dgRelatedSmartObjects reads from
            // _allSmartObjects, so renaming that grid changes which list is used.
            if (((DataGridView)sender).Name == "dgRelatedSmartObjects")
            {
                so = _relatedSmartObjects;
            }
            else
            {
                so = _allSmartObjects;
            }
            if (so[e.RowIndex] == null) return;

            // Entries with no properties are loaded in full from the management server and written
            // back into the list, so later clicks on the same row skip this fetch. If the fetch
            // fails, the error is shown and the entry keeps zero properties.
            if (so[e.RowIndex].SmartObject.Properties.Count == 0)
            {
                // you'll need to populate the object with its properties from the metabase
                try
                {
                    using (K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer> k2 = new K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer>(_connectionString))
                    {
                        so[e.RowIndex].SmartObject = k2.Server.GetSmartObjects(so[e.RowIndex].SmartObject.Name).SmartObjects[0];
                    }
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Arrow;
                    Common.DisplayError(ex, this);
                }
            }
            
            // From here on the chosen entry is the target, even if loading its properties failed
            // above.
            _toSmartObject = so[e.RowIndex].SmartObject;

            _toProperties = new List<PropertyMetaName>();
            foreach (SmartPropertyInfo property in _toSmartObject.Properties)
            {
                _toProperties.Add(new PropertyMetaName(property));
            }
            dgToProperties.DataSource = _toProperties;
            dgToProperties.Refresh();

            // Only associations whose SoName equals the target name are considered. For each
            // associated property whose Name equals a target property name, the target row is
            // matched by the property's string form, and the From row by the display name of the
            // From property named in MapTo.
            foreach (Association a in _fromSmartObject.Associations)
            {
                if (a.SoName != _toSmartObject.Name) continue;  // we are only addressing the to smartobject
                foreach (PropertyMetaName propertyDD in _toProperties)
                {
                    foreach (AssociatedProperty ap in a.AssociatedProperties)
                    {
                        //join property name should equal either side of an association property
                        if (propertyDD.Name != ap.Name) continue;
                        foreach (DataGridViewRow row in dgToProperties.Rows)
                        {
                            if (row.Cells[0].Value.ToString() == propertyDD.ToString())
                            {
                                row.Selected = true;
                            }
                        }
                        foreach (DataGridViewRow row in dgFromProperties.Rows)
                        {
                            // A MapTo name not found among the From properties gives -1, and no
                            // From row is selected for it.
                            int fromIndex = _fromSmartObject.Properties.GetIndexbyName(ap.MapTo);
                            if (fromIndex != -1 && row.Cells[0].Value.ToString() == _fromSmartObject.Properties[fromIndex].Metadata.DisplayName)
                            {
                                row.Selected = true;
                            }
                        }
                    }
                }
            }

            lblToSmartObject.Text = _toSmartObject.Metadata.DisplayName;
            // Switching target always discards the previous join results and disables execution.
            ChangeExecute(false);
        }

        /// <summary>
        /// Turns execution, filter and order-by controls on or off together; either way it clears
        /// the filter and order text, the total label and the bound result. Turning off is how the
        /// form forces Generate Join to run again, though the previous _joinDetails object is kept.
        /// </summary>
        private void ChangeExecute(bool state)
        {
            btnExecute.Enabled = state;
            tsbExecute.Enabled = state;
            tsmExecute.Enabled = state;
            gbFilter.Enabled = state;
            gbOrderBy.Enabled = state;
            rtfFilter.Text = string.Empty;
            rtfOrderBy.Text = string.Empty;
            tsmAddFilter.Enabled = state;
            tsbAddFilter.Enabled = state;
            tsTotalRecords.Text = string.Empty;
            dgReturn.DataSource = null;
            dgReturn.Refresh();
            bnResult.BindingSource = null;
            bnResult.Refresh();
        }

        private void Execute()
        {
            // Earlier output, including a CSV text box, is removed before anything else, even when
            // the join check below fails.
            DisposeResultTable();

            if(_joinDetails == null)
            {
                Common.DisplayError("Generate Join First.", this);
                return;
            }

            // endTime keeps its default value as a marker until a branch records completion; the
            // finally block uses that marker.
            DateTime startTime = DateTime.Now;
            DateTime endTime = new DateTime();

            try
            {
                Common.Busy(this);
                Status.Text = "Executing ...";

                // Lets the busy state and the status text repaint before the blocking server call.
                Application.DoEvents();

                using (K2Server<SourceCode.SmartObjects.Client.SmartObjectClientServer> k2 = new K2Server<SourceCode.SmartObjects.Client.SmartObjectClientServer>(_connectionString))
                {
                    bool retry = true;
                    while (retry)
                    {
                        // Each pass starts with retry off; only a successful credential prompt
                        // turns it back on and runs the whole body again, including the record
                        // count.
                        retry = false;
                        try
                        {
                            int pageNumber = 0;
                            int pageSize = 0;
                            int totalRecords = 0;
                            // Without paging, page number and size are sent as 0 and no count is
                            // requested, so totalRecords stays 0 and no total label is shown.
                            // Example: paging on with page 2 and size 10 requests that page and
                            // shows the server's count of all matching records.
                            if (chkPaging.Checked)
                            {
                                pageNumber = (int)nudPageNumber.Value;
                                pageSize = (int)nudPageSize.Value;
                                totalRecords = k2.Server.GetNumberOfRecords(_joinDetails);
                            }
                            // Exactly one branch runs, chosen by the checked radio button; the
                            // group starts hidden with DataTable checked, so DataTable is the
                            // default.
                            if (radSmartObjectList.Checked)
                            {
                                using (SmartObjectList smartObjectList = k2.Server.ExecuteList(_joinDetails, string.Empty, pageNumber, pageSize))
                                {
                                    retry = false;
                                    endTime = DateTime.Now;
                                    UpdateReturnProperties(smartObjectList, totalRecords);
                                }
                            }
                            else if (radSmartObjectReader.Checked)
                            {
                                using (SmartObjectReader smartObjectReader = k2.Server.ExecuteListReader(_joinDetails, string.Empty, pageNumber, pageSize))
                                {
                                    retry = false;
                                    endTime = DateTime.Now;
                                    UpdateReturnProperties(smartObjectReader, totalRecords);
                                }
                            }
                            else if (radDataTable.Checked)
                            {
                                DataTable table = k2.Server.ExecuteListDataTable(_joinDetails, string.Empty, pageNumber, pageSize);
                                retry = false;
                                endTime = DateTime.Now;
                                CreateDataSource(totalRecords, table);
                            }
                            else if (radCSV.Checked)
                            {
                                // CSV output bypasses the grid: the grid is hidden and a new text
                                // box is added to the same parent, where DisposeResultTable later
                                // finds and removes it. This branch does not set endTime, so the
                                // finally block takes the time.
                                string csv = k2.Server.ExecuteListCSV(_joinDetails, string.Empty, pageNumber, pageSize);
                                RichTextBox csvRichText = new RichTextBox();
                                csvRichText.Text = csv;
                                dgReturn.Visible = false;
                                dgReturn.Parent.Controls.Add(csvRichText);
                                csvRichText.Dock = DockStyle.Fill;
                            }
                            GC.Collect();
                        }
                        catch (SourceCode.Hosting.Exceptions.AuthenticationException authEx)
                        {
                            // When the server asks for user authorization, the URL in CustomData
                            // is opened and the user must run Execute again; the loop ends because
                            // retry is still false.
                            if (authEx.ExceptionCode == AuthExceptionCode.UserAuthorizationRequired)
                            {
                                Process.Start(authEx.CustomData);
                                MessageBox.Show("Please retry the operation after successful OAuth Authorization.", "OAuth Authorization Required");
                            }
                            else if (AddProvideAuthentication(authEx, k2.Server))
                            {
                                retry = true;
                            }
                            else
                            {
                                // Declining the credential prompt leaves the loop without showing
                                // an error.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
            }
            finally
            {
                Common.Stop(this);
                // Covers paths where no branch recorded an end time, such as CSV output or an
                // exception, so the status always reports an elapsed time.
                if(endTime == new DateTime()) endTime = DateTime.Now;
                TimeSpan diffTime = endTime - startTime;
                string executionTime = "Execution Time: " + diffTime.TotalSeconds.ToString() + " seconds";
                Status.Text = executionTime;

                GC.Collect();
            }
        }

        /// <summary>
        /// Asks for a user name and a password for the provider named in the exception. An empty or
        /// cancelled answer to either prompt returns false and nothing is sent. Otherwise a
        /// connection string based on _connectionString, set to a non-primary, non-integrated login
        /// labelled with the provider name, authenticates the connection that is already open.
        /// </summary>
        bool AddProvideAuthentication(SourceCode.Hosting.Exceptions.AuthenticationException authEx, SmartObjectClientServer clientServer)
        {
            string userName = frmInputBox.Show(string.Format("Provide UserName for {0}", authEx.ProviderFriendlyName), "Provide User Name");
            if (string.IsNullOrEmpty(userName))
            {
                return false;
            }
            string password =  frmInputBox.Show(string.Format("Provide Password for {0}", authEx.ProviderFriendlyName), "Provide Password");
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }
            var builder = new SCConnectionStringBuilder(_connectionString);
            builder.IsPrimaryLogin = false;
            builder.Integrated = false;

            builder.SecurityLabelName = authEx.ProviderFriendlyName;
            builder.UserID = userName;
            builder.Password = password;
            builder.AuthData = authEx.ProviderFriendlyName;

            clientServer.Connection.Authenticate(builder.ConnectionString);
            return true;
        }

        private void GetAllSmartObjects()
        {
            // Cached after the first call, so pressing the button again does nothing. If opening
            // the connection fails, the list stays null and the next click tries again.
            if (_allSmartObjects != null) return;
            try
            {
                using (K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer> k2 = new K2Server<SourceCode.SmartObjects.Management.SmartObjectManagementServer>(_connectionString))
                {
                    _allSmartObjects = new List<SmartObjectMetaName>();
                    SmartObjectExplorer relatedSos = k2.Server.GetSmartObjects(false);
                    // Sorted before copying so the grid shows objects in the collection's own sort
                    // order.
                    relatedSos.SmartObjects.Sort();
                    foreach (SmartObjectInfo item in relatedSos.SmartObjects)
                    {
                        _allSmartObjects.Add(new SmartObjectMetaName(item));
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Arrow;
                Common.DisplayError(ex, this);
            }
            // Binding null after a failed connection clears the grid.
            dgAllSmartObjects.DataSource = _allSmartObjects;
            dgAllSmartObjects.Refresh();
        }

        private void GenerateJoin()
        {
            try
            {
                // Checks run in order and stop at the first failure with a message: target, target
                // property, From property, join type, join scope.
                if (_toSmartObject == null)
                {
                    Common.DisplayError("Select a To SmartObject.", this);
                    return;
                }
                if (dgToProperties.SelectedRows.Count == 0)
                {
                    Common.DisplayError("Select a To Property to join to.", this);
                    return;
                }
                if (dgFromProperties.SelectedRows.Count == 0)
                {
                    Common.DisplayError("Select a From Property to join to.", this);
                    return;
                }
                if (string.IsNullOrEmpty(cboJoinType.Text))
                {
                    Common.DisplayError("Select a Join Type.", this);
                    return;
                }
                if (string.IsNullOrEmpty(cboJoinScope.Text))
                {
                    Common.DisplayError("Select a Join Scope.", this);
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // A new JoinDetails replaces the old one before the server call, so a failure
                // below leaves a fresh, incomplete object in place while execution stays disabled.
                _joinDetails = new JoinDetails();
                using (K2Server<SourceCode.SmartObjects.Client.SmartObjectClientServer> k2 = new K2Server<SourceCode.SmartObjects.Client.SmartObjectClientServer>(_connectionString))
                {
                    string ToResultName;
                    // Result names are the display names with every dot removed; if both are
                    // equal, "1" is appended to the target name. Example: a self-join of
                    // "Sales.Order" gives From "SalesOrder" and To "SalesOrder1".
                    string From= _fromSmartObjectInfo.Metadata.DisplayName.Replace(".", "");
                    ToResultName= _toSmartObject.Metadata.DisplayName.Replace(".", "");
                    if (ToResultName == From) ToResultName = string.Format(ToResultName + "1");

                    Join join = new Join();
                    join.From = k2.Server.GetSmartObject(_fromSmartObjectInfo.Name);
                    join.From.ResultName = From;
                    // Each side executes its first list method; an object with no list methods
                    // makes this throw, and the error is shown.
                    join.From.MethodToExecute = join.From.ListMethods[0].Name;
                    join.To = k2.Server.GetSmartObject(_toSmartObject.Name);
                    join.To.ResultName = ToResultName;
                    join.To.MethodToExecute = join.To.ListMethods[0].Name;
                    join.Type = (JoinType)cboJoinType.SelectedItem;
                    join.Scope = (JoinScope)cboJoinScope.SelectedItem;

                    // The selected grid row's position is used as an index into the freshly
                    // fetched object's Properties, which assumes that collection keeps the same
                    // order as the metadata used to fill the grid.
                    int toIndex = dgToProperties.Rows.IndexOf(dgToProperties.SelectedRows[0]);
                    int fromIndex = dgFromProperties.Rows.IndexOf(dgFromProperties.SelectedRows[0]);
                    join.AddCondition(join.To.Properties[toIndex], join.From.Properties[fromIndex]);

                    _joinDetails.Joins.Add(join);
                    _joinDetails.From = join.From;
                }
                // Enabled only after the join has been added, so Execute, filter and order-by
                // always see a complete join.
                ChangeExecute(true);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                Common.DisplayError(ex, this);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Cancelling, or returning no filter or an empty one, removes any filter already on the
        /// join rather than keeping it.
        /// </summary>
        private void AddFilter()
        {
            using (frmFilter frmFilter = new frmFilter(_joinDetails))
            {
                if (frmFilter.ShowDialog() == DialogResult.OK && frmFilter.Filter != null && !string.IsNullOrEmpty(frmFilter.Filter.ToString()))
                {
                    _joinDetails.JoinFilter = frmFilter.Filter;
                    rtfFilter.Text = frmFilter.Filter.ToString();
                }
                else
                {
                    _joinDetails.JoinFilter = null;
                    rtfFilter.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// On OK with at least one entry, only the display text is set here and no order collection
        /// is assigned; any other outcome clears _joinDetails.OrderBy and the text.
        /// </summary>
        private void OrderBy()
        {
            using (frmOrderBy frmOrderBy = new frmOrderBy(_joinDetails))
            {
                if (frmOrderBy.ShowDialog() == DialogResult.OK && frmOrderBy.OrderBy != null && frmOrderBy.OrderBy.Count > 0)
                {
                    rtfOrderBy.Text = frmOrderBy.Display;
                }
                else
                {
                    _joinDetails.OrderBy.Clear();
                    rtfOrderBy.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Called before each execution and from Dispose. It empties the grid, makes it visible
        /// again, and removes the first RichTextBox found among its siblings, which is where the
        /// CSV branch puts its output.
        /// </summary>
        private void DisposeResultTable()
        {
            if (dgReturn.DataSource is DataTable)
            {
                (dgReturn.DataSource as DataTable).Rows.Clear();
                (dgReturn.DataSource as DataTable).Dispose();
            }
            dgReturn.Columns.Clear();
            dgReturn.DataSource = null;
            tsTotalRecords.Text = string.Empty;
            dgReturn.Refresh();
            dgReturn.Visible = true;

            Control csvRichText = null;
            foreach (Control control in dgReturn.Parent.Controls)
            {
                if (!(control is RichTextBox)) continue;
                csvRichText = control;
                break;
            }
            if (csvRichText != null)
            {
                // The control is disposed before it is taken out of the parent's collection.
                csvRichText.Dispose();
                dgReturn.Parent.Controls.Remove(csvRichText);
            }
            GC.Collect();
        }

        /// <summary>
        /// Copies a reader's rows into a new DataTable with one text column per field, named by the
        /// field name.
        /// </summary>
        private void UpdateReturnProperties(SmartObjectReader reader, int totalRecords)
        {
            DataTable returnTable = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                returnTable.Columns.Add(reader.GetName(i));
            }

            while (reader.Read())
            {
                // At most 50 rows are kept; the check happens after Read, so the 51st row is read
                // but not copied, and the rest are left unread.
                if (returnTable.Rows.Count == 50) break;
                DataRow row = returnTable.NewRow();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    row[reader.GetName(i)] = reader[i];
                }
                returnTable.Rows.Add(row);
            }

            CreateDataSource(totalRecords, returnTable);
        }

        /// <summary>
        /// Columns come from the executing object's own and joined properties; each returned object
        /// then adds one row.
        /// </summary>
        private void UpdateReturnProperties(SmartObjectList list, int totalRecords)
        {
            DataTable returnTable = GetReturnTable(list.ExecutingSmartObject);

            foreach (SmartObject smartObject in list.SmartObjectsList)
            {
                AddReturnProperties(smartObject, returnTable);
            }

            CreateDataSource(totalRecords, returnTable);
        }

        /// <summary>
        /// Fills one row by matching column names of the form ResultName, a dot, then the string
        /// form of Metadata. Properties with no matching column are skipped, and null values are
        /// stored as empty strings.
        /// </summary>
        void AddReturnProperties(SmartObject smartObject, DataTable returnTable)
        {
            DataRow row = returnTable.NewRow();
            foreach (SmartProperty property in smartObject.Properties)
            {
                if (returnTable.Columns.Contains(string.Format("{0}.{1}", property.ResultName, property.Metadata)))
                {
                    row[string.Format("{0}.{1}", property.ResultName, property.Metadata)] = property.Value ?? string.Empty;
                }
            }

            foreach (SmartProperty property in smartObject.JoinedProperties)
            {
                if (returnTable.Columns.Contains(string.Format("{0}.{1}", property.ResultName, property.Metadata)))
                {
                    row[string.Format("{0}.{1}", property.ResultName, property.Metadata)] = property.Value ?? string.Empty;
                }
            }
            returnTable.Rows.Add(row);
        }

        /// <summary>
        /// Builds one column per distinct ResultName-dot-Metadata key, own properties first, then
        /// joined ones; a repeated key adds no second column.
        /// </summary>
        DataTable GetReturnTable(SmartObject smartObject)
        {
            DataTable table = new DataTable();

            foreach (SmartProperty property in smartObject.Properties)
            {
                if (!table.Columns.Contains(string.Format("{0}.{1}", property.ResultName, property.Metadata)))
                {
                    table.Columns.Add(string.Format("{0}.{1}", property.ResultName, property.Metadata));
                }
            }

            foreach (SmartProperty property in smartObject.JoinedProperties)
            {
                if (!table.Columns.Contains(string.Format("{0}.{1}", property.ResultName, property.Metadata)))
                {
                    table.Columns.Add(string.Format("{0}.{1}", property.ResultName, property.Metadata));
                }
            }
            return table;
        }

        /// <summary>
        /// The grid and the navigator share one BindingSource, so navigator moves follow the grid.
        /// A total of 0, as when paging is off, shows no total label.
        /// </summary>
        void CreateDataSource(int totalRecords, DataTable returnTable)
        {
            BindingSource _bindingSource = new BindingSource();
            _bindingSource.DataSource = returnTable;
            if (totalRecords != 0)
            {
                tsTotalRecords.Text = "Total Records: " + totalRecords;
            }
            else
            {
                tsTotalRecords.Text = string.Empty;
            }

            dgReturn.DataSource = _bindingSource;
            bnResult.BindingSource = _bindingSource;
            // Sizing to the displayed cells and then switching to None sets the widths once and
            // stops resizing while scrolling.
            dgReturn.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgReturn.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            dgReturn.ScrollBars = ScrollBars.Both;
        }

        private void tsbViewExecuteTypes_Click(object sender, EventArgs e)
        {
            // Toggles the menu check and shows or hides the execute type choice to match; the
            // choice still applies while hidden.
            tsbViewExecuteTypes.Checked = !tsbViewExecuteTypes.Checked;
            this.gbExecuteType.Visible = tsbViewExecuteTypes.Checked;
        }
        #endregion Private Methods

    }
}
