using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using System.Resources;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Event item for Create Document Event Items
    /// </summary>
    public class CreateDocumentEventItem : WordDocumentsEventItem, IHasReferenceField, IContentType, IOutputSharePointFields
    {
        #region Private Fields
        private SolriVo _contentType;
        #endregion

        #region Public Api

        #region Dependency Properties & Strings
        /// <summary>
        /// ContentType string
        /// </summary>
        public const string strContentType = "ContentType";
        #endregion

        #region Constructors
        /// <summary>
        /// Default empty ctor
        /// </summary>
        public CreateDocumentEventItem()
        {
            // The field is tied to this item so that it is never null before loading.
            _contentType = new SolriVo(this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Content type of the object
        /// </summary>
        public SolriVo ContentType
        {
            get
            {
                return _contentType;
            }
            set
            {
                OnNotifyPropertyChanged(strContentType, ref _contentType, value);
            }
        }
        #endregion
        #endregion

        #region OnSave/OnLoad, PrepareConfigurationForBuild and Clone
        /// <summary>
        /// OnSave methods to serialize the event item
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        protected override void OnSave(ISerializationInfo content)
        {
            // An empty content type is left out, so on load the constructor's empty field remains.
            content.SetPropertyIfNotEmpty(strContentType, ContentType);

            base.OnSave(content); 
        }

        /// <summary>
        /// OnLoad method to deserialize the event item
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            // Replaces the field only when it was saved; otherwise the empty field made in the
            // constructor stays.
            content.ExcuteIfK2PropertyIsPresent(strContentType, delegate(SolriVo value)
            {
                ContentType = value;
            });

            base.OnLoad(content);
        }

        /// <summary>
        /// PrepareConfigurationForBuild method that sets all the properties in the configuration of the event item
        /// for the build
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            // The SolriVo is passed to the configuration as it is, without ConfigSettingFactory
            // wrapping.
            Extender.Configuration[strContentType] = ContentType;

            base.PrepareConfigurationForBuild();
        }

        /// <summary>
        /// Clone method that will clone the event item
        /// </summary>
        /// <typeparam name="T">EventItem type</typeparam>
        /// <returns>Clone of the event item</returns>
        public override T Clone<T>()
        {
            var clone = base.Clone<CreateDocumentEventItem>();

            // The field is deep-cloned so that edits to the clone's content type do not alter this
            // item.
            clone.ContentType = ContentType.Clone<SolriVo>();

            return clone as T;
        }
        #endregion
    }
}
