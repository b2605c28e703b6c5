namespace SmartObjectServiceTester
{
    partial class frmRegisterInstance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddServiceInstance = new System.Windows.Forms.Button();
            this.cboServiceTypes = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbServiceAuth = new System.Windows.Forms.GroupBox();
            this.txtOAuthResourceAudience = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkUseOAuth = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboOAuthResourceName = new System.Windows.Forms.ComboBox();
            this.chkEnforceImpersonation = new System.Windows.Forms.CheckBox();
            this.txtSecurityProvider = new System.Windows.Forms.ComboBox();
            this.cboAuthenticationMode = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkRetainPassword = new System.Windows.Forms.CheckBox();
            this.txtExtra = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkIsRequired = new System.Windows.Forms.CheckBox();
            this.chkImpersonate = new System.Windows.Forms.CheckBox();
            this.gbServiceTypes = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.scrollableControl = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbServiceAuth.SuspendLayout();
            this.gbServiceTypes.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddServiceInstance
            // 
            this.btnAddServiceInstance.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddServiceInstance.Location = new System.Drawing.Point(426, 16);
            this.btnAddServiceInstance.Name = "btnAddServiceInstance";
            this.btnAddServiceInstance.Size = new System.Drawing.Size(75, 25);
            this.btnAddServiceInstance.TabIndex = 0;
            this.btnAddServiceInstance.Text = "&Next";
            this.btnAddServiceInstance.UseVisualStyleBackColor = true;
            this.btnAddServiceInstance.Click += new System.EventHandler(this.btnAddServiceInstance_Click);
            // 
            // cboServiceTypes
            // 
            this.cboServiceTypes.FormattingEnabled = true;
            this.cboServiceTypes.Location = new System.Drawing.Point(147, 19);
            this.cboServiceTypes.Name = "cboServiceTypes";
            this.cboServiceTypes.Size = new System.Drawing.Size(348, 21);
            this.cboServiceTypes.TabIndex = 1;
            this.cboServiceTypes.SelectedIndexChanged += new System.EventHandler(this.cboServiceTypes_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Service Types";
            // 
            // gbServiceAuth
            // 
            this.gbServiceAuth.Controls.Add(this.txtOAuthResourceAudience);
            this.gbServiceAuth.Controls.Add(this.label8);
            this.gbServiceAuth.Controls.Add(this.chkUseOAuth);
            this.gbServiceAuth.Controls.Add(this.label7);
            this.gbServiceAuth.Controls.Add(this.cboOAuthResourceName);
            this.gbServiceAuth.Controls.Add(this.chkEnforceImpersonation);
            this.gbServiceAuth.Controls.Add(this.txtSecurityProvider);
            this.gbServiceAuth.Controls.Add(this.cboAuthenticationMode);
            this.gbServiceAuth.Controls.Add(this.label6);
            this.gbServiceAuth.Controls.Add(this.chkRetainPassword);
            this.gbServiceAuth.Controls.Add(this.txtExtra);
            this.gbServiceAuth.Controls.Add(this.label5);
            this.gbServiceAuth.Controls.Add(this.txtPassword);
            this.gbServiceAuth.Controls.Add(this.label4);
            this.gbServiceAuth.Controls.Add(this.txtUserName);
            this.gbServiceAuth.Controls.Add(this.label3);
            this.gbServiceAuth.Controls.Add(this.label2);
            this.gbServiceAuth.Controls.Add(this.chkIsRequired);
            this.gbServiceAuth.Controls.Add(this.chkImpersonate);
            this.gbServiceAuth.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbServiceAuth.Location = new System.Drawing.Point(0, 62);
            this.gbServiceAuth.Name = "gbServiceAuth";
            this.gbServiceAuth.Size = new System.Drawing.Size(504, 213);
            this.gbServiceAuth.TabIndex = 3;
            this.gbServiceAuth.TabStop = false;
            this.gbServiceAuth.Text = "Service Authentication";
            // 
            // txtOAuthResourceAudience
            // 
            this.txtOAuthResourceAudience.Enabled = false;
            this.txtOAuthResourceAudience.Location = new System.Drawing.Point(147, 118);
            this.txtOAuthResourceAudience.Name = "txtOAuthResourceAudience";
            this.txtOAuthResourceAudience.Size = new System.Drawing.Size(348, 20);
            this.txtOAuthResourceAudience.TabIndex = 21;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 118);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(134, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "OAuth Resource Audience";
            // 
            // chkUseOAuth
            // 
            this.chkUseOAuth.AutoSize = true;
            this.chkUseOAuth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkUseOAuth.Location = new System.Drawing.Point(445, 49);
            this.chkUseOAuth.Name = "chkUseOAuth";
            this.chkUseOAuth.Size = new System.Drawing.Size(53, 17);
            this.chkUseOAuth.TabIndex = 19;
            this.chkUseOAuth.Text = "OAuth";
            this.chkUseOAuth.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 94);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "OAuth Resource";
            // 
            // cboOAuthResourceName
            // 
            this.cboOAuthResourceName.FormattingEnabled = true;
            this.cboOAuthResourceName.Location = new System.Drawing.Point(147, 94);
            this.cboOAuthResourceName.Name = "cboOAuthResourceName";
            this.cboOAuthResourceName.Size = new System.Drawing.Size(348, 21);
            this.cboOAuthResourceName.TabIndex = 17;
            // 
            // chkEnforceImpersonation
            // 
            this.chkEnforceImpersonation.AutoSize = true;
            this.chkEnforceImpersonation.Enabled = false;
            this.chkEnforceImpersonation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkEnforceImpersonation.Location = new System.Drawing.Point(314, 49);
            this.chkEnforceImpersonation.Name = "chkEnforceImpersonation";
            this.chkEnforceImpersonation.Size = new System.Drawing.Size(129, 17);
            this.chkEnforceImpersonation.TabIndex = 16;
            this.chkEnforceImpersonation.Text = "Enforce Impersonation";
            this.chkEnforceImpersonation.UseVisualStyleBackColor = true;
            // 
            // txtSecurityProvider
            // 
            this.txtSecurityProvider.Enabled = false;
            this.txtSecurityProvider.FormattingEnabled = true;
            this.txtSecurityProvider.Location = new System.Drawing.Point(147, 72);
            this.txtSecurityProvider.Name = "txtSecurityProvider";
            this.txtSecurityProvider.Size = new System.Drawing.Size(348, 21);
            this.txtSecurityProvider.TabIndex = 15;
            // 
            // cboAuthenticationMode
            // 
            this.cboAuthenticationMode.Enabled = false;
            this.cboAuthenticationMode.FormattingEnabled = true;
            this.cboAuthenticationMode.Location = new System.Drawing.Point(147, 22);
            this.cboAuthenticationMode.Name = "cboAuthenticationMode";
            this.cboAuthenticationMode.Size = new System.Drawing.Size(348, 21);
            this.cboAuthenticationMode.TabIndex = 14;
            this.cboAuthenticationMode.SelectedIndexChanged += new System.EventHandler(this.cboAuthenticationMode_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Authentication Mode";
            // 
            // chkRetainPassword
            // 
            this.chkRetainPassword.AutoSize = true;
            this.chkRetainPassword.Location = new System.Drawing.Point(356, 164);
            this.chkRetainPassword.Name = "chkRetainPassword";
            this.chkRetainPassword.Size = new System.Drawing.Size(145, 17);
            this.chkRetainPassword.TabIndex = 12;
            this.chkRetainPassword.Text = "Retain Existing Password";
            this.chkRetainPassword.UseVisualStyleBackColor = true;
            this.chkRetainPassword.Visible = false;
            this.chkRetainPassword.CheckedChanged += new System.EventHandler(this.chkRetainPassword_CheckedChanged);
            // 
            // txtExtra
            // 
            this.txtExtra.Enabled = false;
            this.txtExtra.Location = new System.Drawing.Point(147, 186);
            this.txtExtra.Name = "txtExtra";
            this.txtExtra.Size = new System.Drawing.Size(348, 20);
            this.txtExtra.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 186);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Extra";
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(147, 164);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(197, 20);
            this.txtPassword.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 164);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(147, 141);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(348, 20);
            this.txtUserName.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "User Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Security Provider";
            // 
            // chkIsRequired
            // 
            this.chkIsRequired.AutoSize = true;
            this.chkIsRequired.Enabled = false;
            this.chkIsRequired.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkIsRequired.Location = new System.Drawing.Point(234, 49);
            this.chkIsRequired.Name = "chkIsRequired";
            this.chkIsRequired.Size = new System.Drawing.Size(74, 17);
            this.chkIsRequired.TabIndex = 1;
            this.chkIsRequired.Text = "IsRequired";
            this.chkIsRequired.UseVisualStyleBackColor = true;
            // 
            // chkImpersonate
            // 
            this.chkImpersonate.AutoSize = true;
            this.chkImpersonate.Enabled = false;
            this.chkImpersonate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkImpersonate.Location = new System.Drawing.Point(147, 49);
            this.chkImpersonate.Name = "chkImpersonate";
            this.chkImpersonate.Size = new System.Drawing.Size(81, 17);
            this.chkImpersonate.TabIndex = 0;
            this.chkImpersonate.Text = "Impersonate";
            this.chkImpersonate.UseVisualStyleBackColor = true;
            // 
            // gbServiceTypes
            // 
            this.gbServiceTypes.Controls.Add(this.cboServiceTypes);
            this.gbServiceTypes.Controls.Add(this.label1);
            this.gbServiceTypes.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbServiceTypes.Location = new System.Drawing.Point(0, 0);
            this.gbServiceTypes.Name = "gbServiceTypes";
            this.gbServiceTypes.Size = new System.Drawing.Size(504, 62);
            this.gbServiceTypes.TabIndex = 4;
            this.gbServiceTypes.TabStop = false;
            this.gbServiceTypes.Text = "Service Types";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.scrollableControl);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 275);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(504, 262);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Service Keys";
            // 
            // scrollableControl
            // 
            this.scrollableControl.AutoScroll = true;
            this.scrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollableControl.Location = new System.Drawing.Point(3, 16);
            this.scrollableControl.Name = "scrollableControl";
            this.scrollableControl.Size = new System.Drawing.Size(498, 243);
            this.scrollableControl.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnCancel);
            this.groupBox4.Controls.Add(this.btnAddServiceInstance);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Location = new System.Drawing.Point(0, 537);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(504, 44);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(351, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmRegisterInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 581);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gbServiceAuth);
            this.Controls.Add(this.gbServiceTypes);
            this.Name = "frmRegisterInstance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Service Instance";
            this.Load += new System.EventHandler(this.frmRegisterInstance_Load);
            this.gbServiceAuth.ResumeLayout(false);
            this.gbServiceAuth.PerformLayout();
            this.gbServiceTypes.ResumeLayout(false);
            this.gbServiceTypes.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAddServiceInstance;
        private System.Windows.Forms.ComboBox cboServiceTypes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbServiceAuth;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkIsRequired;
        private System.Windows.Forms.CheckBox chkImpersonate;
        private System.Windows.Forms.GroupBox gbServiceTypes;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel scrollableControl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtExtra;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkRetainPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboAuthenticationMode;
        private System.Windows.Forms.ComboBox txtSecurityProvider;
        private System.Windows.Forms.CheckBox chkEnforceImpersonation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboOAuthResourceName;
        private System.Windows.Forms.CheckBox chkUseOAuth;
        private System.Windows.Forms.TextBox txtOAuthResourceAudience;
        private System.Windows.Forms.Label label8;
    }
}
