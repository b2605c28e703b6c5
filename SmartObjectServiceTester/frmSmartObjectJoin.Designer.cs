namespace SmartObjectServiceTester
{
    partial class frmSmartObjectJoin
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
            DisposeResultTable();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.DataBindings.Clear();  // updating the datasource is stalling the dispose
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSmartObjectJoin));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgRelatedSmartObjects = new System.Windows.Forms.DataGridView();
            this.dgReturn = new System.Windows.Forms.DataGridView();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbViewExecuteTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGenerateJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExecuteSmO = new System.Windows.Forms.ToolStrip();
            this.tsbGenerateJoin = new System.Windows.Forms.ToolStripButton();
            this.tsbAddFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbExecute = new System.Windows.Forms.ToolStripButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgFromProperties = new System.Windows.Forms.DataGridView();
            this.lblFromSmartObject = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgToProperties = new System.Windows.Forms.DataGridView();
            this.lblToSmartObject = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.bnResult = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsTotalRecords = new System.Windows.Forms.ToolStripLabel();
            this.gbAllSmartObjects = new System.Windows.Forms.GroupBox();
            this.dgAllSmartObjects = new System.Windows.Forms.DataGridView();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnAllSmartObjects = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnGenerateJoin = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboJoinScope = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cboJoinType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.gbListMethod = new System.Windows.Forms.GroupBox();
            this.gbExecuteType = new System.Windows.Forms.GroupBox();
            this.radSmartObjectList = new System.Windows.Forms.RadioButton();
            this.radCSV = new System.Windows.Forms.RadioButton();
            this.radSmartObjectReader = new System.Windows.Forms.RadioButton();
            this.radDataTable = new System.Windows.Forms.RadioButton();
            this.gbOrderBy = new System.Windows.Forms.GroupBox();
            this.rtfOrderBy = new System.Windows.Forms.RichTextBox();
            this.btnOrderBy = new System.Windows.Forms.Button();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.rtfFilter = new System.Windows.Forms.RichTextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.gbPaging = new System.Windows.Forms.GroupBox();
            this.chkPaging = new System.Windows.Forms.CheckBox();
            this.nudPageNumber = new System.Windows.Forms.NumericUpDown();
            this.nudPageSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRelatedSmartObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgReturn)).BeginInit();
            this.StatusStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tsExecuteSmO.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFromProperties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgToProperties)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnResult)).BeginInit();
            this.bnResult.SuspendLayout();
            this.gbAllSmartObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAllSmartObjects)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbListMethod.SuspendLayout();
            this.gbExecuteType.SuspendLayout();
            this.gbOrderBy.SuspendLayout();
            this.gbFilter.SuspendLayout();
            this.gbPaging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageSize)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgRelatedSmartObjects);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(3, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(291, 131);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Related SmartObjects (Associations)";
            // 
            // dgRelatedSmartObjects
            // 
            this.dgRelatedSmartObjects.AllowUserToAddRows = false;
            this.dgRelatedSmartObjects.AllowUserToDeleteRows = false;
            this.dgRelatedSmartObjects.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgRelatedSmartObjects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgRelatedSmartObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgRelatedSmartObjects.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgRelatedSmartObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRelatedSmartObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRelatedSmartObjects.Location = new System.Drawing.Point(3, 16);
            this.dgRelatedSmartObjects.MultiSelect = false;
            this.dgRelatedSmartObjects.Name = "dgRelatedSmartObjects";
            this.dgRelatedSmartObjects.ReadOnly = true;
            this.dgRelatedSmartObjects.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgRelatedSmartObjects.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgRelatedSmartObjects.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgRelatedSmartObjects.RowTemplate.Height = 15;
            this.dgRelatedSmartObjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRelatedSmartObjects.Size = new System.Drawing.Size(285, 112);
            this.dgRelatedSmartObjects.TabIndex = 16;
            this.dgRelatedSmartObjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRelatedSmartObjects_CellContentClick);
            this.dgRelatedSmartObjects.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRelatedSmartObjects_CellContentClick);
            // 
            // dgReturn
            //                               

            this.dgReturn.AllowUserToAddRows = false;
            this.dgReturn.AllowUserToDeleteRows = false;
            this.dgReturn.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgReturn.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgReturn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgReturn.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgReturn.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgReturn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgReturn.Location = new System.Drawing.Point(3, 41);
            this.dgReturn.Name = "dgReturn";
            this.dgReturn.ReadOnly = true;
            this.dgReturn.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgReturn.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgReturn.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgReturn.RowTemplate.Height = 15;
            this.dgReturn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgReturn.Size = new System.Drawing.Size(766, 198);
            this.dgReturn.TabIndex = 15;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status});
            this.StatusStrip.Location = new System.Drawing.Point(0, 631);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(972, 22);
            this.StatusStrip.TabIndex = 18;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // Status
            // 
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(53, 17);
            this.Status.Text = "Ready ...";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.viewToolStripMenuItem,
            this.tsmTools});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(972, 24);
            this.menuStrip1.TabIndex = 23;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileExit});
            this.tsmFile.Name = "tsmFile";
            this.tsmFile.Size = new System.Drawing.Size(35, 20);
            this.tsmFile.Text = "&File";
            // 
            // tsmFileExit
            // 
            this.tsmFileExit.Name = "tsmFileExit";
            this.tsmFileExit.Size = new System.Drawing.Size(92, 22);
            this.tsmFileExit.Text = "E&xit";
            this.tsmFileExit.Click += new System.EventHandler(this.tsmFileExit_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbViewExecuteTypes});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // tsbViewExecuteTypes
            // 
            this.tsbViewExecuteTypes.Name = "tsbViewExecuteTypes";
            this.tsbViewExecuteTypes.Size = new System.Drawing.Size(170, 22);
            this.tsbViewExecuteTypes.Text = "View Execute Types";
            this.tsbViewExecuteTypes.Click += new System.EventHandler(this.tsbViewExecuteTypes_Click);
            // 
            // tsmTools
            // 
            this.tsmTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmGenerateJoin,
            this.tsmAddFilter,
            this.tsmExecute});
            this.tsmTools.Name = "tsmTools";
            this.tsmTools.Size = new System.Drawing.Size(44, 20);
            this.tsmTools.Text = "&Tools";
            // 
            // tsmGenerateJoin
            // 
            this.tsmGenerateJoin.Name = "tsmGenerateJoin";
            this.tsmGenerateJoin.Size = new System.Drawing.Size(141, 22);
            this.tsmGenerateJoin.Text = "Generate Join";
            this.tsmGenerateJoin.Click += new System.EventHandler(this.tsmGenerateJoin_Click);
            // 
            // tsmAddFilter
            // 
            this.tsmAddFilter.Name = "tsmAddFilter";
            this.tsmAddFilter.Size = new System.Drawing.Size(141, 22);
            this.tsmAddFilter.Text = "Add Filter";
            this.tsmAddFilter.Click += new System.EventHandler(this.tsmAddFilter_Click);
            // 
            // tsmExecute
            // 
            this.tsmExecute.Name = "tsmExecute";
            this.tsmExecute.Size = new System.Drawing.Size(141, 22);
            this.tsmExecute.Text = "Execute";
            this.tsmExecute.Click += new System.EventHandler(this.tsmExecute_Click);
            // 
            // tsExecuteSmO
            // 
            this.tsExecuteSmO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbGenerateJoin,
            this.tsbAddFilter,
            this.tsbExecute});
            this.tsExecuteSmO.Location = new System.Drawing.Point(0, 24);
            this.tsExecuteSmO.Name = "tsExecuteSmO";
            this.tsExecuteSmO.Size = new System.Drawing.Size(972, 25);
            this.tsExecuteSmO.TabIndex = 24;
            this.tsExecuteSmO.Text = "toolStrip1";
            // 
            // tsbGenerateJoin
            // 
            this.tsbGenerateJoin.Image = ((System.Drawing.Image)(resources.GetObject("tsbGenerateJoin.Image")));
            this.tsbGenerateJoin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGenerateJoin.Name = "tsbGenerateJoin";
            this.tsbGenerateJoin.Size = new System.Drawing.Size(94, 22);
            this.tsbGenerateJoin.Text = "Generate Join";
            this.tsbGenerateJoin.Click += new System.EventHandler(this.tsbGenerateJoin_Click);
            // 
            // tsbAddFilter
            // 
            this.tsbAddFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddFilter.Image")));
            this.tsbAddFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddFilter.Name = "tsbAddFilter";
            this.tsbAddFilter.Size = new System.Drawing.Size(73, 22);
            this.tsbAddFilter.Text = "Add Filter";
            this.tsbAddFilter.Click += new System.EventHandler(this.tsbAddFilter_Click);
            // 
            // tsbExecute
            // 
            this.tsbExecute.Image = ((System.Drawing.Image)(resources.GetObject("tsbExecute.Image")));
            this.tsbExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExecute.Name = "tsbExecute";
            this.tsbExecute.Size = new System.Drawing.Size(66, 22);
            this.tsbExecute.Text = "Execute";
            this.tsbExecute.Click += new System.EventHandler(this.tsbExecute_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgFromProperties);
            this.groupBox4.Controls.Add(this.lblFromSmartObject);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(3, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(278, 144);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "From Properties";
            // 
            // dgFromProperties
            // 
            this.dgFromProperties.AllowUserToAddRows = false;
            this.dgFromProperties.AllowUserToDeleteRows = false;
            this.dgFromProperties.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgFromProperties.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgFromProperties.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgFromProperties.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgFromProperties.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFromProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgFromProperties.Location = new System.Drawing.Point(3, 34);
            this.dgFromProperties.MultiSelect = false;
            this.dgFromProperties.Name = "dgFromProperties";
            this.dgFromProperties.ReadOnly = true;
            this.dgFromProperties.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgFromProperties.RowHeadersVisible = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgFromProperties.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgFromProperties.RowTemplate.Height = 15;
            this.dgFromProperties.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgFromProperties.Size = new System.Drawing.Size(272, 107);
            this.dgFromProperties.TabIndex = 31;
            this.dgFromProperties.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFromProperties_CellContentClick);
            this.dgFromProperties.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFromProperties_CellContentClick);
            this.dgFromProperties.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFromProperties_CellContentClick);
            // 
            // lblFromSmartObject
            // 
            this.lblFromSmartObject.AutoSize = true;
            this.lblFromSmartObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFromSmartObject.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFromSmartObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromSmartObject.Location = new System.Drawing.Point(3, 16);
            this.lblFromSmartObject.Name = "lblFromSmartObject";
            this.lblFromSmartObject.Size = new System.Drawing.Size(53, 18);
            this.lblFromSmartObject.TabIndex = 30;
            this.lblFromSmartObject.Text = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgToProperties);
            this.groupBox2.Controls.Add(this.lblToSmartObject);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 163);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(278, 152);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "To Properties";
            // 
            // dgToProperties
            // 
            this.dgToProperties.AllowUserToAddRows = false;
            this.dgToProperties.AllowUserToDeleteRows = false;
            this.dgToProperties.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgToProperties.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgToProperties.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgToProperties.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgToProperties.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgToProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgToProperties.Location = new System.Drawing.Point(3, 34);
            this.dgToProperties.MultiSelect = false;
            this.dgToProperties.Name = "dgToProperties";
            this.dgToProperties.ReadOnly = true;
            this.dgToProperties.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgToProperties.RowHeadersVisible = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgToProperties.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgToProperties.RowTemplate.Height = 15;
            this.dgToProperties.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgToProperties.Size = new System.Drawing.Size(272, 115);
            this.dgToProperties.TabIndex = 31;
            this.dgToProperties.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgToProperties_CellContentClick);
            this.dgToProperties.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgToProperties_CellContentClick);
            this.dgToProperties.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgToProperties_CellContentClick);
            // 
            // lblToSmartObject
            // 
            this.lblToSmartObject.AutoSize = true;
            this.lblToSmartObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblToSmartObject.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblToSmartObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToSmartObject.Location = new System.Drawing.Point(3, 16);
            this.lblToSmartObject.Name = "lblToSmartObject";
            this.lblToSmartObject.Size = new System.Drawing.Size(250, 18);
            this.lblToSmartObject.TabIndex = 30;
            this.lblToSmartObject.Text = "                                                            ";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dgReturn);
            this.groupBox5.Controls.Add(this.bnResult);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(0, 389);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(772, 242);
            this.groupBox5.TabIndex = 33;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Output Result";
            // 
            // bnResult
            // 
            this.bnResult.AddNewItem = null;
            this.bnResult.CountItem = this.bindingNavigatorCountItem;
            this.bnResult.DeleteItem = null;
            this.bnResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.tsTotalRecords});
            this.bnResult.Location = new System.Drawing.Point(3, 16);
            this.bnResult.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bnResult.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bnResult.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bnResult.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bnResult.Name = "bnResult";
            this.bnResult.PositionItem = this.bindingNavigatorPositionItem;
            this.bnResult.Size = new System.Drawing.Size(766, 25);
            this.bnResult.TabIndex = 16;
            this.bnResult.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(36, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsTotalRecords
            // 
            this.tsTotalRecords.Name = "tsTotalRecords";
            this.tsTotalRecords.Size = new System.Drawing.Size(0, 22);
            // 
            // gbAllSmartObjects
            // 
            this.gbAllSmartObjects.Controls.Add(this.dgAllSmartObjects);
            this.gbAllSmartObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAllSmartObjects.Location = new System.Drawing.Point(3, 173);
            this.gbAllSmartObjects.Name = "gbAllSmartObjects";
            this.gbAllSmartObjects.Size = new System.Drawing.Size(291, 142);
            this.gbAllSmartObjects.TabIndex = 17;
            this.gbAllSmartObjects.TabStop = false;
            this.gbAllSmartObjects.Text = "All SmartObjects";
            // 
            // dgAllSmartObjects
            // 
            this.dgAllSmartObjects.AllowUserToAddRows = false;
            this.dgAllSmartObjects.AllowUserToDeleteRows = false;
            this.dgAllSmartObjects.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgAllSmartObjects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgAllSmartObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgAllSmartObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAllSmartObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAllSmartObjects.Location = new System.Drawing.Point(3, 16);
            this.dgAllSmartObjects.MultiSelect = false;
            this.dgAllSmartObjects.Name = "dgAllSmartObjects";
            this.dgAllSmartObjects.ReadOnly = true;
            this.dgAllSmartObjects.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgAllSmartObjects.RowHeadersVisible = false;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgAllSmartObjects.RowsDefaultCellStyle = dataGridViewCellStyle15;
            this.dgAllSmartObjects.RowTemplate.Height = 15;
            this.dgAllSmartObjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAllSmartObjects.Size = new System.Drawing.Size(285, 123);
            this.dgAllSmartObjects.TabIndex = 16;
            this.dgAllSmartObjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRelatedSmartObjects_CellContentClick);
            this.dgAllSmartObjects.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAllSmartObjects_CellContentClick);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox2);
            this.groupBox8.Controls.Add(this.splitter2);
            this.groupBox8.Controls.Add(this.groupBox4);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox8.Location = new System.Drawing.Point(303, 16);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(284, 318);
            this.groupBox8.TabIndex = 34;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Select the join properties";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(3, 160);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(278, 3);
            this.splitter2.TabIndex = 38;
            this.splitter2.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.gbAllSmartObjects);
            this.groupBox7.Controls.Add(this.btnAllSmartObjects);
            this.groupBox7.Controls.Add(this.splitter1);
            this.groupBox7.Controls.Add(this.groupBox1);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox7.Location = new System.Drawing.Point(3, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(297, 318);
            this.groupBox7.TabIndex = 35;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Select To SmartObject";
            // 
            // btnAllSmartObjects
            // 
            this.btnAllSmartObjects.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAllSmartObjects.Location = new System.Drawing.Point(3, 150);
            this.btnAllSmartObjects.Name = "btnAllSmartObjects";
            this.btnAllSmartObjects.Size = new System.Drawing.Size(291, 23);
            this.btnAllSmartObjects.TabIndex = 36;
            this.btnAllSmartObjects.Text = "Get All SmartObjects";
            this.btnAllSmartObjects.UseVisualStyleBackColor = true;
            this.btnAllSmartObjects.Click += new System.EventHandler(this.btnAllSmartObjects_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(3, 147);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(291, 3);
            this.splitter1.TabIndex = 37;
            this.splitter1.TabStop = false;
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(53, 121);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(99, 23);
            this.btnExecute.TabIndex = 36;
            this.btnExecute.Text = "Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnGenerateJoin
            // 
            this.btnGenerateJoin.Location = new System.Drawing.Point(53, 91);
            this.btnGenerateJoin.Name = "btnGenerateJoin";
            this.btnGenerateJoin.Size = new System.Drawing.Size(99, 23);
            this.btnGenerateJoin.TabIndex = 37;
            this.btnGenerateJoin.Text = "Generate Join";
            this.btnGenerateJoin.UseVisualStyleBackColor = true;
            this.btnGenerateJoin.Click += new System.EventHandler(this.btnGenerateJoin_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox9);
            this.groupBox3.Controls.Add(this.splitter4);
            this.groupBox3.Controls.Add(this.groupBox8);
            this.groupBox3.Controls.Add(this.splitter3);
            this.groupBox3.Controls.Add(this.groupBox7);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(772, 337);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox6);
            this.groupBox9.Controls.Add(this.btnGenerateJoin);
            this.groupBox9.Controls.Add(this.btnExecute);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Location = new System.Drawing.Point(590, 16);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(179, 318);
            this.groupBox9.TabIndex = 39;
            this.groupBox9.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.panel1);
            this.groupBox6.Controls.Add(this.panel2);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox6.Location = new System.Drawing.Point(3, 16);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(173, 69);
            this.groupBox6.TabIndex = 38;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Join Detail";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboJoinScope);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(167, 30);
            this.panel1.TabIndex = 39;
            // 
            // cboJoinScope
            // 
            this.cboJoinScope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboJoinScope.FormattingEnabled = true;
            this.cboJoinScope.Location = new System.Drawing.Point(70, 0);
            this.cboJoinScope.Name = "cboJoinScope";
            this.cboJoinScope.Size = new System.Drawing.Size(97, 21);
            this.cboJoinScope.TabIndex = 34;
            this.cboJoinScope.Text = "none";
            this.cboJoinScope.SelectedIndexChanged += new System.EventHandler(this.cboJoinScope_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 30);
            this.label2.TabIndex = 33;
            this.label2.Text = "Join Scope";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cboJoinType);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(167, 20);
            this.panel2.TabIndex = 39;
            // 
            // cboJoinType
            // 
            this.cboJoinType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboJoinType.FormattingEnabled = true;
            this.cboJoinType.Location = new System.Drawing.Point(70, 0);
            this.cboJoinType.Name = "cboJoinType";
            this.cboJoinType.Size = new System.Drawing.Size(97, 21);
            this.cboJoinType.TabIndex = 32;
            this.cboJoinType.Text = "inner";
            this.cboJoinType.SelectedIndexChanged += new System.EventHandler(this.cboJoinType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.TabIndex = 33;
            this.label1.Text = "Join Type   ";
            // 
            // splitter4
            // 
            this.splitter4.Location = new System.Drawing.Point(587, 16);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(3, 318);
            this.splitter4.TabIndex = 40;
            this.splitter4.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.Location = new System.Drawing.Point(300, 16);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(3, 318);
            this.splitter3.TabIndex = 38;
            this.splitter3.TabStop = false;
            // 
            // splitter5
            // 
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter5.Location = new System.Drawing.Point(0, 386);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(772, 3);
            this.splitter5.TabIndex = 39;
            this.splitter5.TabStop = false;
            // 
            // gbListMethod
            // 
            this.gbListMethod.Controls.Add(this.gbExecuteType);
            this.gbListMethod.Controls.Add(this.gbOrderBy);
            this.gbListMethod.Controls.Add(this.gbFilter);
            this.gbListMethod.Controls.Add(this.gbPaging);
            this.gbListMethod.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbListMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbListMethod.Location = new System.Drawing.Point(772, 49);
            this.gbListMethod.Name = "gbListMethod";
            this.gbListMethod.Size = new System.Drawing.Size(200, 582);
            this.gbListMethod.TabIndex = 40;
            this.gbListMethod.TabStop = false;
            this.gbListMethod.Text = "List Method Optionals";
            // 
            // gbExecuteType
            // 
            this.gbExecuteType.Controls.Add(this.radSmartObjectList);
            this.gbExecuteType.Controls.Add(this.radCSV);
            this.gbExecuteType.Controls.Add(this.radSmartObjectReader);
            this.gbExecuteType.Controls.Add(this.radDataTable);
            this.gbExecuteType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbExecuteType.Location = new System.Drawing.Point(3, 438);
            this.gbExecuteType.Name = "gbExecuteType";
            this.gbExecuteType.Size = new System.Drawing.Size(194, 125);
            this.gbExecuteType.TabIndex = 12;
            this.gbExecuteType.TabStop = false;
            this.gbExecuteType.Text = "Execute Type";
            this.gbExecuteType.Visible = false;
            // 
            // radSmartObjectList
            // 
            this.radSmartObjectList.AutoSize = true;
            this.radSmartObjectList.Location = new System.Drawing.Point(7, 88);
            this.radSmartObjectList.Name = "radSmartObjectList";
            this.radSmartObjectList.Size = new System.Drawing.Size(99, 17);
            this.radSmartObjectList.TabIndex = 3;
            this.radSmartObjectList.Text = "SmartObjectList";
            this.radSmartObjectList.UseVisualStyleBackColor = true;
            // 
            // radCSV
            // 
            this.radCSV.AutoSize = true;
            this.radCSV.Location = new System.Drawing.Point(7, 65);
            this.radCSV.Name = "radCSV";
            this.radCSV.Size = new System.Drawing.Size(46, 17);
            this.radCSV.TabIndex = 2;
            this.radCSV.Text = "CSV";
            this.radCSV.UseVisualStyleBackColor = true;
            // 
            // radSmartObjectReader
            // 
            this.radSmartObjectReader.AutoSize = true;
            this.radSmartObjectReader.Location = new System.Drawing.Point(7, 42);
            this.radSmartObjectReader.Name = "radSmartObjectReader";
            this.radSmartObjectReader.Size = new System.Drawing.Size(118, 17);
            this.radSmartObjectReader.TabIndex = 1;
            this.radSmartObjectReader.Text = "SmartObjectReader";
            this.radSmartObjectReader.UseVisualStyleBackColor = true;
            // 
            // radDataTable
            // 
            this.radDataTable.AutoSize = true;
            this.radDataTable.Checked = true;
            this.radDataTable.Location = new System.Drawing.Point(7, 20);
            this.radDataTable.Name = "radDataTable";
            this.radDataTable.Size = new System.Drawing.Size(75, 17);
            this.radDataTable.TabIndex = 0;
            this.radDataTable.TabStop = true;
            this.radDataTable.Text = "DataTable";
            this.radDataTable.UseVisualStyleBackColor = true;
            // 
            // gbOrderBy
            // 
            this.gbOrderBy.Controls.Add(this.rtfOrderBy);
            this.gbOrderBy.Controls.Add(this.btnOrderBy);
            this.gbOrderBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbOrderBy.Location = new System.Drawing.Point(3, 277);
            this.gbOrderBy.Name = "gbOrderBy";
            this.gbOrderBy.Size = new System.Drawing.Size(194, 161);
            this.gbOrderBy.TabIndex = 11;
            this.gbOrderBy.TabStop = false;
            this.gbOrderBy.Text = "Order By";
            // 
            // rtfOrderBy
            // 
            this.rtfOrderBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfOrderBy.Location = new System.Drawing.Point(3, 39);
            this.rtfOrderBy.Name = "rtfOrderBy";
            this.rtfOrderBy.Size = new System.Drawing.Size(188, 119);
            this.rtfOrderBy.TabIndex = 6;
            this.rtfOrderBy.Text = "";
            // 
            // btnOrderBy
            // 
            this.btnOrderBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOrderBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrderBy.Location = new System.Drawing.Point(3, 16);
            this.btnOrderBy.Name = "btnOrderBy";
            this.btnOrderBy.Size = new System.Drawing.Size(188, 23);
            this.btnOrderBy.TabIndex = 5;
            this.btnOrderBy.Text = "Order By";
            this.btnOrderBy.UseVisualStyleBackColor = true;
            this.btnOrderBy.Click += new System.EventHandler(this.btnOrderBy_Click);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.rtfFilter);
            this.gbFilter.Controls.Add(this.btnFilter);
            this.gbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFilter.Location = new System.Drawing.Point(3, 116);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(194, 161);
            this.gbFilter.TabIndex = 10;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Filter";
            // 
            // rtfFilter
            // 
            this.rtfFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfFilter.Location = new System.Drawing.Point(3, 39);
            this.rtfFilter.Name = "rtfFilter";
            this.rtfFilter.Size = new System.Drawing.Size(188, 119);
            this.rtfFilter.TabIndex = 6;
            this.rtfFilter.Text = "";
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.Location = new System.Drawing.Point(3, 16);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(188, 23);
            this.btnFilter.TabIndex = 5;
            this.btnFilter.Text = "Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
            // 
            // gbPaging
            // 
            this.gbPaging.Controls.Add(this.chkPaging);
            this.gbPaging.Controls.Add(this.nudPageNumber);
            this.gbPaging.Controls.Add(this.nudPageSize);
            this.gbPaging.Controls.Add(this.label4);
            this.gbPaging.Controls.Add(this.label3);
            this.gbPaging.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbPaging.Location = new System.Drawing.Point(3, 16);
            this.gbPaging.Name = "gbPaging";
            this.gbPaging.Size = new System.Drawing.Size(194, 100);
            this.gbPaging.TabIndex = 9;
            this.gbPaging.TabStop = false;
            this.gbPaging.Text = "Paging";
            // 
            // chkPaging
            // 
            this.chkPaging.AutoSize = true;
            this.chkPaging.Location = new System.Drawing.Point(8, 17);
            this.chkPaging.Name = "chkPaging";
            this.chkPaging.Size = new System.Drawing.Size(95, 17);
            this.chkPaging.TabIndex = 13;
            this.chkPaging.Text = "Enable Paging";
            this.chkPaging.UseVisualStyleBackColor = true;
            this.chkPaging.CheckedChanged += new System.EventHandler(this.chkPaging_CheckedChanged);
            // 
            // nudPageNumber
            // 
            this.nudPageNumber.Enabled = false;
            this.nudPageNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudPageNumber.Location = new System.Drawing.Point(125, 37);
            this.nudPageNumber.Name = "nudPageNumber";
            this.nudPageNumber.Size = new System.Drawing.Size(66, 20);
            this.nudPageNumber.TabIndex = 12;
            this.nudPageNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudPageSize
            // 
            this.nudPageSize.Enabled = false;
            this.nudPageSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudPageSize.Location = new System.Drawing.Point(125, 64);
            this.nudPageSize.Name = "nudPageSize";
            this.nudPageSize.Size = new System.Drawing.Size(66, 20);
            this.nudPageSize.TabIndex = 11;
            this.nudPageSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Page Size:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Page Number:";
            // 
            // frmSmartObjectJoin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 653);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.splitter5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbListMethod);
            this.Controls.Add(this.tsExecuteSmO);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.menuStrip1);
            this.Name = "frmSmartObjectJoin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SmartObject Join";
            this.Load += new System.EventHandler(this.frmSmartObjectJoin_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRelatedSmartObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgReturn)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tsExecuteSmO.ResumeLayout(false);
            this.tsExecuteSmO.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFromProperties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgToProperties)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnResult)).EndInit();
            this.bnResult.ResumeLayout(false);
            this.bnResult.PerformLayout();
            this.gbAllSmartObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAllSmartObjects)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbListMethod.ResumeLayout(false);
            this.gbExecuteType.ResumeLayout(false);
            this.gbExecuteType.PerformLayout();
            this.gbOrderBy.ResumeLayout(false);
            this.gbFilter.ResumeLayout(false);
            this.gbPaging.ResumeLayout(false);
            this.gbPaging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgReturn;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel Status;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmFileExit;
        private System.Windows.Forms.ToolStripMenuItem tsmTools;
        private System.Windows.Forms.ToolStrip tsExecuteSmO;
        private System.Windows.Forms.ToolStripButton tsbExecute;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblFromSmartObject;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblToSmartObject;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dgRelatedSmartObjects;
        private System.Windows.Forms.DataGridView dgFromProperties;
        private System.Windows.Forms.DataGridView dgToProperties;
        private System.Windows.Forms.GroupBox gbAllSmartObjects;
        private System.Windows.Forms.DataGridView dgAllSmartObjects;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnAllSmartObjects;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnGenerateJoin;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Splitter splitter5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboJoinType;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cboJoinScope;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingNavigator bnResult;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmGenerateJoin;
        private System.Windows.Forms.ToolStripMenuItem tsmAddFilter;
        private System.Windows.Forms.ToolStripMenuItem tsmExecute;
        private System.Windows.Forms.ToolStripButton tsbAddFilter;
        private System.Windows.Forms.ToolStripButton tsbGenerateJoin;
        private System.Windows.Forms.GroupBox gbListMethod;
        private System.Windows.Forms.GroupBox gbOrderBy;
        private System.Windows.Forms.RichTextBox rtfOrderBy;
        private System.Windows.Forms.Button btnOrderBy;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.RichTextBox rtfFilter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.GroupBox gbPaging;
        private System.Windows.Forms.CheckBox chkPaging;
        private System.Windows.Forms.NumericUpDown nudPageNumber;
        private System.Windows.Forms.NumericUpDown nudPageSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripLabel tsTotalRecords;
        private System.Windows.Forms.GroupBox gbExecuteType;
        private System.Windows.Forms.RadioButton radSmartObjectList;
        private System.Windows.Forms.RadioButton radCSV;
        private System.Windows.Forms.RadioButton radSmartObjectReader;
        private System.Windows.Forms.RadioButton radDataTable;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsbViewExecuteTypes;
    }
}
