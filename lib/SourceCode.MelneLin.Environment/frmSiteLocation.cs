using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// Asks for the address of a SharePoint site, offering the sites entered before (the
    /// profile's URL history); an accepted address goes to the front of the history.
    /// </summary>
    public class frmSiteLocation : KryptonForm
    {
        private readonly K2ApplicationManager _applicationManager;
        private readonly ComboBox _site = new ComboBox { Dock = DockStyle.Top, Name = "cboSite" };

        public frmSiteLocation(K2ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;
            Text = "SharePoint Site";
            Width = 420;
            Height = 130;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            foreach (string url in applicationManager.MelneLinProfileConfiguration.URLHistory)
                _site.Items.Insert(0, url);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Name = "btnOK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(buttons);
            Controls.Add(_site);
            Controls.Add(new Label { Text = "Site URL:", Dock = DockStyle.Top });
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += delegate { Accept(); };
        }

        /// <summary>The accepted site address; null when the dialog was cancelled.</summary>
        public string Site { get; private set; }

        /// <summary>The address typed or picked.</summary>
        public string SiteText
        {
            get { return _site.Text; }
            set { _site.Text = value; }
        }

        /// <summary>Takes the address, when one is given, and keeps it in the history.</summary>
        public void Accept()
        {
            string url = _site.Text.Trim();
            if (url.Length == 0)
                return;
            Site = url;
            System.Collections.Generic.List<string> history = _applicationManager.MelneLinProfileConfiguration.URLHistory;
            history.RemoveAll(h => string.Equals(h, url, StringComparison.OrdinalIgnoreCase));
            history.Add(url);
        }
    }
}
