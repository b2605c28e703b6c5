/*
 * Creates a new SharePoint-integrated process file inside the active project. Create records the
 * item name and target folder, shows frmSharePointForm modally, raises OnFileTypeCreating, then
 * calls InitProcess. InitProcess reads the form's answers to build a DefaultProcess with a
 * workflow integration property wizard, saves it to disk and adds it to the project.
 * OnFileTypeCreated follows, and Create returns InitProcess's result. InitProcess depends on
 * _processItemName, PrjFolder and frmSharePointForm having been set by Create, so the two must run
 * in that order. The remaining members expose the name, preview text, images and default location
 * through IFileTypeTemplateHandler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SourceCode.ProjectSystem;
using SourceCode.Clients.Diagnostics;
using SourceCode.Configuration;
using SourceCode.EnvironmentSettings.Cache;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Framework;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Resources;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.WorkflowIntegration;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Controls;
using SourceCode.Workflow.Design.Controls.Diagram.Data;
using SourceCode.Workflow.Design.Controls.Diagram.Shapes;
using SourceCode.Workflow.Design.Designers;
using SourceCode.Workflow.Design.SharePoint.WorkflowIntegration.Process;
using SourceCode.Workflow.VisualDesigners;

namespace SourceCode.MelneLin.Processes
{
    public partial class SharePointTemplate : IFileTypeTemplateHandler
    {
        /// <summary>
        /// Both events fire during each Create call, whether the user confirmed or cancelled the
        /// form; handlers receive EventArgs.Empty.
        /// </summary>
        public event EventHandler OnFileTypeCreating;
        public event EventHandler OnFileTypeCreated;

        /// <summary>
        /// Set in Create and read by InitProcess. The cancel path disposes it and sets it to null,
        /// so it holds no form after a cancelled Create.
        /// </summary>
        public frmSharePointForm frmSharePointForm;
        /// <summary>
        /// Holds the name typed for the new item. It becomes both the process Name and the file
        /// name that precedes the process extension.
        /// </summary>
        private string _processItemName = String.Empty;
        private K2ApplicationManager _applicationManager;
        private ProjectFolder _prjfolder;

        public SharePointTemplate(K2ApplicationManager AppManager)
        {
            this.ApplicationManager = AppManager;
        }

        public String Name
        {
            get
            {
                return Resource2.String_Process_SPProcessName;
            }
        }

        public String DefaultProjectItemName
        {
            get
            {
                return Resource2.String_Process_DefualtProcessName;
            }
        }

        public String DefaultProjectItemLocation
        {
            get
            {

                return this.GetDefaultProjectItemLocation();

            }
        }

        /// <summary>
        /// Builds Personal\MelneLin\&lt;name&gt;\&lt;name&gt;&lt;project ext&gt;. For example, with
        /// Personal "D:\Docs" and derived name "P1", the result is "D:\Docs\MelneLin\P1\P1" plus
        /// the project extension. The base path keeps its trailing backslash so the derived name is
        /// looked up under it.
        /// </summary>
        private string GetDefaultProjectItemLocation()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MelneLin\";
            string activeK2ProjectName = SourceCode.MelneLin.Shared.GetDerivedProjectName(path);
            path = path + activeK2ProjectName + @"\" + activeK2ProjectName + Resource2.String_Enviroment_K2PrjExt;
            return path;
        }

        public String PreviewTitle
        {
            get
            {
                return Resource2.String_Process_SPProcessPreciewTitel;
            }
        }

        public String PreviewDescription
        {
            get
            {
                return Resource2.String_Process_SPProcessPreviewDiscription;
            }
        }

        public Image PreviewImage
        {
            get
            {
                return Resource2.Image_K2SharePoint_64x64;
            }

        }

        public Image LargeImage
        {
            get
            {
                return Resource2.Image_K2SharePoint_64x64;
            }
        }

        /// <summary>
        /// Returns true only when the form was not cancelled and the file was saved and added to
        /// the project. Every exception, including the duplicate-file one thrown below, is shown
        /// through the exception manager and turned into false.
        /// </summary>
        private bool InitProcess()
        {
            try
            {
                if (this.frmSharePointForm.FormResult != Shared.FormResults.FormCancel)
                {
                    DefaultProcess defaultProcess;
                    defaultProcess = new DefaultProcess();
                    defaultProcess.Name = _processItemName;
                    defaultProcess.WizardDefinition = new DefaultWizardDefinition(Configuration.ConfigurationManager.Wizards[Resource2.String_Process_DefualtProcessWizard]);
                    defaultProcess.WizardDefinition.Status = WizardStatus.Completed;
                    defaultProcess.MetaData = Resource2.String_Process_SPProcessName;
                    defaultProcess.Description = this.frmSharePointForm.Description;

                    // Add Property wizard definition
                    WFIntegrationPropertyWizardDefinition wfp = new WFIntegrationPropertyWizardDefinition(Configuration.ConfigurationManager.PropertyWizards[Resource2.String_Process_SPProcessWizardGUID]);

                    // Each server field is attached as a library field reference only when it is
                    // set. A null field leaves the corresponding wizard value as the constructor
                    // left it.
                    if (WebServiceField != null) { wfp.WebServicesSiteURL.Parts.Add(new ArtifactLibraryFieldPart(WebServiceField)); }

                    if (WorkflowManagementServerField != null) { wfp.K2ManagementServerName.Parts.Add(new ArtifactLibraryFieldPart(WorkflowManagementServerField)); }

                    if (WorkflowServerField != null) { wfp.K2ServerName.Parts.Add(new ArtifactLibraryFieldPart(WorkflowServerField)); }

                    wfp.TaskList.Title = new SolriVo(new ValueTypePart(Resource2.String_Process_Tasks));
                    wfp.HistoryList.Title = new SolriVo(new ValueTypePart(Resource2.String_Process_WorkFlowHistory));

                    wfp.AssociationForm.FormsTechnology = FormsTechnologies.ActiveXInfoPath;
                    wfp.InstantiationForm.FormsTechnology = FormsTechnologies.ActiveXInfoPath;
                    wfp.FormsTechnology = FormsTechnologies.ActiveXInfoPath;

                    wfp.AssociationDescription = new SolriVo(new ValueTypePart(Resource2.String_Process_SPAssosationDescritpion));

                    wfp.AssociationForm.FormsSource = FormsSources.ClientSchema;
                    wfp.FormsSource = FormsSources.ClientSchema;
                    wfp.AssociationForm.FormsSource = FormsSources.ClientSchema;

                    // Initiation stays the default form type while AddProcessXmlField runs below,
                    // so that call sees Initiation. It is switched to OtherForms only afterwards.
                    wfp.AssociationForm.DefaultFormType = DefaultFormTypes.Initiation;
                    wfp.AllowStartOnItemCreated = true;
                    // There are three outcomes. A chosen site name with a library part replaces
                    // SiteURL's parts with a reference to that part. A chosen site name without a
                    // part leaves SiteURL unchanged. An empty site name stores the typed URL as a
                    // literal value.
                    if (this.frmSharePointForm.ComboBoxSharePointSiteName != String.Empty)
                    {
                        if (this.frmSharePointForm.EnvironmentLibrarySharePointSitePart != null)
                        {
                            wfp.SiteURL.Parts.Clear();
                            wfp.SiteURL.Parts.Add(new ArtifactLibraryFieldPart(this.frmSharePointForm.EnvironmentLibrarySharePointSitePart));
                        }
                    }
                    else
                    {
                        wfp.SiteURL = new SolriVo(new ValueTypePart(this.frmSharePointForm.EnvironmentLibrarySharePointSiteURL));
                    }

                    //Add process xml field.
                    ConfigureProcess configure = new ConfigureProcess();
                    configure.AddProcessXmlField(defaultProcess, wfp);
                    wfp.AssociationForm.DefaultFormType = DefaultFormTypes.OtherForms;
                    // wfp is attached only after all its settings, including the OtherForms
                    // change, are in place.
                    defaultProcess.WizardDefinition.PropertyWizardDefinitions.Add(wfp);
                    defaultProcess.FinishRule = new ProcessWorkflowIntegrationProcessFinishRule();
                    ProcessView processView = new ProcessView();
                    defaultProcess.Views.Add(processView);
                    DocumentView documentView = new DocumentView();
                    defaultProcess.Views.Add(documentView);

                    StringBuilder fullpath = new StringBuilder();
                    // With a target folder, the file goes under that folder and is registered in
                    // the active project's folder of the same name; without one, it goes in the
                    // project's own folder. For example, folder path "C:\Proj\Flows" and name
                    // "Approval" give "C:\Proj\Flows\Approval" followed by the process extension.
                    if (PrjFolder != null)
                    {
                        fullpath.Append(PrjFolder.FolderPath);
                        fullpath.Append("\\");
                        fullpath.Append(_processItemName);
                        fullpath.Append(Resource2.String_Enviroment_ProcessExt);
                        // The existence check runs before SaveAs, so an existing file is never
                        // overwritten. The thrown exception ends in the catch below, and the
                        // method returns false.
                        if (File.Exists(fullpath.ToString()))
                        {
                            throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + _processItemName);
                        }
                        defaultProcess.SaveAs(fullpath.ToString());
                        ProjectFile pPrjfile = new ProjectFile(fullpath.ToString());

                        // The folder is looked up in the active project by PrjFolder.Name, not by
                        // the passed object, and the file is already on disk when this lookup
                        // runs.
                        K2Environment.ActiveProject.Folders[PrjFolder.Name].Files.Add(pPrjfile);
                    }
                    else
                    {
                        fullpath.Append(K2Environment.ActiveProject.FolderPath);
                        fullpath.Append("\\");
                        fullpath.Append(_processItemName);
                        fullpath.Append(Resource2.String_Enviroment_ProcessExt);
                        if (File.Exists(fullpath.ToString()))
                        {
                            throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + _processItemName);
                        }
                        defaultProcess.SaveAs(fullpath.ToString());
                        ProjectFile pPrjfile = new ProjectFile(fullpath.ToString());
                        K2Environment.ActiveProject.Files.Add(pPrjfile);
                    }
                    return true;
                }
                else
                {
                    // On the cancel path the form is released here because no process is built
                    // from it.
                    System.Threading.Thread.Sleep(1);
                    this.frmSharePointForm.Dispose();
                    this.frmSharePointForm = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Shared.ShowException(ex, this.K2ExceptionManager);
                return false;
            }
        }

        /// <summary>
        /// Requires an active project, whose folder path is passed to the form. ShowDialog blocks
        /// until the user closes the form, so InitProcess runs only after the answers are final.
        /// The result is false both for a cancel and for any failure inside InitProcess.
        /// </summary>
        public bool Create(string ItemName, string ItemLocation, ProjectFolder prjFolder)
        {
            _processItemName = ItemName;
            this.PrjFolder = prjFolder;
            this.frmSharePointForm = new frmSharePointForm(ApplicationManager, ((ProjectItemContainer)this.K2Environment.ActiveProject).FolderPath);
            frmSharePointForm.ShowDialog(ApplicationManager.MainForm);
            if (this.OnFileTypeCreating != null)
            {
                OnFileTypeCreating(this, EventArgs.Empty);
            }
            bool Isdialogconfirm = InitProcess();
            if (this.OnFileTypeCreated != null)
            {
                OnFileTypeCreated(this, EventArgs.Empty);
            }
            return Isdialogconfirm;

        }

        /// <summary>
        /// Both service properties fetch from the application manager on every access and cast to
        /// the concrete types. They rely on ApplicationManager, which the constructor sets.
        /// </summary>
        public K2ExceptionManager K2ExceptionManager
        {
            get
            {
                return (K2ExceptionManager)this.ApplicationManager.GetService(typeof(IExceptionManager));
            }
        }


        public K2Environment K2Environment
        {
            get
            {
                return (K2Environment)this.ApplicationManager.GetService(typeof(IK2Environment));
            }

        }

        public K2ApplicationManager ApplicationManager
        {
            get { return this._applicationManager; }
            set { this._applicationManager = value; }
        }

        public ProjectFolder PrjFolder
        {
            get { return _prjfolder; }
            set { _prjfolder = value; }
        }


    }

}
