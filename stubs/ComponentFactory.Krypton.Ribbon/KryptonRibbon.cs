// Stands in for ComponentFactory.Krypton.Ribbon.KryptonRibbon and its application button: a strip
// docked at the top of the form with the application button on the left and the tabs, each a tab
// page holding its groups, filling the rest.
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    /// <summary>The round button left of the tabs; its menu opens below it.</summary>
    public class RibbonAppButton
    {
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        internal readonly Button Button = new Button { Text = "File", Dock = DockStyle.Left, Width = 56 };

        internal RibbonAppButton()
        {
            Button.Click += delegate { _menu.Show(Button, new Point(0, Button.Height)); };
        }

        public Image AppButtonImage
        {
            get { return Button.Image; }
            set { Button.Image = value; }
        }

        public string AppButtonText
        {
            get { return Button.Text; }
            set { Button.Text = value; }
        }

        /// <summary>Entries of the application menu.</summary>
        public ToolStripItemCollection AppButtonMenuItems
        {
            get { return _menu.Items; }
        }
    }

    public class KryptonRibbon : Panel
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private string _selectedContext = string.Empty;
        private bool _minimizedMode;

        public KryptonRibbon()
        {
            Dock = DockStyle.Top;
            Height = 140;
            RibbonAppButton = new RibbonAppButton();
            RibbonTabs = new RibbonCollection<KryptonRibbonTab>(TabsChanged);
            RibbonContexts = new RibbonCollection<KryptonRibbonContext>(delegate { });
            Controls.Add(_tabs);
            Controls.Add(RibbonAppButton.Button);
        }

        public RibbonAppButton RibbonAppButton { get; private set; }
        public RibbonCollection<KryptonRibbonTab> RibbonTabs { get; private set; }
        public RibbonCollection<KryptonRibbonContext> RibbonContexts { get; private set; }
        public PaletteMode PaletteMode { get; set; }

        /// <summary>Comma separated names of the selected contexts; their tabs are shown.</summary>
        public string SelectedContext
        {
            get { return _selectedContext; }
            set { _selectedContext = value ?? string.Empty; TabsChanged(); }
        }

        /// <summary>When set, only the tab headers show.</summary>
        public bool MinimizedMode
        {
            get { return _minimizedMode; }
            set { _minimizedMode = value; Height = value ? 28 : 140; }
        }

        public KryptonRibbonTab SelectedTab
        {
            get
            {
                foreach (KryptonRibbonTab tab in RibbonTabs)
                    if (tab.Page == _tabs.SelectedTab)
                        return tab;
                return null;
            }
            set
            {
                if (value != null && _tabs.TabPages.Contains(value.Page))
                    _tabs.SelectedTab = value.Page;
            }
        }

        private bool Shown(KryptonRibbonTab tab)
        {
            if (!tab.Visible)
                return false;
            if (tab.ContextName.Length == 0)
                return true;
            return Array.IndexOf(_selectedContext.Split(','), tab.ContextName) >= 0;
        }

        /// <summary>Puts the pages of the shown tabs in collection order.</summary>
        private void TabsChanged()
        {
            TabPage selected = _tabs.SelectedTab;
            _tabs.SuspendLayout();
            _tabs.TabPages.Clear();
            foreach (KryptonRibbonTab tab in RibbonTabs)
            {
                if (tab.Ribbon != this)
                {
                    tab.Ribbon = this;
                    tab.Render();
                }
                if (Shown(tab))
                    _tabs.TabPages.Add(tab.Page);
            }
            if (selected != null && _tabs.TabPages.Contains(selected))
                _tabs.SelectedTab = selected;
            _tabs.ResumeLayout();
        }

        internal void TabChanged(KryptonRibbonTab tab)
        {
            if (!RibbonTabs.Contains(tab))
                return;
            tab.Render();
            if (Shown(tab) != _tabs.TabPages.Contains(tab.Page))
                TabsChanged();
        }
    }
}
