using System.Windows.Forms;

namespace SmartObjectServiceTester
{
    /// <summary>
    /// Tree view with check boxes whose double-click does not flip a check box a second time (the
    /// base control toggles on the first click and again on the double-click).
    /// </summary>
    public class NewTreeView : TreeView
    {
        private const int WM_LBUTTONDBLCLK = 0x203;

        public NewTreeView()
        {
            CheckBoxes = true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK)
                return;
            base.WndProc(ref m);
        }
    }
}
