namespace SmartObjectServiceTester
{
    partial class frmGenerateSmartObjects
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerateSmartObjects));
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbNew = new System.Windows.Forms.GroupBox();
            this.tvNewServiceObjects = new SmartObjectServiceTester.NewTreeView();
            this.imgFolders = new System.Windows.Forms.ImageList(this.components);
            this.chkNewSelectAll = new System.Windows.Forms.CheckBox();
            this.gbExisting = new System.Windows.Forms.GroupBox();
            this.tvUpdateServiceObjects = new SmartObjectServiceTester.NewTreeView();
            this.chkUpdateSelectAll = new System.Windows.Forms.CheckBox();
            this.gbDelete = new System.Windows.Forms.GroupBox();
            this.tvDeletedServiceObjects = new SmartObjectServiceTester.NewTreeView();
            this.chkDeleteSelectAll = new System.Windows.Forms.CheckBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.gbServiceInstance = new System.Windows.Forms.GroupBox();
            this.lblServiceInstanceGuid = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblServiceInstanceName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlOkCancel.SuspendLayout();
            this.gbNew.SuspendLayout();
            this.gbExisting.SuspendLayout();
            this.gbDelete.SuspendLayout();
            this.gbServiceInstance.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.btnCreate);
            this.pnlOkCancel.Controls.Add(this.btnCancel);
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 520);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(837, 27);
            this.pnlOkCancel.TabIndex = 4;
            // 
            // btnCreate
            // 
            this.btnCreate.AutoSize = true;
            this.btnCreate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCreate.Location = new System.Drawing.Point(687, 0);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 27);
            this.btnCreate.TabIndex = 2;
            this.btnCreate.Text = "&OK";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(762, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbNew
            // 
            this.gbNew.Controls.Add(this.tvNewServiceObjects);
            this.gbNew.Controls.Add(this.chkNewSelectAll);
            this.gbNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbNew.Location = new System.Drawing.Point(0, 71);
            this.gbNew.Name = "gbNew";
            this.gbNew.Size = new System.Drawing.Size(269, 449);
            this.gbNew.TabIndex = 10;
            this.gbNew.TabStop = false;
            this.gbNew.Text = "New Service Objects";
            // 
            // tvNewServiceObjects
            // 
            this.tvNewServiceObjects.CheckBoxes = true;
            this.tvNewServiceObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNewServiceObjects.ImageIndex = 0;
            this.tvNewServiceObjects.ImageList = this.imgFolders;
            this.tvNewServiceObjects.Location = new System.Drawing.Point(3, 33);
            this.tvNewServiceObjects.Name = "tvNewServiceObjects";
            this.tvNewServiceObjects.SelectedImageIndex = 0;
            this.tvNewServiceObjects.Size = new System.Drawing.Size(263, 413);
            this.tvNewServiceObjects.TabIndex = 23;
            this.tvNewServiceObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            // 
            // imgFolders
            // 
            this.imgFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFolders.ImageStream")));
            this.imgFolders.TransparentColor = System.Drawing.Color.Transparent;
            this.imgFolders.Images.SetKeyName(0, "FolderClose");
            this.imgFolders.Images.SetKeyName(1, "SmartObjectClose");
            this.imgFolders.Images.SetKeyName(2, "SmartObjectOpen");
            this.imgFolders.Images.SetKeyName(3, "ServiceInstanceOpen");
            this.imgFolders.Images.SetKeyName(4, "ServiceInstanceClose");
            this.imgFolders.Images.SetKeyName(5, "ServiceOpen");
            this.imgFolders.Images.SetKeyName(6, "ServiceClose");
            this.imgFolders.Images.SetKeyName(7, "ServiceObjectClose");
            this.imgFolders.Images.SetKeyName(8, "ServiceObjectOpen");
            this.imgFolders.Images.SetKeyName(9, "Method");
            this.imgFolders.Images.SetKeyName(10, "Property");
            this.imgFolders.Images.SetKeyName(11, "Inconsistent");
            this.imgFolders.Images.SetKeyName(12, "Mapping");
            this.imgFolders.Images.SetKeyName(13, "Association");
            // 
            // chkNewSelectAll
            // 
            this.chkNewSelectAll.AutoSize = true;
            this.chkNewSelectAll.Checked = true;
            this.chkNewSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNewSelectAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkNewSelectAll.Location = new System.Drawing.Point(3, 16);
            this.chkNewSelectAll.Name = "chkNewSelectAll";
            this.chkNewSelectAll.Size = new System.Drawing.Size(263, 17);
            this.chkNewSelectAll.TabIndex = 24;
            this.chkNewSelectAll.Text = "Create SmartObjects";
            this.chkNewSelectAll.UseVisualStyleBackColor = true;
            this.chkNewSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_Click);
            this.chkNewSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // gbExisting
            // 
            this.gbExisting.Controls.Add(this.tvUpdateServiceObjects);
            this.gbExisting.Controls.Add(this.chkUpdateSelectAll);
            this.gbExisting.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbExisting.Location = new System.Drawing.Point(272, 71);
            this.gbExisting.Name = "gbExisting";
            this.gbExisting.Size = new System.Drawing.Size(299, 449);
            this.gbExisting.TabIndex = 11;
            this.gbExisting.TabStop = false;
            this.gbExisting.Text = "Existing Service Objects";
            // 
            // tvUpdateServiceObjects
            // 
            this.tvUpdateServiceObjects.CheckBoxes = true;
            this.tvUpdateServiceObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUpdateServiceObjects.ImageIndex = 0;
            this.tvUpdateServiceObjects.ImageList = this.imgFolders;
            this.tvUpdateServiceObjects.Location = new System.Drawing.Point(3, 33);
            this.tvUpdateServiceObjects.Name = "tvUpdateServiceObjects";
            this.tvUpdateServiceObjects.SelectedImageIndex = 0;
            this.tvUpdateServiceObjects.Size = new System.Drawing.Size(293, 413);
            this.tvUpdateServiceObjects.TabIndex = 23;
            this.tvUpdateServiceObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            // 
            // chkUpdateSelectAll
            // 
            this.chkUpdateSelectAll.AutoSize = true;
            this.chkUpdateSelectAll.Checked = true;
            this.chkUpdateSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateSelectAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkUpdateSelectAll.Location = new System.Drawing.Point(3, 16);
            this.chkUpdateSelectAll.Name = "chkUpdateSelectAll";
            this.chkUpdateSelectAll.Size = new System.Drawing.Size(293, 17);
            this.chkUpdateSelectAll.TabIndex = 25;
            this.chkUpdateSelectAll.Text = "Update SmartObjects";
            this.chkUpdateSelectAll.UseVisualStyleBackColor = true;
            this.chkUpdateSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // gbDelete
            // 
            this.gbDelete.Controls.Add(this.tvDeletedServiceObjects);
            this.gbDelete.Controls.Add(this.chkDeleteSelectAll);
            this.gbDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDelete.Location = new System.Drawing.Point(571, 71);
            this.gbDelete.Name = "gbDelete";
            this.gbDelete.Size = new System.Drawing.Size(266, 449);
            this.gbDelete.TabIndex = 12;
            this.gbDelete.TabStop = false;
            this.gbDelete.Text = "Removed Service Objects";
            // 
            // tvDeletedServiceObjects
            // 
            this.tvDeletedServiceObjects.CheckBoxes = true;
            this.tvDeletedServiceObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDeletedServiceObjects.ImageIndex = 0;
            this.tvDeletedServiceObjects.ImageList = this.imgFolders;
            this.tvDeletedServiceObjects.Location = new System.Drawing.Point(3, 33);
            this.tvDeletedServiceObjects.Name = "tvDeletedServiceObjects";
            this.tvDeletedServiceObjects.SelectedImageIndex = 0;
            this.tvDeletedServiceObjects.Size = new System.Drawing.Size(260, 413);
            this.tvDeletedServiceObjects.TabIndex = 23;
            this.tvDeletedServiceObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            // 
            // chkDeleteSelectAll
            // 
            this.chkDeleteSelectAll.AutoSize = true;
            this.chkDeleteSelectAll.Checked = true;
            this.chkDeleteSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeleteSelectAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeleteSelectAll.Location = new System.Drawing.Point(3, 16);
            this.chkDeleteSelectAll.Name = "chkDeleteSelectAll";
            this.chkDeleteSelectAll.Size = new System.Drawing.Size(260, 17);
            this.chkDeleteSelectAll.TabIndex = 25;
            this.chkDeleteSelectAll.Text = "Delete SmartObjects";
            this.chkDeleteSelectAll.UseVisualStyleBackColor = true;
            this.chkDeleteSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(571, 71);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 449);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(269, 71);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 449);
            this.splitter2.TabIndex = 14;
            this.splitter2.TabStop = false;
            // 
            // gbServiceInstance
            // 
            this.gbServiceInstance.Controls.Add(this.lblServiceInstanceGuid);
            this.gbServiceInstance.Controls.Add(this.label3);
            this.gbServiceInstance.Controls.Add(this.lblServiceInstanceName);
            this.gbServiceInstance.Controls.Add(this.label1);
            this.gbServiceInstance.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbServiceInstance.Location = new System.Drawing.Point(0, 0);
            this.gbServiceInstance.Name = "gbServiceInstance";
            this.gbServiceInstance.Size = new System.Drawing.Size(837, 71);
            this.gbServiceInstance.TabIndex = 15;
            this.gbServiceInstance.TabStop = false;
            this.gbServiceInstance.Text = "Service Instance Info";
            // 
            // lblServiceInstanceGuid
            // 
            this.lblServiceInstanceGuid.AutoSize = true;
            this.lblServiceInstanceGuid.Location = new System.Drawing.Point(71, 42);
            this.lblServiceInstanceGuid.Name = "lblServiceInstanceGuid";
            this.lblServiceInstanceGuid.Size = new System.Drawing.Size(35, 13);
            this.lblServiceInstanceGuid.TabIndex = 3;
            this.lblServiceInstanceGuid.Text = "label4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Guid:";
            // 
            // lblServiceInstanceName
            // 
            this.lblServiceInstanceName.AutoSize = true;
            this.lblServiceInstanceName.Location = new System.Drawing.Point(71, 20);
            this.lblServiceInstanceName.Name = "lblServiceInstanceName";
            this.lblServiceInstanceName.Size = new System.Drawing.Size(35, 13);
            this.lblServiceInstanceName.TabIndex = 1;
            this.lblServiceInstanceName.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // frmGenerateSmartObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(837, 547);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbDelete);
            this.Controls.Add(this.gbExisting);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.gbNew);
            this.Controls.Add(this.pnlOkCancel);
            this.Controls.Add(this.gbServiceInstance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmGenerateSmartObjects";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generate SmartObjects";
            this.Load += new System.EventHandler(this.frmGenerateSmartObjects_Load);
            this.pnlOkCancel.ResumeLayout(false);
            this.pnlOkCancel.PerformLayout();
            this.gbNew.ResumeLayout(false);
            this.gbNew.PerformLayout();
            this.gbExisting.ResumeLayout(false);
            this.gbExisting.PerformLayout();
            this.gbDelete.ResumeLayout(false);
            this.gbDelete.PerformLayout();
            this.gbServiceInstance.ResumeLayout(false);
            this.gbServiceInstance.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlOkCancel;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbNew;
        private NewTreeView tvNewServiceObjects;
        private System.Windows.Forms.GroupBox gbExisting;
        private NewTreeView tvUpdateServiceObjects;
        private System.Windows.Forms.GroupBox gbDelete;
        private NewTreeView tvDeletedServiceObjects;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.GroupBox gbServiceInstance;
        private System.Windows.Forms.Label lblServiceInstanceGuid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblServiceInstanceName;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ImageList imgFolders;
        private System.Windows.Forms.CheckBox chkNewSelectAll;
        private System.Windows.Forms.CheckBox chkUpdateSelectAll;
        private System.Windows.Forms.CheckBox chkDeleteSelectAll;
    }
}
