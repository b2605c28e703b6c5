namespace SourceCode.SmartWizards.RegistrationTool
{
    partial class Add_Wizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Label lblWizardImage;
        private System.Windows.Forms.Label lblDropImage;
        private System.Windows.Forms.TextBox txtWizardImage;
        private System.Windows.Forms.TextBox txtDropImage;
        private System.Windows.Forms.Label lblWizardPath;
        private System.Windows.Forms.TextBox txtWizardPath;
        private System.Windows.Forms.Button btnAcceptChanges;
        private System.Windows.Forms.Label lblLayout;
        private System.Windows.Forms.TextBox txtLayout;
        private System.Windows.Forms.TextBox txtWizardDescription;
        private System.Windows.Forms.TextBox txtWizardName;
        private System.Windows.Forms.Label lblWIzardDescription;
        private System.Windows.Forms.Label lblWizardName;
        private System.Windows.Forms.Button btnAddCategory;
        private System.Windows.Forms.CheckBox chbNewCategory;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.CheckBox chbDocument;
        private System.Windows.Forms.CheckBox chbList;
        private System.Windows.Forms.CheckBox chbInfo;
        private System.Windows.Forms.CheckBox chbForms;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.Button btnBrowseImage32;
        private System.Windows.Forms.Button btnBrowseImage64;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chbSharePoint2013;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Add_Wizard));
            this.lblCategory = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblWizardImage = new System.Windows.Forms.Label();
            this.lblDropImage = new System.Windows.Forms.Label();
            this.txtWizardImage = new System.Windows.Forms.TextBox();
            this.txtDropImage = new System.Windows.Forms.TextBox();
            this.lblWizardPath = new System.Windows.Forms.Label();
            this.txtWizardPath = new System.Windows.Forms.TextBox();
            this.lblLayout = new System.Windows.Forms.Label();
            this.txtLayout = new System.Windows.Forms.TextBox();
            this.txtWizardDescription = new System.Windows.Forms.TextBox();
            this.txtWizardName = new System.Windows.Forms.TextBox();
            this.lblWIzardDescription = new System.Windows.Forms.Label();
            this.lblWizardName = new System.Windows.Forms.Label();
            this.chbNewCategory = new System.Windows.Forms.CheckBox();
            this.lblType = new System.Windows.Forms.Label();
            this.chbDocument = new System.Windows.Forms.CheckBox();
            this.chbList = new System.Windows.Forms.CheckBox();
            this.chbInfo = new System.Windows.Forms.CheckBox();
            this.chbForms = new System.Windows.Forms.CheckBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBrowseImage64 = new System.Windows.Forms.Button();
            this.btnBrowseImage32 = new System.Windows.Forms.Button();
            this.btnAddCategory = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnAcceptChanges = new System.Windows.Forms.Button();
            this.chbSharePoint2013 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(12, 518);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 37;
            this.lblCategory.Text = "Category:";
            // 
            // cmbCategory
            // 
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(136, 515);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(217, 21);
            this.cmbCategory.TabIndex = 36;
            this.cmbCategory.Text = "{Please Select}";
            // 
            // lblWizardImage
            // 
            this.lblWizardImage.AutoSize = true;
            this.lblWizardImage.Location = new System.Drawing.Point(12, 492);
            this.lblWizardImage.Name = "lblWizardImage";
            this.lblWizardImage.Size = new System.Drawing.Size(77, 13);
            this.lblWizardImage.TabIndex = 31;
            this.lblWizardImage.Text = "Image (64x64):";
            this.lblWizardImage.UseWaitCursor = true;
            // 
            // lblDropImage
            // 
            this.lblDropImage.AutoSize = true;
            this.lblDropImage.Location = new System.Drawing.Point(12, 465);
            this.lblDropImage.Name = "lblDropImage";
            this.lblDropImage.Size = new System.Drawing.Size(77, 13);
            this.lblDropImage.TabIndex = 30;
            this.lblDropImage.Text = "Image (32x32):";
            this.lblDropImage.UseWaitCursor = true;
            // 
            // txtWizardImage
            // 
            this.txtWizardImage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtWizardImage.Location = new System.Drawing.Point(136, 489);
            this.txtWizardImage.Name = "txtWizardImage";
            this.txtWizardImage.Size = new System.Drawing.Size(488, 20);
            this.txtWizardImage.TabIndex = 6;
            // 
            // txtDropImage
            // 
            this.txtDropImage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDropImage.Location = new System.Drawing.Point(136, 462);
            this.txtDropImage.Name = "txtDropImage";
            this.txtDropImage.Size = new System.Drawing.Size(488, 20);
            this.txtDropImage.TabIndex = 5;
            // 
            // lblWizardPath
            // 
            this.lblWizardPath.AutoSize = true;
            this.lblWizardPath.Location = new System.Drawing.Point(12, 443);
            this.lblWizardPath.Name = "lblWizardPath";
            this.lblWizardPath.Size = new System.Drawing.Size(115, 13);
            this.lblWizardPath.TabIndex = 27;
            this.lblWizardPath.Text = "Design Template Path:";
            this.lblWizardPath.UseWaitCursor = true;
            // 
            // txtWizardPath
            // 
            this.txtWizardPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtWizardPath.Location = new System.Drawing.Point(136, 436);
            this.txtWizardPath.Name = "txtWizardPath";
            this.txtWizardPath.Size = new System.Drawing.Size(517, 20);
            this.txtWizardPath.TabIndex = 4;
            this.txtWizardPath.Text = "C:\\Program Files (x86)\\K2 blackpearl\\Bin\\DesignTemplates\\SmartWizards";
            // 
            // lblLayout
            // 
            this.lblLayout.AutoSize = true;
            this.lblLayout.Location = new System.Drawing.Point(12, 96);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.Size = new System.Drawing.Size(67, 13);
            this.lblLayout.TabIndex = 24;
            this.lblLayout.Text = "Layout XML:";
            this.lblLayout.UseWaitCursor = true;
            // 
            // txtLayout
            // 
            this.txtLayout.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtLayout.Location = new System.Drawing.Point(136, 120);
            this.txtLayout.Multiline = true;
            this.txtLayout.Name = "txtLayout";
            this.txtLayout.ReadOnly = true;
            this.txtLayout.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLayout.Size = new System.Drawing.Size(517, 310);
            this.txtLayout.TabIndex = 23;
            this.txtLayout.WordWrap = false;
            // 
            // txtWizardDescription
            // 
            this.txtWizardDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtWizardDescription.Location = new System.Drawing.Point(136, 65);
            this.txtWizardDescription.Name = "txtWizardDescription";
            this.txtWizardDescription.Size = new System.Drawing.Size(517, 20);
            this.txtWizardDescription.TabIndex = 2;
            // 
            // txtWizardName
            // 
            this.txtWizardName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtWizardName.Location = new System.Drawing.Point(136, 39);
            this.txtWizardName.Name = "txtWizardName";
            this.txtWizardName.Size = new System.Drawing.Size(517, 20);
            this.txtWizardName.TabIndex = 1;
            // 
            // lblWIzardDescription
            // 
            this.lblWIzardDescription.AutoSize = true;
            this.lblWIzardDescription.Location = new System.Drawing.Point(12, 68);
            this.lblWIzardDescription.Name = "lblWIzardDescription";
            this.lblWIzardDescription.Size = new System.Drawing.Size(63, 13);
            this.lblWIzardDescription.TabIndex = 20;
            this.lblWIzardDescription.Text = "Description:";
            this.lblWIzardDescription.UseWaitCursor = true;
            // 
            // lblWizardName
            // 
            this.lblWizardName.AutoSize = true;
            this.lblWizardName.Location = new System.Drawing.Point(12, 42);
            this.lblWizardName.Name = "lblWizardName";
            this.lblWizardName.Size = new System.Drawing.Size(38, 13);
            this.lblWizardName.TabIndex = 19;
            this.lblWizardName.Text = "Name:";
            this.lblWizardName.UseWaitCursor = true;
            // 
            // chbNewCategory
            // 
            this.chbNewCategory.AutoSize = true;
            this.chbNewCategory.Location = new System.Drawing.Point(402, 519);
            this.chbNewCategory.Name = "chbNewCategory";
            this.chbNewCategory.Size = new System.Drawing.Size(127, 17);
            this.chbNewCategory.TabIndex = 39;
            this.chbNewCategory.Text = "Create New Category";
            this.chbNewCategory.UseVisualStyleBackColor = true;
            this.chbNewCategory.CheckedChanged += new System.EventHandler(this.chbNewCategory_CheckedChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(12, 542);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(81, 13);
            this.lblType.TabIndex = 40;
            this.lblType.Text = "Implementation:";
            // 
            // chbDocument
            // 
            this.chbDocument.AutoSize = true;
            this.chbDocument.Location = new System.Drawing.Point(136, 542);
            this.chbDocument.Name = "chbDocument";
            this.chbDocument.Size = new System.Drawing.Size(164, 17);
            this.chbDocument.TabIndex = 41;
            this.chbDocument.Text = "SharePoint Document Library";
            this.chbDocument.UseVisualStyleBackColor = true;
            // 
            // chbList
            // 
            this.chbList.AutoSize = true;
            this.chbList.Location = new System.Drawing.Point(136, 565);
            this.chbList.Name = "chbList";
            this.chbList.Size = new System.Drawing.Size(102, 17);
            this.chbList.TabIndex = 42;
            this.chbList.Text = "SharePoint Lists";
            this.chbList.UseVisualStyleBackColor = true;
            // 
            // chbInfo
            // 
            this.chbInfo.AutoSize = true;
            this.chbInfo.Location = new System.Drawing.Point(136, 588);
            this.chbInfo.Name = "chbInfo";
            this.chbInfo.Size = new System.Drawing.Size(138, 17);
            this.chbInfo.TabIndex = 43;
            this.chbInfo.Text = "SharePoint Form Library";
            this.chbInfo.UseVisualStyleBackColor = true;
            // 
            // chbForms
            // 
            this.chbForms.AutoSize = true;
            this.chbForms.Location = new System.Drawing.Point(136, 612);
            this.chbForms.Name = "chbForms";
            this.chbForms.Size = new System.Drawing.Size(81, 17);
            this.chbForms.TabIndex = 44;
            this.chbForms.Text = "SmartForms";
            this.chbForms.UseVisualStyleBackColor = true;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(12, 15);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(75, 13);
            this.lblDisplayName.TabIndex = 45;
            this.lblDisplayName.Text = "Display Name:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(136, 12);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(517, 20);
            this.txtDisplayName.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(537, 658);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 23);
            this.btnCancel.TabIndex = 48;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBrowseImage64
            // 
            this.btnBrowseImage64.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseImage64.Image")));
            this.btnBrowseImage64.Location = new System.Drawing.Point(630, 487);
            this.btnBrowseImage64.Name = "btnBrowseImage64";
            this.btnBrowseImage64.Size = new System.Drawing.Size(22, 23);
            this.btnBrowseImage64.TabIndex = 47;
            this.btnBrowseImage64.UseVisualStyleBackColor = true;
            this.btnBrowseImage64.Click += new System.EventHandler(this.btnBrowseImage64_Click);
            // 
            // btnBrowseImage32
            // 
            this.btnBrowseImage32.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseImage32.Image")));
            this.btnBrowseImage32.Location = new System.Drawing.Point(630, 462);
            this.btnBrowseImage32.Name = "btnBrowseImage32";
            this.btnBrowseImage32.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseImage32.TabIndex = 46;
            this.btnBrowseImage32.UseVisualStyleBackColor = true;
            this.btnBrowseImage32.Click += new System.EventHandler(this.btnBrowseImage32_Click);
            // 
            // btnAddCategory
            // 
            this.btnAddCategory.Enabled = false;
            this.btnAddCategory.Location = new System.Drawing.Point(535, 515);
            this.btnAddCategory.Name = "btnAddCategory";
            this.btnAddCategory.Size = new System.Drawing.Size(118, 23);
            this.btnAddCategory.TabIndex = 38;
            this.btnAddCategory.Text = "New Category";
            this.btnAddCategory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddCategory.UseVisualStyleBackColor = true;
            this.btnAddCategory.Click += new System.EventHandler(this.btnAddCategory_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(136, 91);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnUpload.Size = new System.Drawing.Size(112, 23);
            this.btnUpload.TabIndex = 33;
            this.btnUpload.Text = "Browse";
            this.btnUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnAcceptChanges
            // 
            this.btnAcceptChanges.Location = new System.Drawing.Point(402, 658);
            this.btnAcceptChanges.Name = "btnAcceptChanges";
            this.btnAcceptChanges.Size = new System.Drawing.Size(118, 23);
            this.btnAcceptChanges.TabIndex = 7;
            this.btnAcceptChanges.Text = "OK";
            this.btnAcceptChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAcceptChanges.UseVisualStyleBackColor = true;
            this.btnAcceptChanges.Click += new System.EventHandler(this.btnAcceptChanges_Click);
            // 
            // chbSharePoint2013
            // 
            this.chbSharePoint2013.AutoSize = true;
            this.chbSharePoint2013.Location = new System.Drawing.Point(136, 635);
            this.chbSharePoint2013.Name = "chbSharePoint2013";
            this.chbSharePoint2013.Size = new System.Drawing.Size(178, 17);
            this.chbSharePoint2013.TabIndex = 49;
            this.chbSharePoint2013.Text = "SmartForms for SharePoint 2013";
            this.chbSharePoint2013.UseVisualStyleBackColor = true;
            // 
            // Add_Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 693);
            this.Controls.Add(this.chbSharePoint2013);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBrowseImage64);
            this.Controls.Add(this.btnBrowseImage32);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.lblDisplayName);
            this.Controls.Add(this.chbForms);
            this.Controls.Add(this.chbInfo);
            this.Controls.Add(this.chbList);
            this.Controls.Add(this.chbDocument);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.chbNewCategory);
            this.Controls.Add(this.btnAddCategory);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.lblWizardImage);
            this.Controls.Add(this.lblDropImage);
            this.Controls.Add(this.txtWizardImage);
            this.Controls.Add(this.txtDropImage);
            this.Controls.Add(this.lblWizardPath);
            this.Controls.Add(this.txtWizardPath);
            this.Controls.Add(this.btnAcceptChanges);
            this.Controls.Add(this.lblLayout);
            this.Controls.Add(this.txtLayout);
            this.Controls.Add(this.txtWizardDescription);
            this.Controls.Add(this.txtWizardName);
            this.Controls.Add(this.lblWIzardDescription);
            this.Controls.Add(this.lblWizardName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Add_Wizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Wizard";
            this.Load += new System.EventHandler(this.Add_Wizard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
