using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using SourceCode.MelneLin.Common;
using SourceCode.ProjectSystem;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The studio's environment: the services, the open project and the project item open in the
    /// designer.
    /// </summary>
    public class K2Environment : IK2Environment
    {
        public K2Environment(IServiceProvider serviceProvider, K2ApplicationManager applicationManager)
        {
            ServiceProvider = serviceProvider;
            ApplicationManager = applicationManager;
        }

        /// <summary>Raised before the project is written, so open designers put their changes in their items.</summary>
        public event EventHandler OnCompileStarted;

        public IServiceProvider ServiceProvider { get; private set; }
        public K2ApplicationManager ApplicationManager { get; private set; }
        public Project ActiveProject { get; set; }

        /// <summary>The designer loader of the item open in the designer; null when none is open.</summary>
        public SourceCode.MelneLin.Environment.Project.ProjectItemDesignerLoader ActiveItem { get; set; }

        internal void CompileStarted()
        {
            if (OnCompileStarted != null)
                OnCompileStarted(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Reports an error: it is traced, and while the studio shows a window the message also
    /// shows in an error window that does not block the studio.
    /// </summary>
    public class K2ExceptionManager : IExceptionManager, IDisposable
    {
        public void PublishException(Exception ex)
        {
            Trace.TraceError(ex.ToString());
            if (Application.OpenForms.Count == 0)
                return;
            Form window = new Form { Text = "Error", Width = 480, Height = 200, StartPosition = FormStartPosition.CenterScreen, TopMost = true, ShowInTaskbar = false };
            window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = ex.Message });
            window.Show();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Help of the studio: context keywords, and help pages opened in the browser.</summary>
    public class K2HelpService : IHelpService
    {
        private readonly List<KeyValuePair<string, string>> _context = new List<KeyValuePair<string, string>>();

        public IServiceProvider Site { get; set; }

        public void AddContextAttribute(string name, string value, HelpKeywordType keywordType)
        {
            _context.Add(new KeyValuePair<string, string>(name, value));
        }

        public void ClearContextAttributes() { _context.Clear(); }

        public IHelpService CreateLocalContext(HelpContextType contextType)
        {
            return new K2HelpService { Site = Site };
        }

        public void RemoveContextAttribute(string name, string value)
        {
            _context.Remove(new KeyValuePair<string, string>(name, value));
        }

        public void RemoveLocalContext(IHelpService localContext) { }

        /// <summary>Shows the keyword in the status strip; there is no help index here.</summary>
        public void ShowHelpFromKeyword(string helpKeyword)
        {
            IStatusStrip status = Site == null ? null : Site.GetService(typeof(IStatusStrip)) as IStatusStrip;
            if (status != null)
                status.StatusLabel = "Help: " + helpKeyword;
        }

        public void ShowHelpFromUrl(string helpUrl)
        {
            Process.Start(helpUrl);
        }
    }

    /// <summary>Menu commands of the designers; services come from Site.</summary>
    public class K2MenuCommandService : MenuCommandService
    {
        public K2MenuCommandService() : this(new SiteForwarder())
        {
        }

        private K2MenuCommandService(SiteForwarder forwarder) : base(forwarder)
        {
            forwarder.Owner = this;
        }

        public IServiceProvider Site { get; set; }

        /// <summary>Hands the base's service requests to the Site set later.</summary>
        private class SiteForwarder : IServiceProvider
        {
            public K2MenuCommandService Owner;

            public object GetService(Type serviceType)
            {
                return Owner == null || Owner.Site == null ? null : Owner.Site.GetService(serviceType);
            }
        }
    }

    /// <summary>
    /// The toolbox: tool items by category, shown as a list on the toolbox page; the selected item
    /// is what the designer creates next.
    /// </summary>
    public class K2Toolbox : IToolboxService
    {
        public const string ToolboxItemFormat = "CF_TOOLBOXITEM";

        private readonly Dictionary<string, List<ToolboxItem>> _items = new Dictionary<string, List<ToolboxItem>>();
        private readonly Dictionary<string, ToolboxItemCreatorCallback> _creators = new Dictionary<string, ToolboxItemCreatorCallback>();
        private readonly ListBox _list = new ListBox { Name = "Toolbox" };
        private string _selectedCategory = "General";
        private ToolboxItem _selected;

        public K2Toolbox(K2ApplicationManager applicationManager)
        {
            _items[_selectedCategory] = new List<ToolboxItem>();
            _list.SelectedIndexChanged += delegate { _selected = _list.SelectedItem as ToolboxItem; };
            _list.MouseDown += delegate
            {
                if (_selected != null)
                    _list.DoDragDrop(SerializeToolboxItem(_selected), DragDropEffects.Copy);
            };
        }

        /// <summary>The list of the selected category's items.</summary>
        public Control Control { get { return _list; } }

        public CategoryNameCollection CategoryNames
        {
            get { return new CategoryNameCollection(new List<string>(_items.Keys).ToArray()); }
        }

        public string SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                _selectedCategory = value;
                if (!_items.ContainsKey(value))
                    _items[value] = new List<ToolboxItem>();
                Refresh();
            }
        }

        public void AddCreator(ToolboxItemCreatorCallback creator, string format) { _creators[format] = creator; }
        public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { AddCreator(creator, format); }
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { AddToolboxItem(toolboxItem); }
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { AddToolboxItem(toolboxItem, category); }
        public void AddToolboxItem(ToolboxItem toolboxItem) { AddToolboxItem(toolboxItem, _selectedCategory); }

        public void AddToolboxItem(ToolboxItem toolboxItem, string category)
        {
            List<ToolboxItem> items;
            if (!_items.TryGetValue(category, out items))
                _items[category] = items = new List<ToolboxItem>();
            items.Add(toolboxItem);
            Refresh();
        }

        public ToolboxItem DeserializeToolboxItem(object serializedObject) { return DeserializeToolboxItem(serializedObject, null); }

        /// <summary>A toolbox item from dragged data: one put there by this toolbox, or one a creator makes from its format.</summary>
        public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host)
        {
            IDataObject data = serializedObject as IDataObject;
            if (data == null)
                return serializedObject as ToolboxItem;
            if (data.GetDataPresent(ToolboxItemFormat))
                return data.GetData(ToolboxItemFormat) as ToolboxItem;
            foreach (KeyValuePair<string, ToolboxItemCreatorCallback> creator in _creators)
                if (data.GetDataPresent(creator.Key))
                    return creator.Value(serializedObject, creator.Key);
            return null;
        }

        public ToolboxItem GetSelectedToolboxItem() { return _selected; }
        public ToolboxItem GetSelectedToolboxItem(IDesignerHost host) { return _selected; }
        public ToolboxItemCollection GetToolboxItems() { return GetToolboxItems(_selectedCategory); }
        public ToolboxItemCollection GetToolboxItems(IDesignerHost host) { return GetToolboxItems(); }

        public ToolboxItemCollection GetToolboxItems(string category)
        {
            List<ToolboxItem> items;
            return new ToolboxItemCollection(_items.TryGetValue(category, out items) ? items.ToArray() : new ToolboxItem[0]);
        }

        public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host) { return GetToolboxItems(category); }
        public bool IsSupported(object serializedObject, IDesignerHost host) { return IsToolboxItem(serializedObject); }
        public bool IsSupported(object serializedObject, ICollection filterAttributes) { return IsToolboxItem(serializedObject); }
        public bool IsToolboxItem(object serializedObject) { return DeserializeToolboxItem(serializedObject) != null; }
        public bool IsToolboxItem(object serializedObject, IDesignerHost host) { return IsToolboxItem(serializedObject); }

        /// <summary>Shows the selected category's items.</summary>
        public void Refresh()
        {
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (ToolboxItem item in GetToolboxItems(_selectedCategory))
                _list.Items.Add(item);
            _list.EndUpdate();
        }

        public void RemoveCreator(string format) { _creators.Remove(format); }
        public void RemoveCreator(string format, IDesignerHost host) { RemoveCreator(format); }
        public void RemoveToolboxItem(ToolboxItem toolboxItem) { RemoveToolboxItem(toolboxItem, _selectedCategory); }

        public void RemoveToolboxItem(ToolboxItem toolboxItem, string category)
        {
            List<ToolboxItem> items;
            if (_items.TryGetValue(category, out items) && items.Remove(toolboxItem))
                Refresh();
        }

        /// <summary>The designer created the selected item: the selection ends.</summary>
        public void SelectedToolboxItemUsed()
        {
            _selected = null;
            _list.ClearSelected();
        }

        public object SerializeToolboxItem(ToolboxItem toolboxItem)
        {
            return new DataObject(ToolboxItemFormat, toolboxItem);
        }

        public bool SetCursor()
        {
            if (_selected == null)
                return false;
            Cursor.Current = Cursors.Cross;
            return true;
        }

        public void SetSelectedToolboxItem(ToolboxItem toolboxItem)
        {
            _selected = toolboxItem;
            _list.SelectedItem = toolboxItem;
        }
    }
}
