using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.MelneLin.Common;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The studio's ribbon, docked at the top of the main form, and look-ups of its tabs, groups
    /// and buttons by their captions.
    /// </summary>
    public class K2Ribbon : IRibbon
    {
        private readonly Form _form;
        private KryptonRibbon _ribbon;

        public K2Ribbon(Form form, PaletteModeManager paletteMode, K2ApplicationManager applicationManager)
        {
            _form = form;
            PaletteMode = paletteMode;
            KryptonRibbon = new KryptonRibbon { Name = "Ribbon" };
        }

        public PaletteModeManager PaletteMode { get; private set; }

        public KryptonRibbon KryptonRibbon
        {
            get { return _ribbon; }
            set
            {
                if (_ribbon != null)
                    _form.Controls.Remove(_ribbon);
                _ribbon = value;
                _ribbon.Dock = DockStyle.Top;
                _form.Controls.Add(_ribbon);
            }
        }

        /// <summary>The tab whose caption is tabName, or null.</summary>
        public KryptonRibbonTab K2RibbonTab(string tabName)
        {
            foreach (KryptonRibbonTab tab in _ribbon.RibbonTabs)
                if (string.Equals(tab.Text, tabName, StringComparison.OrdinalIgnoreCase))
                    return tab;
            return null;
        }

        /// <summary>The group captioned groupName on tab tabName, or null.</summary>
        public KryptonRibbonGroup K2RibbonGroup(string tabName, string groupName)
        {
            KryptonRibbonTab tab = K2RibbonTab(tabName);
            if (tab == null)
                return null;
            foreach (KryptonRibbonGroup group in tab.Groups)
                if (string.Equals(group.TextLine1, groupName, StringComparison.OrdinalIgnoreCase))
                    return group;
            return null;
        }

        /// <summary>
        /// The button of group groupName on tab tabName whose first caption line is textLine1 and,
        /// unless textLine2 is empty, whose second line is textLine2; or null.
        /// </summary>
        public KryptonRibbonGroupButton K2RibbonButton(string tabName, string groupName, string textLine2, string textLine1)
        {
            KryptonRibbonGroup group = K2RibbonGroup(tabName, groupName);
            if (group == null)
                return null;
            foreach (KryptonRibbonGroupContainer container in group.Items)
            {
                KryptonRibbonGroupTriple triple = container as KryptonRibbonGroupTriple;
                if (triple == null)
                    continue;
                foreach (KryptonRibbonGroupItem item in triple.Items)
                {
                    KryptonRibbonGroupButton button = item as KryptonRibbonGroupButton;
                    if (button != null && string.Equals(button.TextLine1, textLine1, StringComparison.OrdinalIgnoreCase)
                        && (string.IsNullOrEmpty(textLine2) || string.Equals(button.TextLine2, textLine2, StringComparison.OrdinalIgnoreCase)))
                        return button;
                }
            }
            return null;
        }

        /// <summary>The Undo button of the Home tab's Edit group.</summary>
        public KryptonRibbonGroupButton UndoButton()
        {
            return K2RibbonButton("Home", "Edit", string.Empty, "Undo");
        }

        /// <summary>The Redo button of the Home tab's Edit group.</summary>
        public KryptonRibbonGroupButton RedoButton()
        {
            return K2RibbonButton("Home", "Edit", string.Empty, "Redo");
        }
    }

    /// <summary>The application button's menu: new, open and save a project, add items, and exit.</summary>
    public class K2ApplicationMenu : IAppicationFileMenu, IApplicationMenu
    {
        private readonly K2ApplicationManager _applicationManager;

        public K2ApplicationMenu(K2ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;
        }

        public RibbonAppButton RibbonAppButton
        {
            get { return ((IRibbon)_applicationManager.GetService(typeof(IRibbon))).KryptonRibbon.RibbonAppButton; }
        }

        /// <summary>Fills the menu.</summary>
        public void Build()
        {
            ToolStripItemCollection items = RibbonAppButton.AppButtonMenuItems;
            items.Add("New project...", null, delegate { _applicationManager.New(); });
            items.Add("Open project...", null, delegate { _applicationManager.Open(); });
            items.Add("Add new item...", null, delegate { _applicationManager.NewItem(); });
            items.Add("Add existing items...", null, delegate { _applicationManager.AddExisting(); });
            items.Add("Save", null, delegate { _applicationManager.Save(); });
            items.Add(new ToolStripSeparator());
            items.Add("Exit", null, delegate { _applicationManager.MainForm.Close(); });
        }
    }
}
