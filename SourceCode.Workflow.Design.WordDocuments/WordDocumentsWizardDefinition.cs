using S = SourceCode.Workflow.Design.WordDocuments.Resources.Resource;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.Resources;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments
{
    /// <summary>
    /// Holds the SharePoint site, library, folder and content type that were picked at design time.
    /// </summary>
    [K2Image( typeof( WordDocEventImage ) )]
    public class WordDocumentsWizardDefinition : WizardDefinition
    {
        private const string strDesignTimeSiteURL = "DesignTimeSiteURL";
        private const string strDesignTimeDocLib = "DesignTimeDocLib";
        private const string strDesignTimeDocLibFolder = "DesignTimeDocLibFolder";
        private const string strDesignTimeContentType = "DesignTimeContentType";

        private SolriVo _designTimeContentType;
        private SolriVo _designTimeSiteURL;
        private SolriVo _designTimeDocLib;
        private SolriVo _designTimeDocLibFolder;

        /// <summary>
        /// Initializes a new instance of the <see cref="WordDocumentsWizardDefinition"/> class.
        /// </summary>
        public WordDocumentsWizardDefinition()
        {
            // Each field is created with this definition as its owner, so the properties are never
            // null on a new instance.
            this._designTimeContentType = new SolriVo( this );
            this._designTimeDocLib = new SolriVo( this );
            this._designTimeDocLibFolder = new SolriVo( this );
            this._designTimeSiteURL = new SolriVo( this );
        }

        /// <summary>
        /// Gets or sets the design time content type.
        /// </summary>
        /// <value>The content type.</value>
        public SolriVo DesignTimeContentType
        {
            get { return _designTimeContentType; }
            set { OnNotifyPropertyChanged( strDesignTimeContentType, ref _designTimeContentType, value ); }
        }

        /// <summary>
        /// Gets or sets the design time site URL.
        /// </summary>
        /// <value>The site URL.</value>
        public SolriVo DesignTimeSiteURL
        {
            get { return _designTimeSiteURL; }
            set { OnNotifyPropertyChanged( strDesignTimeSiteURL, ref _designTimeSiteURL, value ); }
        }

        /// <summary>
        /// Gets or sets the doc library.
        /// </summary>
        /// <value>The doc library.</value>
        public SolriVo DesignTimeDocLib
        {
            get { return _designTimeDocLib; }
            set { OnNotifyPropertyChanged( strDesignTimeDocLib, ref _designTimeDocLib, value ); }
        }

        /// <summary>
        /// Gets or sets the doc library folder.
        /// </summary>
        /// <value>The doc library folder.</value>
        public SolriVo DesignTimeDocLibFolder
        {
            get { return _designTimeDocLibFolder; }
            set { OnNotifyPropertyChanged( strDesignTimeDocLibFolder, ref _designTimeDocLibFolder, value ); }
        }

        /// <summary>
        /// Called when [save].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnSave( ISerializationInfo content )
        {
            // Empty fields are not written; on load a missing key leaves the field created by the
            // constructor in place.
            content.SetPropertyIfNotEmpty( strDesignTimeSiteURL, DesignTimeSiteURL );
            content.SetPropertyIfNotEmpty( strDesignTimeDocLib, DesignTimeDocLib );
            content.SetPropertyIfNotEmpty( strDesignTimeDocLibFolder, DesignTimeDocLibFolder );
            content.SetPropertyIfNotEmpty( strDesignTimeContentType, DesignTimeContentType );
            base.OnSave( content );
        }


        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnLoad( ISerializationInfo content )
        {
            // Each field is assigned only when its key is present, so older saved data without
            // these keys still loads.
            content.ExcuteIfK2PropertyIsPresent( strDesignTimeSiteURL, value => DesignTimeSiteURL = value );
            content.ExcuteIfK2PropertyIsPresent( strDesignTimeDocLib, value => DesignTimeDocLib = value );
            content.ExcuteIfK2PropertyIsPresent( strDesignTimeDocLibFolder, value => DesignTimeDocLibFolder = value );
            content.ExcuteIfK2PropertyIsPresent( strDesignTimeContentType, value => DesignTimeContentType = value );
            base.OnLoad( content );
        }

        /// <summary>
        /// Creates a copy of this definition and its design time fields.
        /// </summary>
        /// <returns>The cloned <see cref="WordDocumentsWizardDefinition"/></returns>
        public override T Clone<T>()
        {
            var cloneObj = base.Clone<WordDocumentsWizardDefinition>();

            // The fields are deep-cloned so the copy does not share SolriVo instances with this
            // definition.
            cloneObj.DesignTimeSiteURL = this.DesignTimeSiteURL.Clone<SolriVo>();
            cloneObj.DesignTimeDocLib = this.DesignTimeDocLib.Clone<SolriVo>();
            cloneObj.DesignTimeDocLibFolder = this.DesignTimeDocLibFolder.Clone<SolriVo>();
            cloneObj.DesignTimeContentType = this.DesignTimeContentType.Clone<SolriVo>();

            return cloneObj as T;
        }

    }//Class:End WordDocumentsWizardDefinition
}
