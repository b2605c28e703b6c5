using System;
using System.Collections.ObjectModel;

namespace SourceCode.Workflow.Plugins.ObjectBrowser
{
    /// <summary>
    /// A node of the object browser as the browser's tree sees it.
    /// </summary>
    public interface IObjectBrowserItem
    {
        string Text { get; }
        string Description { get; }
        ObjectBrowserImage Image { get; }
        ObjectBrowserImage CollapsedImage { get; }
        bool AllowDrag { get; }
        bool AllowQuery { get; }
        object DragData { get; }
        string DragDataFormat { get; }
        ObjectBrowserItemCollection Items { get; }
        ObjectBrowserItemsContainer Parent { get; set; }
        bool ItemsLoaded { get; }
        void LoadItems();
        void QueryMenu(QueryMenuEventArgs e);
    }

    /// <summary>
    /// Child nodes; a node added here gets the owner as its parent.
    /// </summary>
    public class ObjectBrowserItemCollection : Collection<IObjectBrowserItem>
    {
        private readonly ObjectBrowserItemsContainer _owner;

        internal ObjectBrowserItemCollection(ObjectBrowserItemsContainer owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, IObjectBrowserItem item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// A node whose children are loaded on first demand (OnLoadItems) and again on Refresh.
    /// </summary>
    public abstract class ObjectBrowserItemsContainer : IDisposable
    {
        private readonly ObjectBrowserItemCollection _items;

        protected ObjectBrowserItemsContainer()
        {
            _items = new ObjectBrowserItemCollection(this);
        }

        /// <summary>Raised each time the children have been loaded.</summary>
        public event ItemsLoadedEventHandler LoadItemsCompleted;

        public ObjectBrowserItemCollection Items
        {
            get { return _items; }
        }

        public bool ItemsLoaded { get; private set; }

        /// <summary>Loads the children once; later calls keep them.</summary>
        public void LoadItems()
        {
            if (ItemsLoaded)
                return;
            // Marked first, so a node that lists itself again while loading is not loaded twice.
            ItemsLoaded = true;
            OnLoadItems();
            if (LoadItemsCompleted != null)
                LoadItemsCompleted(this);
        }

        /// <summary>Drops the children and loads them again.</summary>
        public void Refresh()
        {
            foreach (IObjectBrowserItem item in _items)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            _items.Clear();
            ItemsLoaded = false;
            LoadItems();
        }

        protected virtual void OnLoadItems()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Base of the nodes a plug-in shows; dragging a node gives its DragData in DragDataFormat.
    /// </summary>
    public class ObjectBrowserItem : ObjectBrowserItemsContainer, IObjectBrowserItem
    {
        public const string PersistableObjectFormat = SourceCode.Framework.Design.ClipBoardFormats.CF_PersistableObjectFormat;

        private string _description = string.Empty;

        public ObjectBrowserItem(ObjectBrowserPlugin plugin)
        {
            ObjectBrowserPlugin = plugin;
            AllowQuery = true;
        }

        public ObjectBrowserPlugin ObjectBrowserPlugin { get; private set; }
        public ObjectBrowserItemsContainer Parent { get; set; }
        public string Text { get; set; }
        public ObjectBrowserImage Image { get; set; }
        public ObjectBrowserImage CollapsedImage { get; set; }
        public bool AllowDrag { get; set; }

        /// <summary>Whether the node can be expanded to children.</summary>
        public bool AllowQuery { get; set; }

        public virtual string Description
        {
            get { return _description; }
            set { _description = value ?? string.Empty; }
        }

        public virtual object DragData
        {
            get { return null; }
        }

        public virtual string DragDataFormat
        {
            get { return PersistableObjectFormat; }
        }

        /// <summary>What a drag carries: DragData under DragDataFormat, or null when there is none.</summary>
        public virtual object DragDataObject
        {
            get
            {
                object data = AllowDrag ? DragData : null;
                return data == null ? null : new System.Windows.Forms.DataObject(DragDataFormat, data);
            }
        }

        public virtual void QueryMenu(QueryMenuEventArgs e)
        {
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
