namespace SourceCode.Workflow.Design.Exchange
{
    using SourceCode.EnvironmentSettings.Client;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.Common.Extensions;
    using SourceCode.Framework.Design;
    using System.Drawing.Design;
    using System.Resources;
   
    /// <summary>
    /// Design-time step that exports a mailbox. Its settings are saved with the workflow and passed
    /// to the build configuration.
    /// </summary>
    public class ExportMailboxEventItem : ExchangeEventItem
    {
        #region Constant Fields
        public const string StrAlias = "Alias";
        public const string StrFolderPath = "FolderPath";
        public const string StrFileName = "FileName";
        public const string StrClearContent = "ClearContent";
        public const string StrCreateField = "CreateField";
        public const string StrProcessField = "ProcessField";
        #endregion

        #region Fields

        private SolriVo _alias = new SolriVo();
        private SolriVo _folderPath = new SolriVo();
        private SolriVo _fileName = new SolriVo();
        private bool _clearContent = false;
        private bool _createField = false;
        private SolriVo _processField = new SolriVo();
    
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportMailboxEventItem"/> class.
        /// </summary>
        public ExportMailboxEventItem()
            : base()
        {
            // Each item gets its own extender, which holds the build configuration and code files
            // filled in below.
            this.Extender = new CodeExtender();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public SolriVo Alias
        {
            get { return this._alias; }
            set
            {
                // Raises a property-changed notification when the value changes, so setters
                // trigger notification even during load and clone.
                this.OnNotifyPropertyChanged(StrAlias, ref this._alias, value);
            }
        }

        /// <summary>
        /// Gets or sets the folder path.
        /// </summary>
        /// <value>The folder path.</value>
        public SolriVo FolderPath
        {
            get { return this._folderPath; }
            set
            {
                this.OnNotifyPropertyChanged(StrFolderPath, ref this._folderPath, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public SolriVo FileName
        {
            get { return this._fileName; }
            set
            {
                this.OnNotifyPropertyChanged(StrFileName, ref this._fileName, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Export does a Clear Content.
        /// </summary>
        /// <value><c>true</c> if [clear content]; otherwise, <c>false</c>.</value>
        public bool ClearContent
        {
            get { return this._clearContent; }
            set
            {
                this.OnNotifyPropertyChanged(StrClearContent, ref this._clearContent, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [create field].
        /// </summary>
        /// <value><c>true</c> if [create field]; otherwise, <c>false</c>.</value>
        public bool CreateField
        {
            get { return this._createField; }
            set
            {
                this.OnNotifyPropertyChanged(StrCreateField, ref this._createField, value);
            }
        }

        /// <summary>
        /// Gets or sets the process field.
        /// </summary>
        /// <value>The process field.</value>
        public SolriVo ProcessField
        {
            get { return this._processField; }
            set
            {
                this.OnNotifyPropertyChanged(StrProcessField, ref this._processField, value);
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Empty fields and false flags are not written. OnLoad therefore treats a missing entry as
        /// empty or false.
        /// </summary>
        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            content.SetPropertyIfNotEmpty(StrAlias, this.Alias);
            content.SetPropertyIfNotEmpty(StrFolderPath, this.FolderPath);
            content.SetPropertyIfNotEmpty(StrFileName, this.FileName);
            // FolderPath is written a second time under the same key with the same value.
            content.SetPropertyIfNotEmpty(StrFolderPath, this.FolderPath);
            content.SetPropertyIfTrue(StrClearContent, this.ClearContent);
            content.SetPropertyIfTrue(StrCreateField, this.CreateField);
            content.SetPropertyIfNotEmpty(StrProcessField, this.ProcessField);

            base.OnSave(content);
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(StrAlias, value => Alias = value);
            content.ExcuteIfK2PropertyIsPresent(StrFolderPath, value => FolderPath = value);
            content.ExcuteIfK2PropertyIsPresent(StrFileName, value => FileName = value);
            // A missing flag loads as false, which matches OnSave omitting false values.
            this.ClearContent = content.GetBoolIfPresent(StrClearContent);
            this.CreateField = content.GetBoolIfPresent(StrCreateField);
            content.ExcuteIfK2PropertyIsPresent(StrProcessField, value => ProcessField = value);

            base.OnLoad(content);
        }

        /// <summary>
        /// Base configuration is prepared first, and this step's settings are added on top. The two
        /// flags are wrapped as config fields, while the SolriVo values go in as they are.
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();

            this.Extender.Configuration[StrAlias] = this.Alias;
            this.Extender.Configuration[StrFolderPath] = this.FolderPath;
            this.Extender.Configuration[StrFileName] = this.FileName;
            this.Extender.Configuration[StrClearContent] = ConfigSettingFactory.CreateField(this.ClearContent);
            this.Extender.Configuration[StrCreateField] = ConfigSettingFactory.CreateField(this.CreateField);
            this.Extender.Configuration[StrProcessField] = this.ProcessField;
        }

        protected override void PrepareCodeFiles()
        {
            base.PrepareCodeFiles();

            // Code files are loaded from disk only when none are present, so repeated builds do
            // not add duplicates. The resolver key comes from the runtime type name, for example
            // "Exchange.ExportMailboxEventItem".
            if (this.Extender.CodeFiles.Count == 0)
            {
                using (CodeFileResolver resolver = new CodeFileResolver(this.Extender, string.Format("Exchange.{0}", this.GetType().Name)))
                {
                    foreach (CodeFile item in resolver.GetCodeFilesFromDisk())
                    {
                        this.Extender.CodeFiles.Add(item);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// The SolriVo values are cloned so the copy does not share mutable fields with the
        /// original. The bool flags are copied by value.
        /// </summary>
        public override T Clone<T>()
        {
            var result = base.Clone<ExportMailboxEventItem>();
            result.Alias = this._alias.Clone<SolriVo>();
            result.FolderPath = this._folderPath.Clone<SolriVo>();
            result.FileName = this._fileName.Clone<SolriVo>();
            result.ClearContent = this._clearContent;
            result.CreateField = this._createField;
            result.ProcessField = this._processField.Clone<SolriVo>();
            return result as T;
        }

    }
}
