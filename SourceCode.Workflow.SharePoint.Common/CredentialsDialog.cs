using System;
using System.Net;
using System.Windows.Forms;

namespace SourceCode.Workflow.SharePoint.Common
{
    /// <summary>
    /// Asks for a user name and password. Opened for a service URL and credential cache, OK puts
    /// the entered login into the cache for the server of that URL; opened with ref strings, the
    /// caller reads UserName and PassWord back.
    /// </summary>
    public class CredentialsDialog : Form
    {
        private readonly string _serviceURL;
        private readonly CredentialCache _credentialCache;
        private readonly Label _extraInfoLabel = new Label();
        private readonly TextBox _userTextBox = new TextBox();
        private readonly TextBox _passwordTextBox = new TextBox();

        public CredentialsDialog(string serviceURL, CredentialCache credentialCache)
        {
            _serviceURL = serviceURL;
            _credentialCache = credentialCache;
            InitializeComponent();
        }

        public CredentialsDialog(ref string requestUrl, ref string user, ref string password)
        {
            _serviceURL = requestUrl;
            InitializeComponent();
            _userTextBox.Text = user;
            _passwordTextBox.Text = password;
        }

        public string ExtraInfoTitle
        {
            get { return _extraInfoLabel.Tag as string; }
            set { _extraInfoLabel.Tag = value; _extraInfoLabel.Text = value + Environment.NewLine + ExtraInfoText; }
        }

        private string _extraInfoText;
        public string ExtraInfoText
        {
            get { return _extraInfoText; }
            set { _extraInfoText = value; _extraInfoLabel.Text = ExtraInfoTitle + Environment.NewLine + value; }
        }

        public string UserName
        {
            get { return _userTextBox.Text; }
        }

        public string PassWord
        {
            get { return _passwordTextBox.Text; }
        }

        private void InitializeComponent()
        {
            Text = string.IsNullOrEmpty(_serviceURL) ? "Credentials" : _serviceURL;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 150);
            _extraInfoLabel.SetBounds(10, 5, 300, 30);
            Label userLabel = new Label { Text = "User name:", Left = 10, Top = 43, Width = 80 };
            Label passwordLabel = new Label { Text = "Password:", Left = 10, Top = 73, Width = 80 };
            _userTextBox.SetBounds(95, 40, 215, 20);
            _passwordTextBox.SetBounds(95, 70, 215, 20);
            _passwordTextBox.UseSystemPasswordChar = true;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 150, Top = 110, Width = 75 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 235, Top = 110, Width = 75 };
            ok.Click += new EventHandler(OnOk);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { _extraInfoLabel, userLabel, _userTextBox, passwordLabel, _passwordTextBox, ok, cancel });
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (_credentialCache == null)
                return;
            string user = UserName;
            string domain = string.Empty;
            int slash = user.IndexOf('\\');
            if (slash > -1)
            {
                domain = user.Substring(0, slash);
                user = user.Substring(slash + 1);
            }
            Uri serverUri = new Uri(new Uri(_serviceURL).GetLeftPart(UriPartial.Authority));
            NetworkCredential credential = new NetworkCredential(user, PassWord, domain);
            foreach (string scheme in new string[] { "Negotiate", "Kerberos", "NTLM", "Basic" })
            {
                _credentialCache.Remove(serverUri, scheme);
                _credentialCache.Add(serverUri, scheme, credential);
            }
        }
    }
}
