namespace SmartObjectServiceTester
{
    partial class frmSmartObjectServiceTester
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSmartObjectServiceTester));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbRefreshAll = new System.Windows.Forms.ToolStripButton();
            this.tsbServerProps = new System.Windows.Forms.ToolStripButton();
            this.tsbRegisterServiceType = new System.Windows.Forms.ToolStripButton();
            this.tsbRegisterServiceInstance = new System.Windows.Forms.ToolStripButton();
            this.tsbADOQuery = new System.Windows.Forms.ToolStripButton();
            this.tsbExportSmartObjects = new System.Windows.Forms.ToolStripButton();
            this.tsbImportSmartObjects = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteMultiSmartObjects = new System.Windows.Forms.ToolStripButton();
            this.tsbCreateXmlFromSodx = new System.Windows.Forms.ToolStripButton();
            this.tsbSearchSmartObjects = new System.Windows.Forms.ToolStripButton();
            this.splitXml = new System.Windows.Forms.Splitter();
            this.imgFolders = new System.Windows.Forms.ImageList(this.components);
            this.cmsServiceObject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctsCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmServiceObjectViewXml = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSmartObject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmExecuteSmartObject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSmartObjectADO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmJoinSmartObject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmRefreshSmartObject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmToXml = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmToSodx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewSmartObjectXml = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewSmartObjectSodx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmGenerateClass = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDeleteSmartObject = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsServiceInstance = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmRefreshNow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditServiceInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteServiceInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmCreateSmartObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGenerateSmartObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmServiceInstanceViewXml = new System.Windows.Forms.ToolStripMenuItem();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssServer = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRecentServers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmCreateXmlFromSodx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmADOQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmRegisterServiceType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRegisterServiceInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExportSmOs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmImportSmOs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchSmOs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmXmlText = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSmartObjectMethod = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmExecuteMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSmartMethodADO = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsServiceType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsRegisterServiceInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRefreServiceType = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDeleteServiceType = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSmartObjectCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmRefreshCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExportSmartObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDeleteCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmGenerateCategoryClass = new System.Windows.Forms.ToolStripMenuItem();
            this.pgSelectedObject = new System.Windows.Forms.PropertyGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.rtfXml = new System.Windows.Forms.RichTextBox();
            this.gbObjectDetails = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbShowHideXml = new System.Windows.Forms.ToolStripButton();
            this.tsbCopyAll = new System.Windows.Forms.ToolStripButton();
            this.cmsSmartObjectAssociation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmEditAssociation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmDeleteAssociation = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsServiceObjectAssociation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmDisplayServiceObjectAssociation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain.SuspendLayout();
            this.cmsServiceObject.SuspendLayout();
            this.cmsSmartObject.SuspendLayout();
            this.cmsServiceInstance.SuspendLayout();
            this.ssStatus.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.cmsSmartObjectMethod.SuspendLayout();
            this.cmsServiceType.SuspendLayout();
            this.cmsSmartObjectCategory.SuspendLayout();
            this.gbObjectDetails.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cmsSmartObjectAssociation.SuspendLayout();
            this.cmsServiceObjectAssociation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefreshAll,
            this.tsbServerProps,
            this.tsbRegisterServiceType,
            this.tsbRegisterServiceInstance,
            this.tsbADOQuery,
            this.tsbExportSmartObjects,
            this.tsbImportSmartObjects,
            this.tsbDeleteMultiSmartObjects,
            this.tsbCreateXmlFromSodx,
            this.tsbSearchSmartObjects});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(835, 25);
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbRefreshAll
            // 
            this.tsbRefreshAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefreshAll.Image")));
            this.tsbRefreshAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefreshAll.Name = "tsbRefreshAll";
            this.tsbRefreshAll.Size = new System.Drawing.Size(79, 22);
            this.tsbRefreshAll.Text = "Refresh All";
            this.tsbRefreshAll.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // tsbServerProps
            // 
            this.tsbServerProps.Image = ((System.Drawing.Image)(resources.GetObject("tsbServerProps.Image")));
            this.tsbServerProps.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbServerProps.Name = "tsbServerProps";
            this.tsbServerProps.Size = new System.Drawing.Size(111, 22);
            this.tsbServerProps.Text = "Server Properties";
            this.tsbServerProps.Click += new System.EventHandler(this.tsbServerProps_Click);
            // 
            // tsbRegisterServiceType
            // 
            this.tsbRegisterServiceType.Image = ((System.Drawing.Image)(resources.GetObject("tsbRegisterServiceType.Image")));
            this.tsbRegisterServiceType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRegisterServiceType.Name = "tsbRegisterServiceType";
            this.tsbRegisterServiceType.Size = new System.Drawing.Size(129, 22);
            this.tsbRegisterServiceType.Text = "Register ServiceType";
            this.tsbRegisterServiceType.Click += new System.EventHandler(this.tsbRegisterServiceType_Click);
            // 
            // tsbRegisterServiceInstance
            // 
            this.tsbRegisterServiceInstance.Image = ((System.Drawing.Image)(resources.GetObject("tsbRegisterServiceInstance.Image")));
            this.tsbRegisterServiceInstance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRegisterServiceInstance.Name = "tsbRegisterServiceInstance";
            this.tsbRegisterServiceInstance.Size = new System.Drawing.Size(147, 22);
            this.tsbRegisterServiceInstance.Text = "Register ServiceInstance";
            this.tsbRegisterServiceInstance.Click += new System.EventHandler(this.tsbRegisterServiceInstance_Click);
            // 
            // tsbADOQuery
            // 
            this.tsbADOQuery.Image = ((System.Drawing.Image)(resources.GetObject("tsbADOQuery.Image")));
            this.tsbADOQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbADOQuery.Name = "tsbADOQuery";
            this.tsbADOQuery.Size = new System.Drawing.Size(82, 22);
            this.tsbADOQuery.Text = "ADO Query";
            this.tsbADOQuery.Click += new System.EventHandler(this.tsbADOQuery_Click);
            // 
            // tsbExportSmartObjects
            // 
            this.tsbExportSmartObjects.Image = ((System.Drawing.Image)(resources.GetObject("tsbExportSmartObjects.Image")));
            this.tsbExportSmartObjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportSmartObjects.Name = "tsbExportSmartObjects";
            this.tsbExportSmartObjects.Size = new System.Drawing.Size(127, 22);
            this.tsbExportSmartObjects.Text = "Export SmartObjects";
            this.tsbExportSmartObjects.Click += new System.EventHandler(this.tsbExportSmartObjects_Click);
            // 
            // tsbImportSmartObjects
            // 
            this.tsbImportSmartObjects.Image = ((System.Drawing.Image)(resources.GetObject("tsbImportSmartObjects.Image")));
            this.tsbImportSmartObjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImportSmartObjects.Name = "tsbImportSmartObjects";
            this.tsbImportSmartObjects.Size = new System.Drawing.Size(127, 22);
            this.tsbImportSmartObjects.Text = "Import SmartObjects";
            this.tsbImportSmartObjects.Click += new System.EventHandler(this.tsbImportSmartObjects_Click);
            // 
            // tsbDeleteMultiSmartObjects
            // 
            this.tsbDeleteMultiSmartObjects.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteMultiSmartObjects.Image")));
            this.tsbDeleteMultiSmartObjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteMultiSmartObjects.Name = "tsbDeleteMultiSmartObjects";
            this.tsbDeleteMultiSmartObjects.Size = new System.Drawing.Size(165, 20);
            this.tsbDeleteMultiSmartObjects.Text = "Delete Multiple SmartObjects";
            this.tsbDeleteMultiSmartObjects.Click += new System.EventHandler(this.tsbDeleteMultiSmartObjects_Click);
            // 
            // tsbCreateXmlFromSodx
            // 
            this.tsbCreateXmlFromSodx.Image = ((System.Drawing.Image)(resources.GetObject("tsbCreateXmlFromSodx.Image")));
            this.tsbCreateXmlFromSodx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCreateXmlFromSodx.Name = "tsbCreateXmlFromSodx";
            this.tsbCreateXmlFromSodx.Size = new System.Drawing.Size(133, 20);
            this.tsbCreateXmlFromSodx.Text = "Create Xml From Sodx";
            this.tsbCreateXmlFromSodx.Click += new System.EventHandler(this.tsbCreateXmlFromSodx_Click);
            // 
            // tsbSearchSmartObjects
            // 
            this.tsbSearchSmartObjects.Image = ((System.Drawing.Image)(resources.GetObject("tsbSearchSmartObjects.Image")));
            this.tsbSearchSmartObjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSearchSmartObjects.Name = "tsbSearchSmartObjects";
            this.tsbSearchSmartObjects.Size = new System.Drawing.Size(128, 20);
            this.tsbSearchSmartObjects.Text = "Search SmartObjects";
            this.tsbSearchSmartObjects.Click += new System.EventHandler(this.tsmSearchSmOs_Click);
            // 
            // splitXml
            // 
            this.splitXml.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitXml.Location = new System.Drawing.Point(636, 49);
            this.splitXml.Name = "splitXml";
            this.splitXml.Size = new System.Drawing.Size(3, 494);
            this.splitXml.TabIndex = 3;
            this.splitXml.TabStop = false;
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
            // cmsServiceObject
            // 
            this.cmsServiceObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctsCreate,
            this.tsmServiceObjectViewXml});
            this.cmsServiceObject.Name = "cmsCreate";
            this.cmsServiceObject.Size = new System.Drawing.Size(174, 48);
            // 
            // ctsCreate
            // 
            this.ctsCreate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctsCreate.Name = "ctsCreate";
            this.ctsCreate.Size = new System.Drawing.Size(173, 22);
            this.ctsCreate.Text = "&Create Smart Object";
            this.ctsCreate.Click += new System.EventHandler(this.ctsCreate_Click);
            // 
            // tsmServiceObjectViewXml
            // 
            this.tsmServiceObjectViewXml.Name = "tsmServiceObjectViewXml";
            this.tsmServiceObjectViewXml.Size = new System.Drawing.Size(173, 22);
            this.tsmServiceObjectViewXml.Text = "&View Xml";
            this.tsmServiceObjectViewXml.Click += new System.EventHandler(this.tsmServiceObjectToXml_Click);
            // 
            // cmsSmartObject
            // 
            this.cmsSmartObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExecuteSmartObject,
            this.tsmSmartObjectADO,
            this.toolStripMenuItem10,
            this.tsmJoinSmartObject,
            this.toolStripSeparator1,
            this.tsmRefreshSmartObject,
            this.toolStripMenuItem5,
            this.tsmToXml,
            this.tsmToSodx,
            this.toolStripMenuItem6,
            this.tsmViewSmartObjectXml,
            this.tsmViewSmartObjectSodx,
            this.toolStripMenuItem13,
            this.tsmGenerateClass,
            this.tsmDeleteSeperator,
            this.tsmDeleteSmartObject});
            this.cmsSmartObject.Name = "cmsCreate";
            this.cmsSmartObject.Size = new System.Drawing.Size(255, 282);
            // 
            // tsmExecuteSmartObject
            // 
            this.tsmExecuteSmartObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmExecuteSmartObject.Name = "tsmExecuteSmartObject";
            this.tsmExecuteSmartObject.Size = new System.Drawing.Size(254, 22);
            this.tsmExecuteSmartObject.Text = "&Execute SmartObject";
            this.tsmExecuteSmartObject.Click += new System.EventHandler(this.tsmExecuteSmartObject_Click);
            // 
            // tsmSmartObjectADO
            // 
            this.tsmSmartObjectADO.Name = "tsmSmartObjectADO";
            this.tsmSmartObjectADO.Size = new System.Drawing.Size(254, 22);
            this.tsmSmartObjectADO.Text = "ADO Query";
            this.tsmSmartObjectADO.Click += new System.EventHandler(this.tsmSmartObjectADO_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmJoinSmartObject
            // 
            this.tsmJoinSmartObject.Name = "tsmJoinSmartObject";
            this.tsmJoinSmartObject.Size = new System.Drawing.Size(254, 22);
            this.tsmJoinSmartObject.Text = "&Join SmartObject";
            this.tsmJoinSmartObject.Click += new System.EventHandler(this.tsmJoinSmartObject_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmRefreshSmartObject
            // 
            this.tsmRefreshSmartObject.Name = "tsmRefreshSmartObject";
            this.tsmRefreshSmartObject.Size = new System.Drawing.Size(254, 22);
            this.tsmRefreshSmartObject.Text = "Refresh SmartObject";
            this.tsmRefreshSmartObject.Click += new System.EventHandler(this.tsmRefreshSmartObject_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmToXml
            // 
            this.tsmToXml.Name = "tsmToXml";
            this.tsmToXml.Size = new System.Drawing.Size(254, 22);
            this.tsmToXml.Text = "To Xml";
            this.tsmToXml.Click += new System.EventHandler(this.tsmToXml_Click);
            // 
            // tsmToSodx
            // 
            this.tsmToSodx.Name = "tsmToSodx";
            this.tsmToSodx.Size = new System.Drawing.Size(254, 22);
            this.tsmToSodx.Text = "To Sodx";
            this.tsmToSodx.Click += new System.EventHandler(this.tsmToSodx_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmViewSmartObjectXml
            // 
            this.tsmViewSmartObjectXml.Name = "tsmViewSmartObjectXml";
            this.tsmViewSmartObjectXml.Size = new System.Drawing.Size(254, 22);
            this.tsmViewSmartObjectXml.Text = "&View Xml";
            this.tsmViewSmartObjectXml.Click += new System.EventHandler(this.tsmViewSmartObjectXml_Click);
            // 
            // tsmViewSmartObjectSodx
            // 
            this.tsmViewSmartObjectSodx.Name = "tsmViewSmartObjectSodx";
            this.tsmViewSmartObjectSodx.Size = new System.Drawing.Size(254, 22);
            this.tsmViewSmartObjectSodx.Text = "View &Sodx";
            this.tsmViewSmartObjectSodx.Click += new System.EventHandler(this.tsmViewSmartObjectSodx_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmGenerateClass
            // 
            this.tsmGenerateClass.Name = "tsmGenerateClass";
            this.tsmGenerateClass.Size = new System.Drawing.Size(254, 22);
            this.tsmGenerateClass.Text = "Generate C# Class";
            this.tsmGenerateClass.Click += new System.EventHandler(this.tsmGenerateClass_Click);
            // 
            // tsmDeleteSeperator
            // 
            this.tsmDeleteSeperator.Name = "tsmDeleteSeperator";
            this.tsmDeleteSeperator.Size = new System.Drawing.Size(251, 6);
            // 
            // tsmDeleteSmartObject
            // 
            this.tsmDeleteSmartObject.Name = "tsmDeleteSmartObject";
            this.tsmDeleteSmartObject.Size = new System.Drawing.Size(254, 22);
            this.tsmDeleteSmartObject.Text = "&Delete SmartObject";
            this.tsmDeleteSmartObject.Click += new System.EventHandler(this.tsmDeleteSmartObject_Click);
            // 
            // cmsServiceInstance
            // 
            this.cmsServiceInstance.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRefreshNow,
            this.toolStripMenuItem8,
            this.tsmEditServiceInstance,
            this.tsmDeleteServiceInstance,
            this.toolStripSeparator3,
            this.tsmCreateSmartObjects,
            this.tsmGenerateSmartObjects,
            this.toolStripMenuItem11,
            this.tsmServiceInstanceViewXml});
            this.cmsServiceInstance.Name = "cmsCreate";
            this.cmsServiceInstance.Size = new System.Drawing.Size(196, 154);
            // 
            // tsmRefreshNow
            // 
            this.tsmRefreshNow.Name = "tsmRefreshNow";
            this.tsmRefreshNow.Size = new System.Drawing.Size(195, 22);
            this.tsmRefreshNow.Text = "Refresh Service Instance";
            this.tsmRefreshNow.Click += new System.EventHandler(this.tsmRefreshNow_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(192, 6);
            // 
            // tsmEditServiceInstance
            // 
            this.tsmEditServiceInstance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmEditServiceInstance.Name = "tsmEditServiceInstance";
            this.tsmEditServiceInstance.Size = new System.Drawing.Size(195, 22);
            this.tsmEditServiceInstance.Text = "Edit Service Instance";
            this.tsmEditServiceInstance.Click += new System.EventHandler(this.tsmEditServiceInstance_Click);
            // 
            // tsmDeleteServiceInstance
            // 
            this.tsmDeleteServiceInstance.Name = "tsmDeleteServiceInstance";
            this.tsmDeleteServiceInstance.Size = new System.Drawing.Size(195, 22);
            this.tsmDeleteServiceInstance.Text = "&Delete Service Instance";
            this.tsmDeleteServiceInstance.Click += new System.EventHandler(this.tsmDeleteServiceInstance_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(192, 6);
            // 
            // tsmCreateSmartObjects
            // 
            this.tsmCreateSmartObjects.Name = "tsmCreateSmartObjects";
            this.tsmCreateSmartObjects.Size = new System.Drawing.Size(195, 22);
            this.tsmCreateSmartObjects.Text = "Create SmartObjects";
            this.tsmCreateSmartObjects.Click += new System.EventHandler(this.tsmCreateSmartObjects_Click);
            // 
            // tsmGenerateSmartObjects
            // 
            this.tsmGenerateSmartObjects.Name = "tsmGenerateSmartObjects";
            this.tsmGenerateSmartObjects.Size = new System.Drawing.Size(195, 22);
            this.tsmGenerateSmartObjects.Text = "Generate SmartObjects";
            this.tsmGenerateSmartObjects.Click += new System.EventHandler(this.tsmGenerateSmartObjects_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(192, 6);
            // 
            // tsmServiceInstanceViewXml
            // 
            this.tsmServiceInstanceViewXml.Name = "tsmServiceInstanceViewXml";
            this.tsmServiceInstanceViewXml.Size = new System.Drawing.Size(195, 22);
            this.tsmServiceInstanceViewXml.Text = "&View Xml";
            this.tsmServiceInstanceViewXml.Click += new System.EventHandler(this.tsmServiceInstanceViewXml_Click);
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status,
            this.toolStripStatusLabel1,
            this.tssServer});
            this.ssStatus.Location = new System.Drawing.Point(0, 543);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(835, 22);
            this.ssStatus.TabIndex = 8;
            this.ssStatus.Text = "statusStrip1";
            // 
            // Status
            // 
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(53, 17);
            this.Status.Text = "Ready ...";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(675, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tssServer
            // 
            this.tssServer.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tssServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssServer.Name = "tssServer";
            this.tssServer.Size = new System.Drawing.Size(92, 20);
            this.tssServer.Text = "Not Connected";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmTools,
            this.tsmView,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(835, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "msMain";
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRecentServers,
            this.toolStripMenuItem1,
            this.tsmExit});
            this.tsmFile.Name = "tsmFile";
            this.tsmFile.Size = new System.Drawing.Size(35, 20);
            this.tsmFile.Text = "&File";
            // 
            // tsmRecentServers
            // 
            this.tsmRecentServers.Name = "tsmRecentServers";
            this.tsmRecentServers.Size = new System.Drawing.Size(148, 22);
            this.tsmRecentServers.Text = "&Recent Servers";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(148, 22);
            this.tsmExit.Text = "&Exit";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // tsmTools
            // 
            this.tsmTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperties,
            this.toolStripMenuItem4,
            this.tsmCreateXmlFromSodx,
            this.toolStripMenuItem3,
            this.tsmConnect,
            this.tsmADOQuery,
            this.toolStripMenuItem9,
            this.tsmRegisterServiceType,
            this.tsmRegisterServiceInstance,
            this.toolStripMenuItem12,
            this.tsmExportSmOs,
            this.tsmImportSmOs,
            this.toolStripMenuItem15,
            this.tsmSearchSmOs});
            this.tsmTools.Name = "tsmTools";
            this.tsmTools.Size = new System.Drawing.Size(44, 20);
            this.tsmTools.Text = "&Tools";
            // 
            // tsmProperties
            // 
            this.tsmProperties.Name = "tsmProperties";
            this.tsmProperties.Size = new System.Drawing.Size(194, 22);
            this.tsmProperties.Text = "Server &Properties";
            this.tsmProperties.Click += new System.EventHandler(this.tsbServerProps_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmCreateXmlFromSodx
            // 
            this.tsmCreateXmlFromSodx.Name = "tsmCreateXmlFromSodx";
            this.tsmCreateXmlFromSodx.Size = new System.Drawing.Size(194, 22);
            this.tsmCreateXmlFromSodx.Text = "Create .Xml From .Sodx";
            this.tsmCreateXmlFromSodx.Click += new System.EventHandler(this.tsmCreateXmlFromSodx_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmConnect
            // 
            this.tsmConnect.Checked = true;
            this.tsmConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmConnect.Name = "tsmConnect";
            this.tsmConnect.Size = new System.Drawing.Size(194, 22);
            this.tsmConnect.Text = "&Connect";
            this.tsmConnect.Visible = false;
            this.tsmConnect.Click += new System.EventHandler(this.tsmConnect_Click);
            // 
            // tsmADOQuery
            // 
            this.tsmADOQuery.Name = "tsmADOQuery";
            this.tsmADOQuery.Size = new System.Drawing.Size(194, 22);
            this.tsmADOQuery.Text = "ADO Query";
            this.tsmADOQuery.Click += new System.EventHandler(this.tsmADOQuery_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmRegisterServiceType
            // 
            this.tsmRegisterServiceType.Name = "tsmRegisterServiceType";
            this.tsmRegisterServiceType.Size = new System.Drawing.Size(194, 22);
            this.tsmRegisterServiceType.Text = "Register ServiceType";
            this.tsmRegisterServiceType.Click += new System.EventHandler(this.tsmRegisterServiceType_Click);
            // 
            // tsmRegisterServiceInstance
            // 
            this.tsmRegisterServiceInstance.Name = "tsmRegisterServiceInstance";
            this.tsmRegisterServiceInstance.Size = new System.Drawing.Size(194, 22);
            this.tsmRegisterServiceInstance.Text = "Register ServiceInstance";
            this.tsmRegisterServiceInstance.Click += new System.EventHandler(this.tsmRegisterServiceInstance_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmExportSmOs
            // 
            this.tsmExportSmOs.Name = "tsmExportSmOs";
            this.tsmExportSmOs.Size = new System.Drawing.Size(194, 22);
            this.tsmExportSmOs.Text = "Export SmartObjects";
            this.tsmExportSmOs.Click += new System.EventHandler(this.tsmExportSmOs_Click);
            // 
            // tsmImportSmOs
            // 
            this.tsmImportSmOs.Name = "tsmImportSmOs";
            this.tsmImportSmOs.Size = new System.Drawing.Size(194, 22);
            this.tsmImportSmOs.Text = "Import SmartObjects";
            this.tsmImportSmOs.Click += new System.EventHandler(this.tsmImportSmOs_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmSearchSmOs
            // 
            this.tsmSearchSmOs.Name = "tsmSearchSmOs";
            this.tsmSearchSmOs.Size = new System.Drawing.Size(194, 22);
            this.tsmSearchSmOs.Text = "Search SmartObjects";
            this.tsmSearchSmOs.Click += new System.EventHandler(this.tsmSearchSmOs_Click);
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmXmlText});
            this.tsmView.Name = "tsmView";
            this.tsmView.Size = new System.Drawing.Size(41, 20);
            this.tsmView.Text = "&View";
            // 
            // tsmXmlText
            // 
            this.tsmXmlText.Name = "tsmXmlText";
            this.tsmXmlText.Size = new System.Drawing.Size(115, 22);
            this.tsmXmlText.Text = "&Xml Text";
            this.tsmXmlText.Click += new System.EventHandler(this.tsmXmlText_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // tsmAbout
            // 
            this.tsmAbout.Name = "tsmAbout";
            this.tsmAbout.Size = new System.Drawing.Size(103, 22);
            this.tsmAbout.Text = "&About";
            this.tsmAbout.Click += new System.EventHandler(this.tsmAbout_Click);
            // 
            // cmsSmartObjectMethod
            // 
            this.cmsSmartObjectMethod.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExecuteMethod,
            this.tsmSmartMethodADO});
            this.cmsSmartObjectMethod.Name = "cmsCreate";
            this.cmsSmartObjectMethod.Size = new System.Drawing.Size(166, 48);
            // 
            // tsmExecuteMethod
            // 
            this.tsmExecuteMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmExecuteMethod.Name = "tsmExecuteMethod";
            this.tsmExecuteMethod.Size = new System.Drawing.Size(165, 22);
            this.tsmExecuteMethod.Text = "Execute Method";
            this.tsmExecuteMethod.Click += new System.EventHandler(this.tsmExecuteMethod_Click);
            // 
            // tsmSmartMethodADO
            // 
            this.tsmSmartMethodADO.Name = "tsmSmartMethodADO";
            this.tsmSmartMethodADO.Size = new System.Drawing.Size(165, 22);
            this.tsmSmartMethodADO.Text = "ADO Query";
            this.tsmSmartMethodADO.Click += new System.EventHandler(this.tsmSmartMethodADO_Click);
            // 
            // cmsServiceType
            // 
            this.cmsServiceType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRegisterServiceInstance,
            this.tsmRefreServiceType,
            this.toolStripMenuItem7,
            this.tsmDeleteServiceType});
            this.cmsServiceType.Name = "cmsCreate";
            this.cmsServiceType.Size = new System.Drawing.Size(195, 76);
            // 
            // tsRegisterServiceInstance
            // 
            this.tsRegisterServiceInstance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsRegisterServiceInstance.Name = "tsRegisterServiceInstance";
            this.tsRegisterServiceInstance.Size = new System.Drawing.Size(194, 22);
            this.tsRegisterServiceInstance.Text = "Register ServiceInstance";
            this.tsRegisterServiceInstance.Click += new System.EventHandler(this.tsRegisterServiceInstance_Click);
            // 
            // tsmRefreServiceType
            // 
            this.tsmRefreServiceType.Name = "tsmRefreServiceType";
            this.tsmRefreServiceType.Size = new System.Drawing.Size(194, 22);
            this.tsmRefreServiceType.Text = "&Refresh ServiceType";
            this.tsmRefreServiceType.Click += new System.EventHandler(this.tsmRefreServiceType_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(191, 6);
            // 
            // tsmDeleteServiceType
            // 
            this.tsmDeleteServiceType.Name = "tsmDeleteServiceType";
            this.tsmDeleteServiceType.Size = new System.Drawing.Size(194, 22);
            this.tsmDeleteServiceType.Text = "&Delete Service Type";
            this.tsmDeleteServiceType.Click += new System.EventHandler(this.tsmDeleteServiceType_Click);
            // 
            // cmsSmartObjectCategory
            // 
            this.cmsSmartObjectCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRefreshCategory,
            this.tsmExportSmartObjects,
            this.toolStripMenuItem2,
            this.tsmDeleteCategory,
            this.toolStripMenuItem14,
            this.tsmGenerateCategoryClass});
            this.cmsSmartObjectCategory.Name = "cmsCreate";
            this.cmsSmartObjectCategory.Size = new System.Drawing.Size(257, 126);
            // 
            // tsmRefreshCategory
            // 
            this.tsmRefreshCategory.Name = "tsmRefreshCategory";
            this.tsmRefreshCategory.Size = new System.Drawing.Size(256, 22);
            this.tsmRefreshCategory.Text = "Refresh Category";
            this.tsmRefreshCategory.Click += new System.EventHandler(this.tsmRefreshCategory_Click);
            // 
            // tsmExportSmartObjects
            // 
            this.tsmExportSmartObjects.Name = "tsmExportSmartObjects";
            this.tsmExportSmartObjects.Size = new System.Drawing.Size(256, 22);
            this.tsmExportSmartObjects.Text = "Export SmartObjects";
            this.tsmExportSmartObjects.Click += new System.EventHandler(this.tsmExportSmartObjects_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(253, 6);
            // 
            // tsmDeleteCategory
            // 
            this.tsmDeleteCategory.Name = "tsmDeleteCategory";
            this.tsmDeleteCategory.Size = new System.Drawing.Size(256, 22);
            this.tsmDeleteCategory.Text = "&Delete Category";
            this.tsmDeleteCategory.Click += new System.EventHandler(this.tsmDeleteCategory_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(253, 6);
            // 
            // tsmGenerateCategoryClass
            // 
            this.tsmGenerateCategoryClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmGenerateCategoryClass.Name = "tsmGenerateCategoryClass";
            this.tsmGenerateCategoryClass.Size = new System.Drawing.Size(256, 22);
            this.tsmGenerateCategoryClass.Text = "Generate C# Class";
            this.tsmGenerateCategoryClass.Click += new System.EventHandler(this.tsmGenerateCategoryClass_Click);
            // 
            // pgSelectedObject
            // 
            this.pgSelectedObject.Dock = System.Windows.Forms.DockStyle.Top;
            this.pgSelectedObject.HelpVisible = false;
            this.pgSelectedObject.Location = new System.Drawing.Point(3, 41);
            this.pgSelectedObject.Name = "pgSelectedObject";
            this.pgSelectedObject.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgSelectedObject.Size = new System.Drawing.Size(190, 259);
            this.pgSelectedObject.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(3, 300);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(190, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // rtfXml
            // 
            this.rtfXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfXml.Location = new System.Drawing.Point(3, 303);
            this.rtfXml.Name = "rtfXml";
            this.rtfXml.Size = new System.Drawing.Size(190, 188);
            this.rtfXml.TabIndex = 1;
            this.rtfXml.Text = "";
            // 
            // gbObjectDetails
            // 
            this.gbObjectDetails.Controls.Add(this.rtfXml);
            this.gbObjectDetails.Controls.Add(this.splitter1);
            this.gbObjectDetails.Controls.Add(this.pgSelectedObject);
            this.gbObjectDetails.Controls.Add(this.toolStrip1);
            this.gbObjectDetails.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbObjectDetails.Location = new System.Drawing.Point(639, 49);
            this.gbObjectDetails.Name = "gbObjectDetails";
            this.gbObjectDetails.Size = new System.Drawing.Size(196, 494);
            this.gbObjectDetails.TabIndex = 10;
            this.gbObjectDetails.TabStop = false;
            this.gbObjectDetails.Text = "Object Details";
            this.gbObjectDetails.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbShowHideXml,
            this.tsbCopyAll});
            this.toolStrip1.Location = new System.Drawing.Point(3, 16);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(190, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbShowHideXml
            // 
            this.tsbShowHideXml.AutoToolTip = false;
            this.tsbShowHideXml.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowHideXml.Image")));
            this.tsbShowHideXml.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowHideXml.Name = "tsbShowHideXml";
            this.tsbShowHideXml.Size = new System.Drawing.Size(48, 22);
            this.tsbShowHideXml.Text = "Hide";
            this.tsbShowHideXml.Click += new System.EventHandler(this.tsbShowHideXml_Click);
            // 
            // tsbCopyAll
            // 
            this.tsbCopyAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopyAll.Image")));
            this.tsbCopyAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyAll.Name = "tsbCopyAll";
            this.tsbCopyAll.Size = new System.Drawing.Size(66, 22);
            this.tsbCopyAll.Text = "Copy All";
            this.tsbCopyAll.Click += new System.EventHandler(this.tsbCopyAll_Click);
            // 
            // cmsSmartObjectAssociation
            // 
            this.cmsSmartObjectAssociation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditAssociation,
            this.toolStripSeparator2,
            this.tsmDeleteAssociation});
            this.cmsSmartObjectAssociation.Name = "cmsCreate";
            this.cmsSmartObjectAssociation.Size = new System.Drawing.Size(164, 54);
            // 
            // tsmEditAssociation
            // 
            this.tsmEditAssociation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmEditAssociation.Name = "tsmEditAssociation";
            this.tsmEditAssociation.Size = new System.Drawing.Size(163, 22);
            this.tsmEditAssociation.Text = "Edit Association";
            this.tsmEditAssociation.Click += new System.EventHandler(this.tsmEditAssociation_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // tsmDeleteAssociation
            // 
            this.tsmDeleteAssociation.Name = "tsmDeleteAssociation";
            this.tsmDeleteAssociation.Size = new System.Drawing.Size(163, 22);
            this.tsmDeleteAssociation.Text = "Delete Association";
            this.tsmDeleteAssociation.Click += new System.EventHandler(this.tsmDeleteAssociation_Click);
            // 
            // cmsServiceObjectAssociation
            // 
            this.cmsServiceObjectAssociation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDisplayServiceObjectAssociation});
            this.cmsServiceObjectAssociation.Name = "cmsCreate";
            this.cmsServiceObjectAssociation.Size = new System.Drawing.Size(184, 48);
            // 
            // tsmDisplayServiceObjectAssociation
            // 
            this.tsmDisplayServiceObjectAssociation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmDisplayServiceObjectAssociation.Name = "tsmDisplayServiceObjectAssociation";
            this.tsmDisplayServiceObjectAssociation.Size = new System.Drawing.Size(183, 22);
            this.tsmDisplayServiceObjectAssociation.Text = "Display Association";
            this.tsmDisplayServiceObjectAssociation.Click += new System.EventHandler(this.tsmDisplayServiceObjectAssociation_Click);
            // 
            // frmSmartObjectServiceTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 565);
            this.Controls.Add(this.splitXml);
            this.Controls.Add(this.gbObjectDetails);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmSmartObjectServiceTester";
            this.Text = "SmartObjects - Services - Tester";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSmartObjectServiceTester_FormClosing);
            this.Load += new System.EventHandler(this.frmSmartObjectServiceTester_Load);
            this.Shown += new System.EventHandler(this.frmSmartObjectServiceSDK_Shown);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.cmsServiceObject.ResumeLayout(false);
            this.cmsSmartObject.ResumeLayout(false);
            this.cmsServiceInstance.ResumeLayout(false);
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.cmsSmartObjectMethod.ResumeLayout(false);
            this.cmsServiceType.ResumeLayout(false);
            this.cmsSmartObjectCategory.ResumeLayout(false);
            this.gbObjectDetails.ResumeLayout(false);
            this.gbObjectDetails.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsSmartObjectAssociation.ResumeLayout(false);
            this.cmsServiceObjectAssociation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbRefreshAll;
        private System.Windows.Forms.TreeView tvMain;
        private System.Windows.Forms.Splitter splitXml;
        private System.Windows.Forms.ContextMenuStrip cmsServiceObject;
        private System.Windows.Forms.ToolStripMenuItem ctsCreate;
        private System.Windows.Forms.ToolStripButton tsbServerProps;
        private System.Windows.Forms.ContextMenuStrip cmsSmartObject;
        private System.Windows.Forms.ToolStripMenuItem tsmToXml;
        private System.Windows.Forms.ToolStripMenuItem tsmToSodx;
        private System.Windows.Forms.ToolStripButton tsbCreateXmlFromSodx;
        private System.Windows.Forms.ContextMenuStrip cmsServiceInstance;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripStatusLabel Status;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmTools;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmCreateXmlFromSodx;
        private System.Windows.Forms.ToolStripMenuItem tsmConnect;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsmXmlText;
        private System.Windows.Forms.ToolStripMenuItem tsmServiceObjectViewXml;
        private System.Windows.Forms.ToolStripMenuItem tsmViewSmartObjectXml;
        private System.Windows.Forms.ToolStripMenuItem tsmViewSmartObjectSodx;
        private System.Windows.Forms.ToolStripMenuItem tsmServiceInstanceViewXml;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.ToolStripMenuItem tsmProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmRefreshNow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.ContextMenuStrip cmsSmartObjectMethod;
        private System.Windows.Forms.ToolStripMenuItem tsmExecuteMethod;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteSmartObject;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tsmExecuteSmartObject;
        private System.Windows.Forms.ToolStripSeparator tsmDeleteSeperator;
        private System.Windows.Forms.ToolStripButton tsbRegisterServiceType;
        private System.Windows.Forms.ToolStripButton tsbRegisterServiceInstance;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteServiceInstance;
        private System.Windows.Forms.ContextMenuStrip cmsServiceType;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteServiceType;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem tsmRegisterServiceType;
        private System.Windows.Forms.ToolStripMenuItem tsmRegisterServiceInstance;
        private System.Windows.Forms.ContextMenuStrip cmsSmartObjectCategory;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteCategory;
        private System.Windows.Forms.ToolStripMenuItem tsmRecentServers;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripDropDownButton tssServer;
        private System.Windows.Forms.ToolStripMenuItem tsmRefreServiceType;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem tsmJoinSmartObject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmRefreshSmartObject;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmRefreshCategory;
        private System.Windows.Forms.ToolStripButton tsbDeleteMultiSmartObjects;
        private System.Windows.Forms.ToolStripButton tsbADOQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmSmartObjectADO;
        private System.Windows.Forms.ToolStripMenuItem tsmSmartMethodADO;
        private System.Windows.Forms.ToolStripMenuItem tsmCreateSmartObjects;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem tsmEditServiceInstance;
        private System.Windows.Forms.PropertyGrid pgSelectedObject;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.RichTextBox rtfXml;
        private System.Windows.Forms.GroupBox gbObjectDetails;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbShowHideXml;
        private System.Windows.Forms.ToolStripButton tsbCopyAll;
        private System.Windows.Forms.ToolStripButton tsbExportSmartObjects;
        private System.Windows.Forms.ToolStripButton tsbImportSmartObjects;
        private System.Windows.Forms.ToolStripMenuItem tsRegisterServiceInstance;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem tsmExportSmartObjects;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem tsmExportSmOs;
        private System.Windows.Forms.ToolStripMenuItem tsmImportSmOs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsmGenerateClass;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem tsmGenerateCategoryClass;
        private System.Windows.Forms.ToolStripMenuItem tsmADOQuery;
        private System.Windows.Forms.ContextMenuStrip cmsSmartObjectAssociation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteAssociation;
        private System.Windows.Forms.ToolStripMenuItem tsmEditAssociation;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchSmOs;
        private System.Windows.Forms.ToolStripButton tsbSearchSmartObjects;
        public System.Windows.Forms.ImageList imgFolders;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmGenerateSmartObjects;
        private System.Windows.Forms.ContextMenuStrip cmsServiceObjectAssociation;
        private System.Windows.Forms.ToolStripMenuItem tsmDisplayServiceObjectAssociation;
    }
}
