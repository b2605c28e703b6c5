/*
 * Hosts a user browser page in the application's docking navigator. Load creates a Krypton page,
 * fills an image list and then wires up the object browser's UserBrowserPlugin tab. It hosts a WPF
 * tree in the page and fills that tree from the plugin's root items. Afterwards, the plugin's
 * ContextChanged and ResetPlugin events re-run PopulateItems, and each LoadItemsCompleted on the
 * root item adds a SharePoint users node if none is there yet. Every service lookup goes through
 * ApplicationManager, so Load must assign it before anything else runs.
 */
using System;
using System.Linq;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Plugins.UserBrowser;
using SourceCode.Workflow.Plugins.UI;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using SourceCode.MelneLin.Environment;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Workflow.Plugins.SharePointBrowser;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.SharePoint.Common;
using System.Drawing;
using System.ComponentModel.Design;
using SourceCode.Workflow.Design;
using SourceCode.MelneLin.Resources;
using SourceCode.Workflow.Plugins;

namespace SourceCode.MelneLin.UserBrowser
{
    /// <summary>
    /// Plug-in whose single entry point is Load; the remaining members either serve that call or
    /// are event handlers hooked during it.
    /// </summary>
    public class UserBrowser : IPlugin
    {
        // The page's WPF tree (a System.Windows.Controls.TreeView); null where WPF does not run.
        private dynamic _view;
        private const string _persFormat = "CF_PERSISTABLEOBJECTFORMAT";

         /// <summary>
         /// Docking page created in Load; LoadTreeView clears its controls and puts the tree host
         /// in their place.
         /// </summary>
         private KryptonPage _page;
         /// <summary>
         /// The UserBrowserPlugin found among the object browser's tabs; while it is null, no
         /// events are hooked and no items are loaded.
         /// </summary>
         private UserBrowserPlugin _userBrowserPlugin;
         /// <summary>
         /// Keyed by the same resource strings that AddImageToPlugin later uses for the plugin's
         /// own image table.
         /// </summary>
         private ImageList _imagelist;
        /// <summary>
        /// Set once in Load; the service properties below dereference it, so none of them work
        /// before Load.
        /// </summary>
        private K2ApplicationManager _applicationManager;


        #region IPlugin Members

        public void Load(SourceCode.MelneLin.Common.IApplicationManager AppManager)
        {
            // The cast throws if the host passes any other IApplicationManager implementation;
            // this assignment has to come first because every later step looks up services through
            // it.
            ApplicationManager = (K2ApplicationManager)AppManager;
            
               
                this._page = new KryptonPage();
                this._page.TextTitle = this.Name;
                this._page.Text = this.Name;                
                this._page.MinimumSize = new System.Drawing.Size(200, 200);
                // One 16x16 image serves all three page image sizes.
                this._page.ImageLarge = Resource2.Image_Destinations_16x16;
                this._page.ImageMedium = Resource2.Image_Destinations_16x16;
                this._page.ImageSmall = Resource2.Image_Destinations_16x16;
                this._page.ToolTipTitle = this.Name;
                this._page.ToolTipBody = Resources.Resource.String_UserBrowser_ToolTipBody;
                this.ImageList = new ImageList();
                
                // Nine images, each registered under its resource string key.
                ImageList.Images.Add(Resources.Resource.String_UserBrowser_User1, Resources.Resource.user1);
                ImageList.Images.Add(Resources.Resource.String_UserBrowser_UserBrowserLabel, Resources.Resource.UserBrowserLabel);
                ImageList.Images.Add(Resources.Resource.String_UserBrowser_Roles, Resources.Resource.Roles);
                ImageList.Images.Add(Resources.Resource.String_USerBrowser_Groups, Resources.Resource.UserBrowserGroup);
                ImageList.Images.Add(Resources.Resource.String_UserBrowser_Items, Resources.Resource.Items);
                ImageList.Images.Add(Resources.Resource.String_UserBrowser_PeopleAndGroups, Resources.Resource.PeopleAndGroups);
                ImageList.Images.Add(Resources.Resource.String_USerBrowser_People, Resources.Resource.People);
                ImageList.Images.Add(Resources.Resource.String_UserBrowser_SharePoint, Resources.Resource.SharePoint);
                ImageList.Images.Add(Resources.Resource.String_Userbrowser_SharePointServer, Resources.Resource.SharePointServer);
               
                // The tree is built before the page joins the navigator, so the page is added with
                // its content already in place.
                LoadUserBrowserTree();            

                // KryptonNavigator resolves the IToolBoxContainer service on each access.
                this.KryptonNavigator.Pages.Add(this._page);

               

        }

        /// <summary>
        /// Wraps one plug-in item in a tree item that shares the host's service provider and main
        /// window handle. If IObjectBrowserService is not registered, the item is still built, just
        /// without a UIManager.
        /// </summary>
        private ObjectBrowserTreeViewItem CreateTreeItem(IObjectBrowserItem item)
        {
            IObjectBrowserService ObjectBrowserService = (IObjectBrowserService)ApplicationManager.ServiceProvider.GetService(typeof(IObjectBrowserService));

            ObjectBrowserTreeViewItem treeItem = new ObjectBrowserTreeViewItem(item);
            treeItem.ObjectBrowserService = ObjectBrowserService;
            treeItem.ServiceProvider = ApplicationManager.ServiceProvider;


            treeItem.WindowHandle = ApplicationManager.MainForm.Handle;
            if (ObjectBrowserService != null)
            {
                treeItem.UIManager = ObjectBrowserService.ObjectBrowserUIManager;
            }
            
            return treeItem;
        }


        /// <summary>
        /// Registers an image only when the key is missing, so repeated loads are harmless. Only
        /// Icon and Bitmap values are converted; any other value leaves img null and stores null
        /// under the key.
        /// </summary>
        private void AddImageToPlugin(IObjectBrowserPlugin plugin, string key, Object image)
        {
            if (!plugin.Images.ContainsKey(key))
            {
                ObjectBrowserImage img = null;

                // icon?
                if (image is Icon)
                {
                    img = new ObjectBrowserImage(((Icon)image));
                }

                // bitmap?
                if (image is Bitmap)
                {
                    img = new ObjectBrowserImage(((Bitmap)image));
                }

                plugin.Images.Add(key, img);
            }
        }


        #region Methods

        #region Populate UserBrowserTree

        /// <summary>
        /// If more than one tab holds a UserBrowserPlugin, the last one found wins. The handlers
        /// are hooked before PopulateItems so that the first LoadItemsCompleted is caught.
        /// </summary>
        private void LoadUserBrowserTree()
        {
            

            foreach (ObjectBrowserTabItem tabItem in ObjectBrowserTreeView.Items)
            {
                if (tabItem.Plugin is UserBrowserPlugin)
                {
                    this.UserBrowserPlugin = tabItem.Plugin as UserBrowserPlugin;
                }
            }

            // Where WPF does not run (Mono), the tree is reported and the page stays without it;
            // the plug-in's items still load.
            try
            {
                // If building the tree view throws, the exception is published and loading goes
                // on. _view stays null when the CustomTreeView itself failed to construct.
                LoadTreeView();
            }
            catch (Exception ex)
            {
                K2ExceptionManager.PublishException(ex);
            }

            if (UserBrowserPlugin != null)
            {
                UserBrowserPlugin.ContextChanged += new EventHandler<ContextChangedEventArgs>(UserBrowserPlugin_ContextChanged);
                UserBrowserPlugin.ResetPlugin += new EventHandler(UserBrowserPlugin_ResetPlugin);

                // Populate plugin items.
                UserBrowserPlugin.RootItem.LoadItemsCompleted += new ItemsLoadedEventHandler(UserBrowserPluginRootItem_LoadItemsCompleted);

                // Runs after the subscriptions, so the SharePoint node handler sees the first item
                // load.
                PopulateItems();
                
            }
        }

        /// <summary>
        /// The new tree takes the object browser tree's resource dictionary, so resource lookups
        /// made by its items find the same entries.
        /// </summary>
        private void LoadTreeView()
        {
            this._view = new CustomTreeView()
            {
                Resources = ObjectBrowserTreeView.Resources
            };


            ElementHost elementHost = new ElementHost();
            elementHost.Dock = DockStyle.Fill;
            
            
            
            // Add TreeView to UserBrowser page
            this._page.Controls.Clear();
            // ElementHost is the WinForms control that hosts a WPF element; it fills the page once
            // docked.
            this._page.Controls.Add(elementHost);
            
            // _view is dynamic, so the assignment to the WPF Child property is resolved at run
            // time.
            elementHost.Child = _view;
        }

        /// <summary>
        /// Loads the plug-in's root items and shows them in the tree; without the tree (no WPF)
        /// the items load all the same.
        /// </summary>
        private void PopulateItems()
        {
            // Reached from LoadUserBrowserTree and from both plug-in event handlers.
            if (this._view != null)
                PopulateView();
            else if (this.UserBrowserPlugin != null && !this.UserBrowserPlugin.RootItem.ItemsLoaded)
                this.UserBrowserPlugin.RootItem.LoadItems();
        }

        /// <summary>
        /// When the items are already loaded, the tree is rebuilt only if the counts differ. For
        /// example, with 3 root items and 3 tree items nothing changes, while 4 against 3 clears
        /// the tree and adds 4.
        /// </summary>
        private void PopulateView()
        {
            if (this.UserBrowserPlugin == null) return;

            

            if (this.UserBrowserPlugin.RootItem.ItemsLoaded)
            {
                if ((this.UserBrowserPlugin.RootItem.Items.Count != this._view.Items.Count))
                {
                    // Clear items and re-populate
                    this._view.Items.Clear();
                    foreach (IObjectBrowserItem item in this.UserBrowserPlugin.RootItem.Items)
                    {
                        this._view.Items.Add(CreateTreeItem(item));
                    }
                }
            }
            else
            {
                // Populate plugin items.
                this.UserBrowserPlugin.RootItem.LoadItems();
                // The rebuild shows whatever LoadItems has placed in RootItem.Items by the time it
                // returns.
                this._view.Items.Clear();
                foreach (IObjectBrowserItem item in this.UserBrowserPlugin.RootItem.Items)
                {
                    this._view.Items.Add(CreateTreeItem(item));
                }
            }

        }

        #endregion Populate UserBrowserTree

        /// <summary>
        /// Returns the item's drag data, or null when the item is null or reading DragData throws.
        /// </summary>
        private object GetDragDataObjectUserBrowserUserItem(UserBrowserUserItem userBrowserUserItem)
        {
            try
            {
                if (userBrowserUserItem != null)
                {
                    return userBrowserUserItem.DragData;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Points the item's SharePoint plugin at the host's service provider before reading
        /// DragData, but only when a SharePoint user or principal is set. Otherwise, or on any
        /// exception, it returns null.
        /// </summary>
        private object GetDragDataObjectPeopleGroupItem(PeopleGroupItem peopleGroupItem)
        {
            try
            {
                if (peopleGroupItem.K2SPUser != null)
                {
                    peopleGroupItem._sharepointPlugin.Site = ApplicationManager.ServiceProvider;
                    return peopleGroupItem.DragData;
                }

                if (peopleGroupItem.K2SPPrincipal != null)
                {
                    peopleGroupItem._sharepointPlugin.Site = ApplicationManager.ServiceProvider;
                    return peopleGroupItem.DragData;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }




        #endregion Methods

        #endregion

        #region Properties

        public ObjectBrowserTreeView ObjectBrowserTreeView
        {

            get
            {
                // Resolves the IObjectBrowser service anew on each access.
                IObjectBrowser ObjectBrowser = (IObjectBrowser)ApplicationManager.GetService(typeof(IObjectBrowser));
                return ObjectBrowser.ObjectBrowserTreeView;
            }

        }

        public UserBrowserPlugin UserBrowserPlugin
        {
            set { this._userBrowserPlugin = value; }
            get { return _userBrowserPlugin; }
        }




        public K2ExceptionManager K2ExceptionManager
        {

            get
            {
                // Retrieved under the IExceptionManager contract, then cast to the concrete type.
                return (K2ExceptionManager)ApplicationManager.GetService(typeof(SourceCode.MelneLin.Common.IExceptionManager));
            }

        }

        public ImageList ImageList
        {

            get { return this._imagelist; }
            set { this._imagelist = value; }

        }

        public K2ApplicationManager ApplicationManager
        {
            set
            {
                this._applicationManager = value;
            }

            get
            {
                return this._applicationManager;
            }

        }

        public string Name
        {
            get
            {
                // Used as the page's title, text and tooltip title.
                return Resources.Resource.String_UserBrowser;
            }
        }

        public string Text
        {
            get
            {
                return Resources.Resource.String_USerBrowser_UserBrowser;
            }
        }

        public System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return Resources.Resource.ResourceManager;
            }
        }

        public KryptonNavigator KryptonNavigator
        {
            get
            {
                IToolBoxContainer tbc = (IToolBoxContainer)this.ApplicationManager.GetService(typeof(IToolBoxContainer));
                return tbc.KryptonNavigator;
            }
        }

        /// <summary>
        /// Reads the plug-in's stored server setting; if the read throws, it returns an empty
        /// string.
        /// </summary>
        private string UserBrowserServer
        {
            get
            {
                ObjectBrowserPluginSetting objectBrowserPluginSetting = new ObjectBrowserPluginSetting();
                string server = string.Empty;

                try
                {
                    server = objectBrowserPluginSetting.GetPluginSettings(Resources.Resource.String_UserBrowser, Resources.Resource.String_UserBrowser_UserBrowserServer);
                }
                catch
                {
                    return server;
                }
                finally
                {
                    objectBrowserPluginSetting = null;
                }

                return server;
            }
        }
        #endregion

        #region Event Handlers

        void UserBrowserPlugin_ResetPlugin(object sender, EventArgs e)
        {
            this.PopulateItems();
        }

        void UserBrowserPlugin_ContextChanged(object sender, SourceCode.Workflow.Plugins.ObjectBrowser.ContextChangedEventArgs e)
        {
            this.PopulateItems();
        }



        #region Populate SharePoint Users

        /// <summary>
        /// The sender is the root item whose load finished. The SharePoint node is detected by its
        /// runtime type name, so each root holds at most one, however often it reloads.
        /// </summary>
        private void UserBrowserPluginRootItem_LoadItemsCompleted(object sender)
        {
            ObjectBrowserItem itm = (ObjectBrowserItem)sender;
            bool exist = false;


            foreach (var item in itm.Items)
            {
                if (item.GetType().Name == "UserBrowserSharepointUserRootItem")
                {
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                // These images must be in the plug-in's image table before the node is built,
                // because the root and server item constructors index it by the SharePoint and
                // SharePointServer keys.
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_UserBrowser_User1, Resources.Resource.user1);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_UserBrowser_UserBrowserLabel, Resources.Resource.UserBrowserLabel);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_UserBrowser_Roles, Resources.Resource.Roles);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_USerBrowser_Groups, Resources.Resource.UserBrowserGroup);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_UserBrowser_Items, Resources.Resource.Items);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_UserBrowser_PeopleAndGroups, Resources.Resource.PeopleAndGroups);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_USerBrowser_People, Resources.Resource.People);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_UserBrowser_SharePoint, Resources.Resource.SharePoint);
                this.AddImageToPlugin(itm.ObjectBrowserPlugin, Resources.Resource.String_Userbrowser_SharePointServer, Resources.Resource.SharePointServer);
                
                itm.Items.Add(new UserBrowserSharepointUserRootItem(itm.ObjectBrowserPlugin, this._applicationManager));
            }
        }

      
        #endregion Populate SharePoint Users

        #endregion Event Handlers
    }
}
