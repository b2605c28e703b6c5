using System;
using System.Collections.Generic;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using System.IO;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// This is the base Event Item for event items that change existing documents
    /// This Event Item will save the wizard information and load it when called
    /// </summary>
    public class ChangeDocumentsEventItem : WordDocumentsEventItem, IOutputSharePointFields
    {
        #region Fields
        /// <summary>
        /// Source SharePoint Url used in the rule
        /// </summary>
        SolriVo _sourceSharePointUrl;
        /// <summary>
        /// Source Library Name used in the rule
        /// </summary>
        SolriVo _sourceLibraryName;
        /// <summary>
        /// Source Folder Name used in the rule
        /// </summary>
        SolriVo _sourceFolderName;
        /// <summary>
        /// Source file Name used in the rule
        /// </summary>
        SolriVo _sourceFileName;
        /// <summary>
        /// Source Item Reference Field used in the rule
        /// </summary>
        SolriVo _sourceItemReferenceField;
        /// <summary>
        /// Source Location Path used in the rule
        /// </summary>
        SolriVo _sourceLocationPath;
        /// <summary>
        /// Source List used in the rule
        /// </summary>
        SolriVo _sourceList;
        /// <summary>
        /// Source Text
        /// </summary>
        SolriVo _sourceText;
        /// <summary>
        /// Document Location Type of the Source document
        /// </summary>
        DocumentLocationType _sourceLocationType;
        #endregion

        #region Constants
        /// <summary>
        /// Constant used to store and retrieve the Source Text
        /// </summary>
        public const string strSourceText = "SourceText";
        /// <summary>
        /// Constant used to store and retrieve the Source List
        /// </summary>
        public const string strSourceList = "SourceList";
        /// <summary>
        /// Constant used to store and retrieve the Source Location Path
        /// </summary>
        public const string strSourceLocationPath = "SourceLocationPath";
        /// <summary>
        /// Constant used to store and retrieve the Source Item Reference
        /// </summary>
        public const string strSourceItemReferenceField = "SourceItemReferenceField";
        /// <summary>
        /// Constant used to store and retrieve the Source SharePoint Url
        /// </summary>
        public const string strSourceSharePointUrl = "SourceSharePointUrl";
        /// <summary>
        /// Constant used to store and retrieve the Source Library Name
        /// </summary>
        public const string strSourceLibraryName = "SourceLibraryName";
        /// <summary>
        /// Constant used to store and retrieve the Source Folder Name
        /// </summary>
        public const string strSourceFolderName = "SourceFolderName";
        /// <summary>
        /// Constant used to store and retrieve the Source File Name
        /// </summary>
        public const string strSourceFileName = "SourceFileName";
        /// <summary>
        /// Constant used to store and retrieve the Source Location Type
        /// </summary>
        public const string strSourceLocationType = "SourceLocationType";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sourceLocationType">
        /// The Source Location for the Source Document
        /// </param>
        protected ChangeDocumentsEventItem(DocumentLocationType sourceLocationType)
        {
            // The location type is fixed per subclass here; the parameterless constructor leaves
            // it at the enum default until Clone or OnLoad sets it.
            _sourceLocationType = sourceLocationType;

            // Every source field starts as an empty SolriVo owned by this item, so OnSave,
            // PrepareConfigurationForBuild and Clone can dereference them without null checks.
            _sourceFileName = new SolriVo(this);
            _sourceFolderName = new SolriVo(this);
            _sourceItemReferenceField = new SolriVo(this);
            _sourceLibraryName = new SolriVo(this);
            _sourceList = new SolriVo(this);
            _sourceLocationPath = new SolriVo(this);
            _sourceSharePointUrl = new SolriVo(this);
            _sourceText = new SolriVo(this);
        }
        /// <summary>
        /// Used for cloning
        /// </summary>
        protected ChangeDocumentsEventItem()
        {
            // Same field set as the other constructor; a field added there must be added here too
            // or clones will hold null until Clone assigns it.
            _sourceFileName = new SolriVo(this);
            _sourceFolderName = new SolriVo(this);
            _sourceItemReferenceField = new SolriVo(this);
            _sourceLibraryName = new SolriVo(this);
            _sourceList = new SolriVo(this);
            _sourceLocationPath = new SolriVo(this);
            _sourceSharePointUrl = new SolriVo(this);
            _sourceText = new SolriVo(this);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the source text used in the rule
        /// </summary>
        public SolriVo SourceText
        {
            get { return _sourceText; }
            // The key passed for change notification is the same constant used for save, load and
            // build configuration, so renaming one key affects all four.
            set { OnNotifyPropertyChanged(strSourceText, ref _sourceText, value); }
        }
        /// <summary>
        /// Gets or sets the source list
        /// </summary>
        public SolriVo SourceList
        {
            get { return _sourceList; }
            set { OnNotifyPropertyChanged(strSourceList, ref _sourceList, value); }
        }
        /// <summary>
        /// Gets or sets the Source Location Path
        /// </summary>
        public SolriVo SourceLocationPath
        {
            get { return _sourceLocationPath; }
            set { OnNotifyPropertyChanged(strSourceLocationPath, ref _sourceLocationPath, value); }
        }
        /// <summary>
        /// Gets or sets the Source Item Reference Field
        /// </summary>
        public SolriVo SourceItemReferenceField
        {
            get { return _sourceItemReferenceField; }
            set { OnNotifyPropertyChanged(strSourceItemReferenceField, ref _sourceItemReferenceField, value); }
        }
        /// <summary>
        /// Gets or sets the Source SharePoint Url
        /// </summary>
        public SolriVo SourceSharePointUrl
        {
            get { return _sourceSharePointUrl; }
            set { OnNotifyPropertyChanged(strSourceSharePointUrl, ref _sourceSharePointUrl, value); }
        }
        /// <summary>
        /// Gets or sets the Source Library Name
        /// </summary>
        public SolriVo SourceLibraryName
        {
            get { return _sourceLibraryName; }
            set { OnNotifyPropertyChanged(strSourceLibraryName, ref _sourceLibraryName, value); }
        }
        /// <summary>
        /// Gets or sets the Source Folder Name
        /// </summary>
        public SolriVo SourceFolderName
        {
            get { return _sourceFolderName; }
            set { OnNotifyPropertyChanged(strSourceFolderName, ref _sourceFolderName, value); }
        }
        /// <summary>
        /// Gets or sets the Source File Name
        /// </summary>
        public SolriVo SourceFileName
        {
            get { return _sourceFileName; }
            set { OnNotifyPropertyChanged(strSourceFileName, ref _sourceFileName, value); }
        }
        /// <summary>
        /// Gets or sets the Source Location Type
        /// </summary>
        public DocumentLocationType SourceLocationType
        {
            get { return _sourceLocationType; }
            set { OnNotifyPropertyChanged(strSourceLocationType, ref _sourceLocationType, value); }
        }
        #endregion

        #region Internal Logic
        /// <summary>
        /// Gets all properties needed for Saving and Caching Event Wizards
        /// </summary>
        /// <param name="content"></param>
        protected override void OnSave(ISerializationInfo content)
        {
            // Empty fields are not written, so OnLoad keeps the constructor's empty SolriVo for
            // any key that is absent.
            content.SetPropertyIfNotEmpty(strSourceFileName, this.SourceFileName);
            content.SetPropertyIfNotEmpty(strSourceFolderName, this.SourceFolderName);
            content.SetPropertyIfNotEmpty(strSourceItemReferenceField, this.SourceItemReferenceField);
            content.SetPropertyIfNotEmpty(strSourceLibraryName, this.SourceLibraryName);
            content.SetPropertyIfNotEmpty(strSourceList, this.SourceList);
            content.SetPropertyIfNotEmpty(strSourceLocationPath, this.SourceLocationPath);
            content.SetPropertyIfNotEmpty(strSourceSharePointUrl, this.SourceSharePointUrl);
            content.SetPropertyIfNotEmpty(strSourceText, this.SourceText);

            // The location type is always written, unlike the fields above, because OnLoad parses
            // it unconditionally.
            content.SetProperty(strSourceLocationType, (Enum)this.SourceLocationType);
            //Save Base Properties
            base.OnSave(content);
        }
        /// <summary>
        /// Loads the saved values back into the Property fields
        /// </summary>
        /// <param name="content"></param>
        protected override void OnLoad(ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(strSourceFileName, value => this.SourceFileName = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceFolderName, value => this.SourceFolderName = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceItemReferenceField, value => this.SourceItemReferenceField = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceLibraryName, value => this.SourceLibraryName = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceList, value => this.SourceList = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceLocationPath, value => this.SourceLocationPath = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceSharePointUrl, value => this.SourceSharePointUrl = value);
            content.ExcuteIfK2PropertyIsPresent(strSourceText, value => this.SourceText = value);
            // Enum.Parse throws if the stored value is missing or is not a DocumentLocationType
            // name, so content saved without this key cannot be loaded.
            this.SourceLocationType = ((DocumentLocationType)Enum.Parse(typeof(DocumentLocationType), content.GetPropertyAsString(strSourceLocationType)));
            //Load Base Properties
            base.OnLoad(content);
        }
        /// <summary>
        /// Prepare the configuration items that will be sent to DLL to execution the 
        /// proper actions
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            Extender.Configuration[strSourceFileName] = this.SourceFileName;
            Extender.Configuration[strSourceFolderName] = this.SourceFolderName;
            Extender.Configuration[strSourceItemReferenceField] = this.SourceItemReferenceField;
            Extender.Configuration[strSourceLibraryName] = this.SourceLibraryName;

            // SourceList is marked as a list of strings before it goes into the build
            // configuration, whatever flags it carried from the wizard.
            this.SourceList.IsList = true;
            this.SourceList.ValueType = typeof(string);
            Extender.Configuration[strSourceList] = this.SourceList;
            Extender.Configuration[strSourceLocationPath] = this.SourceLocationPath;
            Extender.Configuration[strSourceSharePointUrl] = this.SourceSharePointUrl;
            Extender.Configuration[strSourceText] = this.SourceText;

            // The enum is passed as its name, for example "SharePointDocumentLibrary", not as its
            // numeric value.
            Extender.Configuration[strSourceLocationType] = ConfigSettingFactory.CreateField(_sourceLocationType.ToString());

            // The base call adds the output settings and the server connection string to the same
            // configuration.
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
            ChangeDocumentsEventItem document = base.Clone<ChangeDocumentsEventItem>();

            //Set the Cloned Object Fields
            document.SourceFileName = SourceFileName.Clone<SolriVo>();
            // Each field is cloned rather than shared so edits to the copy never change the
            // original item.
            document.SourceFolderName = SourceFolderName.Clone<SolriVo>();
            document.SourceItemReferenceField = SourceItemReferenceField.Clone<SolriVo>();
            document.SourceList = SourceList.Clone<SolriVo>();
            document.SourceLibraryName = SourceLibraryName.Clone<SolriVo>();
            document.SourceLocationPath = SourceLocationPath.Clone<SolriVo>();
            document.SourceSharePointUrl = SourceSharePointUrl.Clone<SolriVo>();
            document.SourceText = SourceText.Clone<SolriVo>();

            // An enum is a value type, so plain assignment already copies it.
            document.SourceLocationType = SourceLocationType;

            return document as T;
        }
        #endregion
    }
}
