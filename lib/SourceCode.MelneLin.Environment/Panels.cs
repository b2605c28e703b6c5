using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.MelneLin.Common;
using SourceCode.ProjectSystem;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The main area of the studio, filling the main form: the tool pages left of MainSplitter1,
    /// and right of it MainSplitter2 with the content header group and the (collapsed) guide panel.
    /// </summary>
    public class K2Host : IPanelHost
    {
        private KryptonHeaderGroup _headerGroup;

        public K2Host(K2ApplicationManager applicationManager)
        {
            MainSplitter1 = new SplitContainer { Dock = DockStyle.Fill, Name = "MainSplitter1" };
            MainSplitter2 = new SplitContainer { Dock = DockStyle.Fill, Name = "MainSplitter2", Panel2Collapsed = true };
            MainSplitter1.Panel2.Controls.Add(MainSplitter2);
            ButtonSpecHeaderGroup = new ButtonSpecHeaderGroup { Text = "Close", Visible = false };
            KryptonHeaderGroup = new KryptonHeaderGroup();
            KryptonHeaderGroup.ValuesPrimary.Heading = string.Empty;
            KryptonHeaderGroup.HeaderVisibleSecondary = false;
            KryptonHeaderGroup.ButtonSpecs.Add(ButtonSpecHeaderGroup);
            applicationManager.MainForm.Controls.Add(MainSplitter1);
        }

        public SplitContainer MainSplitter1 { get; private set; }
        public SplitContainer MainSplitter2 { get; private set; }

        /// <summary>The close button of the content header (first of its button specs).</summary>
        public ButtonSpecHeaderGroup ButtonSpecHeaderGroup { get; private set; }

        /// <summary>The header group the open item shows in; setting it replaces the shown one.</summary>
        public KryptonHeaderGroup KryptonHeaderGroup
        {
            get { return _headerGroup; }
            set
            {
                if (_headerGroup != null)
                    MainSplitter2.Panel1.Controls.Remove(_headerGroup);
                _headerGroup = value;
                _headerGroup.Dock = DockStyle.Fill;
                MainSplitter2.Panel1.Controls.Add(_headerGroup);
            }
        }

        /// <summary>Where the open item's view goes.</summary>
        public Panel ContentPanel
        {
            get { return _headerGroup.Panel; }
        }
    }

    /// <summary>The navigator of tool pages (toolbox, solution explorer, object browser, plug-ins).</summary>
    public class K2ToolBoxContainer : IToolBoxContainer
    {
        private KryptonNavigator _navigator;
        private readonly SplitContainer _splitter;

        public K2ToolBoxContainer(K2ApplicationManager applicationManager, SplitContainer splitter)
        {
            _splitter = splitter;
            KryptonNavigator = new KryptonNavigator { Name = "ToolBoxNavigator" };
        }

        public KryptonNavigator KryptonNavigator
        {
            get { return _navigator; }
            set
            {
                if (_navigator != null)
                    _splitter.Panel1.Controls.Remove(_navigator);
                _navigator = value;
                _navigator.Dock = DockStyle.Fill;
                _splitter.Panel1.Controls.Add(_navigator);
            }
        }

        /// <summary>Adds a page holding control to the navigator.</summary>
        public KryptonPage AddPage(string title, Control control)
        {
            KryptonPage page = new KryptonPage { Text = title, TextTitle = title, ToolTipTitle = title, Name = title };
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _navigator.Pages.Add(page);
            return page;
        }
    }

    /// <summary>The guide panel, the right part of MainSplitter2; hidden until a guide shows.</summary>
    public class K2GuidePanel : IGuidePanel
    {
        private readonly SplitContainer _splitter;

        public K2GuidePanel(K2ApplicationManager applicationManager, SplitContainer splitter)
        {
            _splitter = splitter;
            KryptonHeaderGroup = new KryptonHeaderGroup { Dock = DockStyle.Fill };
            ButtonSpecHeaderGroup = new ButtonSpecHeaderGroup { Text = "Close" };
            ButtonSpecHeaderGroup.Click += delegate { Visable = false; };
            KryptonHeaderGroup.ButtonSpecs.Add(ButtonSpecHeaderGroup);
            splitter.Panel2.Controls.Add(KryptonHeaderGroup);
        }

        public KryptonHeaderGroup KryptonHeaderGroup { get; private set; }
        public ButtonSpecHeaderGroup ButtonSpecHeaderGroup { get; private set; }

        public bool Visable
        {
            get { return !_splitter.Panel2Collapsed; }
            set { _splitter.Panel2Collapsed = !value; }
        }

        public int Width
        {
            get { return _splitter.Panel2.Width; }
            set { _splitter.SplitterDistance = Math.Max(0, _splitter.Width - _splitter.SplitterWidth - value); }
        }

        /// <summary>Width as a percentage of the area it shares with the content.</summary>
        public int WidthPercentage
        {
            get { return _splitter.Width == 0 ? 0 : Width * 100 / _splitter.Width; }
            set { Width = _splitter.Width * value / 100; }
        }
    }

    /// <summary>The solution explorer: the open project's folders and items.</summary>
    public class K2SolutionExplorer : ISolutionExplorer
    {
        public K2SolutionExplorer(K2ApplicationManager applicationManager)
        {
            TreeView1 = new TreeView { Name = "SolutionExplorer" };
            // A double-clicked item opens in the designer through the file type of its extension.
            TreeView1.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
            {
                ProjectFile file = e.Node.Tag as ProjectFile;
                if (file == null)
                    return;
                try
                {
                    applicationManager.OpenProjectItem(file);
                }
                catch (Exception ex)
                {
                    ((IExceptionManager)applicationManager.GetService(typeof(IExceptionManager))).PublishException(ex);
                }
            };
        }

        /// <summary>The folder of the selected node (a file's folder for a file); null for the project's root or no selection.</summary>
        public ProjectFolder SelectedFolder
        {
            get
            {
                TreeNode node = TreeView1.SelectedNode;
                while (node != null && !(node.Tag is ProjectFolder))
                    node = node.Parent;
                return node == null || node.Tag is Project ? null : (ProjectFolder)node.Tag;
            }
        }

        /// <summary>Raised when a project's items were put in the tree.</summary>
        public event EventHandler ProjectItemLoaded;

        /// <summary>Raised when the items of the previous project were taken out of the tree.</summary>
        public event EventHandler ProjectItemUnLoaded;

        public TreeView TreeView1 { get; set; }

        public void ShowProject(Project project)
        {
            if (TreeView1.Nodes.Count > 0)
            {
                TreeView1.Nodes.Clear();
                ItemHasUnLoaded();
            }
            TreeNode root = AddFolder(TreeView1.Nodes, project);
            root.Text = project.Name;
            root.Expand();
            ItemHasLoaded();
        }

        /// <summary>Tells the plug-ins that an item was loaded (the environment's ActiveItem is it).</summary>
        public void ItemHasLoaded()
        {
            if (ProjectItemLoaded != null)
                ProjectItemLoaded(this, EventArgs.Empty);
        }

        /// <summary>Tells the plug-ins that the open item was closed.</summary>
        public void ItemHasUnLoaded()
        {
            if (ProjectItemUnLoaded != null)
                ProjectItemUnLoaded(this, EventArgs.Empty);
        }

        private static TreeNode AddFolder(TreeNodeCollection nodes, ProjectFolder folder)
        {
            TreeNode node = nodes.Add(folder.Name);
            node.Tag = folder;
            foreach (ProjectFolder sub in folder.Folders)
                AddFolder(node.Nodes, sub);
            foreach (ProjectFile file in folder.Files)
                node.Nodes.Add(new TreeNode(System.IO.Path.GetFileName(file.FileName)) { Tag = file });
            return node;
        }
    }

    /// <summary>Holds the designer canvas (a WPF element) of the open item.</summary>
    public class K2DesignerHost : ICanvasHost
    {
        public object Element { get; set; }
    }
}
