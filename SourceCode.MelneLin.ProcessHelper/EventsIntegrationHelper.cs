/*
 * Builds and drives a lazily filled WinForms tree of a SharePoint site for event-based processes.
 * A root site node holds a document-library branch and a list branch, and each library or list
 * found gets child nodes named after the ListItemEvents and ListEvents enum values. LoadView
 * resets the loaded flag and calls LoadTreeView, which picks the site URL, builds the top nodes
 * and attaches the mouse and drag handlers. Pressing a branch node runs interop_MouseDown, which
 * uses the node's PropertyBag value to decide whether to query SharePoint through a Browser and
 * fill the branch's children. The startdrag field is shared by the mouse and drag handlers to
 * decide when a press opens an item and when a drag may begin.
 */
using System;
using System.Collections.Generic;
using SourceCode.Workflow.Design.SharePoint.Events;
using SourceCode.Workflow.Authoring;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Validation;
using SourceCode.Workflow.SharePoint.Common;
using SourceCode.Workflow.Common.SharePoint.Events;
using SourceCode.MelneLin;
using SourceCode.SharePoint.WebServices;
using SourceCode.MelneLin.ProcessHelper.Resources;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Resources;

namespace SourceCode.MelneLin.ProcessHelper
{
    /// <summary>
    /// Class that handles the main process helper treeview for events.
    /// </summary>
    public class EventsIntegrationHelper
    {
        #region Private Variables

        /// <summary>
        /// Process definition whose MetaData design-time value supplies the default site URL in
        /// LoadTreeView.
        /// </summary>
        private EventsPropertyWizardDefinition _Definition = null;
        /// <summary>
        /// Last mouse position over the tree, written by tree_MouseMove and read by tree_ItemDrag.
        /// </summary>
        private System.Drawing.Point pnt;
        /// <summary>
        /// Reset to false by LoadView and set to true once a library or list child has been added
        /// under a branch; exposed through HasLoaded.
        /// </summary>
        private bool _hasLoaded = false;
        private TreeView _treeView;

        private K2ApplicationManager _applicationManager;
        /// <summary>
        /// Site URL chosen in the edit dialog; when non-empty it takes priority over the
        /// definition's URL in LoadTreeView.
        /// </summary>
        private string _site;

        #endregion

        #region Constructors

        /// <summary>
        /// Deafult constructor that takes the ApplicationManager, TreeView and the Defintion.
        /// </summary>
        /// <param name="AppManager">MelneLin Application Manager.</param>
        /// <param name="TreeView">Main TreeView.</param>
        /// <param name="definition">Interop Definition.</param>
        public EventsIntegrationHelper(IApplicationManager AppManager, TreeView TreeView, EventsPropertyWizardDefinition definition)
        {
            // The cast to the concrete K2ApplicationManager means an IApplicationManager of any
            // other type fails here with an InvalidCastException.
            _applicationManager = (SourceCode.MelneLin.K2ApplicationManager)AppManager;
            this.MainTreeView = TreeView;
            // interop_MouseDown compares the tree's Tag against this value, so the tree must still
            // carry it for presses to open items.
            this.MainTreeView.Tag = Resource.String_PRocessHelper_EVENTS;
            _Definition = definition;
            
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the K2 Exception Manager
        /// </summary>
        public K2ExceptionManager K2ExceptionManager
        {
            get
            {
                // Resolved from the application manager on every access; the catch blocks in this
                // class report errors through it.
                return (K2ExceptionManager)ApplicationManager.GetService(typeof(IExceptionManager));
            }
        }

        /// <summary>
        /// Indicates whether the treeview has loaded.
        /// </summary>
        public bool HasLoaded
        {
            get { return _hasLoaded; }
            set { _hasLoaded = value; }
        }

        /// <summary>
        /// Gets or sets the TreeView.
        /// </summary>
        public TreeView MainTreeView
        {
            get { return _treeView; }
            set { _treeView = value; }
        }

        /// <summary>
        /// Gets or sets the Application Manager.
        /// </summary>
        public K2ApplicationManager ApplicationManager
        {
            get { return _applicationManager; }
            set { _applicationManager = value; }
        }

        /// <summary>
        /// Gets the K2 Environment.
        /// </summary>
        public K2Environment K2Environment
        {
            // itemEdit_Click uses this to reach the main form that owns the site dialog.
            get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
        }

        /// <summary>
        /// Gets or sets the Site URL
        /// </summary>
        public string Site
        {
            get { return _site; }
            set { _site = value; }
        }

        #endregion

        #region Event Methods

        void K2Environment_ActiveItemChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts a drag only when the preceding MouseDown armed startdrag, then disarms it, so one
        /// press yields at most one drag; the payload wraps the sender under the persistable-object
        /// format name from Resource2.
        /// </summary>
        private void tree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = MainTreeView.GetNodeAt(pnt);
            System.Windows.DataObject data = new System.Windows.DataObject(Resource2.String_Enviroment_PresistableObjFormat, sender);
            if (startdrag)
            {
                MainTreeView.DoDragDrop(data, DragDropEffects.All);
                startdrag = false;
            }
            
        }

        private void MainTreeView_MouseLeave(object sender, MouseEventArgs e)
        {
            startdrag = false;
        }


        private void tree_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void tree_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Starts true, so interop_MouseDown ignores presses until a MouseUp or MouseLeave has
        /// cleared it; a handled press sets it back to true to arm tree_ItemDrag.
        /// </summary>
        bool startdrag = true;

        private void tree_MouseMove(object sender, MouseEventArgs e)
        {
            // Stored for tree_ItemDrag, which looks up the node under the last recorded point.
            pnt = new System.Drawing.Point(e.X, e.Y);
            TreeNode node = MainTreeView.GetNodeAt(pnt);

        }
        private void interop_MouseUp(object sender, MouseEventArgs e)
        {
           // Clearing here lets the next press be handled by interop_MouseDown.
           startdrag = false;
        }
        /// <summary>
        /// Fills a Libraries or Lists branch on the first press, using a single empty-text
        /// placeholder child as the marker that the branch has not been loaded. Any exception is
        /// published, and the busy text is cleared in finally, which also runs on every early
        /// return.
        /// </summary>
        private void interop_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The same TreeView is reused by other helper views with a different Tag, so
                // presses are ignored unless the tree is currently showing the events view.
                if ((string)((TreeView)sender).Tag != SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_PRocessHelper_EVENTS)
                    return;
                
                if (startdrag)
                {
                    return;
                }
                _applicationManager.Wait = "Opening item";
                Point convertPoint = new Point(e.X, e.Y);
                // Arms tree_ItemDrag; the press is otherwise treated as a click that may open a
                // node.
                startdrag = true;
                TreeNode selectedNode = MainTreeView.GetNodeAt(convertPoint);
                // Pressing empty space leaves the previous selection in place, so the checks below
                // then apply to that node.
                if (selectedNode != null)
                    MainTreeView.SelectedNode = selectedNode;


                if (MainTreeView.SelectedNode == null)
                {
                    //No node selected.  Exit early.
                    return;
                }
                if (MainTreeView.SelectedNode.IsExpanded)
                {
                    //We have already loaded the nodes children, for current node.  Exit early.
                    return;
                }
                // A branch built by CreateMainDocumentNode or CreateMainListNode has exactly one
                // child with empty text; two or more children, or one child with text, means the
                // branch was already filled. A branch whose earlier query returned nothing has no
                // children and is queried again.
                if (MainTreeView.SelectedNode.Nodes.Count > 0)
                {
                    if (MainTreeView.SelectedNode.Nodes.Count >= 2)
                    {
                        //We have already loaded the nodes children, and the placeholder, for current node.  Exit early.
                        return;
                    }
                    if (MainTreeView.SelectedNode.Nodes[0].Text != "")
                    {
                        //We have previously loaded the nodes children, for current node.  Exit early.
                        return;
                    }
                }
                if (!(MainTreeView.SelectedNode.Tag is PropertyBag))
                {
                    //No tag exists on the node, therefore I don't know what is expected.  Exit early.
                    return;
                }

                string SharePointSite = ((PropertyBag)MainTreeView.SelectedNode.Tag).SiteURL;
                string bagValue = ((PropertyBag)MainTreeView.SelectedNode.Tag).Value;
                // Removes the placeholder before filling; root and static nodes keep their
                // children. Event leaf nodes reach this point too, carry the static value and
                // match neither branch below, so pressing them changes nothing.
                if (bagValue != Resource.String_ProcessHelper_ROOT && bagValue != Resource.String_ProcessHelper_STATICITEM)               
                {
                    MainTreeView.SelectedNode.Nodes.Clear();
                }

                // The bag value is the resource text the branch was given when built, so these
                // comparisons depend on CreateMainDocumentNode and CreateMainListNode using the
                // same resources.
                if (bagValue.Equals(Resource.String_ProcessHelper_Libraries))
                {
                    //Fill out the directory structure and files on Document Libraries/Templates
                    CreateDocumentNodeChildren(SharePointSite, MainTreeView.SelectedNode);
                }
                
                if (bagValue.Equals(Resource.String_PRocessHelper_Lists))
                {
                    CreateListNodeChildren(SharePointSite, MainTreeView.SelectedNode);
                    //Fill out the directory structure and files on Lists.                    
                }

                return;
            }
            catch (Exception ex)
            {
                this.K2ExceptionManager.PublishException(ex);
            }
            finally
            {
                _applicationManager.Wait = string.Empty;
            }
            
        }

        /// <summary>
        /// Shows the site dialog modally over the main form, stores its Site and rebuilds the tree;
        /// if the dialog leaves Site empty, LoadTreeView falls back to the definition's URL.
        /// </summary>
        private void itemEdit_Click(object sender, EventArgs e)
        {
            

            frmSiteLocation frmSiteEdit = new frmSiteLocation(this.ApplicationManager);            
            frmSiteEdit.ShowDialog(this.K2Environment.ApplicationManager.MainForm);
            Site = frmSiteEdit.Site;
            frmSiteEdit.Dispose();
            frmSiteEdit = null;

            LoadView();
        }

        private void itemRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilding discards all filled branches, so each is queried again on its next press.
            LoadView();
        }

        private void MainTreeView_MouseLeave(object sender, EventArgs e)
        {
            startdrag = false;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the loaded flag before rebuilding; called after construction and by both
        /// context-menu items.
        /// </summary>
        public void LoadView()
        {
            _hasLoaded = false;
            LoadTreeView();
        }

        /// <summary>
        /// Gets just the filename from a URL.
        /// </summary>
        /// <param name="path">Path.</param>
        /// <returns>Filename from path.</returns>
        public static string FileName(string path)
        {
            try
            {
                string[] tmpList = path.Split('/');
                return tmpList[(tmpList.Length - 1)];
            }
            catch
            {
                return path;
            }
        }

        #endregion

        #region Private Methods

        private void LoadTreeView()
        {
            // The keys added here are the names the nodes use in ImageKey and SelectedImageKey.
            ImageList imageList = new ImageList();
            imageList.Images.Add(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointdocument, Resource.Document_library);
            imageList.Images.Add(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointlist, Resource.Generic_List);
            imageList.Images.Add(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointcontenttype, Resource.Content_type);
            imageList.Images.Add(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharePointSite, Resource.Site_instance);
            imageList.Images.Add(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_user, Resource.User);
            imageList.Images.Add(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent, Resource.spevent);

            MainTreeView.ImageList = imageList;
            
            // Handlers are wired here rather than in the constructor, so no presses or drags are
            // handled until LoadView has run.
            MainTreeView.MouseLeave += new EventHandler(MainTreeView_MouseLeave);
            MainTreeView.MouseDown += new MouseEventHandler(interop_MouseDown);
            MainTreeView.MouseUp += new MouseEventHandler(interop_MouseUp);
            MainTreeView.MouseMove += new MouseEventHandler(tree_MouseMove);
            MainTreeView.DragDrop += new DragEventHandler(tree_DragDrop);
            MainTreeView.DragOver += new DragEventHandler(tree_DragOver);
            MainTreeView.ItemDrag += new ItemDragEventHandler(tree_ItemDrag);
            
            // Clearing before the URL checks means an empty or non-http URL leaves an empty tree.
            MainTreeView.Nodes.Clear();

            string _SharePointURL = _Definition.DesignTimeValues.MetaData.DesignTimeValue.ToString();


            if (Site != null && Site != string.Empty)
            {
                _SharePointURL = Site;
            }

            if (_SharePointURL == string.Empty)
            {
                return;
            }

            // Compared case-insensitively by lower-casing the URL; a value without the
            // String_ProcessHelper_http resource text builds no nodes.
            if (!_SharePointURL.ToLower().Contains(SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_http))
            {
                return; 
            }

            _SharePointURL = (new K2Uri(_SharePointURL)).FormatURI(false);

            if (_SharePointURL.Substring(_SharePointURL.Length - 1) == "/")
            {
                _SharePointURL = _SharePointURL.Substring(0, _SharePointURL.Length - 1);
            }

            MainTreeView.Nodes.Clear();     
            if (_SharePointURL != string.Empty)
            {
                
                TreeNode mainNode = new TreeNode();
                mainNode.Text = _SharePointURL;
                // The ROOT value stops interop_MouseDown from clearing the root's children when it
                // is pressed.
                PropertyBag bag = new PropertyBag(_SharePointURL, Resource.String_ProcessHelper_ROOT);
                mainNode.Tag = bag;
                mainNode.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharePointSite;
                mainNode.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharePointSite;

                ContextMenuStrip ctxStrip = new ContextMenuStrip();

                // Index 0 is Refresh and index 1 is Edit; the text, image and click wiring below
                // rely on that order.
                ToolStripMenuItem[] ctxItems = new ToolStripMenuItem[2];
                for (int i = 0; i <= 1; i++)
                {
                    ctxItems[i] = new ToolStripMenuItem();
                }

                ctxItems[0].Text = Resource2.String_ProcessHelper_ContextRefresh;
                ctxItems[1].Text = Resource2.String_ProcessHelper_ContextEdit;

                ctxItems[0].Image = Resource2.Image_Refresh_16x16;
                ctxItems[1].Image = Resource2.Image_Edit_16x16;


                ctxItems[0].Click += new EventHandler(itemRefresh_Click);
                ctxItems[1].Click += new EventHandler(itemEdit_Click);

                ctxStrip.Items.AddRange(ctxItems);

                mainNode.ContextMenuStrip = ctxStrip;

                
                TreeNode libraryNodes = CreateMainDocumentNode(_SharePointURL);
                TreeNode listNodes = CreateMainListNode(_SharePointURL);
                // Each branch is added only when its resource text is non-empty.
                if (libraryNodes.Text != string.Empty)
                {
                    mainNode.Nodes.Add(libraryNodes);
                }
                if (listNodes.Text != string.Empty)
                {
                    mainNode.Nodes.Add(listNodes);
                }
                MainTreeView.Nodes.Add(mainNode);
            }
        }

        /// <summary>
        /// Builds the Libraries branch with an empty placeholder child so the tree shows an expand
        /// marker before any query; interop_MouseDown recognises that single empty child as
        /// unloaded.
        /// </summary>
        private TreeNode CreateMainDocumentNode(string _SharePointURL)
        {
            TreeNode mainNode = new TreeNode();
            TreeNode childNode = new TreeNode();
            PropertyBag bag = new PropertyBag(_SharePointURL, Resource.String_ProcessHelper_Libraries);

            mainNode.Text = Resource.String_ProcessHelper_Libraries;
            mainNode.Tag = bag;
            mainNode.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointdocument;
            mainNode.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointdocument;
            mainNode.Nodes.Add(childNode);

           
            return mainNode;
        }

        /// <summary>
        /// Same shape as the Libraries branch but tagged with the Lists value, which routes a press
        /// to CreateListNodeChildren.
        /// </summary>
        private TreeNode CreateMainListNode(string _SharePointURL)
        {
            TreeNode mainNode = new TreeNode();
            TreeNode childNode = new TreeNode();
            PropertyBag bag = new PropertyBag(_SharePointURL, Resource.String_PRocessHelper_Lists);

            mainNode.Text = Resource.String_PRocessHelper_Lists;
            mainNode.Tag = bag;
            mainNode.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointlist;
            mainNode.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointlist;
            mainNode.Nodes.Add(childNode);

            return mainNode;
        }

        /// <summary>
        /// Queries the site's document libraries and adds one node per library whose BaseType is
        /// DocumentLibrary, each holding event-name leaves. Errors are published, and nodes added
        /// before the failure stay under the parent.
        /// </summary>
        private void CreateDocumentNodeChildren(string _SharePointURL, TreeNode parent)
        {

            try
            {

                SourceCode.Workflow.SharePoint.Common.Browser Browser = new SourceCode.Workflow.SharePoint.Common.Browser(_SharePointURL);

                TreeNode _child = new TreeNode();

                ADCredentials _Credentials = new ADCredentials();
                // Credentials for this URL are set on the Browser before any query is made.
                Browser.CredCache = _Credentials.GetCredentials(_SharePointURL);

                K2SPDocumentLibrary[] K2SPDocLibrary = Browser.GetDocumentLibraries(null);

                PropertyBag bag = new PropertyBag(_SharePointURL,  Resource.String_ProcessHelper_STATICITEM);

                foreach (K2SPDocumentLibrary list in K2SPDocLibrary)
                {
                   
                    // Entries of other base types returned by GetDocumentLibraries are skipped.
                    if (list.BaseType == K2SPBaseType.DocumentLibrary)
                    {
                        _hasLoaded = true;
                        _child = new TreeNode();
                        _child.Text = list.Title;
                        // Every library and event node is tagged static, so interop_MouseDown
                        // neither clears nor reloads it.
                        bag = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                        _child.Tag = bag;
                        _child.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointdocument;
                        _child.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointdocument;
                       
                        // Item-event names come first, minus the one equal to the ContextEvent
                        // resource; all list-event names follow unfiltered.
                        foreach(string name in Enum.GetNames(typeof( ListItemEvents)))
                        {
                            TreeNode tnEvent = new TreeNode();
                            tnEvent.Text = name;
                            bag  = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                            tnEvent.Tag = bag;
                            tnEvent.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;
                            tnEvent.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;

                            if (tnEvent.Text != SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_ContextEvent)
                            {
                                _child.Nodes.Add(tnEvent);
                            }

                        }
                        foreach (string name in Enum.GetNames(typeof(ListEvents)))
                        {
                            TreeNode tnEvent = new TreeNode();
                            tnEvent.Text = name;
                            bag = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                            tnEvent.Tag = bag;
                            tnEvent.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;                            
                            tnEvent.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;
                            _child.Nodes.Add(tnEvent);
                        }

                        // Added only after its event children are built, so a failure inside the
                        // loops leaves this library out.
                        parent.Nodes.Add(_child);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                this.K2ExceptionManager.PublishException(ex);
            }
        }

        /// <summary>
        /// Lists counterpart of CreateDocumentNodeChildren: hidden lists are turned off and
        /// external lists excluded in the query, and every returned list is added without a
        /// base-type check, with the same event leaves and static tags.
        /// </summary>
        private void CreateListNodeChildren(string _SharePointURL, TreeNode parent)
        {

            try
            {

                SourceCode.Workflow.SharePoint.Common.Browser Browser = new SourceCode.Workflow.SharePoint.Common.Browser(_SharePointURL);
                
                TreeNode _child = new TreeNode();

                ADCredentials _Credentials = new ADCredentials();
                Browser.CredCache = _Credentials.GetCredentials(_SharePointURL);


                Browser.ShowHidden = false;
               
                K2SPList[] list = Browser.GetListsExcludeTypes(new K2SPListTemplateType[]{ K2SPListTemplateType.ExternalList });
                PropertyBag bag = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                foreach (K2SPList instance in list)
                {
                    // Set as soon as the first list is handled; zero lists leave _hasLoaded false
                    // and the branch childless, so the next press queries again.
                    _hasLoaded = true;
                    _child = new TreeNode();
                    _child.Text = instance.Title;
                    bag = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                    _child.Tag = bag;
                    _child.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointlist;
                    _child.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_sharepointlist;
                    
                    foreach (string name in Enum.GetNames(typeof(ListItemEvents)))
                    {
                        TreeNode tnEvent = new TreeNode();
                        tnEvent.Text = name;
                        bag = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                        tnEvent.Tag = bag;
                        tnEvent.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;
                        tnEvent.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;
                        
                        if (tnEvent.Text != SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_ContextEvent)
                        {
                            _child.Nodes.Add(tnEvent);
                        }
                    }
                    foreach (string name in Enum.GetNames(typeof(ListEvents)))
                    {
                        TreeNode tnEvent = new TreeNode();
                        tnEvent.Text = name;
                        bag = new PropertyBag(_SharePointURL, SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_STATICITEM);
                        tnEvent.Tag = bag;
                        tnEvent.SelectedImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;
                        tnEvent.ImageKey = SourceCode.MelneLin.ProcessHelper.Resources.Resource.String_ProcessHelper_spevent;
                        _child.Nodes.Add(tnEvent);
                    }
                  
                    parent.Nodes.Add(_child);
                }

                
               
            }
            catch (Exception ex)
            {
                // Swallowed after publishing, so query errors never reach interop_MouseDown's own
                // catch.
                this.K2ExceptionManager.PublishException(ex);
            }        
        }

        #endregion
    }
}
