/*
 * Supplies a new-item template for processes: preview title, description and images for a picker,
 * a default item name and location, and a Create method that copies the template file into the
 * active project. Create raises OnFileTypeCreating, builds the target path from a folder path, the
 * item name and the process extension, stops on an existing file, copies TemplatePath there and
 * adds a ProjectFile either to the chosen folder or to the project's top-level files, then raises
 * OnFileTypeCreated. The environment and exception manager are looked up as services on
 * ApplicationManager on each read, so it must be set first, which the constructor does.
 */
using System;
using System.Text;
using System.Drawing;
using SourceCode.ProjectSystem;
using SourceCode.MelneLin;
using System.IO;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;

namespace SourceCode.MelneLin
{
    public class TemplateTemplate : IFileTypeTemplateHandler
    {
         K2ApplicationManager _applicationManager;
         public TemplateTemplate(K2ApplicationManager AppManager)
         {
             this.ApplicationManager = AppManager;
         }
        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// TemplatePath must name an existing file, both for Create to copy it and for the preview
        /// title to be taken from its name.
        /// </summary>
        private string _templatePath = string.Empty;
        public string TemplatePath
        {
            get { return _templatePath; }
            set { _templatePath = value; }
        }
        /// <summary>
        /// Name and PreviewTitle both come from GetPreviewTitle, so they always match.
        /// </summary>
        public string Name
        {
            get { return GetPreviewTitle(); }
        }
        public string DefaultProjectItemName
        {
            get { return Resources.Resource2.String_Process_DefualtProcessName; }
        }

        public string DefaultProjectItemLocation
        {
            get { return this.GetDefaultProjectItemLocation(); }
        }
        public string PreviewTitle
        {
            get { return this.GetPreviewTitle(); }
        }
        public string PreviewDescription
        {
            get { return this.GetPreviewDescription(); }
        }


        public Image PreviewImage
        {
            get { return Resources.Resource2.Image_K2Process_64x64; }
        }
        public Image LargeImage
        {
            get
            {
                return Resources.Resource2.Image_K2Process_64x64;
            }
        }
        public event EventHandler OnFileTypeCreating;
        public event EventHandler OnFileTypeCreated;

        public bool Create(string ItemName, string ItemLocation, ProjectFolder PrjFolder)
        {
            // Creating is raised before any path is built, so its handlers run even when the item
            // then fails as a duplicate.
            if (OnFileTypeCreating != null)
            {
                this.OnFileTypeCreating(this, EventArgs.Empty);
            }


            StringBuilder fullfilename =new StringBuilder();
            // With a folder, the file goes under that folder's path and into the project folder
            // found by the folder's name; without one, it goes under the active project's path and
            // into the project's top-level files.
            if (PrjFolder != null)
            {
                // For example, folder path C:\P\F and item name Order give C:\P\F\Order followed
                // by the process extension from the resources.
                fullfilename.Append(PrjFolder.FolderPath);  //Project folder position
                fullfilename.Append("\\");
                fullfilename.Append(ItemName);  //Item name
                fullfilename.Append(Resources.Resource2.String_Enviroment_ProcessExt); //Extention of the file?
                // An existing file of that name throws before anything is copied, and
                // OnFileTypeCreated is then not raised.
                if (File.Exists(fullfilename.ToString()))
                {
                    throw (new Exception(Resources.Resource2.String_New_DuplicateFileException1 + " " + ItemName));
                }

                File.Copy(_templatePath, fullfilename.ToString());
                ProjectFile prjfile = new ProjectFile(fullfilename.ToString());
                this.K2Environment.ActiveProject.Folders[PrjFolder.Name].Files.Add(prjfile);
            }
            else
            {
                fullfilename.Append(this.K2Environment.ActiveProject.FolderPath);  //Project folder position
                fullfilename.Append("\\");
                fullfilename.Append(ItemName);  //Item name
                fullfilename.Append(Resources.Resource2.String_Enviroment_ProcessExt); //Extention of the file?
                if (File.Exists(fullfilename.ToString()))
                {
                    throw (new Exception(Resources.Resource2.String_New_DuplicateFileException1 + " " + ItemName));
                }

                File.Copy(_templatePath, fullfilename.ToString());
                ProjectFile prjfile = new ProjectFile(fullfilename.ToString());
                this.K2Environment.ActiveProject.Files.Add(prjfile);
            }          

            if (OnFileTypeCreated != null)
            {
                this.OnFileTypeCreated(this, EventArgs.Empty);
            }
            // The result is always true; failures reach the caller as exceptions.
            return true;
        }

        public K2ExceptionManager K2ExceptionManager
        {
            // Both service properties cast what GetService returns to the concrete classes.
            get { return (K2ExceptionManager)this.ApplicationManager.GetService(typeof(IExceptionManager)); }
        }
        public K2Environment K2Environment
        {
            get { return (K2Environment)this.ApplicationManager.GetService(typeof(IK2Environment)); }
        }
        #region private methods
        public K2ApplicationManager ApplicationManager
        {
            get { return this._applicationManager; }
            set { this._applicationManager = value; }
        }
        private string GetPreviewTitle()
        {
            String PreviewTitle = String.Empty;


            // When the template file exists, the title is the name from Shared.FileName cut at its
            // first dot, so a name of "Blank.v2" gives "Blank"; a name without a dot is returned
            // whole.
            if (File.Exists(this.TemplatePath))
            {
                string filename = Shared.FileName(this.TemplatePath,false);
                if (filename.Contains("."))
                {
                    return filename.Split('.')[0];
                }
                return filename;
            }
            // PreviewTitle is never changed above, so a missing template file always gives the
            // fixed title "Process Template".
            if (PreviewTitle == String.Empty)
            {
                return "Process Template";
            }

            return PreviewTitle;
        }
        private string GetPreviewDescription()
        {

            return Resources.Resource2.String_Process_BlankProcessDiscription;
        }

        /// <summary>
        /// Returns the default location of the ProjectItem. 
        /// </summary>
        /// <returns>The default location of the ProjectItem</returns>
        private string GetDefaultProjectItemLocation()
        {
            // The default location is a derived project folder under the user's
            // Documents\MelneLin, holding a project file of the same name.
            String defaultLocation = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MelneLin\";
            string prjName = Shared.GetDerivedProjectName(defaultLocation);

            // For a derived name P1 the result is the Documents\MelneLin\P1\P1 path followed by
            // the project extension from the resources.
            defaultLocation = defaultLocation + prjName + @"\" + prjName + Resources.Resource2.String_Enviroment_K2PrjExt;

            return defaultLocation;
        }
        #endregion

    }
}
