/*
 * Builds and drives a lazily loaded WinForms tree of a SharePoint site's lists, document libraries
 * and content types, plus a toolbar link that switches between Advanced and Basic views. The
 * caller constructs the helper with the tree, toolbar panel and wizard definition, then calls
 * LoadView. LoadTreeView resolves the site URL and builds a root node with three category nodes,
 * each holding one blank placeholder child. A MouseDown on a category whose only child is that
 * placeholder queries the site through Browser and fills the category with item nodes that carry
 * fixed action children. In Basic mode, GetProcessData first copies names from the active process
 * into three fields, and these decide which categories and which lists or libraries appear. The
 * startdrag flag is shared by the mouse and drag handlers and gates both loading on MouseDown and
 * starting a drag.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Common.Exceptions;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Resources;
using SourceCode.Workflow;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process;
using SourceCode.MelneLin.ProcessHelper.Resources;
using SourceCode.Workflow.SharePoint.Common;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Common.Validation;
using SourceCode.Workflow.Common.Authentication;
using TreeViewOptions = SourceCode.MelneLin.ProcessHelper.ProcessHelper.TreeViewOptions;
#endregion

namespace SourceCode.MelneLin.ProcessHelper
{
	#region Workflow Integration Helper
	public class WorkflowIntegrationHelper
	{
		#region Private Vars


		#region WFIntegration Process Data Vaiables

		/// <summary>
		/// Wizard definition whose SiteURL design-time value is the default site for the tree when
		/// Site is unset.
		/// </summary>
		private WFIntegrationPropertyWizardDefinition _Definition;
		/// <summary>
		/// These three names are filled by GetProcessData and read only in Basic mode: _list holds
		/// a document-library title, _listItem a non-library list title, and _contentType a content
		/// type name; an empty value hides the matching category.
		/// </summary>
		private					string _contentType							= string.Empty;
		private					string _listItem								= string.Empty;
		private					string _list										= string.Empty;
    #endregion

		#region Private Vars

		/// <summary>
		/// Panel that receives the mode-switch link created by SetupToolBar.
		/// </summary>
		private                 Panel  _toolbar;
		/// <summary>
		/// Drag/load gate: tree_ItemDrag starts a drag only while it is true, and interop_MouseDown
		/// loads nothing while it is true; MouseUp and MouseLeave set it back to false.
		/// </summary>
		private         	        bool   startdrag                = true;
		/// <summary>
		/// Last mouse position over the tree, recorded by tree_MouseMove.
		/// </summary>
		private                 Point  pnt;
		/// <summary>
		/// Advanced shows every category and item; Basic shows only what the active process's
		/// wizard definitions name.
		/// </summary>
		private                 TreeViewOptions _treeViewMode   = TreeViewOptions.Advanced;
		/// <summary>
		/// Set to true by the child loaders as soon as one item is found, and reset by LoadView
		/// before each rebuild.
		/// </summary>
		private                 bool  _hasLoaded                = false;
		private                 TreeView _treeView;
    private                 K2ApplicationManager _applicationManager;


		#endregion

		/// <summary>
		/// Site picked through the Edit menu; when it is non-empty, it replaces the definition's
		/// URL in LoadTreeView.
		/// </summary>
		private string _site = null;

		#endregion

		#region Constructor
		/// <summary>
		/// Wires the controls but loads nothing; the caller must call LoadView before the tree has
		/// content.
		/// </summary>
		public WorkflowIntegrationHelper( IApplicationManager AppManager, System.Windows.Forms.TreeView TreeView, Panel Toolbar, WFIntegrationPropertyWizardDefinition definition )
		{
			this.TreeViewMode = TreeViewOptions.Advanced;	
      // The direct cast throws InvalidCastException if AppManager is any other IApplicationManager
      // implementation.
      this._applicationManager = (K2ApplicationManager) AppManager;
      this._toolbar = Toolbar;
			_toolbar.BackColor = Color.White;
			_toolbar.BorderStyle = BorderStyle.None;
			this.MainTreeView = TreeView;
			this.MainTreeView.BorderStyle = BorderStyle.None;
			// interop_MouseDown compares the sender's Tag with this same resource string and
			// ignores every other tree, so this tag must stay in place.
			this.MainTreeView.Tag = Resource.String_ProcessHelper_WFI;
			_Definition = definition;
			// Adds the link labelled Basic while the mode is Advanced, so the label always names
			// the mode a click switches to.
			SetupToolBar();
		}
		#endregion

		#region Public Properites
    /// <summary>
    /// Fetched from the application manager's service container on each access, and cast to the
    /// concrete type.
    /// </summary>
    public K2ExceptionManager K2ExceptionManager
    {
      get { return (K2ExceptionManager) ApplicationManager.GetService(typeof(IExceptionManager)); }
    }
    
    public TreeViewOptions TreeViewMode
		{
			get
			{
				return _treeViewMode;
			}
			set
			{
				_treeViewMode = value;
			}
		}
		/// <summary>
		/// True once a child loader has added at least one list, library or content type since the
		/// last LoadView.
		/// </summary>
		public bool HasLoaded
		{
			set
			{
				_hasLoaded = value;
			}
			get
			{
				return _hasLoaded;
			}
		}
		public TreeView MainTreeView
		{
			get
			{
				return _treeView;
			}
			set
			{
				_treeView = value;
			}
		}
		public K2ApplicationManager ApplicationManager
		{
			get
			{
				return _applicationManager ;
			}
			set
			{
				_applicationManager = value ;
			}
		}
    /// <summary>
    /// Resolved on each access; GetProcessData reads its ActiveItem, and itemEdit_Click uses it to
    /// find the main form that owns the dialog.
    /// </summary>
    public K2Environment K2Environment
    {
      get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
    }
		/// <summary>
		/// Null or empty means the wizard definition's URL is used instead.
		/// </summary>
		public string Site
		{
			set 
			{
				_site = value;
			}
			get 
			{
				return _site;			
			}
		}
		#endregion

		#region MainToolBar
		/// <summary>
		/// Toggles between the two modes and rebuilds the tree at once; the label is then set to
		/// the mode that was not chosen.
		/// </summary>
		private void button_Click( object sender, EventArgs e )
		{
			// Clicks raised without MouseEventArgs are ignored, so only mouse clicks switch modes.
			if ( e is MouseEventArgs )
			{
				// Example: the label reads Advanced, so the mode becomes Advanced and the label
				// changes to Basic.
				if ( ( ( KryptonLinkLabel ) sender ).Text == TreeViewOptions.Advanced.ToString() )
				{
					( ( KryptonLinkLabel ) sender ).Text = TreeViewOptions.Basic.ToString();
					TreeViewMode = TreeViewOptions.Advanced;
					LoadTreeView();
				}
				else
				{
					( ( KryptonLinkLabel ) sender ).Text = TreeViewOptions.Advanced.ToString();
					TreeViewMode = TreeViewOptions.Basic;
					LoadTreeView();
				}
			}
		}
		#endregion
		
		#region TreeView Control
		/// <summary>
		/// Clears the loaded flag before rebuilding, so HasLoaded afterwards shows only whether the
		/// new tree found items.
		/// </summary>
		public void LoadView()
		{
			HasLoaded = false;
			LoadTreeView();
		}
		#endregion

		#region KxTextArea Control
		/// <summary>
		/// Returns the text after the last '/': "a/b/c.txt" gives "c.txt", "a/b/" gives an empty
		/// string, and a path with no '/' comes back whole.
		/// </summary>
		public static string FileName( string path )
		{
			try
			{
				string[] words = path.Split( '/' );
				return words[ words.Length-1 ];
			}
			catch
			{
				// A null path throws inside Split and lands here, so null is returned unchanged.
				return path;
			}
		}
		#endregion

		#region K2Environment events
		void K2Environment_ActiveItemChanged( object sender, EventArgs e )
		{

		}
		#endregion


		#region Event Handlers
		/// <summary>
		/// Starts a drag of the persistable-object format wrapping the sender, at most once per
		/// gate opening, and then closes the gate.
		/// </summary>
		private void tree_ItemDrag( object sender, ItemDragEventArgs e )
		{
      MainTreeView.GetNodeAt( pnt );
			System.Windows.DataObject data = new System.Windows.DataObject( Resource2.String_Enviroment_PresistableObjFormat, sender );
			// startdrag is set true by interop_MouseDown, so a drag only starts after a MouseDown
			// that passed its early checks.
			if ( startdrag )
			{
				MainTreeView.DoDragDrop( data, DragDropEffects.All );
				startdrag = false;
			}
		}
 
    void MainTreeView_MouseLeave( object sender, MouseEventArgs e )
    {
      startdrag = false;
    }
    
    private void tree_DragOver(object sender , DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		private void tree_DragDrop(object sender , DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		private void tree_MouseMove(object sender , MouseEventArgs e)
		{
			pnt = new Point(e.X , e.Y);
			TreeNode shouldSelect = MainTreeView.GetNodeAt(pnt);
		}

		private void interop_MouseUp( object sender, MouseEventArgs e )
		{
			startdrag = false;
		}

		/// <summary>
		/// Lazy loader: fills a category node on its first click. It acts only on this helper's
		/// tree, on a collapsed node, and only when the node still holds just its blank
		/// placeholder. It shows a wait message for the application while loading, and it reports
		/// any failure through the exception manager.
		/// </summary>
		private void interop_MouseDown( object sender, MouseEventArgs e )
		{
			try
			{
                if ((string) ((TreeView) sender).Tag != Resource.String_ProcessHelper_WFI)
                    return;
                // startdrag starts out true, so loading begins only after a MouseUp or MouseLeave
                // has cleared it; this check also blocks a second load while one is in progress.
                if ( startdrag == true ) 
					return;
                _applicationManager.Wait = "Opening item";
                Point selPoint = new Point( e.X, e.Y );
				startdrag = true;
				// Selects the node under the pointer first, so the checks below act on the clicked
				// node rather than on a stale selection.
				TreeNode selected = MainTreeView.GetNodeAt( selPoint );
				if ( selected != null )
				{
					MainTreeView.SelectedNode = selected;
				}
				if ( MainTreeView.SelectedNode == null )
				{
					return;
				}
				// An expanded node is already showing real content, so it is left alone.
				if ( MainTreeView.SelectedNode.IsExpanded == true )
				{
					return;
				}
				// Loaded nodes have two or more children, or one child with text; only a single
				// blank child marks a category that has not been loaded yet.
				if ( MainTreeView.SelectedNode.Nodes.Count > 0 )
				{
					if ( MainTreeView.SelectedNode.Nodes.Count >= 2 )
					{
						return;
					}
					else
					{
						if (MainTreeView.SelectedNode.Nodes[0].Text != "")
						{
							return;
						}
					}
				}

				// Only nodes built by this helper carry a PropertyBag, whose SiteURL and Value
				// drive the load.
				if ( !( MainTreeView.SelectedNode.Tag is PropertyBag ) ) return;

				string siteUrl = ( ( PropertyBag ) MainTreeView.SelectedNode.Tag ).SiteURL;
				string value = ( ( PropertyBag ) MainTreeView.SelectedNode.Tag ).Value;
				// The root and the static item nodes keep their children; any other node loses its
				// placeholder before real children are added.
				if ( value != Resource.String_ProcessHelper_ROOT && value != Resource.String_ProcessHelper_STATICITEM )
					MainTreeView.SelectedNode.Nodes.Clear();

				// The Value picks the loader: Lists, Libraries or ContentTypes; any other value
				// loads nothing.
				if ( TreeViewMode == TreeViewOptions.Advanced )
				{
					if ( value.Equals( Resource.String_PRocessHelper_Lists ) )
					{
						CreateListNodeChildren( siteUrl, MainTreeView.SelectedNode );
					}
					if ( value.Equals( Resource.String_ProcessHelper_Libraries ) )
					{
						CreateDocumentNodeChildren( siteUrl, MainTreeView.SelectedNode );
					}
					if ( value.Equals( Resource.String_ProcesHelper_ContentTypes ) )
					{
						CreateContentTypeNodeChildren( siteUrl, MainTreeView.SelectedNode );
					}
				}
				else
				{
					// In Basic mode, a category loads only if the process named something in it; a
					// library name opens Libraries, a list name opens Lists.
					if ( _list != "" && value.Equals( Resource.String_ProcessHelper_Libraries ) )
					{
						CreateDocumentNodeChildren( siteUrl, MainTreeView.SelectedNode );
					}
					if ( _listItem != "" && value.Equals( Resource.String_PRocessHelper_Lists ) )
					{
						CreateListNodeChildren( siteUrl, MainTreeView.SelectedNode );
					}
					if ( _contentType != "" && value.Equals( Resource.String_ProcesHelper_ContentTypes ) )
					{
						CreateContentTypeNodeChildren( siteUrl, MainTreeView.SelectedNode );
					}
				}
			}
			catch(Exception ex)
			{
        // Errors are published rather than rethrown, so a failed load leaves the node as it was
        // after the clear step.
        this.K2ExceptionManager.PublishException( ex );
			}
      finally
      {
        // Runs on every path, early returns included, so the wait message never stays on screen.
        _applicationManager.Wait = string.Empty;
      }
		}

		/// <summary>
		/// Shows the site picker as a modal dialog owned by the main form, stores whatever Site it
		/// returns, and rebuilds the tree; a null or empty result falls back to the definition's
		/// URL.
		/// </summary>
		void itemEdit_Click( object sender, EventArgs e )
		{
			frmSiteLocation sitelocation = new frmSiteLocation(ApplicationManager);
			sitelocation.ShowDialog(K2Environment.ApplicationManager.MainForm);
			Site = sitelocation.Site;
			sitelocation.Dispose();
			sitelocation = null;
			LoadView();
		}

		/// <summary>
		/// Rebuilds the whole tree from the current Site or definition URL.
		/// </summary>
		void itemRefresh_Click( object sender, EventArgs e )
		{
			LoadView();
		}
    
    /// <summary>
    /// Leaving the tree closes the drag/load gate, so the next MouseDown starts cleanly.
    /// </summary>
    void MainTreeView_MouseLeave( object sender, EventArgs e )
    {
      MainTreeView.GetNodeAt( pnt );

      startdrag = false;
    }
    
    #endregion
    
		#region Private Methods

		/// <summary>
		/// Places the mode-switch link at (3,3) in the toolbar panel.
		/// </summary>
		private void SetupToolBar()
		{
			ComponentFactory.Krypton.Toolkit.KryptonLinkLabel button = new KryptonLinkLabel();
			button.Click+=new EventHandler(button_Click);
			button.Top = 3;
			button.Left = 3;
			button.Text = TreeViewOptions.Basic.ToString();
			_toolbar.Controls.Add( button );
		}

		/// <summary>
		/// Copies names from the active process's WizardDefinition into the three Basic-mode
		/// fields. ActiveItem.RootComponent must be a Process, or the cast throws.
		/// </summary>
		private void GetProcessData()
		{

			// Cleared first, so a process without a matching definition leaves the field empty and
			// hides that category.
			_contentType = string.Empty;
			_listItem = string.Empty;
			_list = string.Empty;

			// When several integration definitions exist, the last one of each kind wins.
			foreach ( Object bobject in ( ( SourceCode.Workflow.Authoring.Process ) K2Environment.ActiveItem.RootComponent).WizardDefinition.PropertyWizardDefinitions )
			{
				if ( bobject is SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process.WFIntegrationPropertyWizardDefinition )
				{
					WFIntegrationPropertyWizardDefinition definition = ( WFIntegrationPropertyWizardDefinition ) bobject;

					// A List action sets _list when the associated list is a document library; any
					// other list type sets _listItem.
					if ( definition.SelectedAction == SPAction.List )
					{
						if ( definition.AssociatedList.Type == K2SPBaseType.DocumentLibrary )
						{
							_list = definition.AssociatedList.Title.DesignTimeValue;
						}
						else
						{
							_listItem = definition.AssociatedList.Title.DesignTimeValue;
						}
					}

					if ( definition.SelectedAction == SPAction.ContentType )
					{
						_contentType = definition.AssociatedContentType.Name.DesignTimeValue;
					}				
				}
			}
		}

		/// <summary>
		/// Clears and rebuilds the tree: it refreshes the Basic-mode names, sets the image keys,
		/// resolves the site URL, and then adds the root node and the categories the mode allows.
		/// </summary>
		private void LoadTreeView()
		{
			// Advanced mode ignores the process names, so they are only read when they are needed.
			if ( TreeViewMode == TreeViewOptions.Basic )
			{
				GetProcessData();
			}

			//create imagelist
			ImageList imgList = new ImageList();
			// Each image is keyed by a resource string; the node builders set ImageKey and
			// SelectedImageKey to these same keys.
			imgList.Images.Add( Resource.String_ProcessHelper_sharepointdocument, Resource.Document_library); 
			imgList.Images.Add( Resource.String_ProcessHelper_sharepointlist , Resource.Generic_List ); 
			imgList.Images.Add( Resource.String_ProcessHelper_sharepointcontenttype , Resource.Content_type ); 
			imgList.Images.Add( Resource.String_ProcessHelper_sharePointSite , Resource.Site_instance ); 
			imgList.Images.Add( Resource.String_ProcessHelper_user , Resource.User ); 
			imgList.Images.Add( Resource.String_ProcessHelper_CopyDoce , Resource.SP_CopyDoc24flat ); 
			imgList.Images.Add( Resource.String_ProcessHelper_MoveDoc , Resource.SP_MoveDoc24flat ); 
			imgList.Images.Add( Resource.String_ProcessHelper_DeleteDoc , Resource.SP_DeleteDoc24flat ); 
			imgList.Images.Add( Resource.String_ProcessHelper_CheckIn , Resource.SP_CheckinDoc24flat ); 
			imgList.Images.Add( Resource.String_ProcessHelp_CheckOut , Resource.SP_CheckoutDoc24flat ); 
			MainTreeView.ImageList = imgList;
      
      //assign events
			MainTreeView.MouseLeave += new EventHandler( this.MainTreeView_MouseLeave );
			MainTreeView.MouseDown += new MouseEventHandler(this.interop_MouseDown);
			MainTreeView.MouseUp += new MouseEventHandler(this.interop_MouseUp);
			MainTreeView.MouseMove += new MouseEventHandler(this.tree_MouseMove);
			MainTreeView.DragDrop += new DragEventHandler(this.tree_DragDrop);
			MainTreeView.DragOver += new DragEventHandler(this.tree_DragOver);
			MainTreeView.ItemDrag += new ItemDragEventHandler(tree_ItemDrag);
			// All nodes are removed before any URL check, so an unusable URL leaves an empty tree.
			MainTreeView.Nodes.Clear();

			// Site takes precedence over the definition's design-time URL whenever it is
			// non-empty.
			string siteUrl = _Definition.SiteURL.DesignTimeValue.ToString();
			if ( Site != null && Site != string.Empty )
				siteUrl = Site;
			if(siteUrl == string.Empty)
				return;
			// The URL is compared in lower case, so a marker in any letter case passes this check.
			if ( !siteUrl.ToLower().Contains( Resource.String_ProcessHelper_http ) ) 
				return;
			
			// FormatURI normalises the URL through K2Uri before it is shown as the root node's
			// text.
			siteUrl = new K2Uri( siteUrl ).FormatURI( false );
			
			// One trailing slash is removed, so a URL that ends in "/" shows and queries without
			// it.
			if ( siteUrl.Substring( siteUrl.Length -1 ) == "/" ) 
				siteUrl = siteUrl.Substring( 0, siteUrl.Length - 1 );
			if ( siteUrl != string.Empty )
			{
				TreeNode node = new TreeNode();
				node.Text = siteUrl;
				PropertyBag property = new PropertyBag( siteUrl, Resource.String_ProcessHelper_ROOT );
				node.Tag = property;
				node.SelectedImageKey = Resource.String_ProcessHelper_sharePointSite;
				node.ImageKey = Resource.String_ProcessHelper_sharePointSite;

				// The root node's context menu has two items: Refresh rebuilds the tree, and Edit
				// opens the site picker.
				ContextMenuStrip rootStrip = new ContextMenuStrip();
				ToolStripMenuItem[] rootItems = new ToolStripMenuItem[2];
				for(int i=0; i<=1; i++)
					rootItems[i] = new ToolStripMenuItem();
				rootItems[0].Text = Resource2.String_ProcessHelper_ContextRefresh;
				rootItems[1].Text = Resource2.String_ProcessHelper_ContextEdit;
				rootItems[0].Image = Resource2.Image_Refresh_16x16;
				rootItems[1].Image = Resource2.Image_Edit_16x16;
				rootItems[0].Click += new EventHandler( this.itemRefresh_Click );
				rootItems[1].Click += new EventHandler( this.itemEdit_Click );
				rootStrip.Items.AddRange( rootItems );
				node.ContextMenuStrip = rootStrip;
				
				// The local names differ from the builders they call: listNode holds the Libraries
				// category and libraryNode holds the Lists category.
				TreeNode listNode = this.CreateMainDocumentNode( siteUrl );
				TreeNode libraryNode = this.CreateMainListNode( siteUrl );
				TreeNode contentTypeNode = this.CreateMainContentTypeNode( siteUrl );

				// Advanced mode adds every category with text. Basic adds Libraries only when
				// _list is set, Lists only when _listItem is set, and Content types only when
				// _contentType is set.
				if ( TreeViewMode == TreeViewOptions.Advanced )
				{
					if ( listNode.Text != string.Empty )
						node.Nodes.Add( listNode );
					if ( libraryNode.Text != string.Empty )
						node.Nodes.Add( libraryNode );
					if ( contentTypeNode.Text != string.Empty )
						node.Nodes.Add( contentTypeNode );
				}
				else
				{
					if ( _list != "" && listNode.Text != string.Empty )
						node.Nodes.Add( listNode );
					if ( _listItem != "" && libraryNode.Text != string.Empty )
						node.Nodes.Add( libraryNode );
					if ( _contentType != "" && contentTypeNode.Text != string.Empty )
						node.Nodes.Add( contentTypeNode );
				}
				MainTreeView.Nodes.Add( node );
			}

		}

		/// <summary>
		/// Builds the Lists category, tagged with the Lists value that interop_MouseDown matches;
		/// the blank child gives it an expand glyph and marks it as not yet loaded.
		/// </summary>
		private TreeNode CreateMainListNode( string _SharePointURL )
		{
			TreeNode listNode = new TreeNode();
			TreeNode emptyNode = new TreeNode();

			PropertyBag listNodeProperty = new PropertyBag( _SharePointURL, Resource.String_PRocessHelper_Lists );

			listNode.Text = Resource.String_PRocessHelper_Lists;
			listNode.Tag = listNodeProperty;
			listNode.SelectedImageKey = Resource.String_ProcessHelper_sharepointlist;
			listNode.ImageKey = Resource.String_ProcessHelper_sharepointlist;
			listNode.Nodes.Add( emptyNode );

			return listNode;	
		}

		/// <summary>
		/// Builds the Libraries category in the same way, tagged with the Libraries value.
		/// </summary>
		private TreeNode CreateMainDocumentNode( string _SharePointURL )
		{
			TreeNode listNode = new TreeNode();
			TreeNode emptyNode = new TreeNode();

			PropertyBag listNodeProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_Libraries );

			listNode.Text = Resource.String_ProcessHelper_Libraries;
			listNode.Tag = listNodeProperty;
			listNode.SelectedImageKey = Resource.String_ProcessHelper_sharepointdocument;
			listNode.ImageKey = Resource.String_ProcessHelper_sharepointdocument;
			listNode.Nodes.Add( emptyNode );

			return listNode;	
		}

		/// <summary>
		/// Builds the Content types category in the same way, tagged with the ContentTypes value.
		/// </summary>
		private TreeNode CreateMainContentTypeNode( string _SharePointURL )
		{
			TreeNode listNode = new TreeNode();
			TreeNode emptyNode = new TreeNode();

			PropertyBag listNodeProperty = new PropertyBag( _SharePointURL, Resource.String_ProcesHelper_ContentTypes );

			listNode.Text = Resource.String_ProcesHelper_ContentTypes;
			listNode.Tag = listNodeProperty;
			listNode.SelectedImageKey = Resource.String_ProcessHelper_sharepointcontenttype;
			listNode.ImageKey = Resource.String_ProcessHelper_sharepointcontenttype;
			listNode.Nodes.Add( emptyNode );

			return listNode;	
		}

		/// <summary>
		/// Queries the site's visible lists, excluding external lists, and adds one node per list
		/// under the category. Basic mode keeps only the list whose title equals _listItem,
		/// ignoring case and surrounding spaces.
		/// </summary>
		private void CreateListNodeChildren( string _SharePointURL, TreeNode parent )
		{
			try
			{
				ADCredentials _logins = new ADCredentials();
				TreeNode nodeItem = new TreeNode();

				TreeNode listViewNode = new TreeNode();
				TreeNode createItemNode = new TreeNode();
				TreeNode retrieveItemNode = new TreeNode();
				TreeNode updateItemNode = new TreeNode();
				TreeNode deleteItemNode = new TreeNode();
				TreeNode copyItemNode = new TreeNode();

				// Credentials for this URL come from ADCredentials and are set on the Browser
				// before any query.
				Browser sharepointList = new Browser( _SharePointURL );
				sharepointList.CredCache = _logins.GetCredentials( _SharePointURL );
				sharepointList.ShowHidden = false;
				K2SPList[] lists = sharepointList.GetListsExcludeTypes( new K2SPListTemplateType[] { K2SPListTemplateType.ExternalList } );

				//Create an empty node 
				PropertyBag emptyNodeProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );

				// When no list is returned, the loop never runs, the parent keeps its Lists tag,
				// and the next click queries the site again.
				foreach ( K2SPList list in lists )
				{
					// Set as soon as one list is returned, even if Basic mode then filters it out.
					_hasLoaded = true;

					nodeItem = new TreeNode();

					updateItemNode = new TreeNode();
					updateItemNode.Text = Resource.String_ProcessHelper_UserTask;
					updateItemNode.SelectedImageKey = Resource.String_ProcessHelper_user;
					updateItemNode.ImageKey = Resource.String_ProcessHelper_user;
					updateItemNode.Tag = emptyNodeProperty;

					copyItemNode = new TreeNode();
					copyItemNode.Text = Resource.String_ProcessHelper_CopyItem;
					copyItemNode.SelectedImageKey = Resource.String_ProcessHelper_CopyDoce;
					copyItemNode.ImageKey = Resource.String_ProcessHelper_CopyDoce;
					copyItemNode.Tag = emptyNodeProperty;

					deleteItemNode = new TreeNode();
					deleteItemNode.Text = Resource.String_processHelper_DeleteItem;
					deleteItemNode.SelectedImageKey = Resource.String_ProcessHelper_DeleteDoc;
					deleteItemNode.ImageKey = Resource.String_ProcessHelper_DeleteDoc;
					deleteItemNode.Tag = emptyNodeProperty;

					// The three blank nodes plus three action nodes give each list six children,
					// so a click on a list node fails the placeholder check and loads nothing.
					listViewNode = new TreeNode();
					createItemNode = new TreeNode();
					retrieveItemNode = new TreeNode();
					nodeItem.Nodes.Add( listViewNode );
					nodeItem.Nodes.Add( createItemNode );
					nodeItem.Nodes.Add( retrieveItemNode );
					nodeItem.Nodes.Add( updateItemNode );
					nodeItem.Nodes.Add( copyItemNode );
					nodeItem.Nodes.Add( deleteItemNode );
	
					nodeItem.Text = list.Title;
					PropertyBag nodeItemProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );
					nodeItem.Tag = nodeItemProperty;
					nodeItem.SelectedImageKey = Resource.String_ProcessHelper_sharepointlist;
					nodeItem.ImageKey = Resource.String_ProcessHelper_sharepointlist;

					// Retagging the parent with an empty value means a later click no longer
					// matches Lists.
					parent.Text = Resource.String_PRocessHelper_Lists;
					PropertyBag parentItemProperty = new PropertyBag( _SharePointURL, "" );
					parent.Tag = parentItemProperty;
					parent.SelectedImageKey = Resource.String_ProcessHelper_sharepointlist;
					parent.ImageKey = Resource.String_ProcessHelper_sharepointlist;

					if ( TreeViewMode == TreeViewOptions.Basic )
					{
						if ( _listItem != string.Empty && nodeItem.Text.ToLower().Trim().Equals( _listItem.ToLower().Trim() ) )
						{
							parent.Nodes.Add( nodeItem );
						}
					}
					else
					{
						parent.Nodes.Add( nodeItem );
					}

				}
			}
			catch(Exception ex)
			{
        // Failures, such as a query error, are published, and the lists added before the failure
        // stay in the tree.
        this.K2ExceptionManager.PublishException( ex );
			}
		}

		/// <summary>
		/// Queries the site's document libraries and adds a node only for those whose base type is
		/// DocumentLibrary; Basic mode keeps only the one whose title equals _list, ignoring case
		/// and surrounding spaces.
		/// </summary>
		private void CreateDocumentNodeChildren( string _SharePointURL, TreeNode parent )
		{
			try
			{
				ADCredentials _logins = new ADCredentials();
				TreeNode nodeItem = new TreeNode();

				TreeNode copyDocNode = new TreeNode();
				TreeNode moveDocNode = new TreeNode();
				TreeNode deleteDocNode = new TreeNode();
				TreeNode checkInDocNode = new TreeNode();
				TreeNode checkOutDocNode = new TreeNode();
				TreeNode emptyNode = new TreeNode();
				TreeNode secondEmptyNode = new TreeNode();
				TreeNode thirdEmptyNode = new TreeNode();
				TreeNode workflowNode = new TreeNode();

				Browser sharepointDoc = new Browser( _SharePointURL );
				sharepointDoc.CredCache = _logins.GetCredentials( _SharePointURL );
				// A null filter is passed through, so which libraries come back is up to
				// GetDocumentLibraries.
				K2SPDocumentLibrary[] docs = sharepointDoc.GetDocumentLibraries( null );
          
        //Create an empty node 
				PropertyBag emptyNodeProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );

				foreach ( K2SPDocumentLibrary doc in docs )
				{
          if ( doc.BaseType == K2SPBaseType.DocumentLibrary )
          {
            _hasLoaded = true;
            nodeItem = new TreeNode();
            workflowNode = new TreeNode();
            workflowNode.Text = Resource.String_ProcessHelper_UserTask;
            workflowNode.SelectedImageKey = Resource.String_ProcessHelper_user;
            workflowNode.ImageKey = Resource.String_ProcessHelper_user;
            workflowNode.Tag = emptyNodeProperty;

            copyDocNode = new TreeNode();
            copyDocNode.Text = Resource.String_ProcessHelper_CopyDoc;
            copyDocNode.SelectedImageKey = Resource.String_ProcessHelper_CopyDoce;
            copyDocNode.ImageKey = Resource.String_ProcessHelper_CopyDoce;
            copyDocNode.Tag = emptyNodeProperty;

            moveDocNode = new TreeNode();
            moveDocNode.Text = Resource.String_ProcessHelper_MoveDockument;
            moveDocNode.SelectedImageKey = Resource.String_ProcessHelper_MoveDoc;
            moveDocNode.ImageKey = Resource.String_ProcessHelper_MoveDoc;
            moveDocNode.Tag = emptyNodeProperty;

            deleteDocNode = new TreeNode();
            deleteDocNode.Text = Resource.String_ProcessHelper_DeleteDocument;
            deleteDocNode.SelectedImageKey = Resource.String_ProcessHelper_DeleteDoc;
            deleteDocNode.ImageKey = Resource.String_ProcessHelper_DeleteDoc;
            deleteDocNode.Tag = emptyNodeProperty;

            checkInDocNode = new TreeNode();
            emptyNode = new TreeNode();
            checkInDocNode.Text = Resource.String_ProcessHelper_CheckinDucument;
            checkInDocNode.SelectedImageKey = Resource.String_ProcessHelper_CheckIn;
            checkInDocNode.ImageKey = Resource.String_ProcessHelper_CheckIn;
            emptyNode.Tag = emptyNodeProperty;

            checkOutDocNode = new TreeNode();
            checkOutDocNode.Text = Resource.String_ProcessHelper_CheckoutDocument;
            checkOutDocNode.SelectedImageKey = Resource.String_ProcessHelp_CheckOut;
            checkOutDocNode.ImageKey = Resource.String_ProcessHelp_CheckOut;
            checkOutDocNode.Tag = emptyNodeProperty;

            // Each library node gets nine children, three of them blank, so the placeholder check
            // in interop_MouseDown never loads under a library node.
            secondEmptyNode = new TreeNode();
            thirdEmptyNode = new TreeNode();
            nodeItem.Nodes.Add( emptyNode );
            nodeItem.Nodes.Add( secondEmptyNode );
            nodeItem.Nodes.Add( thirdEmptyNode );
            nodeItem.Nodes.Add( workflowNode );
            nodeItem.Nodes.Add( copyDocNode );
            nodeItem.Nodes.Add( moveDocNode );
            nodeItem.Nodes.Add( deleteDocNode );
            nodeItem.Nodes.Add( checkInDocNode );
            nodeItem.Nodes.Add( checkOutDocNode );

            nodeItem.Text = doc.Title;
            PropertyBag nodeItemProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );
            nodeItem.Tag = nodeItemProperty;
            nodeItem.SelectedImageKey = Resource.String_ProcessHelper_sharepointdocument ;
            nodeItem.ImageKey = Resource.String_ProcessHelper_sharepointdocument;

            parent.Text = Resource.String_ProcessHelper_Libraries;
            PropertyBag parentItemProperty = new PropertyBag( _SharePointURL, "" );
            parent.Tag = parentItemProperty;
            parent.SelectedImageKey = Resource.String_ProcessHelper_sharepointdocument ;
            parent.ImageKey = Resource.String_ProcessHelper_sharepointdocument;

            // The parent is relabelled and retagged with an empty value on each matching library,
            // whether or not Basic mode then keeps the node.
            if ( TreeViewMode == TreeViewOptions.Basic )
            {
              if ( _list != string.Empty && nodeItem.Text.ToLower().Trim().Equals( _list.ToLower().Trim() ) )
              {
                parent.Nodes.Add( nodeItem );
              }
            }
            else
            {
              parent.Nodes.Add( nodeItem );
            }
          }
				}
			}
			catch(Exception ex)
			{
        this.K2ExceptionManager.PublishException( ex );
			}
		}

		/// <summary>
		/// Adds every content type on the site under the category, whatever the mode, and gives the
		/// category its own Refresh and Edit menu.
		/// </summary>
		private void CreateContentTypeNodeChildren( string _SharePointURL, TreeNode parent )
		{
			try
			{
				ADCredentials _logins = new ADCredentials();
				TreeNode contentTypeNode = new TreeNode();
				TreeNode createContentTypeItemNode = new TreeNode();
				TreeNode retrieveContentTypeItemNode = new TreeNode();
				TreeNode userTaskNode  = new TreeNode();
				TreeNode contentTypeItem = new TreeNode();
			
				//Create Context menu for contenttype node
				ContextMenuStrip tmpStrip = new ContextMenuStrip();
				// The menu items are attached to the parent before the query, so they are present
				// even if the query fails.
				ToolStripMenuItem editStrip = new ToolStripMenuItem(Resource.String_ProcessHelper_Edit);
				ToolStripMenuItem refreshStrip = new ToolStripMenuItem(Resource.String_ProcessHelper_Refresh);

				editStrip.Image = Resource2.Image_Edit_16x16;
				refreshStrip.Image = Resource2.Image_Refresh_16x16;

				refreshStrip.Click += new EventHandler( this.itemRefresh_Click );
				editStrip.Click += new EventHandler( this.itemEdit_Click );

				tmpStrip.Items.Add( refreshStrip );
				tmpStrip.Items.Add( editStrip );
				parent.ContextMenuStrip = tmpStrip;
	
				Browser sharepointContentType = new Browser( _SharePointURL );
				sharepointContentType = new Browser( _SharePointURL );
				sharepointContentType.CredCache = _logins.GetCredentials( _SharePointURL );
				// The credentials set on the line above are what this query uses.
				K2SPContentType[] cTypes = sharepointContentType.GetContentTypes();

				//Create an empty node 
				PropertyBag emptyNodeProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );

				// Each content type node gets four children, one of them a user-task action, which
				// keeps it from being taken for an unloaded placeholder.
				foreach ( K2SPContentType cType in cTypes )
				{
					contentTypeItem = new TreeNode();
					_hasLoaded = true;

          userTaskNode = new TreeNode();
					userTaskNode.Text = Resource.String_ProcessHelper_UserTask;
					userTaskNode.SelectedImageKey = Resource.String_ProcessHelper_user;
					userTaskNode.ImageKey = Resource.String_ProcessHelper_user;
					userTaskNode.Tag = emptyNodeProperty;

					contentTypeNode = new TreeNode();
					createContentTypeItemNode = new TreeNode();
					retrieveContentTypeItemNode = new TreeNode();
					contentTypeItem.Nodes.Add( contentTypeNode );
					contentTypeItem.Nodes.Add( createContentTypeItemNode );
					contentTypeItem.Nodes.Add( retrieveContentTypeItemNode );
					contentTypeItem.Nodes.Add( userTaskNode );

					contentTypeItem.Tag = emptyNodeProperty;
					contentTypeItem.Text = cType.Name;
					PropertyBag contentTypeProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );
					contentTypeItem.Tag = contentTypeProperty;
					contentTypeItem.SelectedImageKey = Resource.String_ProcessHelper_sharepointcontenttype;
					contentTypeItem.ImageKey = Resource.String_ProcessHelper_sharepointcontenttype;

					// The parent is retagged as a static item, so interop_MouseDown will not clear
					// its children on a later click.
					parent.Text = Resource.String_ProcesHelper_ContentTypes;
					PropertyBag parentItemProperty = new PropertyBag( _SharePointURL, Resource.String_ProcessHelper_STATICITEM );
					parent.Tag = parentItemProperty;
					parent.SelectedImageKey = Resource.String_ProcessHelper_sharepointcontenttype;
					parent.ImageKey = Resource.String_ProcessHelper_sharepointcontenttype;
	
					parent.Nodes.Add( contentTypeItem );
				}

			}
			catch(Exception ex)
			{
        this.K2ExceptionManager.PublishException( ex );
			}
		}

		#endregion
	}
	#endregion


}
