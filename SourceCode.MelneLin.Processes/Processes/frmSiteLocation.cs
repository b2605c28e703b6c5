namespace SourceCode.MelneLin.Processes
{
    using System.Windows.Forms;
    using SourceCode.EnvironmentSettings.Client;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Design.EnvironmentSettings;

    /// <summary>
    /// The site dialog of the SharePoint process templates: the studio's site dialog, which can
    /// also keep the site as a SharePoint site field of the environment library (named, and
    /// optionally the default one).
    /// </summary>
    public class frmSiteLocation : SourceCode.MelneLin.frmSiteLocation
    {
        private readonly TextBox _fieldName = new TextBox { Dock = DockStyle.Top, Name = "txtFieldName" };
        private readonly CheckBox _defaultField = new CheckBox { Dock = DockStyle.Top, Name = "chkDefault", Text = "Default site of the environment" };

        public frmSiteLocation(K2ApplicationManager AppManager)
            : base(AppManager)
        {
            FormResult = Shared.FormResults.FormCancel;
            Height += 70;
            Controls.Add(_defaultField);
            Controls.Add(_fieldName);
            Controls.Add(new Label { Text = "Environment field name (to keep the site in the environment):", Dock = DockStyle.Top, AutoSize = true });
            FormClosed += delegate { Complete(); };
        }

        /// <summary>The environment library the new field is for.</summary>
        public IEnvironmentLibraryService EnviromentSerive { get; set; }

        /// <summary>The SharePoint site field to add to the environment; null when no name was given.</summary>
        public EnvironmentField NewField { get; private set; }

        /// <summary>Whether the new field becomes the environment's default site.</summary>
        public bool DefualtField
        {
            get { return _defaultField.Checked; }
        }

        public Shared.FormResults FormResult { get; private set; }

        public string FieldName
        {
            get { return _fieldName.Text; }
            set { _fieldName.Text = value; }
        }

        /// <summary>An accepted site makes the result OK, and with a field name the new field.</summary>
        private void Complete()
        {
            if (DialogResult != DialogResult.OK || string.IsNullOrEmpty(Site))
                return;
            FormResult = Shared.FormResults.FormOK;
            if (_fieldName.Text.Trim().Length > 0)
                NewField = new SharePointURL { FieldName = _fieldName.Text.Trim(), Value = Site };
        }
    }
}
