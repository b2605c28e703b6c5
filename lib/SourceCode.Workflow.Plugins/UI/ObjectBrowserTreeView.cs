using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SourceCode.Workflow.Plugins.ObjectBrowser;

namespace SourceCode.Workflow.Plugins.UI
{
    /// <summary>
    /// One loaded object-browser plug-in as the browser shows it: the plug-in behind the tab.
    /// </summary>
    public class ObjectBrowserTabItem
    {
        public ObjectBrowserTabItem(IObjectBrowserPlugin plugin)
        {
            Plugin = plugin;
        }

        public IObjectBrowserPlugin Plugin { get; private set; }

        public override string ToString()
        {
            return Plugin.Name;
        }
    }

    /// <summary>
    /// The object browser's tree of plug-ins: one tab item per loaded plug-in, and the WPF
    /// resources (templates, styles) that views of the same nodes share. The resources are made
    /// on first use only, so the tree is usable where WPF is not.
    /// </summary>
    public class ObjectBrowserTreeView
    {
        private readonly List<ObjectBrowserTabItem> _items = new List<ObjectBrowserTabItem>();
        private object _resources;

        public List<ObjectBrowserTabItem> Items
        {
            get { return _items; }
        }

        public System.Windows.ResourceDictionary Resources
        {
            get
            {
                if (_resources == null)
                    _resources = new System.Windows.ResourceDictionary();
                return (System.Windows.ResourceDictionary)_resources;
            }
        }
    }

    /// <summary>
    /// What the object browser's views share for a node: its context menu, built from the verbs
    /// the node offers, and the data a drag of the node carries.
    /// </summary>
    public class ObjectBrowserUIManager
    {
        /// <summary>The node's verbs; each runs its command when invoked.</summary>
        public List<ObjectBrowserVerb> GetVerbs(IObjectBrowserItem item)
        {
            QueryMenuEventArgs args = new QueryMenuEventArgs();
            item.QueryMenu(args);
            return args.Verbs;
        }

        /// <summary>The data a drag of the node carries, or null when it cannot be dragged.</summary>
        public DataObject GetDragData(IObjectBrowserItem item)
        {
            ObjectBrowserItem node = item as ObjectBrowserItem;
            return node == null ? null : node.DragDataObject as DataObject;
        }
    }

    /// <summary>A WPF tree of object-browser nodes (ObjectBrowserTreeViewItem).</summary>
    public class CustomTreeView : System.Windows.Controls.TreeView
    {
    }

    /// <summary>
    /// A WPF tree node for an object-browser node: its text, its children loaded when first
    /// expanded, its verbs as context menu and its drag data when dragged.
    /// </summary>
    public class ObjectBrowserTreeViewItem : System.Windows.Controls.TreeViewItem
    {
        public ObjectBrowserTreeViewItem(IObjectBrowserItem item)
        {
            Item = item;
            Header = item.Text;
            ToolTip = string.IsNullOrEmpty(item.Description) ? null : item.Description;
            if (item.AllowQuery)
                Items.Add(string.Empty);
            Expanded += OnExpanded;
            ContextMenuOpening += OnContextMenuOpening;
            ContextMenu = new System.Windows.Controls.ContextMenu();
            MouseMove += OnMouseMove;
        }

        public IObjectBrowserItem Item { get; private set; }
        public IObjectBrowserService ObjectBrowserService { get; set; }
        public IServiceProvider ServiceProvider { get; set; }
        public IntPtr WindowHandle { get; set; }
        public ObjectBrowserUIManager UIManager { get; set; }

        private void OnExpanded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (e.OriginalSource != this || Item.ItemsLoaded)
                return;
            Item.LoadItems();
            Items.Clear();
            foreach (IObjectBrowserItem child in Item.Items)
                Items.Add(new ObjectBrowserTreeViewItem(child) { ObjectBrowserService = ObjectBrowserService, ServiceProvider = ServiceProvider, WindowHandle = WindowHandle, UIManager = UIManager });
        }

        private void OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            ContextMenu.Items.Clear();
            if (UIManager == null)
                return;
            foreach (ObjectBrowserVerb verb in UIManager.GetVerbs(Item))
            {
                ObjectBrowserVerb current = verb;
                System.Windows.Controls.MenuItem menuItem = new System.Windows.Controls.MenuItem { Header = verb.Text };
                menuItem.Click += delegate { current.Invoke(); };
                ContextMenu.Items.Add(menuItem);
            }
            if (ContextMenu.Items.Count == 0)
                e.Handled = true;
        }

        private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed || !IsSelected || UIManager == null)
                return;
            DataObject data = UIManager.GetDragData(Item);
            if (data != null)
                System.Windows.DragDrop.DoDragDrop(this, new System.Windows.DataObject(Item.DragDataFormat, data.GetData(Item.DragDataFormat)), System.Windows.DragDropEffects.Copy);
        }
    }
}
