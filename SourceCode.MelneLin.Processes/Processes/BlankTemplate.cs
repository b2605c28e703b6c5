/*
 * Supplies a new-item template that creates an empty process file inside the active project. The
 * host reads the display properties (name, preview texts, images, default name and location) to
 * present the template, then calls Create with the chosen item name and an optional project
 * folder. Create builds a DefaultProcess with a wizard definition set to FinishStage and with a
 * process view and a document view. It saves the process as a file under that folder or the
 * project root and registers the file with the active project, raising the creating and created
 * events around the work. Error display and the active environment are resolved from the
 * application manager on every access, so the manager passed to the constructor must be usable
 * when Create runs.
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
using SourceCode.MelneLin.Resources;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;


namespace SourceCode.MelneLin.Processes
{
    /// <summary>
    /// Inside Create, the PrjFolder parameter shadows the PrjFolder property of the same name, so
    /// Create works only with the folder it is given.
    /// </summary>
    public class BlankTemplate : IFileTypeTemplateHandler
    {
        private K2ApplicationManager _applicationManager;
        private ProjectFolder _prjfolder;
        public event EventHandler OnFileTypeCreating;
        public event EventHandler OnFileTypeCreated;
        
        /// <summary>
        /// Only the manager is stored, so the PrjFolder property starts out null.
        /// </summary>
        public BlankTemplate (K2ApplicationManager AppManager)
        {
            ApplicationManager = AppManager;
        }
        #region IFileTypeTemplateHandler Members

        public string Name
        {
            get
            {
                return Resource2.String_Process_BlankPRocess;
            }
        }

        public string PreviewTitle
        {
            get
            {
                return Resource2.String_Process_BlankK2Process; ;
            }
        }

        public string PreviewDescription
        {
            get
            {
                return Resource2.String_Process_BlankProcessDiscription;
            }
        }

        public string DefaultProjectItemName
        {
            get
            {
                return  Resource2.String_Process_DefualtProcessName;
            }
        }        
        /// <summary>
        /// The location is recomputed on every read rather than cached.
        /// </summary>
        public string DefaultProjectItemLocation
        {
            get
            {
                return GetDefaultProjectItemLocation();
            }
        }

        public Image PreviewImage
        {
            get
            {
                return Resource2.Image_K2Process_64x64;
            }
        }

        public Image LargeImage
        {
            get
            {
                return Resource2.Image_K2Process_64x64;
            }
        }

        /// <summary>
        /// Returns true only when the file was saved and added to the project. Any exception,
        /// including a duplicate name, is shown through the exception manager and yields false.
        /// OnFileTypeCreating fires before any work, and OnFileTypeCreated fires only on success.
        /// </summary>
        public bool Create(string ItemName, string ItemLocation, ProjectFolder PrjFolder)
        {
            try
            {
                if (OnFileTypeCreating != null)
                    OnFileTypeCreating(this, EventArgs.Empty);
                
                DefaultProcess p = new DefaultProcess();
                p.Name = ItemName;
                // The wizard definition is looked up in the configured wizard collection by a
                // resource key and set to FinishStage straight away.
                p.WizardDefinition = new DefaultWizardDefinition(ConfigurationManager.Wizards[Resource2.String_Process_DefualtProcessWizard]);
                p.WizardDefinition.Status = WizardStatus.FinishStage;
                p.MetaData = Resource2.String_Process_Blank;

                ProcessView view = new ProcessView();
                p.Views.Add(view);

                DocumentView documentview = new DocumentView();
                p.Views.Add(documentview);

                StringBuilder strbProjectItem = new StringBuilder();

                // The target path is the folder path plus a backslash, the item name and the
                // process extension; for example, folder "C:\P\Sub" and name "Proc1" give
                // "C:\P\Sub\Proc1" followed by the extension. The existence check before SaveAs
                // stops an existing file from being overwritten. The file is then added to the
                // project folder found by PrjFolder.Name, so that name must match a folder of the
                // active project.
                if (PrjFolder != null)
                {
                    strbProjectItem.Append(PrjFolder.FolderPath);
                    strbProjectItem.Append(@"\");
                    strbProjectItem.Append(ItemName);
                    strbProjectItem.Append(Resource2.String_Enviroment_ProcessExt);
                    if (File.Exists(strbProjectItem.ToString()))
                    {
                        throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + ItemName); //Duplicate file exist in the project. Please specify a unique name.
                    }
                    p.SaveAs(strbProjectItem.ToString());
                    ProjectFile fl = new ProjectFile(strbProjectItem.ToString());
                    K2Environment.ActiveProject.Folders[PrjFolder.Name].Files.Add(fl);
                }
                else
                {
                    // With no folder, the same path is built from the active project's root
                    // folder, and the file goes into the project's top-level file list.
                    strbProjectItem.Append(K2Environment.ActiveProject.FolderPath);
                    strbProjectItem.Append(@"\");
                    strbProjectItem.Append(ItemName);
                    strbProjectItem.Append(Resource2.String_Enviroment_ProcessExt);
                    if (File.Exists(strbProjectItem.ToString()))
                    {
                        throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + ItemName); //Duplicate file exist in the project. Please specify a unique name.
                    }
                    p.SaveAs(strbProjectItem.ToString());
                    ProjectFile fl = new ProjectFile(strbProjectItem.ToString());
                    K2Environment.ActiveProject.Files.Add(fl);
                }

                if (OnFileTypeCreated != null)
                    OnFileTypeCreated(this, EventArgs.Empty);

                return true;
            }
            catch (Exception exception)
            {
                // The error is not rethrown: the user sees it through the exception manager, and
                // the caller gets false from the return below.
                Shared.ShowException(exception, K2ExceptionManager);
            }
            return false;
        }
        #endregion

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
        /// Resolved on each access in the same way, and cast to K2Environment.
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

        /// <summary>
        /// Gets the default project item location.It will be used to save the file in the default location
        /// </summary>
        private string GetDefaultProjectItemLocation()
        {
            string strDefPath;
            // For example, the path becomes "<Personal>\MelneLin\<name>\<name>" plus the project
            // extension. The derived project name is used both as the folder and as the file name.
            strDefPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MelneLin\";
            string strProjectName = SourceCode.MelneLin.Shared.GetDerivedProjectName(strDefPath);
            strDefPath = (strDefPath + strProjectName) +@"\" + strProjectName + Resource2.String_Enviroment_K2PrjExt;
            return strDefPath;
        }
    }
}
