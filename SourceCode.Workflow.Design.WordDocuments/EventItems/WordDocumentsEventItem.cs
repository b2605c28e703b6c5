using System;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using System.IO;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Base for all the document steps: holds output location and reference field settings and
    /// supplies the code files and assembly references used by the build.
    /// </summary>
    public class WordDocumentsEventItem : SourceCode.Workflow.Authoring.EventItem
    {
        #region Fields
        /// <summary>
        /// Output SharePoint Url
        /// </summary>
        SolriVo _outputSharePointUrl;
        /// <summary>
        /// Output Library Name
        /// </summary>
        SolriVo _outputLibraryName;
        /// <summary>
        /// OutputFolder
        /// </summary>
        SolriVo _outputFolder;
        /// <summary>
        /// Output File Name
        /// </summary>
        SolriVo _outputFileName;
        /// <summary>
        /// Off by default; OnSave writes it only when true, and OnLoad reads an absent key as
        /// false.
        /// </summary>
        bool _addToReferenceField;
        /// <summary>
        /// Starts empty rather than null so the build configuration always receives a string.
        /// </summary>
        string _referenceFieldName;
        #endregion

        #region Constants
        /// <summary>
        /// Reference K2's .NET SharePoint Web Services Connector
        /// </summary>
        const string strReferenceWebServices = "SourceCode.SharePoint.WebServices.Client.dll";
        /// <summary>
        /// Reference Open XML Wrapper around Word Processing
        /// </summary>
        const string strReferenceOpenXml = "SourceCode.OpenXML.dll";
        /// <summary>
        /// Add To Reference Field
        /// </summary>
        const string strAddToReferenceField = "AddReferenceToField";
        /// <summary>
        /// Reference Field Name
        /// </summary>
        const string strReferenceFieldName = "ReferenceFieldName";
        /// <summary>
        /// Constant field storing the server connection string used to
        /// connect to workflow data server for client event items
        /// </summary>
        const string strServerConnectionString = "ServerConnectionString";
        /// <summary>
        /// Constant used to store and retrieve the Output File Name
        /// </summary>
        public const string strOutputFileName = "OutputFileName";
        /// <summary>
        /// Constant used to store and retrieve the Output SharePoint Url
        /// </summary>
        public const string strOutputSharePointUrl = "OutputSharePointUrl";
        /// <summary>
        /// Constant used to store and retrieve the Output Library Name
        /// </summary>
        public const string strOutputLibraryName = "OutputLibraryName";
        /// <summary>
        /// Constant used to store and retrieve the Output Folder
        /// </summary>
        public const string strOutputFolder = "OutputFolder";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        protected WordDocumentsEventItem()
            : base()
        {
            // The extender must exist before any property setter or PrepareConfigurationForBuild
            // touches its configuration.
            Extender = new CodeExtender();
            _addToReferenceField = false;
            _outputFileName = new SolriVo(this);
            _outputFolder = new SolriVo(this);
            _outputLibraryName = new SolriVo(this);
            _outputSharePointUrl = new SolriVo(this);
            _referenceFieldName = string.Empty;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the Output File Name
        /// </summary>
        public SolriVo OutputFileName
        {
            get { return _outputFileName; }
            set { OnNotifyPropertyChanged(strOutputFileName, ref _outputFileName, value); }
        }
        /// <summary>
        /// Gets or sets the Output SharePoint Url
        /// </summary>
        public SolriVo OutputSharePointUrl
        {
            get { return _outputSharePointUrl; }
            set { OnNotifyPropertyChanged(strOutputSharePointUrl, ref _outputSharePointUrl, value); }
        }
        /// <summary>
        /// Gets or sets the Output Library Name
        /// </summary>
        public SolriVo OutputLibraryName
        {
            get { return _outputLibraryName; }
            set { OnNotifyPropertyChanged(strOutputLibraryName, ref _outputLibraryName, value); }
        }
        /// <summary>
        /// Gets or sets the Output Folder
        /// </summary>
        public SolriVo OutputFolder
        {
            get { return _outputFolder; }
            set { OnNotifyPropertyChanged(strOutputFolder, ref _outputFolder, value); }
        }

        public bool AddToReferenceField
        {
            get { return _addToReferenceField; }
            set { OnNotifyPropertyChanged(strAddToReferenceField, ref _addToReferenceField, value); }
        }

        public string ReferenceFieldName
        {
            get { return _referenceFieldName; }
            set { OnNotifyPropertyChanged(strReferenceFieldName, ref _referenceFieldName, value); }
        }
        #endregion

        #region Internal Logic
        /// <summary>
        /// Gets all properties needed for Saving and Caching Event Wizards
        /// </summary>
        /// <param name="content"></param>
        protected override void OnSave(ISerializationInfo content)
        {
            // Only a true flag is stored, so a saved false and a never-set flag look the same on
            // load.
            content.SetPropertyIfTrue(strAddToReferenceField, this.AddToReferenceField);
            content.SetPropertyIfNotEmpty(strOutputFileName, this.OutputFileName);
            content.SetPropertyIfNotEmpty(strOutputFolder, this.OutputFolder);
            content.SetPropertyIfNotEmpty(strOutputLibraryName, this.OutputLibraryName);
            content.SetPropertyIfNotEmpty(strOutputSharePointUrl, this.OutputSharePointUrl);
            content.SetPropertyIfNotEmpty(strReferenceFieldName, this.ReferenceFieldName);
            base.OnSave(content);
        }
        /// <summary>
        /// Loads the saved values back into the Property fields
        /// </summary>
        /// <param name="content"></param>
        protected override void OnLoad(ISerializationInfo content)
        {
            this.AddToReferenceField = content.GetBoolIfPresent(strAddToReferenceField);
            content.ExcuteIfK2PropertyIsPresent(strOutputFileName, value => this.OutputFileName = value);
            content.ExcuteIfK2PropertyIsPresent(strOutputFolder, value => this.OutputFolder = value);
            content.ExcuteIfK2PropertyIsPresent(strOutputLibraryName, value => this.OutputLibraryName = value);
            content.ExcuteIfK2PropertyIsPresent(strOutputSharePointUrl, value => this.OutputSharePointUrl = value);
            // ReferenceFieldName is set from the stored value even when the key is absent,
            // replacing whatever it held.
            this.ReferenceFieldName = content.GetStringIfPresent(strReferenceFieldName);

            base.OnLoad(content);
        }

        protected override void PrepareConfigurationForBuild()
        {
            // The connection string is read at build time, so the built step uses the server the
            // designer is connected to then, not when the wizard was saved.
            Extender.Configuration[strServerConnectionString] = ConfigSettingFactory.CreateField(DesignHelper.GetSmartObjectServerConnectionString());
            Extender.Configuration[strAddToReferenceField] = ConfigSettingFactory.CreateField(_addToReferenceField);
            Extender.Configuration[strOutputFileName] = this.OutputFileName;
            Extender.Configuration[strOutputFolder] = this.OutputFolder;
            Extender.Configuration[strOutputLibraryName] = this.OutputLibraryName;
            Extender.Configuration[strOutputSharePointUrl] = this.OutputSharePointUrl;
            Extender.Configuration[strReferenceFieldName] = ConfigSettingFactory.CreateField(_referenceFieldName);
            base.PrepareConfigurationForBuild();
        }
        /// <summary>
        /// Sets all moving parts to allow correct deployment
        /// </summary>
        /// <typeparam name="T">K2 Event Item</typeparam>
        /// <returns></returns>
        public override T Clone<T>()
        {
            //get the base object
            WordDocumentsEventItem document = base.Clone<WordDocumentsEventItem>();

            //Set the Cloned Object Fields
            document.AddToReferenceField = AddToReferenceField;
            document.OutputFileName = OutputFileName.Clone<SolriVo>();
            document.OutputFolder = OutputFolder.Clone<SolriVo>();
            document.OutputLibraryName = OutputLibraryName.Clone<SolriVo>();
            document.OutputSharePointUrl = OutputSharePointUrl.Clone<SolriVo>();
            // Strings are immutable, so sharing the reference is enough for the copy.
            document.ReferenceFieldName = ReferenceFieldName;

            return document as T;
        }

        protected override void PrepareCodeFiles()
        {
            base.PrepareCodeFiles();
            // Code files are loaded from disk only once; if any are already present the type
            // checks below are skipped.
            if (Extender.CodeFiles.Count == 0)
            {
                string codeFileName = string.Empty;
                // UpdateDocContentControlEventItem is tested first; if a type matched more than
                // one check, the first match decides the file name.
                if (this is UpdateDocContentControlEventItem)
                {
                    codeFileName = "UpdateDocContentControlEventItem";
                }
                else if (this is ConvertDocumentsEventItem)
                {
                    codeFileName = "ConvertDocumentsEventItem";
                }
                else if (this is CreateDocumentEventItem)
                {
                    codeFileName = "CreateDocumentEventItem";
                }
                // For example a ConvertDocumentsEventItem resolves
                // "WordDocuments.ConvertDocumentsEventItem"; an unmatched type resolves
                // "WordDocuments." with an empty name.
                using (CodeFileResolver resolver = new CodeFileResolver(Extender, string.Format("WordDocuments.{0}", codeFileName)))
                {
                    foreach (SourceCode.Workflow.Authoring.CodeFile file in resolver.GetCodeFilesFromDisk())
                    {
                        Extender.CodeFiles.Add(file);
                    }
                }
            }
        }

        protected override string[] References
        {
            get
            {
                // Both assemblies are referenced by every document step, whichever action it
                // performs.
                return new string[] { strReferenceOpenXml, strReferenceWebServices };
            }
        }
        #endregion
    }
}
