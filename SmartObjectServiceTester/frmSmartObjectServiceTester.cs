/*
 * Main window of a desktop tool for browsing and managing a SmartObject server. It rebuilds a tree
 * with two roots, a service explorer and a SmartObject explorer. When a node is selected, a
 * handler attaches the matching context menu and stores the selected service object, instance,
 * type, method or category in fields. Menu and toolbar handlers read those fields, then open modal
 * dialogs or call the management, service management and category servers, and most of them finish
 * with RefreshAll to rebuild the tree. Each server connection is opened on demand from the shared
 * static connection builder and closed in a finally block. Init runs when the form is first shown,
 * and the window's size and position are kept in application settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net.Sockets;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.SmartObjects.Management;
using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Management.SmartObjects;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using SourceCode.Workflow.Authoring;
using SourceCode.Categories.Client;
using System.Drawing;
using SourceCode.SmartObjects.Authoring.Interfaces;
using SourceCode.SmartObjects.Services.Management;
using SourceCode.SmartObjects.Authoring.Services.ServiceInstance;

namespace SmartObjectServiceTester
{
    public partial class frmSmartObjectServiceTester : Form
    {
        private const string _fileName = "refreshserviceinstances.xml";

        /// <summary>
        /// Static, so the public SmartObjectServerConnectionStringBuilder property and this form
        /// share one connection setting. Every connect helper and dialog here reads its connection
        /// string from this builder. recentServer_Click and the SmartObjectServerConnectionString
        /// setter replace it.
        /// </summary>
        private static SCConnectionStringBuilder _smartObjectServerConnectionBuilder = new SCConnectionStringBuilder();

        /// <summary>
        /// Long-lived client objects. The matching *Connect helpers create and open their
        /// connections when needed, and the *CloseConnection helpers close them after each
        /// operation while keeping the object for reuse.
        /// </summary>
        private SmartObjectManagementServer _smo_ManagementServer = new SmartObjectManagementServer();
        private ServiceManagementServer _service_ManagementServer = new ServiceManagementServer();
        private CategoryServer _categoryServer = new CategoryServer();

        /// <summary>
        /// The SmartObject explorer root added by the latest CreateSmartObjectExplorerNode. It is
        /// reassigned on every tree rebuild.
        /// </summary>
        private SmartObjectServiceTester.frmSmartObjectServiceTester.SmartObjectExplorerTreeNode _smartobjectTreeNode;
        /// <summary>
        /// The Guids sent with the last category selection event. Stored only when a real category
        /// is selected, not the string-tagged node for all SmartObjects.
        /// </summary>
        private Guid[] selectedSmartObjectGuids;

        // Selected object
        private ServiceObject _selectedServiceObject;
        /// <summary>
        /// These selection fields are set by the selection event handlers and read by the context
        /// menu actions. RefreshAll never clears them, so after a rebuild they still hold the last
        /// selection made.
        /// </summary>
        private ServiceInstance _selectedServiceInstance;
        private Category _selectedCategory;
        private SmartMethodInfo _selectedSmartMethodInfo;
        private Service _serviceType;
        private const string CAT_DATATYPE = "SmartObject";
        /// <summary>
        /// Returns an empty string while the builder has no host, and CheckServer treats that as
        /// "no server set up". Assigning null or empty stores nothing and opens the server
        /// properties dialog instead. Any other value replaces the shared static builder with a new
        /// one parsed from that string.
        /// </summary>
        private string SmartObjectServerConnectionString
        {
            get
            {
                if (_smartObjectServerConnectionBuilder.Host == String.Empty)
                    return String.Empty;

                return _smartObjectServerConnectionBuilder.ConnectionString;
            }
            set
            {
                if (String.IsNullOrEmpty(value) == true)
                    InputServerProperties();
                else
                    _smartObjectServerConnectionBuilder = new SCConnectionStringBuilder(value);
            }
        }

        /// <summary>
        /// Public static access to the same builder the form's own connections use. Replacing it
        /// here changes the server for every later connect and RefreshAll.
        /// </summary>
        public static SCConnectionStringBuilder SmartObjectServerConnectionStringBuilder
        {
            get
            {
                return _smartObjectServerConnectionBuilder;
            }
            set
            {
                _smartObjectServerConnectionBuilder = value;
            }
        }

        public frmSmartObjectServiceTester()
        {
            InitializeComponent();
        }

        #region "Init"
        /// <summary>
        /// DebuggerHidden stops the debugger from stepping into this handler.
        /// </summary>
        [DebuggerHidden]
        private void frmSmartObjectServiceSDK_Shown(Object sender, EventArgs e)
        {
            // Init runs on the Shown event rather than in the constructor or in Load. The window
            // is therefore already visible before any connection error or the server properties
            // dialog can appear.
            Init();
        }

        #endregion

        /// <summary>
        /// Order of steps: reset the status text, load the saved current server configuration,
        /// create a server client through Common, then RefreshAll. A SocketException is shown in an
        /// error box naming the host and port, and is also written to the status bar. Any other
        /// exception only reaches the status bar. The recent-server menus are filled in every case,
        /// because GetRecentServers comes after the try block.
        /// </summary>
        [DebuggerHidden]
        public void Init()
        {
            ResetStatus();

            try
            {
                ServerConfiguration serverConfig = new ServerConfiguration();
                // This goes through the property setter. If the configuration is empty,
                // InputServerProperties opens, and it may run RefreshAll itself when the user
                // confirms with OK.
                SmartObjectServerConnectionString = serverConfig.GetCurrentServerConfiguration();

                // The return value is discarded. If this call throws a SocketException, RefreshAll
                // is skipped and the connection error path below runs instead.
                Common.GetK2Server<SmartObjectManagementServer>();
                RefreshAll();
            }
            catch (SocketException ex)
            {
                // Wraps the socket error so the message names the host and port that were tried.
                // The original exception is kept as the InnerException.
                Exception x = new Exception(String.Format("Could not connect to server [{0}]:[{1}]", _smartObjectServerConnectionBuilder.Host, _smartObjectServerConnectionBuilder.Port), ex);
                Common.DisplayError(x);
                UpdateStatus(x);
            }
            catch (Exception ex)
            {
                UpdateStatus(ex);
            }

            GetRecentServers();
        }


        #region "Menu clicks"

        /// <summary>
        ///  Fills the recent servers menus with the stored server configurations.
        /// </summary>
        private void GetRecentServers()
        {
            try
            {
                // remove the items
                this.tsmRecentServers.DropDownItems.Clear();
                // Both menus are cleared first because this method runs on every RefreshAll and
                // every recent-server click. Without the clear, the entries would be added again
                // each time.
                this.tssServer.DropDownItems.Clear();
                this.tssServer.Alignment = ToolStripItemAlignment.Right;
                
                ServerConfiguration serverConfig = new ServerConfiguration();
                SCConnectionStringBuilder[] connectionBuilders = serverConfig.GetAllServerConfiguration();

                // Each saved configuration gets two items labelled "host:port". One goes under
                // File > Recent Servers and one on the status-bar server button. Both are tagged
                // with the same builder and both call recentServer_Click.
                foreach (SCConnectionStringBuilder connectionBuilder in connectionBuilders)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(String.Format("{0}:{1}", connectionBuilder.Host, connectionBuilder.Port));
                    menuItem.Tag = connectionBuilder;

                    this.tsmRecentServers.DropDownItems.Add(menuItem);

                    //create one for the status strip server menu
                    ToolStripMenuItem StripMenuItem = new ToolStripMenuItem(String.Format("{0}:{1}", connectionBuilder.Host, connectionBuilder.Port));
                    StripMenuItem.Tag = connectionBuilder;
                    this.tssServer.DropDownItems.Add(StripMenuItem);
                    StripMenuItem.Click += new EventHandler(recentServer_Click);

                    // create the menu event handler
                    menuItem.Click += new System.EventHandler(this.recentServer_Click);

                }
            }
            catch (Exception ex)
            {
                // A failure only updates the status text, so a problem reading the saved
                // configurations does not stop startup or a refresh.
                UpdateStatus(ex);
            }
        }

        // This event gets called for the all menu items create under the recent servers menu item. This changes the 
        // server connection and refreshes the window
        void recentServer_Click(object sender, EventArgs e)
        {
            // The Tag set in GetRecentServers holds the builder. That same instance becomes the
            // shared static builder, so the menu item's Tag and the active connection settings are
            // one object.
            SCConnectionStringBuilder connectionBuilder = (SCConnectionStringBuilder)(sender as ToolStripMenuItem).Tag;
            _smartObjectServerConnectionBuilder = connectionBuilder;

            // Update the recent servers with the selected one.
            ServerConfiguration serverConfig = new ServerConfiguration();
            // Saved through ServerConfiguration before the menus are rebuilt, so the rebuilt lists
            // come from the updated store.
            serverConfig.CreateNewServerConfig(connectionBuilder);
            GetRecentServers();

            RefreshAll();
        }

        /// <summary>
        /// Rebuilds the whole tree. If no server is set up, CheckServer shows an error and this
        /// method returns. Otherwise it updates the status-bar server label and the recent-server
        /// menus, saves which nodes are expanded and selected, replaces the TreeView with a new
        /// one, adds new service and SmartObject explorer roots, and restores the saved state. Any
        /// exception is reported as a connection failure naming the host and port. Almost every
        /// action that changes the server calls this afterwards, so it is the main way the window
        /// catches up with the server.
        /// </summary>
        private void RefreshAll()
        {
            if (!CheckServer())
                return;

            ChangeServerStatus();

            GetRecentServers();

            UpdateStatus(String.Empty);

            try
            {
                Common.Busy(this);

                // Captured from the old tree before CreateTreeView disposes it. The node's
                // FullPath is the key LoadVisibleExpandedTreeState uses to select the same node
                // again in the new tree.
                string selectedNodeName = null;
                List<string> savedVisibleExpandedTreeState = null;
                // tvMain is null only on the first refresh, when there is no tree state to save.
                if (tvMain != null)
                {
                    savedVisibleExpandedTreeState = Common.SaveVisibleExpandedTreeState(tvMain);
                    if (tvMain.SelectedNode != null)
                    {
                        selectedNodeName = tvMain.SelectedNode.FullPath;
                    }
                }

                this.CreateTreeView();

                // BeginUpdate stops painting while both explorer roots are added. The matching
                // EndUpdate sits in the finally block, so the tree repaints even if building a
                // node throws.
                tvMain.BeginUpdate();

                this.CreateServiceExplorerNode();
                this.CreateSmartObjectExplorerNode();

                Common.LoadVisibleExpandedTreeState(tvMain, savedVisibleExpandedTreeState, selectedNodeName);
            }
            catch (Exception ex)
            {
                Common.Stop(this);
                Common.DisplayError(new Exception(String.Format("Could not connect to server [{0}]:[{1}]", _smartObjectServerConnectionBuilder.Host, _smartObjectServerConnectionBuilder.Port), ex));
            }
            finally
            {
                if (tvMain != null)
                {
                    tvMain.EndUpdate();
                    // Select gives the tree focus. EnsureVisible then scrolls a restored selection
                    // into view if it lies outside the visible area.
                    tvMain.Select();
                    if (tvMain.SelectedNode != null && !tvMain.SelectedNode.IsVisible)
                    {
                        tvMain.SelectedNode.EnsureVisible();
                    }
                }
            }
            Common.Stop(this);
        }

        private void refreshServiceInstance_ServerError(Exception ex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void tsmRefreshAll_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void tsmProperties_Click(object sender, EventArgs e)
        {
            InputServerProperties();
        }

        private void tsmCreateXmlFromSodx_Click(object sender, EventArgs e)
        {
            CreateXmlFromSodx();
        }

        private void tsmXmlText_Click(object sender, EventArgs e)
        {
            ShowHideXmlText();
        }

        /// <summary>
        /// Flips the View &gt; Xml Text check and shows or hides three things together: the details
        /// panel, its splitter and the Hide button. ViewXml sets Checked to false before calling
        /// this, so from there the flip always ends with the panel shown.
        /// </summary>
        private void ShowHideXmlText()
        {
            tsmXmlText.Checked = !tsmXmlText.Checked;
            gbObjectDetails.Visible = tsmXmlText.Checked;
            splitXml.Visible = tsmXmlText.Checked;

            if (tsmXmlText.Checked == true)
            {
                tsbShowHideXml.Visible = true;
            }
            else
            {
                tsbShowHideXml.Visible = false;
            }
        }

        /// <summary>
        /// Only flips the check mark. The new value takes effect at the next RefreshAll, when it is
        /// passed as isConnected to the new explorer nodes. The item is hidden in the designer
        /// settings.
        /// </summary>
        private void tsmConnect_Click(object sender, EventArgs e)
        {
            tsmConnect.Checked = !tsmConnect.Checked;
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form and still raises FormClosing, so the window
            // size and position are saved.
            Application.Exit();
        }

        private void tsmOpen_Click(object sender, EventArgs e)
        {
            this.Show();
        }

        private void tsmAbout_Click(object sender, EventArgs e)
        {
            using (frmAboutBox about = new frmAboutBox())
            {
                about.ShowDialog();
            }
        }

        private void tsmRegisterServiceType_Click(object sender, EventArgs e)
        {
            RegisterServiceType();
        }

        private void tsmRegisterServiceInstance_Click(object sender, EventArgs e)
        {
            // Passes null, whereas tsRegisterServiceInstance_Click passes the selected service
            // type's Guid.
            RegisterServiceInstance(null);
        }

        private void tsmCreateSmartObjects_Click(object sender, EventArgs e)
        {
            // Unlike most handlers here, a missing selection throws an exception instead of
            // calling Common.DisplayError.
            if (_selectedServiceInstance == null)
                throw new Exception("No serviceinstance selected");

            // The dialog receives only the instance Guid. The tree is rebuilt when it closes,
            // whether or not anything was created.
            using (frmCreateSmartObjects form = new frmCreateSmartObjects(_selectedServiceInstance.Guid))
            {
                form.ShowDialog();
            }
            RefreshAll();
        }

        private void tsmExportSmOs_Click(object sender, EventArgs e)
        {
            // Both arguments are null. The category menu, by contrast, passes the category's
            // SmartObject Guids and its display name.
            ExportSmartObjects(null, null);
        }

        private void tsmImportSmOs_Click(object sender, EventArgs e)
        {
            ImportSmartObjects();
        }

        #endregion

        #region "Tool Strip Clicks"

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void tsbToXml_Click(object sender, EventArgs e)
        {
            // Shows the XML of the service explorer node, which GetServiceExplorerTreeNode takes
            // from the first root of the tree.
            ViewXml(this.GetServiceExplorerTreeNode().serviceExplorer);
        }

        private void tsbServerProps_Click(object sender, EventArgs e)
        {
            InputServerProperties();
        }

        private void tsbCreateXmlFromSodx_Click(object sender, EventArgs e)
        {
            CreateXmlFromSodx();
        }

        private void tsbRegisterServiceType_Click(object sender, EventArgs e)
        {
            RegisterServiceType();
        }

        private void tsbRegisterServiceInstance_Click(object sender, EventArgs e)
        {
            RegisterServiceInstance(null);
        }

        private void tsbShowHideXml_Click(object sender, EventArgs e)
        {
            ShowHideXmlText();
        }

        private void tsbADOQuery_Click(object sender, EventArgs e)
        {
            // A null SmartObject name and an empty method name. The Tools menu version passes two
            // empty strings, and the context menus pass a real SmartObject name.
            ADOQuery(null, String.Empty);
        }

        private void tsbCopyAll_Click(object sender, EventArgs e)
        {
            // SelectAll comes first because RichTextBox.Copy copies only the current selection.
            rtfXml.SelectAll();
            rtfXml.Copy();
        }

        private void tsbExportSmartObjects_Click(object sender, EventArgs e)
        {
            ExportSmartObjects(null, null);
        }

        private void tsbImportSmartObjects_Click(object sender, EventArgs e)
        {
            ImportSmartObjects();
        }

        #endregion

        private void chkConnected_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the Connect check state to the current service explorer node straight away,
            // instead of waiting for the next rebuild.
            this.GetServiceExplorerTreeNode().IsConnected = tsmConnect.Checked;
        }

        /// <summary>
        /// Checks only the first root node. The service explorer is placed there because RefreshAll
        /// adds it before the SmartObject explorer. Returns null if the tree is empty or the first
        /// root is some other node type. If there is no tree yet, CreateServiceExplorerNode builds
        /// one first.
        /// </summary>
        private ServiceExplorerTreeNode GetServiceExplorerTreeNode()
        {
            if (this.tvMain == null)
            {
                this.CreateServiceExplorerNode();
            }

            if (tvMain.Nodes.Count > 0 && tvMain.Nodes[0] is ServiceExplorerTreeNode)
            {
                return (ServiceExplorerTreeNode)tvMain.Nodes[0];
            }
            else
            {
                return null;
            }
        }

        private void ctsCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // _selectedServiceObject is set by the ServiceObjectSelected event, so null means
                // no service object has been chosen yet.
                if (_selectedServiceObject == null)
                {
                    Common.DisplayError("No ServiceObject selected", this);
                    return;
                }

                // The publish dialog gets the connection string from the service explorer node's
                // own ConnectionBuilder. The tree is rebuilt when the dialog closes.
                using (frmPublishSmartObject form = new frmPublishSmartObject(_selectedServiceObject, this.GetServiceExplorerTreeNode().ConnectionBuilder.ConnectionString))
                {
                    form.ShowDialog();
                }
                RefreshAll();
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
            }
        }

        private void tsmServiceObjectToXml_Click(object sender, EventArgs e)
        {
            if (_selectedServiceObject == null)
            {
                Common.DisplayError("No ServiceObject selected", this);
                return;
            }

            ViewXml(_selectedServiceObject);
        }

        /// <summary>
        /// Saves the selected SmartObject definition as an XML file, reads the file back, and shows
        /// its text with the definition in the property grid. CheckSmartObject loads the definition
        /// from the server the first time it is needed. If nothing is selected or loading fails,
        /// the error is shown and the method stops before any file dialog.
        /// </summary>
        private void tsmToXml_Click(object sender, EventArgs e)
        {
            SmartObjectDefinition smartObject;
            try
            {
                smartObject = CheckSmartObject().SmartObjectDef;
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
                return;
            }

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.FileName = smartObject.ToString() + ".xml";
            fileDialog.Filter = "Xml file(*.xml)|*.xml|All Files(*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.Cancel) return;

            string fileName = fileDialog.FileName;

            if (!String.IsNullOrEmpty(fileName))
            {
                // The old file is deleted first because FileMode.OpenOrCreate does not truncate.
                // Writing shorter content over a longer existing file would leave the old tail in
                // place.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate))
                {
                    smartObject.ToXml(fileStream);
                }

                StringBuilder str = new StringBuilder();
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(fileName))
                {
                    // The buffer is sized to the whole file. Each successful Read appends the
                    // decoded buffer, and the loop stops when Read returns 0 at the end of the
                    // file.
                    Byte[] b = new byte[fileStream.Length];
                    UTF8Encoding temp = new UTF8Encoding(true);

                    while (fileStream.Read(b, 0, b.Length) > 0)
                    {
                        str.Append(temp.GetString(b));
                    }
                }

                ViewXml(str.ToString(), smartObject);
            }
        }

        /// <summary>
        /// Same flow as tsmToXml_Click, except that Export writes the definition into a .sodx file
        /// before its text is read back and shown.
        /// </summary>
        private void tsmToSodx_Click(object sender, EventArgs e)
        {
            SmartObjectDefinition smartObject;
            try
            {
                smartObject = CheckSmartObject().SmartObjectDef;
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
                return;
            }

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.FileName = smartObject.ToString() + ".sodx";
            fileDialog.Filter = "SmartObject file(*.sodx)|*.sodx|All Files(*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.Cancel) return;

            string fileName = fileDialog.FileName;

            if (!String.IsNullOrEmpty(fileName))
            {
                // Deleted first for the same reason as in tsmToXml_Click: OpenOrCreate keeps any
                // old bytes past the new end of the file.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate))
                {
                    smartObject.Export(fileStream);
                }

                StringBuilder str = new StringBuilder();
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(fileName))
                {
                    Byte[] b = new byte[fileStream.Length];
                    UTF8Encoding temp = new UTF8Encoding(true);

                    while (fileStream.Read(b, 0, b.Length) > 0)
                    {
                        str.Append(temp.GetString(b));
                    }
                }

                ViewXml(str.ToString(), smartObject);
            }
        }

        private void tsmViewSmartObjectXml_Click(object sender, EventArgs e)
        {
            try
            {
                SmartObjectDefinition smartObject = CheckSmartObject().SmartObjectDef;
                ViewXml(smartObject);
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
            }
        }

        /// <summary>
        /// Builds the .sodx text in memory rather than on disk. Nothing is written to a file.
        /// </summary>
        private void tsmViewSmartObjectSodx_Click(object sender, EventArgs e)
        {
            StringBuilder xml = new StringBuilder();
            SmartObjectDefinition smartObject;

            try
            {
                smartObject = CheckSmartObject().SmartObjectDef;
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
                return;
            }
            using (System.IO.MemoryStream fileStream = new System.IO.MemoryStream())
            {
                smartObject.Export(fileStream);
                Byte[] b = new byte[fileStream.Length];
                UTF8Encoding temp = new UTF8Encoding(true);

                // Export leaves the stream position at the end. Without seeking back to 0, the
                // first Read would return 0 and an empty text would be shown.
                fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                while (fileStream.Read(b, 0, b.Length) > 0)
                {
                    xml.Append(temp.GetString(b));
                }
            }

            ViewXml(xml.ToString(), smartObject);
        }

        /// <summary>
        /// Loads the definition (from the server if not already cached) to check its Types. If any
        /// type is System, deletion is refused with an error. Otherwise the user must confirm
        /// before DeleteSmartObject runs and the tree is rebuilt.
        /// </summary>
        private void tsmDeleteSmartObject_Click(object sender, EventArgs e)
        {
            SmartObjectDefinition smartObjectDef = CheckSmartObject().SmartObjectDef;
            if (smartObjectDef == null)
            {
                Common.DisplayError("No SmartObject Selected", this);
                return;
            }

            bool system = false;

            // A definition can carry several types. A single System entry is enough to refuse
            // deletion.
            foreach (SmartObjectDefinitionType type in smartObjectDef.Types)
            {
                if (type == SmartObjectDefinitionType.System)
                {
                    system = true;
                    break;
                }
            }

            if (!system)
            {
                string question = "Do you want to delete '" + smartObjectDef.DisplayName + "' ?";
                string caption = "Delete SmartObject";

                if (DisplayQuestion(question, caption) == DialogResult.Yes)
                {
                    DeleteSmartObject(smartObjectDef.Guid);

                    RefreshAll();
                }
            }
            else
            {
                Common.DisplayError(String.Format("Can not delete system SmartObject: {0}", smartObjectDef.DisplayName), "Can not Delete System SmartObject");
            }
        }

        /// <summary>
        /// Opens the management connection, deletes the SmartObject by Guid with the flag set to
        /// true, and closes the connection in finally. Errors are shown rather than rethrown, so
        /// callers such as the category delete loop go on to the next Guid.
        /// </summary>
        private void DeleteSmartObject(Guid SmOguid)
        {
            try
            {
                Common.Busy(this);
                ManagementServerConnect();

                _smo_ManagementServer.DeleteSmartObject(SmOguid, true);
                Common.Stop(this);
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
            }
            finally
            {
                Common.Stop(this);
                ManagementServerCloseConnection();
            }
        }

        /// <summary>
        /// Uses _selectedSmartMethodInfo from the last SmartMethodSelected event. IsDisposed is
        /// checked because ShowDialog on a form that is already disposed throws
        /// ObjectDisposedException.
        /// </summary>
        private void tsmExecuteMethod_Click(object sender, EventArgs e)
        {
            using (frmExecuteClientMethod executeForm = new frmExecuteClientMethod(_selectedSmartMethodInfo))
            {
                if (!executeForm.IsDisposed)
                    executeForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the execute dialog with the SmartObject's first method. CheckSmartObjectInfo reads
        /// the context-menu Tag that was set when the node was selected.
        /// </summary>
        private void tsmExecuteSmartObject_Click(object sender, EventArgs e)
        {
            SmartObjectInfo smartObject = CheckSmartObjectInfo();

            if (smartObject == null)
            {
                Common.DisplayError("No SmartObject Selected", this);
                return;
            }

            using (frmExecuteClientMethod execute = new frmExecuteClientMethod(smartObject.Methods[0]))
            {
                if (!execute.IsDisposed)
                    execute.ShowDialog();
            }
            GC.Collect();
        }

        /// <summary>
        /// refresh: true forces both the definition and the info to be reloaded from the server.
        /// The tree is then rebuilt and the refreshed display name is reported.
        /// </summary>
        private void tsmRefreshSmartObject_Click(object sender, EventArgs e)
        {
            try
            {
                Common.Busy(this);
                SmartObjectDefinition smartObject = CheckSmartObject(refresh: true).SmartObjectDef;

                RefreshAll();
                Common.Stop(this);
                Common.DisplayInfo(string.Format("'{0}' refreshed", smartObject.DisplayName), "SmartObjectDefinition refreshed");
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
            }
        }

        /// <summary>
        /// Returns the SmartObjectInfo held in the SmartObject context menu's Tag, or null if the
        /// Tag is missing or of another type. tnSmartObject_SmartObjectSelected sets that Tag each
        /// time a SmartObject node is selected.
        /// </summary>
        private SmartObjectInfo CheckSmartObjectInfo()
        {
            return cmsSmartObject.Tag is SmartObjectInfoTag ? (cmsSmartObject.Tag as SmartObjectInfoTag).SmartObject : null;
        }

        private void tsmJoinSmartObject_Click(object sender, EventArgs e)
        {
            // The join dialog receives the selected SmartObjectInfo and the shared connection
            // string.
            using (frmSmartObjectJoin joinForm = new frmSmartObjectJoin(CheckSmartObjectInfo(), SmartObjectServerConnectionString))
            {
                if (!joinForm.IsDisposed)
                    joinForm.ShowDialog();
            }
            GC.Collect();
        }

        private void tsmSmartMethodADO_Click(object sender, EventArgs e)
        {
            // Does nothing, with no message, when no method has been selected.
            if (_selectedSmartMethodInfo == null)
                return;

            // Passes both the owning SmartObject's name and the method's name, so the ADO dialog
            // opens on that method.
            ADOQuery(_selectedSmartMethodInfo.SmartObjectInfo.Name, _selectedSmartMethodInfo.Name);
        }

        private void tsmSmartObjectADO_Click(object sender, EventArgs e)
        {
            SmartObjectInfo smartObject = CheckSmartObjectInfo();

            if (smartObject == null)
                return;

            ADOQuery(smartObject.Name, String.Empty);
        }

        private SmartObjectInfoTag CheckSmartObject()
        {
            return CheckSmartObject(false);
        }

        /// <summary>
        /// Returns the SmartObject tag of the context menu, and throws if nothing is selected. The
        /// full definition is loaded lazily, only on first use or when refresh is true. After
        /// loading, the SmartObjectInfo is rebuilt from the definition's XML so the two describe
        /// the same version. Both are stored on the tag itself, so later menu actions on the same
        /// node reuse them until a new selection replaces the Tag.
        /// </summary>
        private SmartObjectInfoTag CheckSmartObject(bool refresh)
        {
            SmartObjectInfoTag tag = cmsSmartObject.Tag as SmartObjectInfoTag;

            if (tag == null)
            {
                throw new Exception("No SmartObject Selected");
            }

            if (refresh || tag.SmartObjectDef == null)
            {
                tag.SmartObjectDef = GetSmartObjectDefinition(tag.SmartObject.Guid);
                tag.SmartObject = _smo_ManagementServer.GetSmartObjectInfo(tag.SmartObjectDef.ToXml());
            }
            return (cmsSmartObject.Tag as SmartObjectInfoTag);
        }

        /// <summary>
        /// Opens the management connection, reads the definition XML for the Guid and parses it.
        /// The connection is closed in finally even if the read or the parse throws, and the
        /// exception then passes on to the caller.
        /// </summary>
        private SmartObjectDefinition GetSmartObjectDefinition(Guid guid)
        {
            try
            {
                ManagementServerConnect();

                return SmartObjectDefinition.Create((_smo_ManagementServer.GetSmartObjectDefinition(false, guid)));
            }
            finally
            {
                ManagementServerCloseConnection();
            }
        }

        /// <summary>
        /// Wraps the one selected SmartObject's Guid in a list and passes an empty category. This
        /// lets GenerateClass use the same path as generation for a whole category.
        /// </summary>
        private void tsmGenerateClass_Click(object sender, EventArgs e)
        {
            SmartObjectInfo smartObjectInfo = CheckSmartObjectInfo();
            if (smartObjectInfo == null)
            {
                Common.DisplayError("No SmartObject Selected", this);
                return;
            }

            GenerateClass(new List<Guid> { smartObjectInfo.Guid }, String.Empty);
        }

        /// <summary>
        /// If the refresh is refused or fails, the error is shown and the tree stays as it was.
        /// Only a successful refresh rebuilds it.
        /// </summary>
        private void tsmRefreshNow_Click(object sender, EventArgs e)
        {
            try
            {
                this.RefreshServiceInstance();
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
                return;
            }

            RefreshAll();
        }

        private void tsmServiceInstanceViewXml_Click(object sender, EventArgs e)
        {
            if (_selectedServiceInstance == null)
            {
                Common.DisplayError("ServiceInstance not selected", this);
                return;
            }

            ViewXml(_selectedServiceInstance);
        }

        /// <summary>
        /// Deletes the selected instance after the user confirms. A DependancyException is listed
        /// as "SystemName : ClassName" lines in a message dialog, instead of the usual error box.
        /// The service connection is closed in finally, which also resets the busy state.
        /// </summary>
        private void tsmDeleteServiceInstance_Click(object sender, EventArgs e)
        {
            if (_selectedServiceInstance == null)
            {
                Common.DisplayError("ServiceInstance not selected", this);
                return;
            }

            string question = "Do you want to delete service instance '" + _selectedServiceInstance.DisplayName + "'?";
            string caption = "Delete Service instance";

            if (DisplayQuestion(question, caption) == DialogResult.Yes)
            {
                try
                {
                    Common.Busy(this);
                    ServiceManagementServerConnect();

                    // RefreshAll runs only if the delete succeeds. After an exception, the tree
                    // still shows the instance.
                    _service_ManagementServer.DeleteServiceInstance(_selectedServiceInstance.Guid, false);

                    RefreshAll();
                }
                catch (DependancyException dex)
                {
                    StringBuilder message = new StringBuilder();
                    message.AppendLine("Dependancies found\r\n******************");
                    foreach (DependancyExceptionData dep in dex.DependancyData)
                        message.AppendLine(String.Format("{0} : {1}", dep.SystemName, dep.ClassName));

                    using (frmDisplayMessage form = new frmDisplayMessage(message.ToString(), "Dependency Errors"))
                        form.ShowDialog();
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
                finally
                {
                    ServiceManagementServerCloseConnection();
                }
            }
        }
        private void tsmEditServiceInstance_Click(object sender, EventArgs e)
        {
            EditServiceInstance();
        }

        /// <summary>
        /// _serviceType comes from the last ServiceTypeSelected event. After confirmation the type
        /// is deleted by Guid and the tree is rebuilt. Errors are shown, and the connection is
        /// closed in finally.
        /// </summary>
        private void tsmDeleteServiceType_Click(object sender, EventArgs e)
        {
            if (_serviceType == null)
            {
                Common.DisplayError("Service Type not selected", this);
                return;
            }

            string question = "Do you want to delete service type '" + _serviceType.DisplayName + "'?";
            string caption = "Delete Service Type";

            if (DisplayQuestion(question, caption) == DialogResult.Yes)
            {
                try
                {
                    Common.Busy(this);
                    ServiceManagementServerConnect();

                    _service_ManagementServer.DeleteServiceType(_serviceType.Guid, false);

                    RefreshAll();
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
                finally
                {
                    ServiceManagementServerCloseConnection();
                }
            }
        }

        /// <summary>
        /// After confirmation, refreshes all service instances of the selected type, unless the
        /// type's Guid is in the resource list of types that cannot be reconfigured. In that case
        /// the resource message is thrown and then shown as an error.
        /// </summary>
        private void tsmRefreServiceType_Click(object sender, EventArgs e)
        {
            if (_serviceType == null)
            {
                Common.DisplayError("Service Type not selected", this);
                return;
            }

            string question = "Do you want to refresh the service type '" + _serviceType.DisplayName + "'?";
            string caption = "Delete Service Type";
            // The list is split on commas only, so entries must not have spaces around the commas.
            // Matching against the Guid text ignores case.
            string[] breakingServiceTypeguids = Properties.Resources.UnConfigurableServiceTypesGuids.Split(',');

            if (DisplayQuestion(question, caption) == DialogResult.Yes)
            {
                try
                {
                    if (!breakingServiceTypeguids.Contains(_serviceType.Guid.ToString(), StringComparer.OrdinalIgnoreCase))
                    {
                        Common.Busy(this);
                        ServiceManagementServerConnect();

                        _service_ManagementServer.RefreshServiceInstances(_serviceType.Guid);

                        RefreshAll();
                    }
                    else
                    {
                        throw new Exception(Properties.Resources.labelUnConfigurableServiceTypes);
                    }
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
                finally
                {
                    ServiceManagementServerCloseConnection();
                }
            }
        }

        private void tsRegisterServiceInstance_Click(object sender, EventArgs e)
        {
            // Preselects the selected service type's Guid in the registration dialog.
            RegisterServiceInstance(_serviceType.Guid);
        }

        /// <summary>
        /// Collects every SmartObject Guid in the category and all its subcategories, then offers
        /// to delete them all. Each one goes through DeleteSmartObject, which reports its own
        /// errors. A separate question then asks whether to delete the category itself. Declining
        /// the first question still leads on to the category question.
        /// </summary>
        private void tsmDeleteCategory_Click(object sender, EventArgs e)
        {
            TreeView currentTreeView = (((sender as ToolStripDropDownItem).Owner as ContextMenuStrip).SourceControl as TreeView);

            List<Guid> guids = GetSelectedSmartObjectGuids();

            if (guids.Count > 0)
            {
                string question = String.Format("Do you want to delete all the smartobjects [{0}] in this category? ", guids.Count);
                string caption = "Delete SmartObjects";

                if (DisplayQuestion(question, caption) == DialogResult.Yes)
                {
                    foreach (Guid guid in guids)
                    {
                        DeleteSmartObject(guid);
                    }
                }
            }

            // Runs even when no SmartObjects were found or their deletion was declined.
            // RemoveCategory asks for its own confirmation.
            RemoveCategory();

            RefreshAll();
        }

        /// <summary>
        /// Turns the selected category tree into a list of distinct SmartObject Guids, in the order
        /// they are first seen. A duplicate happens when one SmartObject is filed in several
        /// subcategories. Example: child A holds X and child B holds X and Y, so GetCategoryData
        /// yields X, X, Y and this returns [X, Y].
        /// </summary>
        private List<Guid> GetSelectedSmartObjectGuids()
        {
            List<Guid> guids = new List<Guid>();

            foreach (CategoryData data in GetCategoryData(_selectedCategory))
            {
                // CategoryData.Data holds the SmartObject Guid as text. A value that is not a Guid
                // makes this constructor throw a FormatException.
                Guid guid = new Guid(data.Data);

                if (!guids.Contains(guid))
                    guids.Add(guid);
            }
            return guids;
        }

        /// <summary>
        /// After confirmation, deletes _selectedCategory from its parent. The connection is closed
        /// and the tree rebuilt in finally, so the tree is refreshed even when the delete fails.
        /// </summary>
        private void RemoveCategory()
        {
            string question = String.Format("Do you want to delete the category '{0}'?", _selectedCategory.Metadata.DisplayName);
            string caption = "Delete Category";

            if (DisplayQuestion(question, caption) == DialogResult.Yes)
            {
                try
                {
                    CategoryServerConnect();

                    _categoryServer.DeleteCategory(_selectedCategory, _selectedCategory.ParentCatId);
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
                finally
                {
                    CategoryServerCloseConnection();
                    RefreshAll();
                }
            }
        }

        private void tsmRefreshCategory_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        /// <summary>
        /// Depth-first: each child's SmartObject entries come before the category's own, and
        /// entries of other data types are dropped. A category with no children and no SmartObject
        /// entries gives an empty list.
        /// </summary>
        private List<CategoryData> GetCategoryData(Category category)
        {
            List<CategoryData> list = new List<CategoryData>();

            foreach (Category child in category.GetChildCategories())
            {
                list.AddRange(GetCategoryData(child));
            }

            foreach (CategoryData categoryData in category.DataList)
            {
                if (categoryData.DataType == CategoryServer.dataType.SmartObject)
                {
                    list.Add(categoryData);
                }
            }
            return list;
        }

        /// <summary>
        /// Collects Guids the same way as GetSelectedSmartObjectGuids, then exports them under the
        /// category's display name. Nothing happens if the category holds no SmartObjects.
        /// </summary>
        private void tsmExportSmartObjects_Click(object sender, EventArgs e)
        {
            List<Guid> guids = new List<Guid>();

            foreach (CategoryData data in GetCategoryData(_selectedCategory))
            {
                Guid guid = new Guid(data.Data);

                if (!guids.Contains(guid))
                    guids.Add(guid);
            }

            if (guids.Count > 0)
                ExportSmartObjects(guids.ToArray(), _selectedCategory.Metadata.DisplayName);
        }

        /// <summary>
        /// Generates classes for every SmartObject under the category, passing the dotted category
        /// path from GetFullCategoryName. An empty list ends with the error message in
        /// GenerateClass.
        /// </summary>
        private void tsmGenerateCategoryClass_Click(object sender, EventArgs e)
        {
            List<Guid> guids = GetSelectedSmartObjectGuids();

            GenerateClass(guids, GetFullCategoryName());
        }

        private string GetFullCategoryName()
        {
            return GetParentCategory(_selectedCategory);
        }

        /// <summary>
        /// Builds a dot-joined path of category names from the top down, leaving out the root.
        /// Recursion goes on only while the category has a grandparent. Example: for Root &gt;
        /// Sales &gt; Orders, Orders gives "Sales.Orders" and Sales gives "Sales".
        /// </summary>
        private string GetParentCategory(Category category)
        {
            if (category.ParentCategory != null && category.ParentCategory.ParentCategory != null)
            {
                return GetParentCategory(category.ParentCategory) + "." + category.Name;
            }
            else
            {
                return category.Name;
            }
        }


        #region "Other"

        /// <summary>
        /// Shows the object's XML text and puts the object in the property grid. Checked is forced
        /// to false so that ShowHideXmlText always flips it to true and shows the panel, even if it
        /// was already visible.
        /// </summary>
        private void ViewXml(PersistableContainerObjectXmlTextSerializable authObject)
        {
            rtfXml.Text = String.Empty;
            rtfXml.Text = authObject.ToXml();
            tsmXmlText.Checked = false;
            pgSelectedObject.SelectedObject = authObject;
            ShowHideXmlText();
        }

        /// <summary>
        /// For callers that already have the text, such as file contents or export output. The text
        /// shown and the object in the grid can differ in form, for example .sodx text beside its
        /// parsed definition.
        /// </summary>
        private void ViewXml(string xmlString, object displayObject)
        {
            rtfXml.Text = String.Empty;
            rtfXml.Text = xmlString;
            pgSelectedObject.SelectedObject = displayObject;
            tsmXmlText.Checked = false;
            ShowHideXmlText();
        }

        #endregion

        #region "Create Treeview"
        /// <summary>
        /// Replaces the tree control. The first TreeView found among the form's controls is
        /// disposed and removed. A new tree is then created, set to fill the free space, and wired
        /// for drag-and-drop, mouse selection, expansion and double-click. The break is needed
        /// because removing from Controls while a foreach is still enumerating it would invalidate
        /// the enumeration.
        /// </summary>
        private void CreateTreeView()
        {
            // Delete any existing tree view
            foreach(Control ctrl in this.Controls)
            {
                if (ctrl is TreeView)
                {
                    ctrl.Dispose();
                    this.Controls.Remove(ctrl);
                    break;
                }
            }
    
            tvMain = new TreeView();
            // imgFolders holds the keyed icons. FolderClose is the default for nodes that have no
            // image key of their own.
            tvMain.ImageList = imgFolders;
            tvMain.SelectedImageKey = "FolderClose";
            tvMain.ImageKey = "FolderClose";

            //wireup event handlers
            this.Controls.Add(tvMain);

            tvMain.Dock = DockStyle.Fill;
            // BringToFront moves the fill-docked tree to the front of the z-order. Docking lays
            // that control out last, so it takes only the space left by the menus, toolbar, status
            // bar and the right-docked panel.
            tvMain.BringToFront();

            tvMain.AllowDrop = true;
            tvMain.DragDrop += new DragEventHandler(tvMain_DragDrop);
            tvMain.DragEnter += new DragEventHandler(tvMain_DragEnter);
            tvMain.DragOver += new DragEventHandler(tvMain_DragOver);
            tvMain.ItemDrag += new ItemDragEventHandler(tvMain_ItemDrag);
            tvMain.MouseDown += new MouseEventHandler(tvMain_MouseDown);

            tvMain.AfterExpand += new TreeViewEventHandler(tvMain_AfterExpand);

            tvMain.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvMain_NodeMouseDoubleClick);
        }

        /// <summary>
        /// True only while a double-click is replaying a right-click. During that time
        /// ShowContextMenuStrip does not pop up the menu. The finally block in the double-click
        /// handler always resets it.
        /// </summary>
        bool _isMouseDoubleClick;
        /// <summary>
        /// A double-click runs the node's default action. It first replays the right-click
        /// selection logic, which attaches the menu and sets the selection fields without showing
        /// the menu, and then clicks the first bold menu item. In the designer settings the bold
        /// items are Execute Method, Edit Association and Display Association.
        /// </summary>
        private void tvMain_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (tvMain.SelectedNode == null)
                return;

            _isMouseDoubleClick = true;
            try
            {
                Common.NodeClick(tvMain.SelectedNode, tvMain, MouseButtons.Right);
            }
            finally
            {
                _isMouseDoubleClick = false;
            }

            // If the selection handlers attached no menu to this node, there is no default action
            // to run.
            if (tvMain.SelectedNode.ContextMenuStrip == null)
                return;

            // Find the Default Option on the context menu.
            foreach (ToolStripItem item in tvMain.SelectedNode.ContextMenuStrip.Items)
            {
                if (item.Font.Bold)
                {
                    item.PerformClick();
                    break;
                }
            }
        }

        private void tvMain_AfterExpand(object sender, TreeViewEventArgs e)
        {
            Common.RemoveDummy(e.Node);
        }


        /// <summary>
        /// Adds the SmartObject explorer root. Its selection and error events are subscribed before
        /// ActivateNodeClick, so any events that call raises are already handled.
        /// CreateServiceExplorerNode subscribes after that call instead.
        /// </summary>
        private void CreateSmartObjectExplorerNode()
        {
            if (!CheckServer())
                return;

            if (String.IsNullOrEmpty(SmartObjectServerConnectionString) == true)
                return;

            SmartObjectExplorerTreeNode tnSmartObject = new SmartObjectExplorerTreeNode(connectionString: SmartObjectServerConnectionString, isConnected: tsmConnect.Checked);
            tnSmartObject.SmartObjectSelected += new SmartObjectExplorerTreeNode.onSmartObjectSelected(tnSmartObject_SmartObjectSelected);
            tnSmartObject.SmartMethodSelected += new SmartObjectExplorerTreeNode.onSmartMethodSelected(tnSmartMethod_SmartMethodSelected);
            tnSmartObject.SmartCategorySelected += new SmartObjectExplorerTreeNode.onSmartCategorySelected(tnSmartObject_SmartCategorySelected);
            tnSmartObject.OnError += new SmartObjectExplorerTreeNode.onError(tnServiceExplorer_OnError);
            tnSmartObject.AssociationSelected += new SmartObjectExplorerTreeNode.onAssociationSelected(tnSmartObject_AssociationSelected);
            tvMain.Nodes.Add(tnSmartObject);
            tnSmartObject.ActivateNodeClick();
            _smartobjectTreeNode = tnSmartObject;
        }

        /// <summary>
        /// Adds the service explorer root, creating the tree first if there is none;
        /// GetServiceExplorerTreeNode relies on that. Its event handlers are attached after
        /// ActivateNodeClick.
        /// </summary>
        private void CreateServiceExplorerNode()
        {
            if (!CheckServer())
                return;

            if (this.tvMain == null)
                this.CreateTreeView();

            if (String.IsNullOrEmpty(SmartObjectServerConnectionString) == true)
                return;

            ServiceExplorerTreeNode tnServiceExplorer = new ServiceExplorerTreeNode(connectionString: SmartObjectServerConnectionString, isConnected: tsmConnect.Checked);
            this.tvMain.Nodes.Add(tnServiceExplorer);
            tnServiceExplorer.ActivateNodeClick();

            tnServiceExplorer.ServiceTypeSelected += new ServiceExplorerTreeNode.onServiceTypeSelected(tnServiceExplorer_ServiceTypeSelected);
            tnServiceExplorer.ServiceObjectSelected += new ServiceExplorerTreeNode.onServiceObjectSelected(_serviceObject_ServiceObjectSelected);
            tnServiceExplorer.ServiceInstanceSelected += new ServiceExplorerTreeNode.onServiceInstanceSelected(tnServiceExplorer_ServiceInstanceSelected);

            tnServiceExplorer.AssociationSelected += new ServiceExplorerTreeNode.onAssociationSelected(tnServiceObject_AssociationSelected);

            tnServiceExplorer.OnError += new ServiceExplorerTreeNode.onError(tnServiceExplorer_OnError);
        }

        /// <summary>
        /// Shared error handler for the OnError events of both explorer roots.
        /// </summary>
        void tnServiceExplorer_OnError(Exception ex)
        {
            Common.DisplayError(ex, this);
        }

        /// <summary>
        /// Loads a .sodx file chosen by the user into a SmartObjectDefinition and shows it through
        /// ViewXml, which turns it into XML. The file itself is not changed. Parse errors are shown
        /// in an error box.
        /// </summary>
        private void CreateXmlFromSodx()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Select SmartObject file to Open";
            fileDialog.Filter = "SmartObject file(*.sodx)|*.sodx|All Files(*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.Cancel) return;

            if (fileDialog.FileName != String.Empty)
            {

                string fileName = fileDialog.FileName;

                if (!System.IO.File.Exists(fileName))
                {
                    Common.DisplayError("File does not exist", this);
                    return;
                }

                try
                {
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                    {
                        SmartObjectDefinition smartObject = SmartObjectDefinition.Create(fileStream);
                        this.ViewXml(smartObject);
                    }
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
            }
        }

        /// <summary>
        /// frmServerProps receives this form. Only OK triggers a rebuild; Cancel leaves the current
        /// tree as it is.
        /// </summary>
        private void InputServerProperties()
        {
            using (frmServerProps frmSP = new frmServerProps(this))
            {
                // If the user selects ok then refresh all.
                if (frmSP.ShowDialog() == DialogResult.OK)
                    this.RefreshAll();
            }
        }

        /// <summary>
        /// Refreshes the selected service instance on the server. It refuses if the instance's
        /// service type name is in the resource list of unconfigurable types, or if its Guid is in
        /// the list of unconfigurable instances. Both refusals throw the same resource message,
        /// which tsmRefreshNow_Click shows. These Contains calls are case-sensitive, so the Guid
        /// text in the resource must match Guid.ToString() exactly.
        /// </summary>
        private void RefreshServiceInstance()
        {
            try
            {
                // What service instances are unconfigurable
                string[] unconfigurableServiceInstances = Properties.Resources.UnConfigurableServiceInstances.Split(',');
                string[] unConfigurableServiceTypes = Properties.Resources.UnConfigurableServiceTypes.Split(',');
                Guid serviceInstanceGuid = _selectedServiceInstance.Guid;

                if (!unConfigurableServiceTypes.Contains(_selectedServiceInstance.ServiceType))
                {
                    if (!unconfigurableServiceInstances.Contains(serviceInstanceGuid.ToString()))
                    {
                        Common.Busy(this);
                        ManagementServerConnect();
                        _smo_ManagementServer.RefreshService(serviceInstanceGuid);
                    }
                    else
                    {
                        throw new Exception(Properties.Resources.labelUnConfigurableServiceInstances);
                    }
                }
                else
                {
                    throw new Exception(Properties.Resources.labelUnConfigurableServiceInstances);
                }
            }
            finally
            {
                // Always resets the busy state and closes the management connection, including
                // after the refusal exceptions.
                Common.Stop(this);
                ManagementServerCloseConnection();
            }
        }

        /// <summary>
        /// An empty connection string means no host is set. It shows a hint and returns false, and
        /// callers then return without doing anything more.
        /// </summary>
        private bool CheckServer()
        {
            if (SmartObjectServerConnectionString == String.Empty)
            {
                Common.DisplayError("No Server has been set up.  Use Server Properties to specify a server", this);
                return false;
            }

            return true;
        }

        public void ResetStatus()
        {
            Status.Text = "Ready ...";
        }

        #endregion


        #region "Update Status"

        private void UpdateStatus(Exception ex)
        {
            Status.Text = "ERROR: " + ErrorHandling.GetInnerException(ex).Message;
        }

        private void UpdateStatus(string message)
        {
            Status.Text = message;
        }

        #endregion

        /// <summary>
        /// Each registration dialog is modal, and the tree is rebuilt after it closes whether or
        /// not anything was registered.
        /// </summary>
        private void RegisterServiceType()
        {
            using (frmRegisterType form = new frmRegisterType(SmartObjectServerConnectionString))
            {
                form.ShowDialog();
            }
            RefreshAll();
        }

        private void RegisterServiceInstance(Guid? guid)
        {
            using (frmRegisterInstance registerForm = new frmRegisterInstance(SmartObjectServerConnectionString, guid))
            {
                registerForm.ShowDialog();
            }
            RefreshAll();
        }

        /// <summary>
        /// Precondition: the parent tree node's Name must hold the service type Guid, which is
        /// passed as the third argument. new Guid throws if the Name is not a Guid.
        /// </summary>
        private void EditServiceInstance()
        {
            using (frmRegisterInstance registerForm = new frmRegisterInstance(SmartObjectServerConnectionString, _selectedServiceInstance.Guid, new Guid(tvMain.SelectedNode.Parent.Name)))
            {
                registerForm.Text = "Edit Service Instance";

                registerForm.ShowDialog();
            }
            RefreshAll();
        }

        /// <summary>
        /// Passes the shared builder's connection string straight to the dialog. No connection is
        /// opened here.
        /// </summary>
        private void ADOQuery(string smartObjectName, string method)
        {
            using (frmADOProvider adoQuery = new frmADOProvider(_smartObjectServerConnectionBuilder.ConnectionString, smartObjectName, method))
            {
                adoQuery.StartPosition = FormStartPosition.CenterParent;
                adoQuery.ShowDialog();
            }
        }

        private void ExportSmartObjects(Guid[] smosGuids, string category)
        {
            using (frmExportSmartObjects exportSmartObjects = new frmExportSmartObjects(_smartObjectServerConnectionBuilder.ConnectionString, smosGuids, category))
            {
                exportSmartObjects.ShowDialog();
            }
        }

        /// <summary>
        /// Import steps: pick a .publish, .sodx or .xml file, parse it into a publish set, read the
        /// server's current SmartObjects and service explorer, and build an
        /// ImportSmartObjectCollection from all three. If the file refers to service instances, the
        /// link dialog lets the user map them to instances on the server, and the service explorer
        /// is then read again. Finally the import dialog receives everything, and the tree is
        /// rebuilt when it closes.
        /// </summary>
        private void ImportSmartObjects()
        {
            // Load the data from file
            String fileName = GetDeploymentPackageFromFile();
            if (String.IsNullOrEmpty(fileName)) return;

            SmartObjectDefinitionsPublish smartObjectDefs = GetSmartObjectsFromFile(fileName);
            // An empty publish set stops here, before any server call.
            if (smartObjectDefs.SmartObjects.Count == 0)
            {
                Common.DisplayError("No smartobjects to deploy in file '" + fileName + "'", this);
                return;
            }

            // Contains the smartobject data found in k2 databases
            CompareSmartObjectCollection compareSmOs = GetSmartObjectExplorer();

            // Contain data regarding the serviceinstances in k2 databases
            ServiceExplorer seExplorer = GetServiceExplorer();

            // Initialize the ImportSmartObjectCollection.
            ImportSmartObjectCollection importSmOs = new ImportSmartObjectCollection(smartObjectDefs, compareSmOs, seExplorer);

            // Populate the list with serviceinstances that been found in the import sodx deployment file.
            List<ServiceInstance> serviceinstances = importSmOs.GetServiceInstances();

            // Refresh the service instances if there are any. This will allow the user to link to the correct EntityId
            if (serviceinstances.Count > 0)
            {
                using (frmLinkServiceInstances frmLinkSis = new frmLinkServiceInstances(serviceinstances, seExplorer, _smartObjectServerConnectionBuilder.ConnectionString))
                {
                    // The mappings are applied only when the dialog returns OK. The reload below
                    // happens whatever the result.
                    if (frmLinkSis.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        importSmOs.UpdateServiceInstances(frmLinkSis.LinkedServiceInstances);

                    // Loaded again, so seExplorer holds the data as it is after linking.
                    seExplorer = this.GetServiceExplorer();
                    importSmOs.UpdateServiceExplorer(seExplorer);
                }
            }

            // Finally run the import form. Most of the mapping should have been done
            using (frmImportSmartObjects importSmartObjects = new frmImportSmartObjects(importSmartObjectCollection: importSmOs,
                                                                                        connectionString: _smartObjectServerConnectionBuilder.ConnectionString,
                                                                                        fileName: fileName,
                                                                                        serviceExplorer: seExplorer,
                                                                                        compareSmOs: compareSmOs,
                                                                                        importedSmartObjects: smartObjectDefs))
            {
                importSmartObjects.StartPosition = FormStartPosition.CenterParent;
                importSmartObjects.ShowDialog();
                RefreshAll();
            }
        }


        /// <summary>
        /// Returns null on Cancel or when no file name was given. ImportSmartObjects treats null as
        /// a signal to stop.
        /// </summary>
        private string GetDeploymentPackageFromFile()
        {
            String fileName;

            OpenFileDialog openDeploymentPackage = new OpenFileDialog();
            openDeploymentPackage.Filter = "SmartObject Publish file(*.publish)|*.publish|SmartObject File(*.sodx)|*.sodx|All Files(*.*)|*.*";

            if (openDeploymentPackage.ShowDialog() == DialogResult.Cancel) return null;

            if (String.IsNullOrEmpty(openDeploymentPackage.FileName)) return null;

            fileName = openDeploymentPackage.FileName;

            return fileName;
        }

        /// <summary>
        /// Opens the management connection. The using block disposes it once the comparison data is
        /// read, even if the read throws.
        /// </summary>
        private CompareSmartObjectCollection GetSmartObjectExplorer()
        {
            ManagementServerConnect();
            using (_smo_ManagementServer.Connection)
            {
                return CompareSmartObjectCollection.Create(_smo_ManagementServer.GetCompareSmartObjects());
            }
        }

        /// <summary>
        /// Same connect-then-dispose pattern. Only the service and service-type level of detail is
        /// requested.
        /// </summary>
        private ServiceExplorer GetServiceExplorer()
        {
            ManagementServerConnect();
            using (_smo_ManagementServer.Connection)
            {
                return SourceCode.SmartObjects.Authoring.ServiceExplorer.Create(_smo_ManagementServer.GetServiceExplorer(ServiceExplorerLevel.Include_Service_ServiceTypes));
            }
        }

        /// <summary>
        /// Picks a parser by file extension, ignoring case. A .sodx file is parsed as one
        /// definition stream, a .xml file as one definition's XML, and anything else (such as
        /// .publish) as a publish document. The first two are wrapped in a one-item publish set so
        /// callers treat every format the same way.
        /// </summary>
        private SmartObjectDefinitionsPublish GetSmartObjectsFromFile(String fileName)
        {
            StringBuilder xmlString = new StringBuilder();

            using (System.IO.FileStream fileStream = System.IO.File.OpenRead(fileName))
            {
                FileInfo file = new FileInfo(fileName);

                if (file.Extension.ToLowerInvariant() == ".sodx")
                {
                    SmartObjectDefinition smoDef = SmartObjectDefinition.Create(fileStream);
                    SmartObjectDefinitionsPublish temp = new SmartObjectDefinitionsPublish();
                    temp.SmartObjects.Add(smoDef);
                    return temp;
                }
                else if (file.Extension.ToLowerInvariant() == ".xml")
                {
                    Byte[] b = new byte[fileStream.Length];
                    UTF8Encoding temp = new UTF8Encoding(true);

                    while (fileStream.Read(b, 0, b.Length) > 0)
                    {
                        xmlString.Append(temp.GetString(b));
                    }

                    SmartObjectDefinition smoDef = new SmartObjectDefinition();
                    smoDef.FromXml(xmlString.ToString());
                    SmartObjectDefinitionsPublish temp2 = new SmartObjectDefinitionsPublish();
                    temp2.SmartObjects.Add(smoDef);
                    return temp2;
                }
                else
                {
                    Byte[] b = new byte[fileStream.Length];
                    UTF8Encoding temp = new UTF8Encoding(true);

                    while (fileStream.Read(b, 0, b.Length) > 0)
                    {
                        xmlString.Append(temp.GetString(b));
                    }

                    // It is a publish file
                    return SmartObjectDefinitionsPublish.Create(xmlString.ToString());
                }
            }
        }

        /// <summary>
        /// An empty list is refused with an error. Otherwise the generator dialog receives the
        /// Guids, the connection string and the category text, which is empty for a single
        /// SmartObject.
        /// </summary>
        private void GenerateClass(List<Guid> smartObjects, string category)
        {
            if (smartObjects.Count == 0)
            {
                Common.DisplayError("No SmartObjects to generate class", this);
                return;
            }

            using (frmGenerateClass frmGenerate = new frmGenerateClass(smartObjects, _smartObjectServerConnectionBuilder.ConnectionString, category))
            {
                frmGenerate.ShowDialog();
            }
        }

        /// <summary>
        /// Handle uppercase and lowercase hex, with or without
        /// enclosing brackets (and optional leading "{", trailing "}").
        /// 
        /// Recognise and accept all these patterns:
        /// ^[A-Fa-f0-9]{32}$
        /// ^({|\()?[A-Fa-f0-9]{8}-([A-Fa-f0-9]{4}-){3}[A-Fa-f0-9]{12}(}|\))?$
        /// ^({)?[0xA-Fa-f0-9]{3,10}(, {0,1}[0xA-Fa-f0-9]{3,6}){2}, {0,1}({)([0xA-Fa-f0-9]{3,4}, {0,1}){7}[0xA-Fa-f0-9]{3,4}(}})$
        /// </summary>
        /// <param name="s"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool GuidTryParse(string s, out Guid result)
        {
            // Unlike the Framework's TryParse pattern, a null argument throws
            // ArgumentNullException instead of returning false.
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            string hexPattern = "^[A-Fa-f0-9]{32}$|" +
                                "^({|\\()?[A-Fa-f0-9]{8}-([A-Fa-f0-9]{4}-){3}[A-Fa-f0-9]{12}(}|\\))?$|" +
                                "^({)?[0xA-Fa-f0-9]{3,10}(, {0,1}[0xA-Fa-f0-9]{3,6}){2}, {0,1}({)([0xA-Fa-f0-9]{3,4}, {0,1}){7}[0xA-Fa-f0-9]{3,4}(}})$";

            // A new Regex is built on every call. On a match, the Guid constructor does the actual
            // conversion. On no match, the method returns false with Guid.Empty.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(hexPattern);
            if (r.Match(s).Success)
            {
                result = new Guid(s);
                return true;
            }

            result = Guid.Empty;
            return false;
        }


        public DialogResult DisplayQuestion(string question, string caption)
        {
            return Common.DisplayQuestion(question, caption);
        }

        /// <summary>
        /// Searches the folder tree depth-first and returns a backslash-separated path of display
        /// names to the folder holding the service object, or an empty string if no folder holds
        /// it. Subfolders are searched before the folder's own list. If a folder's display name is
        /// empty, a match below it is not returned at that level and the search moves on. Example:
        /// Root &gt; A &gt; B with the object in B gives "Root\A\B".
        /// </summary>
        private string FindServiceObject(Folder folder, ServiceObject serviceObject)
        {
            if (folder.Folders.Count > 0)
            {
                foreach (Folder subFolder in folder.Folders)
                {
                    string result = FindServiceObject(subFolder, serviceObject);

                    if (!String.IsNullOrEmpty(result) && !String.IsNullOrEmpty(folder.Metadata.DisplayName))
                    {
                        return String.Format("{0}\\{1}", folder.Metadata.DisplayName, result);
                    }
                }
            }

            if (folder.ServiceObjects.Contains(serviceObject))
            {
                return folder.Metadata.DisplayName;
            }

            return String.Empty;
        }

        #region "Events"

        void _serviceObject_ServiceObjectSelected(ServiceObject serviceObject, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = cmsServiceObject;
            this.ShowContextMenuStrip(treeNode);
            _selectedServiceObject = serviceObject;
        }

        /// <summary>
        /// Stores the selected object as the menu's Tag, which CheckSmartObject and
        /// CheckSmartObjectInfo later read. Delete is hidden for system SmartObjects. Its separator
        /// stays visible unless the object is a system SmartObject and has no category.
        /// </summary>
        void tnSmartObject_SmartObjectSelected(object smartObject, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = this.cmsSmartObject;
            treeNode.ContextMenuStrip.Tag = smartObject;

            Category category = null;
            bool systemSmartObject = false;
            if (smartObject is SmartObjectInfoTag)
            {
                SmartObjectInfoTag smotag = smartObject as SmartObjectInfoTag;
                category = smotag.Category;
                foreach (SmartObjectInfoType type in smotag.SmartObject.Types)
                {
                    // A type counts as system only when it equals the combined Service | System
                    // flags exactly. A value with just one of those flags, or with extra flags,
                    // does not match.
                    if (type == (SmartObjectInfoType.Service | SmartObjectInfoType.System))
                    {
                        systemSmartObject = true;
                        break;
                    }
                }
            }

            if (systemSmartObject)
            {
                tsmDeleteSmartObject.Visible = false;
            }
            else
            {
                tsmDeleteSmartObject.Visible = true;
            }

            if (category == null && systemSmartObject)
            {
                tsmDeleteSeperator.Visible = false;
            }
            else
            {
                tsmDeleteSeperator.Visible = true;
            }

            this.ShowContextMenuStrip(treeNode);
        }

        void tnSmartMethod_SmartMethodSelected(SmartMethodInfo smartMethod, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = this.cmsSmartObjectMethod;
            this.ShowContextMenuStrip(treeNode);
            _selectedSmartMethodInfo = smartMethod;
        }

        /// <summary>
        /// A string Tag marks the node for all SmartObjects. For it, only items whose text contains
        /// "Refresh" stay visible, and the stored category and Guids are left unchanged. Any other
        /// Tag shows every item and stores the category (null if the Tag is not a Category)
        /// together with its Guids.
        /// </summary>
        void tnSmartObject_SmartCategorySelected(Guid[] smartObjectGuids, TreeNode treeNode)
        {
            if (treeNode.Tag is String)
            {
                // Only allow refresh if clicked on all smartobjects
                foreach (ToolStripItem item in cmsSmartObjectCategory.Items)
                {
                    if (item.Text.Contains("Refresh"))
                    {
                        item.Visible = true;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
            }
            else
            {
                foreach (ToolStripItem item in cmsSmartObjectCategory.Items)
                {
                    item.Visible = true;
                }

                _selectedCategory = treeNode.Tag as Category;
                selectedSmartObjectGuids = smartObjectGuids;
            }

            treeNode.ContextMenuStrip = this.cmsSmartObjectCategory;
            this.ShowContextMenuStrip(treeNode);
        }

        void tnServiceExplorer_ServiceInstanceSelected(ServiceInstance serviceInstance, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = cmsServiceInstance;
            this.ShowContextMenuStrip(treeNode);
            _selectedServiceInstance = serviceInstance;
        }

        void tnServiceExplorer_ServiceTypeSelected(Service service, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = cmsServiceType;
            this.ShowContextMenuStrip(treeNode);
            _serviceType = service;
        }

        /// <summary>
        /// Association nodes get a separate menu for SmartObject associations and for service
        /// object associations. Neither handler stores the association, because the menu actions
        /// read it from the selected node's Tag.
        /// </summary>
        void tnSmartObject_AssociationSelected(AssociationDefinition association, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = this.cmsSmartObjectAssociation;
            this.ShowContextMenuStrip(treeNode);
        }

        void tnServiceObject_AssociationSelected(AssociationDefinition association, TreeNode treeNode)
        {
            treeNode.ContextMenuStrip = this.cmsServiceObjectAssociation;
            this.ShowContextMenuStrip(treeNode);
        }

        /// <summary>
        /// Skipped while _isMouseDoubleClick is set, so a double-click runs the default item
        /// without the menu popping up.
        /// </summary>
        private void ShowContextMenuStrip(TreeNode treeNode)
        {
            if (_isMouseDoubleClick == false)
                treeNode.ContextMenuStrip.Show();
        }

        void refresher_ServerError(Exception ex)
        {
            UpdateStatus(ex);
        }
        #endregion

        #region "Connection - Management"
        /// <summary>
        /// Creates the client and its connection when missing, and opens the connection only if it
        /// is not already open. Calling it while connected only updates the status-bar "host:port"
        /// label.
        /// </summary>
        private void ManagementServerConnect()
        {
            if (_smo_ManagementServer == null)
                _smo_ManagementServer = new SmartObjectManagementServer();

            if (_smo_ManagementServer.Connection == null)
                _smo_ManagementServer.CreateConnection();

            if (!_smo_ManagementServer.Connection.IsConnected)
                _smo_ManagementServer.Connection.Open(SmartObjectServerConnectionString);

            ChangeServerStatus();
        }

        private void ChangeServerStatus()
        {
            tssServer.Text = String.Format("{0}:{1}", _smartObjectServerConnectionBuilder.Host, _smartObjectServerConnectionBuilder.Port);
        }

        /// <summary>
        /// Closes the connection only if it is open. The client object is kept for the next
        /// connect.
        /// </summary>
        private void ManagementServerCloseConnection()
        {
            if (_smo_ManagementServer != null)
            {
                if (_smo_ManagementServer.Connection != null)
                {
                    if (_smo_ManagementServer.Connection.IsConnected)
                        _smo_ManagementServer.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Same pattern as ManagementServerConnect, for the service management client. It starts by
        /// clearing the busy state.
        /// </summary>
        private void ServiceManagementServerConnect()
        {
            Common.Stop(this);
            if (_service_ManagementServer == null)
                _service_ManagementServer = new ServiceManagementServer();

            if (_service_ManagementServer.Connection == null)
                _service_ManagementServer.CreateConnection();

            if (!_service_ManagementServer.Connection.IsConnected)
                _service_ManagementServer.Connection.Open(SmartObjectServerConnectionString);

            ChangeServerStatus();
        }

        private void ServiceManagementServerCloseConnection()
        {
            Common.Stop(this);

            if (_service_ManagementServer != null)
            {
                if (_service_ManagementServer.Connection != null)
                {
                    if (_service_ManagementServer.Connection.IsConnected)
                        _service_ManagementServer.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Same pattern again, for the category server. It also starts by clearing the busy state.
        /// </summary>
        private void CategoryServerConnect()
        {
            Common.Stop(this);
            if (_categoryServer == null)
                _categoryServer = new CategoryServer();

            if (_categoryServer.Connection == null)
                _categoryServer.CreateConnection();

            if (!_categoryServer.Connection.IsConnected)
                _categoryServer.Connection.Open(SmartObjectServerConnectionString);

            ChangeServerStatus();
        }

        private void CategoryServerCloseConnection()
        {
            Common.Stop(this);

            if (_categoryServer != null)
            {
                if (_categoryServer.Connection != null)
                {
                    if (_categoryServer.Connection.IsConnected)
                        _categoryServer.Connection.Close();
                }
            }
        }
        #endregion

        #region "Drag Drop"

        /// <summary>
        /// Selects the node under the mouse on any button press, so a right-click selects too.
        /// SelectedNode then matches the node whose menu is shown, which the association and
        /// double-click handlers rely on.
        /// </summary>
        void tvMain_MouseDown(object sender, MouseEventArgs e)
        {
            tvMain.SelectedNode = tvMain.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// Only SmartObject nodes can be dragged. A right-button drag offers Move and requires the
        /// node to belong to a category. A left-button drag offers Copy whether or not the node has
        /// a category.
        /// </summary>
        void tvMain_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode treeNode = (e.Item as TreeNode);

            if (treeNode.Tag is SmartObjectInfoTag)
            {
                Category category = (treeNode.Tag as SmartObjectInfoTag).Category;
                if (e.Button == MouseButtons.Right)
                {
                    if (category != null)
                        DoDragDrop(e.Item, DragDropEffects.Move);
                }
                else
                {
                    DoDragDrop(e.Item, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Accepts the drag only while the cursor is over a node tagged with a Category.
        /// Cursor.Position is in screen coordinates, so it is converted to the tree's client
        /// coordinates before GetNodeAt.
        /// </summary>
        void tvMain_DragEnter(object sender, DragEventArgs e)
        {
            TreeNode NodeOver = this.tvMain.GetNodeAt(this.tvMain.PointToClient(Cursor.Position));

            if (NodeOver == null || NodeOver.Tag == null || !(NodeOver.Tag is Category))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Drops a SmartObject onto a category. For a Move out of an existing category, the old
        /// CategoryData entry whose text matches the Guid is deleted first. The SmartObject is then
        /// added to the target category under its display name. A SmartObject with no category is
        /// always copied. The question uses the effect's name, for example "Do you want to Move 'X'
        /// to category 'Y'?".
        /// </summary>
        void tvMain_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode NodeOver = this.tvMain.GetNodeAt(this.tvMain.PointToClient(Cursor.Position));
            // Getting the data by the TreeNode type name returns the node that tvMain_ItemDrag
            // passed to DoDragDrop.
            TreeNode itemToBeMoved = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            if (NodeOver == null || !(NodeOver.Tag is Category) || itemToBeMoved.Tag == null)
                return;

            String name;
            String guidString;
            Category currentCategory;
            if (itemToBeMoved.Tag is SmartObjectInfoTag)
            {
                SmartObjectInfoTag SO = (itemToBeMoved.Tag as SmartObjectInfoTag);
                guidString = SO.SmartObject.Guid.ToString();
                name = SO.SmartObject.Metadata.DisplayName;
                currentCategory = SO.Category;
            }
            else
            {
                return;
            }

            if (currentCategory == null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                string currentCategoryName = currentCategory.Metadata.DisplayName;
            }

            Category category = (NodeOver.Tag as Category);
            string question = String.Format("Do you want to {0} '{1}' to category '{2}'?", e.Effect.ToString(), name, category.Metadata.DisplayName);
            string caption = "Move/Copy SmartObject";

            if (DisplayQuestion(question, caption) == DialogResult.Yes)
            {
                try
                {
                    CategoryServerConnect();
                    if (currentCategory != null && e.Effect == DragDropEffects.Move)
                    {
                        CategoryData foundCategoryData = null;
                        foreach (CategoryData categoryData in currentCategory.DataList)
                        {
                            // Matched by exact string equality with Guid.ToString(), so the stored
                            // text must be in the same lowercase hyphenated form.
                            if (categoryData.Data == guidString)
                            {
                                foundCategoryData = categoryData;
                                break;
                            }
                        }

                        if (foundCategoryData != null)
                        {
                            _categoryServer.DeleteCategoryData(foundCategoryData);
                            this.RefreshAll();
                        }
                    }

                    // Runs for both Copy and Move. For a Move it comes after the removal above.
                    _categoryServer.AddCategoryData(category, guidString, CategoryServer.dataType.SmartObject, name);

                    RefreshAll();
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex, this);
                }
                finally
                {
                    CategoryServerCloseConnection();
                }
            }
            // Repaints the form, which erases the arrow drawn by DrawAddToFolderPlaceholder.
            this.Refresh();
        }

        /// <summary>
        /// The node the drop arrow is currently drawn beside. DragOver uses it to redraw only when
        /// the hovered category changes, and to erase the arrow when the cursor leaves valid
        /// targets.
        /// </summary>
        TreeNode _currentOverCategory;

        void tvMain_DragOver(object sender, DragEventArgs e)
        {
            TreeNode NodeOver = this.tvMain.GetNodeAt(this.tvMain.PointToClient(Cursor.Position));
            TreeNode itemToBeMoved = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            Category currentCategory;
            if (itemToBeMoved != null && itemToBeMoved.Tag is SmartObjectInfoTag)
            {
                currentCategory = (itemToBeMoved.Tag as SmartObjectInfoTag).Category;
            }
            else
            {
                return;
            }

            // Rejects any node that is not a category, and also the same Category object the
            // SmartObject already belongs to.
            if (NodeOver == null || NodeOver.Tag == null || !(NodeOver.Tag is Category) || (NodeOver.Tag as Category) == currentCategory)
            {
                e.Effect = DragDropEffects.None;
                if (_currentOverCategory != null)
                    this.Refresh();
                _currentOverCategory = null;
                return;
            }

            e.Effect = e.AllowedEffect;
            if (NodeOver != _currentOverCategory)
            {
                DrawAddToFolderPlaceholder(NodeOver);
                _currentOverCategory = NodeOver;
            }
        }

        /// <summary>
        /// Paints a small filled arrow just right of the node's label, pointing left at it, with
        /// its tip 4 pixels left of its base at the node's vertical middle. Refresh runs first to
        /// erase any earlier arrow. Example: bounds Right 100, Y 20, Height 16 give base x 106 and
        /// middle y 28, so the points are (106,32), (106,32), (102,28), (102,27), (106,23).
        /// </summary>
        private void DrawAddToFolderPlaceholder(TreeNode NodeOver)
        {
            Graphics g = this.tvMain.CreateGraphics();
            int point = NodeOver.Bounds.Right + 6;
            Point[] p = { new Point(point, (NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2) + 4), 
                          new Point(point, (NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2) + 4), 
                          new Point(point - 4, NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2), 
                          new Point(point - 4, (NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2) - 1), 
                          new Point(point, (NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2) - 5) };
            this.Refresh();
            g.FillPolygon(Brushes.Black, p);
        }

        #endregion

        private void tsbDeleteMultiSmartObjects_Click(object sender, EventArgs e)
        {
            using (frmDeleteMultipleSmartObjects deleteMultipleSmartObjects = new frmDeleteMultipleSmartObjects())
            {
                if (!deleteMultipleSmartObjects.IsDisposed)
                    deleteMultipleSmartObjects.ShowDialog();
            }
        }

        private void tsmADOQuery_Click(object sender, EventArgs e)
        {
            ADOQuery(String.Empty, String.Empty);
        }

        /// <summary>
        /// Removes the association from its owning definition in memory, publishes that
        /// definition's deploy XML again, and rebuilds the tree. The using block disposes the
        /// management connection afterwards. Exceptions are not caught here; the finally block only
        /// resets the busy state.
        /// </summary>
        private void tsmDeleteAssociation_Click(object sender, EventArgs e)
        {
            if (tvMain.SelectedNode == null || !(tvMain.SelectedNode.Tag is AssociationDefinition))
                return;

            AssociationDefinition association = (tvMain.SelectedNode.Tag as AssociationDefinition);
            string question = String.Format("Do you want to delete the association [{0}] from SmartObject [{1}]? ", association.AssociationDisplay.DisplayName, association.SmartObjectDefinition.Metadata.DisplayName);
            string caption = "Delete Assocation";

            if (DisplayQuestion(question, caption) == DialogResult.Yes)
            {
                Common.Busy(this);
                try
                {
                    SmartObjectDefinition smoDef = association.SmartObjectDefinition;
                    smoDef.RemoveAssociation(association);
                    ManagementServerConnect();

                    using (_smo_ManagementServer.Connection)
                    {
                        _smo_ManagementServer.PublishSmartObject(smoDef.ToSmartObjectDeployXml());
                    }

                    RefreshAll();
                }
                finally
                {
                    Common.Stop(this);
                }
            }
        }

        /// <summary>
        /// Opens the association dialog on the selected node's AssociationDefinition, and always
        /// rebuilds the tree after it closes.
        /// </summary>
        private void tsmEditAssociation_Click(object sender, EventArgs e)
        {
            if (tvMain.SelectedNode == null || !(tvMain.SelectedNode.Tag is AssociationDefinition))
                return;

            using (frmDisplayAssociation displayAssociation = new frmDisplayAssociation(tvMain.SelectedNode.Tag as AssociationDefinition))
            {
                displayAssociation.StartPosition = FormStartPosition.CenterParent;
                displayAssociation.ShowDialog();

                RefreshAll();
            }
        }

        /// <summary>
        /// Service object association nodes carry a TagDetails wrapper, and its inner Tag holds the
        /// AssociationDefinition. Any other kind of Tag makes this handler return without doing
        /// anything.
        /// </summary>
        private void tsmDisplayServiceObjectAssociation_Click(object sender, EventArgs e)
        {
            if (tvMain.SelectedNode == null)
                return;

            frmSmartObjectServiceTester.ServiceExplorerTreeNode.TagDetails detail = (tvMain.SelectedNode.Tag as frmSmartObjectServiceTester.ServiceExplorerTreeNode.TagDetails);

            if (detail == null)
                return;

            AssociationDefinition association = detail.Tag as AssociationDefinition;

            if (association == null)
                return;

            using (frmDisplayAssociation displayAssociation = new frmDisplayAssociation(association))
            {
                displayAssociation.StartPosition = FormStartPosition.CenterParent;
                displayAssociation.ShowDialog();

                RefreshAll();
            }
        }

        #region Window position

        /// <summary>
        /// A stored Location of (0,0) is treated as "nothing saved", so the designer's size and
        /// position are kept.
        /// </summary>
        private void frmSmartObjectServiceTester_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.Location == new Point(0, 0))
                return;

            this.Location = Properties.Settings.Default.Location;
            this.Size = Properties.Settings.Default.Size;
        }

        /// <summary>
        /// Size and location are stored only in the Normal state, so a maximized or minimized
        /// window's bounds are never saved. The settings are saved in every case.
        /// </summary>
        private void frmSmartObjectServiceTester_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.Size = this.Size;
                Properties.Settings.Default.Location = this.Location;
            }

            Properties.Settings.Default.Save();
        }

        #endregion

        #region Search SmartObject Options

        private void tsmSearchSmOs_Click(object sender, EventArgs e)
        {
            using (frmSearchSmartObjects searchSos = new frmSearchSmartObjects())
            {
                searchSos.ShowDialog();
            }
        }

        #endregion

        #region Generate SmartObject
        /// <summary>
        /// Same pattern as tsmCreateSmartObjects_Click: it throws when no instance is selected;
        /// otherwise it opens the generation dialog for the instance Guid and rebuilds the tree
        /// afterwards.
        /// </summary>
        private void tsmGenerateSmartObjects_Click(object sender, EventArgs e)
        {
            if (_selectedServiceInstance == null)
                throw new Exception("No serviceinstance selected");

            using (frmGenerateSmartObjects formGenerate = new frmGenerateSmartObjects(_selectedServiceInstance.Guid))
            {
                formGenerate.ShowDialog();
            }
            RefreshAll();
        }

        #endregion
    }
}
