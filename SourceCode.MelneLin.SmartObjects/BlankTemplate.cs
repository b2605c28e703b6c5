using System;
using System.Text;
using System.Drawing;
using System.Xml.XPath;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using SourceCode.ProjectSystem;
using SourceCode.MelneLin.Resources;

namespace SourceCode.MelneLin.SmartObjects
{
    /// <summary>
    /// Blank Template File type class that implements IFileTypeTemplateHandler interface
    /// </summary>
    public class BlankTemplate : IFileTypeTemplateHandler
    {
        private K2ApplicationManager _applicationManager;
        private ProjectFolder _prjfolder;
        private string _smartobjectItemName = String.Empty;
        public event EventHandler OnFileTypeCreating;
        public event EventHandler OnFileTypeCreated;

        public BlankTemplate(K2ApplicationManager AppManager)
        {
            ApplicationManager = AppManager;
        }

        public string Name
        {
            get { return Resource2.String_SodxName; }
        }

        public string PreviewTitle
        {
            get { return Resource2.String_soBlankK2SmartObject; }
        }

        public string PreviewDescription
        {
            get { return Resource2.String_soBlankSmartObjectDiscription; }
        }

        public string DefaultProjectItemName
        {
            get { return Resource2.String_SodxName; }
        }

        public string DefaultProjectItemLocation
        {
            get
            {
                return GetDefaultProjectItemLocation();
            }
        }

        public Image PreviewImage
        {
            get { return Resource2.Image_SmartObject_64x64; }
        }

        public Image LargeImage
        {
            get { return Resource2.Image_SmartObject_64x64; }
        }

       public bool Create(string ItemName, string ItemLocation, ProjectFolder prjFolder)
        {
            _smartobjectItemName = ItemName;
            this.PrjFolder = prjFolder;
            // Both events are raised even when creation fails, so subscribers must check Create's
            // return value rather than assume success from OnFileTypeCreated.
            if (OnFileTypeCreating != null)
                this.OnFileTypeCreating(this, EventArgs.Empty);
            bool created = InitSmartObject();
            if (OnFileTypeCreated != null)
                this.OnFileTypeCreated(this, EventArgs.Empty);

            return created;
        }

      
        /// <summary>
        /// Initialize SmartObject File Type Template, added the Smartobject file as a project file into the aprject system
        /// </summary>
        /// <returns>whether creating the SmartObject file is successful or not</returns>
        private bool InitSmartObject()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                ProjectFile prjfile = null;

                // With a target folder the file goes under that folder; with none it goes at the
                // project root. Both branches build the path as folder path, backslash, item name,
                // then the resource extension.
                if (PrjFolder != null)
                {
                    sb.Append(PrjFolder.FolderPath);
                    sb.Append("\\");
                    sb.Append(_smartobjectItemName);
                    sb.Append(Resource2.String_soExtension1);

                    // A file already on disk with that name counts as a duplicate. The exception
                    // is caught below and shown, so Create returns false instead of throwing.
                    if (System.IO.File.Exists(sb.ToString()))
                        throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + _smartobjectItemName);

                    //Add the SmartObject file to the project folder
                    prjfile = new ProjectFile(sb.ToString());
                    // The folder is looked up again by name in the active project, so prjFolder
                    // must belong to the active project.
                    K2Environment.ActiveProject.Folders[PrjFolder.Name].Files.Add(prjfile);
                }
                else
                {
                    sb.Append(K2Environment.ActiveProject.FolderPath);
                    sb.Append("\\");
                    sb.Append(_smartobjectItemName);
                    sb.Append(Resource2.String_soExtension1);

                    if (System.IO.File.Exists(sb.ToString()))
                        throw new Exception(Resource2.String_New_DuplicateFileException1 + " " + _smartobjectItemName);

                    //create project file and add it to the project
                    prjfile = new ProjectFile(sb.ToString());
                    K2Environment.ActiveProject.Files.Add(prjfile);
                }

                // Only a ProjectFile entry is registered here; this method writes no file content
                // to disk.
                return true;
            }
            catch (Exception ex)
            {
                //Show Exception message
                Shared.ShowException(ex, K2ExceptionManager);
                // Any failure, including a null active project, is reported through the exception
                // manager and turned into false.
                return false;
            }
        }

        /// <summary>
        /// Gets the K2 exception manager.
        /// </summary>
        /// <value>The K2 exception manager.</value>
        public K2ExceptionManager K2ExceptionManager
        {
            // The service is resolved on every access, so ApplicationManager must be set before
            // any of these properties are used.
            get { return (K2ExceptionManager)ApplicationManager.GetService(typeof(IExceptionManager)); }
        }
        public K2Environment K2Environment
        {
            get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
        }

        public K2ApplicationManager ApplicationManager
        {
            get { return _applicationManager; }
            set { _applicationManager = value; }
        }
        public ProjectFolder PrjFolder
        {
            get { return _prjfolder; }
            set { _prjfolder = value; }
        }

        /// <summary>
        /// Builds the default project file location
        /// </summary>
        /// <returns>project filename</returns>
        private string GetDefaultProjectItemLocation()
        {
            
            // The project is in the MelneLin folder under My Documents
            string prjFileLocation = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MelneLin\";

            // The project name is derived from the MelneLin folder. For example, a derived name
            // "P" gives Personal\MelneLin\P\P followed by the project extension.
            string _ProjectName = SourceCode.MelneLin.Shared.GetDerivedProjectName(prjFileLocation);

            prjFileLocation = prjFileLocation + _ProjectName + @"\" + _ProjectName + Resource2.String_Enviroment_K2PrjExt;
            return prjFileLocation;
        }
    }
}
