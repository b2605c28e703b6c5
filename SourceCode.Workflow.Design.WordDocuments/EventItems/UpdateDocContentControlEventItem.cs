using System;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Update Document Content Control Event Item
    /// </summary>
    public class UpdateDocContentControlEventItem : ChangeDocumentsEventItem, IToItemReferenceField, IContentControl, IItemLocationPath
    {
        #region Private varaibles
        private SolriVo _outputContentControlName;
        private DocumentLocationType _ouptutLocationType;
        private SolriVo _outputLocationPath;
        private SolriVo _outputItemReferenceField;
        #endregion

        #region Public Api

        #region Dependency Properties & Strings
        /// <summary>
        /// Output Path string
        /// </summary>
        public const string strOutputLocationPath = "OutputLocationPath";
        /// <summary>
        /// Output Content control name string
        /// </summary>
        public const string strOutputContentControlName = "OutputContentControlName";
        /// <summary>
        /// Output location type string
        /// </summary>
        public const string strOutputLocationType = "OutputDocumentLocationType";
        /// <summary>
        /// Output item reference field string
        /// </summary>
        public const string strOutputItemReferenceField = "OutputItemReferenceField";
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the Event Item
        /// </summary>
        /// <param name="sourceLocationType">Location to get document from</param>
        protected UpdateDocContentControlEventItem(DocumentLocationType sourceLocationType) : base(sourceLocationType)
        {
            // Output defaults to LocalOrNetwork, whatever the source location type is.
            _ouptutLocationType = DocumentLocationType.LocalOrNetwork;
            // All SolriVo outputs start as empty fields owned by this item, so the getters never
            // return null and OnSave skips them until they have parts.
            _outputContentControlName = new SolriVo(this);
            _outputItemReferenceField = new SolriVo(this);
            _outputLocationPath = new SolriVo(this);
        }


        /// <summary>
        /// Default no parameter constructor
        /// </summary>
        public UpdateDocContentControlEventItem()
        {
            _ouptutLocationType = DocumentLocationType.LocalOrNetwork;
            _outputContentControlName = new SolriVo(this);
            _outputItemReferenceField = new SolriVo(this);
            _outputLocationPath = new SolriVo(this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Output Item reference field
        /// </summary>
        public SolriVo OutputItemReferenceField
        {
            get
            {
                return _outputItemReferenceField;
            }

            set
            {
                OnNotifyPropertyChanged(strOutputItemReferenceField, ref _outputItemReferenceField, value);
            }
        }

        /// <summary>
        /// Output content control name
        /// </summary>
        public SolriVo OutputContentControlName
        {
            get
            {
                return _outputContentControlName;
            }

            set
            {
                OnNotifyPropertyChanged(strOutputContentControlName, ref _outputContentControlName, value);
            }
        }

        /// <summary>
        /// Output Location type
        /// </summary>
        public DocumentLocationType OutputLocationType
        {
            get
            {
                return _ouptutLocationType;
            }

            set
            {
                OnNotifyPropertyChanged(strOutputLocationType, ref _ouptutLocationType, value);
            }
        }

        /// <summary>
        /// Output path for the document
        /// </summary>
        public SolriVo OutputLocationPath
        {
            get
            {
                return _outputLocationPath;
            }

            set
            {
                OnNotifyPropertyChanged(strOutputLocationPath, ref _outputLocationPath, value);
            }
        }
        #endregion
        #endregion

        #region OnSave/OnLoad, PrepareConfigurationForBuild and Clone
        /// <summary>
        /// OnSave event item serialization
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        protected override void OnSave(ISerializationInfo content)
        {
            // The location type is always written because OnLoad parses it with no presence check.
            content.SetProperty(strOutputLocationType, OutputLocationType);
            content.SetPropertyIfNotEmpty(strOutputContentControlName, OutputContentControlName);
            content.SetPropertyIfNotEmpty(strOutputItemReferenceField, OutputItemReferenceField);
            content.SetPropertyIfNotEmpty(strOutputLocationPath, OutputLocationPath);

            base.OnSave(content);
        }

        /// <summary>
        /// OnLoad to deserialize event item
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            // Enum.Parse throws if the property is missing or holds a name that
            // DocumentLocationType does not define; the value must be the enum name written by
            // OnSave.
            OutputLocationType = (DocumentLocationType)Enum.Parse(typeof(DocumentLocationType), content.GetPropertyAsString(strOutputLocationType));

            // Each optional SolriVo is replaced only when present; otherwise the empty constructor
            // value stays.
            content.ExcuteIfK2PropertyIsPresent(strOutputContentControlName, delegate(SolriVo value)
            {
                OutputContentControlName = value;
            });

            content.ExcuteIfK2PropertyIsPresent(strOutputItemReferenceField, delegate(SolriVo value)
            {
                OutputItemReferenceField = value;
            });

            content.ExcuteIfK2PropertyIsPresent(strOutputLocationPath, delegate(SolriVo value)
            {
                OutputLocationPath = value;
            });

            base.OnLoad(content);
        }

        /// <summary>
        /// Prepares the event item for build
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            // The enum goes to the configuration as its name string, for example "LocalOrNetwork",
            // not as its number.
            Extender.Configuration[strOutputLocationType] = ConfigSettingFactory.CreateField(this.OutputLocationType.ToString());
            // The SolriVo outputs are passed as they are, even when they are empty.
            Extender.Configuration[strOutputContentControlName] = this.OutputContentControlName;
            Extender.Configuration[strOutputItemReferenceField] = this.OutputItemReferenceField;
            Extender.Configuration[strOutputLocationPath] = this.OutputLocationPath;

            base.PrepareConfigurationForBuild();
        }

        /// <summary>
        /// Clones the event item to a new object
        /// </summary>
        /// <typeparam name="T">Event Item type</typeparam>
        /// <returns>Clone of the event item</returns>
        public override T Clone<T>()
        {
            // The base clone is made as this concrete type; subclasses that call it receive their
            // own type, because Clone<T> returns clone as T.
            var clone = base.Clone<UpdateDocContentControlEventItem>();

            clone.OutputLocationType = this.OutputLocationType;
            // The SolriVos are cloned so that the copy does not share mutable field parts with
            // this item.
            clone.OutputContentControlName = this.OutputContentControlName.Clone<SolriVo>();
            clone.OutputItemReferenceField = this.OutputItemReferenceField.Clone<SolriVo>();
            clone.OutputLocationPath = this.OutputLocationPath.Clone<SolriVo>();

            return clone as T;
        }
        #endregion
    }
}
