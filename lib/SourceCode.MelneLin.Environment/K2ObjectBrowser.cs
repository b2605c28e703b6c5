using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.Plugins.ObjectBrowser;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The object browser panel: one root node per object-browser plug-in; a node's children are
    /// loaded when it is first expanded, its verbs form its context menu, and dragging it gives its
    /// drag data.
    /// </summary>
    public class K2ObjectBrowser : IObjectBrowser
    {
        private readonly K2ApplicationManager _applicationManager;
        private readonly TreeView _tree = new TreeView { Name = "ObjectBrowser", ShowNodeToolTips = true, ImageList = new ImageList() };
        private readonly SourceCode.Workflow.Plugins.UI.ObjectBrowserTreeView _plugins = new SourceCode.Workflow.Plugins.UI.ObjectBrowserTreeView();

        public K2ObjectBrowser(K2ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;
            _tree.BeforeExpand += Tree_BeforeExpand;
            _tree.ItemDrag += Tree_ItemDrag;
            _tree.NodeMouseClick += Tree_NodeMouseClick;
        }

        public TreeView TreeView { get { return _tree; } }

        /// <summary>The loaded plug-ins, one tab item each.</summary>
        public SourceCode.Workflow.Plugins.UI.ObjectBrowserTreeView ObjectBrowserTreeView { get { return _plugins; } }

        private IObjectBrowserService Service
        {
            get { return _applicationManager.GetService(typeof(IObjectBrowserService)) as IObjectBrowserService; }
        }

        /// <summary>
        /// Loads the named plug-in classes through the object-browser service and shows them. A
        /// plug-in that cannot be loaded is reported and left out.
        /// </summary>
        public void LoadPlugins(IEnumerable<string> typeNames)
        {
            IObjectBrowserService service = Service;
            if (service == null)
                return;
            foreach (string typeName in typeNames)
            {
                try
                {
                    ObjectBrowserPlugin plugin = service.ObjectBrowserPluginsManager.LoadPlugin(typeName, _applicationManager.ServiceProvider, _applicationManager.MainForm.Handle);
                    plugin.ResetPlugin += delegate { ShowPlugins(); };
                    _plugins.Items.Add(new SourceCode.Workflow.Plugins.UI.ObjectBrowserTabItem(plugin));
                }
                catch (Exception ex)
                {
                    IExceptionManager exceptions = _applicationManager.GetService(typeof(IExceptionManager)) as IExceptionManager;
                    if (exceptions != null)
                        exceptions.PublishException(ex);
                }
            }
            ShowPlugins();
        }

        /// <summary>Rebuilds the root nodes of the visible plug-ins.</summary>
        public void ShowPlugins()
        {
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            IObjectBrowserService service = Service;
            if (service != null)
            {
                foreach (IObjectBrowserPlugin plugin in service.ObjectBrowserPluginsManager.ObjectBrowserPlugins)
                    if (plugin.IsVisible && plugin.RootItem != null)
                        _tree.Nodes.Add(CreateNode(plugin.RootItem));
            }
            _tree.EndUpdate();
        }

        /// <summary>Forgets the designer context; the plug-ins show their context-free nodes.</summary>
        public void DestroyObjectBrowserContext()
        {
            IObjectBrowserService service = Service;
            if (service != null)
                service.Context = null;
            ShowPlugins();
        }

        private TreeNode CreateNode(IObjectBrowserItem item)
        {
            TreeNode node = new TreeNode(item.Text) { Tag = item, ToolTipText = item.Description };
            if (item.Image != null && item.Image.Image != null)
            {
                string key = "i" + _tree.ImageList.Images.Count;
                _tree.ImageList.Images.Add(key, item.Image.Image);
                node.ImageKey = node.SelectedImageKey = key;
            }
            if (item.ItemsLoaded)
                AddChildren(node, item);
            else if (item.AllowQuery)
                node.Nodes.Add(new TreeNode());
            return node;
        }

        private void AddChildren(TreeNode node, IObjectBrowserItem item)
        {
            foreach (IObjectBrowserItem child in item.Items)
                node.Nodes.Add(CreateNode(child));
        }

        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            IObjectBrowserItem item = e.Node.Tag as IObjectBrowserItem;
            // Items loaded after the node was made (by a plug-in) still replace its placeholder.
            bool placeholder = e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null;
            if (item == null || item.ItemsLoaded && !placeholder)
                return;
            try
            {
                item.LoadItems();
            }
            catch (Exception ex)
            {
                IExceptionManager exceptions = _applicationManager.GetService(typeof(IExceptionManager)) as IExceptionManager;
                if (exceptions != null)
                    exceptions.PublishException(ex);
            }
            e.Node.Nodes.Clear();
            AddChildren(e.Node, item);
        }

        private void Tree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ObjectBrowserItem item = ((TreeNode)e.Item).Tag as ObjectBrowserItem;
            object data = item == null ? null : item.DragDataObject;
            if (data != null)
                _tree.DoDragDrop(data, DragDropEffects.Copy);
        }

        private void Tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            IObjectBrowserItem item = e.Node.Tag as IObjectBrowserItem;
            if (e.Button != MouseButtons.Right || item == null)
                return;
            QueryMenuEventArgs args = new QueryMenuEventArgs();
            item.QueryMenu(args);
            if (args.Verbs.Count == 0)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (ObjectBrowserVerb verb in args.Verbs)
            {
                ObjectBrowserVerb current = verb;
                menu.Items.Add(verb.Text, null, delegate { current.Invoke(); ShowPlugins(); });
            }
            menu.Show(_tree, e.Location);
        }
    }
}
