/*
 * Offers a new-item template that first asks the user for site details in a modal dialog and then
 * creates a process preconfigured with an events property wizard. Create stores the item name and
 * target folder in fields, shows frmSharePointForm over the main form, raises OnFileTypeCreating
 * and hands off to InitProcess. InitProcess reads the dialog's results from the same form field,
 * builds the process, attaches the wizard definition and views, and lets ConfigureProcess add XML
 * fields. It then saves the file and registers it with the active project. Because the item name,
 * folder and dialog live in shared fields, each Create call overwrites them and InitProcess
 * depends on Create having set them.
 */
using System;
using System.Text;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using System.Windows.Forms;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.IO;
using SourceCode.ProjectSystem;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.Workflow.Design.SharePoint.Events;
using SourceCode.MelneLin.Resources;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design.SharePoint.Events.Common;


namespace SourceCode.MelneLin.Processes
{
    public partial class EventsTemplate : IFileTypeTemplateHandler
    {
        /// <summary>
        /// Holds the dialog between Create and InitProcess; InitProcess reads its result,
        /// description and selected site value after the dialog has closed.
        /// </summary>
        private frmSharePointForm frmSharePointForm;
        private K2ApplicationManager _applicationManager;
        private ProjectFolder _prjfolder;
        public event EventHandler OnFileTypeCreating;
        public event EventHandler OnFileTypeCreated;
        /// <summary>
        /// Set by Create, then used as the process name, the workflow full name and the file's base
        /// name.
        /// </summary>
        private string _processItemName = string.Empty;
        
        public EventsTemplate (K2ApplicationManager AppManager)
        {
            ApplicationManager = AppManager;
        }

        #region IFileTypeTemplateHandler Members

      
        public string PreviewTitle
        {
            get
            {
                return Resource2.String_Process_EventsProcessTitel;
            }
        }

        public string PreviewDescription
        {
            get
            {
                return Resource2.String_Process_EventsProcessDiscription;
            }
        }

        public Image PreviewImage
        {
            get
            {
                return Resource2.Image_K2Events_16x16;
            }
        }
        public string Name
        {
            get
            {
                return Resource2.String_Process_EventsProcessName;
            }
        }

        public string DefaultProjectItemName
        {
            get
            {
                return Resource2.String_Process_DefualtProcessName;
            }
        }

        public string DefaultProjectItemLocation
        {
            get
            {
                return GetDefaultProjectItemLocation();
            }
        }

        public Image LargeImage
        {
            get
            {
                return Resource2.Image_K2Events_64x64;
            }
        }

        /// <summary>
        /// The folder argument is copied into the PrjFolder property so InitProcess can see it.
        /// ShowDialog blocks until the user closes the dialog. Both events are raised whether or
        /// not the dialog was cancelled, so only the return value, taken from InitProcess, reports
        /// the outcome.
        /// </summary>
        public bool Create(string ItemName,string ItemLocation, ProjectFolder prjFolder)
        {
            _processItemName = ItemName;
            this.PrjFolder = prjFolder;
            // This needs an active project. The call sits outside the try block in InitProcess, so
            // an exception raised here reaches the caller instead of the exception manager.
            frmSharePointForm = new frmSharePointForm(ApplicationManager,K2Environment.ActiveProject.FolderPath);
            frmSharePointForm.ShowDialog(_applicationManager.MainForm);

            if (OnFileTypeCreating != null)
                OnFileTypeCreating(this, EventArgs.Empty);

            bool funcReturn = InitProcess();
            
            if (OnFileTypeCreated != null)
                OnFileTypeCreated(this, EventArgs.Empty);
            return funcReturn;
        }

        /// <summary>
        /// Returns true only when the dialog was not cancelled and the file was saved and added. A
        /// cancel returns false without any message, while exceptions are shown through the
        /// exception manager and also return false.
        /// </summary>
        private bool InitProcess()
        {
            try
            {
                StringBuilder strbProjectItem = new StringBuilder();
                // Only a cancelled dialog (FormCancel) skips creation; otherwise the process is
                // built and saved.
                if (frmSharePointForm.FormResult != Shared.FormResults.FormCancel)
                {
                    DefaultProcess p = new DefaultProcess();
                    p.Name = _processItemName;
                    p.WizardDefinition = new DefaultWizardDefinition(ConfigurationManager.Wizards[Resource2.String_Process_DefualtProcessWizard]);
                    p.WizardDefinition.Status = WizardStatus.FinishStage;
                    p.MetaData = Resource2.String_Process_EventsProcessName;
                    // The description typed in the dialog becomes the process description.
                    p.Description = frmSharePointForm.Description;

                    EventsPropertyWizardDefinition wizDef;
                    // The property wizard definition is looked up by a GUID kept in resources, and
                    // its design-time metadata wraps the site value chosen in the dialog's combo
                    // box.
                    wizDef = new EventsPropertyWizardDefinition(ConfigurationManager.PropertyWizards[Resource2.String_Process_EventsProcessWizardGUID]);
                    wizDef.DesignTimeValues.MetaData = new SolriVo(new ValueTypePart(frmSharePointForm.ComboBoxSharePointSiteValue));
                    // Both fields are optional; when one is null, the matching wizard value (site
                    // URL or server name) gets no field part.
                    if (WebServiceField != null)
                    {
                        wizDef.SharePointServiceSiteURL.Parts.Add(new ArtifactLibraryFieldPart(WebServiceField));
                    }

                    if (WorkflowServerField != null)
                    {
                        wizDef.K2ServerName.Parts.Add(new ArtifactLibraryFieldPart(WorkflowServerField));
                    }
                    
                    // Using the item name here keeps the workflow full name equal to the saved
                    // file's base name.
                    wizDef.WorkflowFullName = _processItemName; //ProcessName
                    wizDef.CurrentItem = new SPEventItem();
                    p.WizardDefinition.PropertyWizardDefinitions.Add(wizDef);

                    ProcessView view = new ProcessView();
                    p.Views.Add(view);

                    DocumentView docview = new DocumentView();
                    p.Views.Add(docview);

                    // This runs after the wizard definition has been added to the process and both
                    // views exist, so ConfigureProcess receives the fully assembled process.
                    ConfigureProcess cp = new ConfigureProcess();
                    cp.AddProcessXmlFields(p, wizDef);

                    //Save the process
                    strbProjectItem = new StringBuilder();

                    // The path is built as in the blank template: folder path, a backslash, the
                    // item name and the process extension; for example, "C:\P\Sub" and "Ev1" give
                    // "C:\P\Sub\Ev1" followed by the extension. An existing file raises the
                    // duplicate error before SaveAs can overwrite it, and the new file is added to
                    // the project folder found by PrjFolder.Name.
                    if (PrjFolder != null)
                    {
                        strbProjectItem.Append(PrjFolder.FolderPath);
                        strbProjectItem.Append(@"\");
                        strbProjectItem.Append(_processItemName);
                        strbProjectItem.Append(Resource2.String_Enviroment_ProcessExt);
                        if (File.Exists(strbProjectItem.ToString()))
                        {
                            throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + _processItemName); //Duplicate file exist in the project. Please specify a unique name.
                        }
                        p.SaveAs(strbProjectItem.ToString());
                        ProjectFile fl = new ProjectFile(strbProjectItem.ToString());
                        K2Environment.ActiveProject.Folders[PrjFolder.Name].Files.Add(fl);
                    }
                    else
                    {
                        // With no folder, the file is saved under the active project's root folder
                        // and added to its top-level file list.
                        strbProjectItem.Append(K2Environment.ActiveProject.FolderPath);
                        strbProjectItem.Append(@"\");
                        strbProjectItem.Append(_processItemName);
                        strbProjectItem.Append(Resource2.String_Enviroment_ProcessExt);
                        if (File.Exists(strbProjectItem.ToString()))
                        {
                            throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + _processItemName); //Duplicate file exist in the project. Please specify a unique name.
                        }
                        p.SaveAs(strbProjectItem.ToString());
                        ProjectFile fl = new ProjectFile(strbProjectItem.ToString());
                        K2Environment.ActiveProject.Files.Add(fl);
                    }
                    //to refresh the ui
                    System.Threading.Thread.Sleep(1);
                    // The dialog is released here, once all of its values have been read.
                    frmSharePointForm.Dispose();
                    
                    return true;
                }
            }
            catch (Exception exception)
            {
                // The error is shown and not rethrown; execution falls through to return false.
                Shared.ShowException(exception, K2ExceptionManager);
            }

            return false;
        }
        #endregion

        #region Public
        
        /// <summary>
        /// Resolved on each access; the cast assumes the registered IExceptionManager service is a
        /// K2ExceptionManager.
        /// </summary>
        public K2ExceptionManager K2ExceptionManager
        {
            get
            {
                return (K2ExceptionManager)ApplicationManager.GetService(typeof(IExceptionManager));
            }
        }
        /// <summary>
        /// Resolved on each access; Create uses it for the active project's folder path before the
        /// dialog opens.
        /// </summary>
        public K2Environment K2Environment
        {
            get
            {
                return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment));
            }
        }

        public K2ApplicationManager ApplicationManager
        {
            get
            {
                return _applicationManager;
            }
            set
            {
                _applicationManager = value;
            }
        }
        /// <summary>
        /// Written by Create on every call, so a folder set here beforehand is replaced by the
        /// folder Create receives.
        /// </summary>
        public ProjectFolder PrjFolder
        {
            set
            {
                _prjfolder = value;
            }
            get
            {
                return _prjfolder;
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Gets the default project item location.It will be used to save the file in the default location
        /// </summary>
        private string GetDefaultProjectItemLocation()
        {
            string strDefPath;
            // For example, the path becomes "<Personal>\MelneLin\<name>\<name>" plus the project
            // extension. The derived name is used for both the folder and the file.
            strDefPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MelneLin\";
            string strProjectName = SourceCode.MelneLin.Shared.GetDerivedProjectName(strDefPath);
            strDefPath = (strDefPath + strProjectName) + @"\" + strProjectName + Resource2.String_Enviroment_K2PrjExt;
            return strDefPath;
        }

        #endregion
    }
}
