// Stands in for ComponentFactory.Krypton.Navigator.KryptonNavigator and KryptonPage: a tab control
// whose pages are tab pages with titles, images and tool tips.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Navigator
{
    public class KryptonPage : TabPage
    {
        private string _toolTipTitle = string.Empty;
        private string _toolTipBody = string.Empty;

        public string TextTitle { get; set; }
        public Image ImageLarge { get; set; }
        public Image ImageMedium { get; set; }
        public Image ImageSmall { get; set; }

        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { _toolTipTitle = value ?? string.Empty; UpdateToolTip(); }
        }

        public string ToolTipBody
        {
            get { return _toolTipBody; }
            set { _toolTipBody = value ?? string.Empty; UpdateToolTip(); }
        }

        private void UpdateToolTip()
        {
            ToolTipText = _toolTipBody.Length == 0 ? _toolTipTitle : _toolTipTitle + "\n" + _toolTipBody;
        }
    }

    /// <summary>The navigator's pages, kept as the tab pages of the navigator.</summary>
    public class KryptonPageCollection : IEnumerable<KryptonPage>
    {
        private readonly TabControl _owner;

        internal KryptonPageCollection(TabControl owner)
        {
            _owner = owner;
        }

        public int Count { get { return _owner.TabPages.Count; } }

        public KryptonPage this[int index] { get { return (KryptonPage)_owner.TabPages[index]; } }

        public void Add(KryptonPage page) { _owner.TabPages.Add(page); }
        public void AddRange(KryptonPage[] pages) { foreach (KryptonPage page in pages) Add(page); }
        public void Remove(KryptonPage page) { _owner.TabPages.Remove(page); }
        public bool Contains(KryptonPage page) { return _owner.TabPages.Contains(page); }
        public void Clear() { _owner.TabPages.Clear(); }

        public IEnumerator<KryptonPage> GetEnumerator()
        {
            foreach (TabPage page in _owner.TabPages)
                yield return (KryptonPage)page;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class KryptonNavigator : TabControl
    {
        public KryptonNavigator()
        {
            Pages = new KryptonPageCollection(this);
            ShowToolTips = true;
        }

        public KryptonPageCollection Pages { get; private set; }

        public KryptonPage SelectedPage
        {
            get { return SelectedTab as KryptonPage; }
            set { SelectedTab = value; }
        }
    }
}
