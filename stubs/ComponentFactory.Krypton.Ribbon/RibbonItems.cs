// Stands in for the tab, group and group-item components of the ComponentFactory Krypton Ribbon.
// They hold what they are given; KryptonRibbon turns them into Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Ribbon
{
    public enum GroupItemSize { Small, Medium, Large }

    public enum GroupButtonType { Push, Check, DropDown, Split }

    /// <summary>Base of everything that sits in the ribbon; a change asks the owning tab to redraw.</summary>
    public abstract class RibbonComponent : Component
    {
        private bool _visible = true;
        internal RibbonComponent Owner;

        public object Tag { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        internal virtual void Changed()
        {
            if (Owner != null)
                Owner.Changed();
        }

        internal Action Adopt<T>(Func<RibbonCollection<T>> items) where T : RibbonComponent
        {
            return delegate
            {
                foreach (T item in items())
                    item.Owner = this;
                Changed();
            };
        }
    }

    public abstract class KryptonRibbonGroupItem : RibbonComponent
    {
        internal abstract Control CreateControl();
    }

    public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem
    {
    }

    /// <summary>A clickable item; its control is a Windows Forms button that raises Click.</summary>
    public abstract class RibbonButtonItem : KryptonRibbonGroupItem
    {
        private bool _enabled = true;
        private bool _checked;
        private Button _button;

        public event EventHandler Click;

        public string KeyTip { get; set; }
        public GroupButtonType ButtonType { get; set; }
        public Image ImageSmall { get; set; }
        public string ToolTipTitle { get; set; }
        public string ToolTipBody { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; if (_button != null) _button.Enabled = value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; if (_button != null) _button.FlatStyle = value ? FlatStyle.Popup : FlatStyle.Standard; }
        }

        internal abstract string Caption { get; }

        public void PerformClick()
        {
            if (!_enabled)
                return;
            if (ButtonType == GroupButtonType.Check)
                Checked = !Checked;
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        internal override Control CreateControl()
        {
            _button = new Button { Text = Caption, Image = ImageSmall, Enabled = _enabled, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText, Margin = new Padding(1) };
            _button.Click += delegate { PerformClick(); };
            return _button;
        }
    }

    public class KryptonRibbonGroupButton : RibbonButtonItem
    {
        private string _textLine1 = string.Empty;
        private string _textLine2 = string.Empty;

        public string TextLine1 { get { return _textLine1; } set { _textLine1 = value ?? string.Empty; Changed(); } }
        public string TextLine2 { get { return _textLine2; } set { _textLine2 = value ?? string.Empty; Changed(); } }
        public Image ImageLarge { get; set; }

        internal override string Caption
        {
            get { return _textLine2.Length == 0 ? _textLine1 : _textLine1 + " " + _textLine2; }
        }
    }

    public class KryptonRibbonGroupClusterButton : RibbonButtonItem
    {
        private string _text = string.Empty;

        public string Text { get { return _text; } set { _text = value ?? string.Empty; Changed(); } }

        internal override string Caption { get { return _text; } }
    }

    /// <summary>Items laid out in a column or row of a group.</summary>
    public abstract class RibbonItemsContainer : KryptonRibbonGroupContainer
    {
        protected RibbonItemsContainer()
        {
            Items = new RibbonCollection<KryptonRibbonGroupItem>(Adopt(() => Items));
        }

        public RibbonCollection<KryptonRibbonGroupItem> Items { get; private set; }

        internal abstract FlowDirection Direction { get; }

        internal override Control CreateControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = Direction, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(2) };
            foreach (KryptonRibbonGroupItem item in Items)
                if (item.Visible)
                    panel.Controls.Add(item.CreateControl());
            return panel;
        }
    }

    /// <summary>Up to three buttons stacked in a column.</summary>
    public class KryptonRibbonGroupTriple : RibbonItemsContainer
    {
        public GroupItemSize MaximumSize { get; set; }
        public GroupItemSize MinimumSize { get; set; }
        internal override FlowDirection Direction { get { return FlowDirection.TopDown; } }
    }

    /// <summary>Clusters stacked in lines.</summary>
    public class KryptonRibbonGroupLines : RibbonItemsContainer
    {
        public GroupItemSize MaximumSize { get; set; }
        public GroupItemSize MinimumSize { get; set; }
        internal override FlowDirection Direction { get { return FlowDirection.TopDown; } }
    }

    /// <summary>Small buttons side by side.</summary>
    public class KryptonRibbonGroupCluster : RibbonItemsContainer
    {
        internal override FlowDirection Direction { get { return FlowDirection.LeftToRight; } }
    }

    public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
    {
        internal override Control CreateControl()
        {
            return new Label { BorderStyle = BorderStyle.Fixed3D, Width = 2, Height = 60, Margin = new Padding(3) };
        }
    }

    /// <summary>A titled group of containers on a tab.</summary>
    public class KryptonRibbonGroup : RibbonComponent
    {
        private string _textLine1 = string.Empty;
        private string _textLine2 = string.Empty;

        public KryptonRibbonGroup()
        {
            Items = new RibbonCollection<KryptonRibbonGroupContainer>(Adopt(() => Items));
        }

        public RibbonCollection<KryptonRibbonGroupContainer> Items { get; private set; }
        public string TextLine1 { get { return _textLine1; } set { _textLine1 = value ?? string.Empty; Changed(); } }
        public string TextLine2 { get { return _textLine2; } set { _textLine2 = value ?? string.Empty; Changed(); } }
        public string KeyTipGroup { get; set; }

        internal Control CreateControl()
        {
            GroupBox box = new GroupBox { Text = _textLine2.Length == 0 ? _textLine1 : _textLine1 + " " + _textLine2, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(2) };
            FlowLayoutPanel panel = new FlowLayoutPanel { Location = new Point(3, 14), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty };
            foreach (KryptonRibbonGroupContainer item in Items)
                if (item.Visible)
                    panel.Controls.Add(item.CreateControl());
            box.Controls.Add(panel);
            return box;
        }
    }

    /// <summary>One ribbon tab; a tab with a ContextName shows only while that context is selected.</summary>
    public class KryptonRibbonTab : RibbonComponent
    {
        private string _text = string.Empty;
        private string _contextName = string.Empty;
        internal KryptonRibbon Ribbon;
        internal readonly TabPage Page = new TabPage();

        public KryptonRibbonTab()
        {
            Groups = new RibbonCollection<KryptonRibbonGroup>(Adopt(() => Groups));
        }

        public RibbonCollection<KryptonRibbonGroup> Groups { get; private set; }
        public string KeyTip { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; Page.Text = _text; }
        }

        public string ContextName
        {
            get { return _contextName; }
            set { _contextName = value ?? string.Empty; Changed(); }
        }

        public void Hide() { Visible = false; }
        public void Show() { Visible = true; }

        internal override void Changed()
        {
            if (Ribbon != null)
                Ribbon.TabChanged(this);
        }

        internal void Render()
        {
            Page.SuspendLayout();
            foreach (Control c in Page.Controls)
                c.Dispose();
            Page.Controls.Clear();
            FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
            foreach (KryptonRibbonGroup group in Groups)
                if (group.Visible)
                    strip.Controls.Add(group.CreateControl());
            Page.Controls.Add(strip);
            Page.ResumeLayout();
        }
    }

    /// <summary>A context whose tabs are shown while it is selected.</summary>
    public class KryptonRibbonContext : Component
    {
        public string ContextName { get; set; }
        public string ContextTitle { get; set; }
        public Color ContextColor { get; set; }
    }
}
