namespace SourceCode.SmartWizards.RegistrationTool
{
    partial class ManageWizards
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageWizards));
            this.dgvWizards = new System.Windows.Forms.DataGridView();
            this.toolStripItems = new System.Windows.Forms.ToolStrip();
            this.btnAddWizard = new System.Windows.Forms.ToolStripButton();
            this.btnEditWizard = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteWizard = new System.Windows.Forms.ToolStripButton();
            this.btnEditCategory = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.lblNoWizards = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWizards)).BeginInit();
            this.toolStripItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvWizards
            // 
            this.dgvWizards.AllowUserToAddRows = false;
            this.dgvWizards.AllowUserToDeleteRows = false;
            this.dgvWizards.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvWizards.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWizards.Location = new System.Drawing.Point(12, 28);
            this.dgvWizards.Name = "dgvWizards";
            this.dgvWizards.ReadOnly = true;
            this.dgvWizards.Size = new System.Drawing.Size(965, 539);
            this.dgvWizards.TabIndex = 23;
            this.dgvWizards.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWizards_CellClick);
            this.dgvWizards.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvWizards_RowHeaderMouseClick);
            // 
            // toolStripItems
            // 
            this.toolStripItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddWizard,
            this.btnEditWizard,
            this.btnDeleteWizard,
            this.btnEditCategory,
            this.btnRefresh});
            this.toolStripItems.Location = new System.Drawing.Point(0, 0);
            this.toolStripItems.Name = "toolStripItems";
            this.toolStripItems.Size = new System.Drawing.Size(989, 25);
            this.toolStripItems.TabIndex = 24;
            this.toolStripItems.Text = "toolStrip1";
            // 
            // btnAddWizard
            // 
            this.btnAddWizard.Image = global::SourceCode.SmartWizards.RegistrationTool.Properties.Resources.AddSmartWizard16;
            this.btnAddWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddWizard.Name = "btnAddWizard";
            this.btnAddWizard.Size = new System.Drawing.Size(88, 22);
            this.btnAddWizard.Text = "Add Wizard";
            this.btnAddWizard.Click += new System.EventHandler(this.btnAddWizard_Click);
            // 
            // btnEditWizard
            // 
            this.btnEditWizard.Enabled = false;
            this.btnEditWizard.Image = global::SourceCode.SmartWizards.RegistrationTool.Properties.Resources.EditSmartWizard16;
            this.btnEditWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditWizard.Name = "btnEditWizard";
            this.btnEditWizard.Size = new System.Drawing.Size(86, 22);
            this.btnEditWizard.Text = "Edit Wizard";
            this.btnEditWizard.Click += new System.EventHandler(this.btnEditWizard_Click);
            // 
            // btnDeleteWizard
            // 
            this.btnDeleteWizard.Enabled = false;
            this.btnDeleteWizard.Image = global::SourceCode.SmartWizards.RegistrationTool.Properties.Resources.DeleteSmartWizard16;
            this.btnDeleteWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteWizard.Name = "btnDeleteWizard";
            this.btnDeleteWizard.RightToLeftAutoMirrorImage = true;
            this.btnDeleteWizard.Size = new System.Drawing.Size(99, 22);
            this.btnDeleteWizard.Text = "Delete Wizard";
            this.btnDeleteWizard.Click += new System.EventHandler(this.btnDeleteWizard_Click);
            // 
            // btnEditCategory
            // 
            this.btnEditCategory.Image = global::SourceCode.SmartWizards.RegistrationTool.Properties.Resources.ManageCategory16;
            this.btnEditCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditCategory.Name = "btnEditCategory";
            this.btnEditCategory.Size = new System.Drawing.Size(129, 22);
            this.btnEditCategory.Text = "Manage Categories";
            this.btnEditCategory.Click += new System.EventHandler(this.btnEditCategory_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::SourceCode.SmartWizards.RegistrationTool.Properties.Resources.Refresh16;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(66, 22);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblNoWizards
            // 
            this.lblNoWizards.AutoSize = true;
            this.lblNoWizards.BackColor = System.Drawing.SystemColors.Window;
            this.lblNoWizards.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoWizards.Location = new System.Drawing.Point(421, 295);
            this.lblNoWizards.Name = "lblNoWizards";
            this.lblNoWizards.Size = new System.Drawing.Size(137, 17);
            this.lblNoWizards.TabIndex = 25;
            this.lblNoWizards.Text = "No Wizards Loaded.";
            this.lblNoWizards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoWizards.Visible = false;
            // 
            // ManageWizards
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(989, 579);
            this.Controls.Add(this.lblNoWizards);
            this.Controls.Add(this.toolStripItems);
            this.Controls.Add(this.dgvWizards);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ManageWizards";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartWizard Registration Tool";
            this.Activated += new System.EventHandler(this.ManageWizards_Activated);
            this.Load += new System.EventHandler(this.ManageWizards_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWizards)).EndInit();
            this.toolStripItems.ResumeLayout(false);
            this.toolStripItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripButton btnAddWizard;
        private System.Windows.Forms.ToolStripButton btnEditCategory;
        private System.Windows.Forms.DataGridView dgvWizards;
        private System.Windows.Forms.ToolStripButton btnDeleteWizard;
        private System.Windows.Forms.ToolStripButton btnEditWizard;
        private System.Windows.Forms.ToolStrip toolStripItems;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.Label lblNoWizards;
    }
}
