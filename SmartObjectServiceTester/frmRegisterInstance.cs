/*
 * Collects the settings for a service instance and hands them to the metadata form, either for a
 * new instance of a chosen service type or for an existing instance being edited. The constructor
 * used decides the mode, and the Load handler then either lists service types or loads the
 * instance's current values. A single working ServiceConfigInfo is data-bound to the
 * authentication controls and to generated text boxes for its config settings, so user edits go
 * straight into that object. The Next button serializes or passes on that object. Each call to the
 * management server opens the shared connection first and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SourceCode.Security.OAuth;
using SourceCode.Security.UserRoleManager.Client;
using SourceCode.SmartObjects.Services.Management;
using SourceCode.Hosting.Exceptions;

namespace SmartObjectServiceTester
{
    public partial class frmRegisterInstance : Form
    {
        /// <summary>
        /// True for add mode (list service types), false for edit mode (load an existing instance);
        /// read once in the Load handler.
        /// </summary>
        bool _doInit;
        /// <summary>
        /// Working config that every bound control and generated setting box writes into; null
        /// until a service type or instance has been loaded.
        /// </summary>
        ServiceConfigInfo _serviceConfig;
        string _connectionString = String.Empty;
        /// <summary>
        /// Existing instance fetched in edit mode; stays null in add mode, which makes
        /// UpdateServiceAuthentication do nothing.
        /// </summary>
        ServiceInstanceInfo _serviceInstance;
        Guid _serviceInstanceGuid;
        /// <summary>
        /// Shared client reused by every server call; its connection is opened lazily by
        /// ManagementServerConnect and closed again after each operation.
        /// </summary>
        ServiceManagementServer _serviceManagementServer = new ServiceManagementServer();
        ServiceTypeInfo _serviceType;
        Guid _serviceTypeGuid;
        /// <summary>
        /// Set by the Load handler in edit mode; makes the Next button pass the loaded instance on
        /// instead of requesting new metadata.
        /// </summary>
        bool isUpdate;

        /// <summary>
        /// Edit-mode constructor: both ids are kept for the Load handler, which hides the type
        /// picker and loads this instance.
        /// </summary>
        public frmRegisterInstance(string connectionString, Guid serviceInstanceGuid, Guid serviceTypeGuid)
        {
            InitializeComponent();
            _serviceInstanceGuid = serviceInstanceGuid;
            _serviceTypeGuid = serviceTypeGuid;
            _connectionString = connectionString;
            _doInit = false;
        }

        /// <summary>
        /// Add-mode constructor; when serviceTypeGuid is null the field stays Guid.Empty, so Init
        /// preselects no type unless one has that id.
        /// </summary>
        public frmRegisterInstance(string connectionString, Guid? serviceTypeGuid)
        {
            InitializeComponent();
            _connectionString = connectionString;

            if (serviceTypeGuid != null)
            {
                _serviceTypeGuid = serviceTypeGuid.Value;
            }
            _doInit = true;
        }

        private void btnAddServiceInstance_Click(object sender, EventArgs e)
        {
            // Nothing can go on before a service type has been chosen and its config loaded.
            if (_serviceConfig == null)
            {
                Common.DisplayError("Select a Service Type", this);
                return;
            }

            // When the mode stored in the config differs from the combo's selection, the click
            // lists the enabled fields that are still empty, shows them and stops here.
            if (_serviceConfig.ServiceAuthentication.AuthenticationMode.Equals(cboAuthenticationMode.SelectedItem) == false)
            {
                StringBuilder errors = new StringBuilder();
                if(txtUserName.Enabled == true && String.IsNullOrEmpty(txtUserName.Text))
                {
                    errors.AppendLine("User Name");
                }
                if (txtSecurityProvider.Enabled == true && String.IsNullOrEmpty(txtSecurityProvider.Text))
                {
                    errors.AppendLine("Security Provider");
                }

                Common.DisplayError("Enter required field(s):\r\n" + errors.ToString(), this);
                return;
            }

            try
            {
                // Add mode: the server builds instance metadata from the serialized config, so the
                // connection is opened only on this path.
                if (isUpdate == false)
                {
                    ManagementServerConnect();
                    // Busy is cleared by Common.Stop here, and again by the finally block if the
                    // server call throws.
                    Common.Busy(this);
                    string xmlServiceConfig = _serviceConfig.WriteXml();
                    string xmlServiceInstanceMetaData = _serviceManagementServer.GetServiceInstanceMetadata(_serviceType.Guid, xmlServiceConfig);
                    Common.Stop(this);

                    //open instance metadata form
                    using (frmInstanceMetadata frm = new frmInstanceMetadata(_connectionString, xmlServiceConfig, xmlServiceInstanceMetaData, _serviceType.Guid))
                    {
                        DialogResult result = frm.ShowDialog();
                        // Only an OK from the metadata form closes this form, and it closes with
                        // OK; Cancel there leaves this form open for more edits.
                        if (result == DialogResult.OK)
                        {
                            this.DialogResult = result;
                            this.Close();
                        }
                    }
                }
                else
                {
                    //open instance metadata form
                    using (frmInstanceMetadata frm = new frmInstanceMetadata(_connectionString, _serviceTypeGuid, _serviceInstance, _serviceConfig))
                    {
                        DialogResult result = frm.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            this.DialogResult = result;
                            this.Close();
                        }
                    }
                }
            }
            catch (AuthenticationException oex)
            {
                // The server asks for OAuth authorization; the user is told to retry after
                // authorizing.
                Common.DisplayError("Redirecting for Authorization. Retry after successful authorization.", "OAuth Error");
                // CustomData from the exception is handed to the shell to open for authorization.
                Process.Start(oex.CustomData);
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, this);
            }
            finally
            {
                // Runs on every path; it closes only a connection that is open and always clears
                // the busy state.
                ManagementServiceCloseConnection();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cboAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards the events raised while the combo is filled or bound before any config
            // exists.
            if (cboAuthenticationMode.SelectedItem == null || _serviceConfig == null)
                return;

            AuthenticationMode mode = (AuthenticationMode)cboAuthenticationMode.SelectedItem;
            // In edit mode this copies the instance's stored credentials back into the config
            // before the controls are reset for the new mode.
            UpdateServiceAuthentication();
            // Rebinds every authentication control to the config but leaves the mode combo out of
            // the re-added bindings while its own event is running.
            ServiceConfigDataBindings(false);

            switch (mode)
            {
                // No credentials: every credential field is disabled and cleared, and only Extra
                // stays editable.
                case AuthenticationMode.None:
                    chkImpersonate.Checked = false;
                    chkEnforceImpersonation.Checked = false;
                    chkEnforceImpersonation.Enabled = false;

                    chkUseOAuth.Checked = false;
                    chkUseOAuth.Enabled = false;

                    // Disabling through ChangeAuthTextBox also blanks the text, which the
                    // OnPropertyChanged bindings push into the config as empty values.
                    ChangeAuthTextBox(txtUserName, false);
                    ChangeAuthTextBox(txtPassword, false);
                    ChangeAuthTextBox(txtSecurityProvider, false);
                    ChangeAuthTextBox(cboOAuthResourceName, false);
                    ChangeAuthTextBox(txtOAuthResourceAudience, false);
                    ChangeAuthTextBox(txtExtra, true);

                    chkRetainPassword.Visible = false;
                    chkRetainPassword.Checked = false;
                    break;
                // Service mode turns impersonation on and lets the user choose whether to enforce
                // it; no user credentials are entered.
                case AuthenticationMode.Service:
                    chkImpersonate.Checked = true;
                    chkEnforceImpersonation.Enabled = true;

                    chkUseOAuth.Checked = false;
                    chkUseOAuth.Enabled = false;

                    ChangeAuthTextBox(txtUserName, false);
                    ChangeAuthTextBox(txtPassword, false);
                    ChangeAuthTextBox(txtSecurityProvider, false);
                    ChangeAuthTextBox(cboOAuthResourceName, false);
                    ChangeAuthTextBox(txtOAuthResourceAudience, false);
                    ChangeAuthTextBox(txtExtra, true);

                    chkRetainPassword.Visible = false;
                    chkRetainPassword.Checked = false;
                    break;

                // Basic needs user name, security provider and password; the password box stays
                // locked when the existing password is to be kept.
                case AuthenticationMode.Basic:
                    chkImpersonate.Checked = false;
                    chkEnforceImpersonation.Checked = false;
                    chkEnforceImpersonation.Enabled = false;

                    chkUseOAuth.Checked = false;
                    chkUseOAuth.Enabled = false;

                    ChangeAuthTextBox(txtUserName, true);
                    ChangeAuthTextBox(txtPassword, !chkRetainPassword.Checked);
                    ChangeAuthTextBox(txtSecurityProvider, true);
                    ChangeAuthTextBox(cboOAuthResourceName, false);
                    ChangeAuthTextBox(txtOAuthResourceAudience, false);
                    ChangeAuthTextBox(txtExtra, true);
                    break;

                // Static is like Basic but without a security provider.
                case AuthenticationMode.Static:
                    chkImpersonate.Checked = false;
                    chkEnforceImpersonation.Checked = false;
                    chkEnforceImpersonation.Enabled = false;

                    chkUseOAuth.Checked = false;
                    chkUseOAuth.Enabled = false;

                    ChangeAuthTextBox(txtUserName, true);
                    ChangeAuthTextBox(txtPassword, !chkRetainPassword.Checked);
                    ChangeAuthTextBox(txtSecurityProvider, false);
                    ChangeAuthTextBox(cboOAuthResourceName, false);
                    ChangeAuthTextBox(txtOAuthResourceAudience, false);
                    ChangeAuthTextBox(txtExtra, true);
                    break;
                // OAuth forces impersonation, enforced impersonation and the OAuth flag on and
                // locks them; only the resource and audience fields are editable.
                case AuthenticationMode.OAuth:
                    chkRetainPassword.Visible = false;
                    chkRetainPassword.Checked = false;
                    chkImpersonate.Checked = true;
                    chkImpersonate.Enabled = false;
                    chkEnforceImpersonation.Checked = true;
                    chkEnforceImpersonation.Enabled = false;
                    chkUseOAuth.Checked = true;
                    chkUseOAuth.Enabled = false;

                    ChangeAuthTextBox(txtUserName, false);
                    ChangeAuthTextBox(txtPassword, false);
                    ChangeAuthTextBox(txtSecurityProvider, false);
                    ChangeAuthTextBox(cboOAuthResourceName, true);
                    ChangeAuthTextBox(txtOAuthResourceAudience, true);
                    ChangeAuthTextBox(txtExtra, false);
                    break;
            }

            gbServiceAuth.Refresh();
        }

        private void cboServiceTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is cast with as, so a non ServiceTypeInfo item or no selection leaves
            // _serviceType null and skips the load.
            _serviceType = cboServiceTypes.SelectedItem as ServiceTypeInfo;
            if (_serviceType != null)
            {
                try
                {
                    ManagementServerConnect();
                    // Fetches the type's config template: authentication defaults and setting keys
                    // with their default values.
                    string xmlServiceConfig = _serviceManagementServer.GetServiceInstanceConfig(_serviceType.Guid);
                    _serviceConfig = ServiceConfigInfo.Create(xmlServiceConfig);
                    // Passing true also binds the mode combo, so it shows the template's mode and
                    // raises its own change event.
                    ServiceConfigDataBindings(true);
                    DisplayServiceInstance();
                }
                catch (Exception ex)
                {
                    Common.DisplayError(ex);
                }
                finally
                {
                    ManagementServiceCloseConnection();
                }
            }
        }

        /// <summary>
        /// Takes any Control so combo boxes work too; turning a control off always clears its text,
        /// while turning it on keeps what is there.
        /// </summary>
        private void ChangeAuthTextBox(Control control, bool inputProperty)
        {
            if (inputProperty == false)
            {
                control.Text = String.Empty;
            }

            control.Enabled = inputProperty;
        }

        private void chkRetainPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Keeping the existing password locks the password box; clearing the check lets a new
            // one be typed.
            this.txtPassword.Enabled = ! this.chkRetainPassword.Checked;
        }

        /// <summary>
        /// Rebuilds the Service Keys area with one row per config setting, each row being a label
        /// and a text box inside a panel.
        /// </summary>
        private void DisplayServiceInstance()
        {
            scrollableControl.Controls.Clear();
            int scrollableHeight = 0;
            int labelWidth = 0;

            // Rows alternate between silver and the container's own color to make long lists
            // easier to read.
            Color panelColor = Color.Silver;
            foreach (SettingKeyInfo setting in _serviceConfig.ConfigSettings)
            {
                Panel panel = new Panel();
                Label label = new Label();
                TextBox text = new TextBox();

                panel.BackColor = panelColor;
                if (panelColor == Color.Silver)
                {
                    panelColor = scrollableControl.BackColor;
                }
                else
                {
                    panelColor = Color.Silver;
                }
                label.AutoSize = true;
                label.Text = setting.Name;
                if (setting.IsRequired == true)
                {
                    label.Text += " - Required";
                }
                text.Text = setting.Value;
                // Zero minimum size lets the fixed height of 20 take effect; the panel then takes
                // that same height.
                text.MinimumSize = new Size(0, 0);
                text.Height = 20;
                label.Dock = DockStyle.Left;
                text.Dock = DockStyle.Fill;
                panel.Controls.Add(label);
                panel.Controls.Add(text);
                panel.Height = text.Height;
                // The Fill-docked box must be in front of the Left-docked label so it fills only
                // the space the label leaves.
                text.BringToFront();
                // The tag carries the setting itself, so txtKey_TextChanged can write edits back
                // without a lookup.
                text.Tag = setting;
                text.TextChanged += new EventHandler(txtKey_TextChanged);
                scrollableControl.Controls.Add(panel);
                panel.Dock = DockStyle.Top;
                // Top-docked controls lay out from the back of the z-order, so bringing each new
                // panel to the front places it below the earlier ones and rows follow the settings
                // order.
                panel.BringToFront();

                if (label.Width > labelWidth)
                {
                    labelWidth = label.Width;
                }
                scrollableHeight += panel.Height;
            }

            // Second pass: each label is fixed to the widest measured width, e.g. widths 80 and
            // 120 both become 120, so all text boxes start in the same column.
            foreach (Control control in scrollableControl.Controls)
            {
                if (control is Panel)
                {
                    foreach (Control innerControl in (control as Panel).Controls)
                    {
                        if (innerControl is Label)
                        {
                            Label label = (Label)innerControl;
                            label.AutoSize = false;
                            label.Width = labelWidth;
                        }
                    }
                }
            }
            this.Refresh();
        }

        private void frmRegisterInstance_Load(object sender, EventArgs e)
        {
            // Every value of the enum is offered, whatever the service type supports.
            foreach (AuthenticationMode mode in Enum.GetValues(typeof(AuthenticationMode)))
            {
                cboAuthenticationMode.Items.Add(mode);
            }
            // Providers and OAuth resources are loaded before any binding so bound values can
            // match existing list items.
            GetSecurityProviders();
            GetOAuthResources();

            if (_doInit == true)
            {
                Init();
            }
            else
            {
                this.gbServiceTypes.Visible = false;
                isUpdate = true;
                GetServiceInstance(_serviceInstanceGuid, _serviceTypeGuid);
            }
        }

        private void GetSecurityProviders()
        {
            // Uses its own connection, opened with the same connection string and disposed by the
            // using block.
            UserRoleManagerServer sp = new UserRoleManagerServer();
            sp.CreateConnection();
            using (sp.Connection)
            {
                sp.Connection.Open(_connectionString);
                foreach (string provider in sp.GetLabels())
                {
                    this.txtSecurityProvider.Items.Add(provider);
                }
            }
        }

        private void GetOAuthResources()
        {
            OAuthManagement man = new OAuthManagement();
            man.CreateConnection();
            using (man.Connection)
            {
                man.Connection.Open(_connectionString);
                // Sorted by resource name so the combo lists names in order; Add throws if two
                // resources share a name.
                SortedDictionary<string, string> resources = new SortedDictionary<string, string>();
                foreach (OAuthResource resource in man.GetOAuthResources()) 
                {
                    resources.Add(resource.ResourceName, resource.ResourceID.ToString());
                }
                // The data source is set only when at least one resource exists; otherwise the
                // combo stays empty.
                if (resources.Count > 0) 
                {
                    this.cboOAuthResourceName.DataSource = new BindingSource(resources,null);
                    this.cboOAuthResourceName.DisplayMember = "Key";
                    // The id is stored as text, and the selected id is what the config's
                    // OAuthResourceId is bound to.
                    this.cboOAuthResourceName.ValueMember = "Value";
                }
            }
        }

        /// <summary>
        /// Builds the working config from the type's current template, then overlays the existing
        /// instance's values on it.
        /// </summary>
        private void GetServiceInstance(Guid serviceInstanceGuid, Guid serviceTypeGuid)
        {
            _serviceTypeGuid = serviceTypeGuid;
            try
            {
                ManagementServerConnect();

                //get current service config
                string xmlServiceConfig = _serviceManagementServer.GetServiceInstanceConfig(serviceTypeGuid);
                _serviceConfig = ServiceConfigInfo.Create(xmlServiceConfig);
                
                //get service instance
                string xmlServiceInstance = _serviceManagementServer.GetServiceInstance(serviceInstanceGuid);
                _serviceInstance = ServiceInstanceInfo.Create(xmlServiceInstance);
                //check for existing service config setting values
                foreach (SettingKeyInfo kvp in _serviceConfig.ConfigSettings)
                {
                    // Matching is by setting name: settings found only in the template keep their
                    // defaults, and settings found only in the instance are dropped.
                    if (_serviceInstance.ServiceConfig.ConfigSettings.Contains(kvp.Name))
                    {
                        kvp.Value = _serviceInstance.ServiceConfig.ConfigSettings[kvp.Name].Value; ;
                    }
                }
                //update service config authentication from service instance
                UpdateServiceAuthentication();
                ServiceConfigDataBindings(true);
                DisplayServiceInstance();
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex);
            }
            finally
            {
                ManagementServiceCloseConnection();
            }
        }

        private void Init()
        {
            try
            {
                ManagementServerConnect();
                // Types are sorted before they are added, so the combo lists them in the list's
                // sort order.
                ServiceTypeInfoList serviceTypesList = ServiceTypeInfoList.Create(_serviceManagementServer.GetServiceTypes());
                serviceTypesList.Sort();

                foreach (ServiceTypeInfo serviceType in serviceTypesList)
                {
                    cboServiceTypes.Items.Add(serviceType);
                    if (_serviceTypeGuid == serviceType.Guid)
                    {
                        // Selecting raises cboServiceTypes_SelectedIndexChanged at once; that
                        // handler loads the config and closes the shared connection in its own
                        // finally block.
                        cboServiceTypes.SelectedItem = serviceType;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex);
            }
            finally
            {
                ManagementServiceCloseConnection();
            }
        }

        /// <summary>
        /// Creates the client and its connection on demand and opens only when not already
        /// connected, so nested calls reuse one open connection.
        /// </summary>
        private void ManagementServerConnect()
        {
            if (_serviceManagementServer == null) _serviceManagementServer = new ServiceManagementServer();
            if (_serviceManagementServer.Connection == null) _serviceManagementServer.CreateConnection();

            if (_serviceManagementServer.Connection.IsConnected == false)
            {
                _serviceManagementServer.Connection.Open(_connectionString);
            }
        }

        private void ManagementServiceCloseConnection()
        {
            if (_serviceManagementServer != null)
            {
                if (_serviceManagementServer.Connection != null)
                {
                    if (_serviceManagementServer.Connection.IsConnected == true)
                    {
                        _serviceManagementServer.Connection.Close();
                    }
                }
            }
            // Clears the busy state here so every finally block that closes the connection also
            // restores the form.
            Common.Stop(this);
        }

        private void ServiceConfigDataBindings(bool setAuthMode)
        {
            // Clears old bindings first, because adding a second binding to the same property of a
            // control throws. The loop also clears the mode combo, which sits in this group.
            foreach (Control control  in gbServiceAuth.Controls)
            {
                if(control is TextBox || control is ComboBox || control is CheckBox)
                {
                    control.DataBindings.Clear();
                }
            }

            // Each binding writes on every property change, so the config always matches what the
            // controls show.
            this.chkImpersonate.DataBindings.Add("Checked", _serviceConfig.ServiceAuthentication, "Impersonate", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkIsRequired.DataBindings.Add("Checked", _serviceConfig.ServiceAuthentication, "IsRequired", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkEnforceImpersonation.DataBindings.Add("Checked", _serviceConfig.ServiceAuthentication, "EnforceImpersonation", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkUseOAuth.DataBindings.Add("Checked", _serviceConfig.ServiceAuthentication, "UseOAuth", false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtSecurityProvider.DataBindings.Add("Text", _serviceConfig.ServiceAuthentication, "SecurityProvider", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cboOAuthResourceName.DataBindings.Add("SelectedValue", _serviceConfig.ServiceAuthentication, "OAuthResourceId", false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtOAuthResourceAudience.DataBindings.Add("Text", _serviceConfig.ServiceAuthentication, "OAuthResourceAudience", false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtUserName.DataBindings.Add("Text", _serviceConfig.ServiceAuthentication, "UserName", false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtPassword.DataBindings.Add("Text", _serviceConfig.ServiceAuthentication, "Password", false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtExtra.DataBindings.Add("Text", _serviceConfig.ServiceAuthentication, "Extra", false, DataSourceUpdateMode.OnPropertyChanged);

            if (setAuthMode == true)
            {
                // The mode combo is bound only on a full load; the selection and its caret are
                // reset afterwards.
                this.cboAuthenticationMode.DataBindings.Add("SelectedItem", _serviceConfig.ServiceAuthentication, "AuthenticationMode", false, DataSourceUpdateMode.OnPropertyChanged);
                cboAuthenticationMode.SelectionStart = 0;
                cboAuthenticationMode.SelectionLength = 0;
            }

            // A stored password is kept by default: the retain option is switched on, bound and
            // shown, which also locks the password box through its change handler.
            if (_serviceConfig.ServiceAuthentication.HasPassword == true)
            {
                this.chkRetainPassword.DataBindings.Clear();
                _serviceConfig.ServiceAuthentication.RetainPassword = true;
                this.chkRetainPassword.DataBindings.Add("Checked", _serviceConfig.ServiceAuthentication, "RetainPassword", false, DataSourceUpdateMode.OnPropertyChanged);
                this.chkRetainPassword.Checked = true;
                this.chkRetainPassword.Visible = true;
            }
            // The mode combo is disabled until a config has been bound.
            this.cboAuthenticationMode.Enabled = true;
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            TextBox text = (TextBox)sender;
            // Only the generated setting boxes carry a SettingKeyInfo tag; other senders are
            // ignored.
            if (text.Tag is SettingKeyInfo)
            {
                (text.Tag as SettingKeyInfo).Value = text.Text;
            }
        }

        /// <summary>
        /// Edit mode only: copies each stored authentication value of the instance into the working
        /// config. The mode is not copied, so the user's current selection stays.
        /// </summary>
        private void UpdateServiceAuthentication()
        {
            if (_serviceInstance == null)
                return;
            // The retain checkbox's binding is dropped before HasPassword changes;
            // ServiceConfigDataBindings adds it again when a password exists.
            chkRetainPassword.DataBindings.Clear();
            _serviceConfig.ServiceAuthentication.Extra = _serviceInstance.ServiceConfig.ServiceAuthentication.Extra;
            _serviceConfig.ServiceAuthentication.Impersonate = _serviceInstance.ServiceConfig.ServiceAuthentication.Impersonate;
            _serviceConfig.ServiceAuthentication.IsRequired = _serviceInstance.ServiceConfig.ServiceAuthentication.IsRequired;
            _serviceConfig.ServiceAuthentication.EnforceImpersonation = _serviceInstance.ServiceConfig.ServiceAuthentication.EnforceImpersonation;
            _serviceConfig.ServiceAuthentication.Password = _serviceInstance.ServiceConfig.ServiceAuthentication.Password;
            _serviceConfig.ServiceAuthentication.HasPassword = _serviceInstance.ServiceConfig.ServiceAuthentication.HasPassword;
            _serviceConfig.ServiceAuthentication.SecurityProvider = _serviceInstance.ServiceConfig.ServiceAuthentication.SecurityProvider;
            _serviceConfig.ServiceAuthentication.OAuthResourceId = _serviceInstance.ServiceConfig.ServiceAuthentication.OAuthResourceId;
            _serviceConfig.ServiceAuthentication.OAuthResourceAudience = _serviceInstance.ServiceConfig.ServiceAuthentication.OAuthResourceAudience;
            _serviceConfig.ServiceAuthentication.UseOAuth = _serviceInstance.ServiceConfig.ServiceAuthentication.UseOAuth;
            _serviceConfig.ServiceAuthentication.UserName = _serviceInstance.ServiceConfig.ServiceAuthentication.UserName;
        }
    }
}
