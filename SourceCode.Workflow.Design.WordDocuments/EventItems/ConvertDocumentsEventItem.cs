using System;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Convert Document Event Item
    /// </summary>
    public class ConvertDocumentsEventItem : ChangeDocumentsEventItem, IHasReferenceField
    {
        #region Private fields
        private string _saveAsDocumentType;
        private string _saveAsDocumentExtension;
        private bool _updateFields;
        #endregion

        #region Public Api

        #region Dependency Properties & Strings
        /// <summary>
        /// Save As DocumentType string
        /// </summary>
        public const string strSaveAsDocumentType = "SaveAsDocumentType";
        /// <summary>
        /// Save As Document Extension string
        /// </summary>
        public const string strSaveAsDocumentExtension = "SaveAsDocumentExtension";
        /// <summary>
        /// Update Fields string
        /// </summary>
        public const string strUpdateFields = "UpdateFields";
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the Event Item
        /// </summary>
        /// <param name="sourceLocationType">Location to get document from</param>
        protected ConvertDocumentsEventItem(DocumentLocationType sourceLocationType)
            : base(sourceLocationType)
        {
            // Empty strings keep the getters non-null before anything is loaded or set.
            _saveAsDocumentExtension = string.Empty;
            _saveAsDocumentType = string.Empty;
            // Fields are updated by default; a loaded item only keeps true if the flag was saved,
            // because OnLoad reads a missing flag as false.
            _updateFields = true;
        }

        /// <summary>
        /// Default no parameter constructor
        /// </summary>
        public ConvertDocumentsEventItem()
        {
            _saveAsDocumentExtension = string.Empty;
            _saveAsDocumentType = string.Empty;
            _updateFields = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Document type to save the document as
        /// </summary>
        public string SaveDocumentType
        {
            get
            {
                return _saveAsDocumentType;
            }

            set
            {
                OnNotifyPropertyChanged(strSaveAsDocumentType, ref _saveAsDocumentType, value);
            }
        }

        /// <summary>
        /// Extension to save the document as
        /// </summary>
        public string SaveAsDocumentExtension
        {
            get
            {
                return _saveAsDocumentExtension;
            }

            set
            {
                OnNotifyPropertyChanged(strSaveAsDocumentExtension, ref _saveAsDocumentExtension, value);
            }
        }

        /// <summary>
        /// Flag to update the fields
        /// </summary>
        public bool UpdateFields
        {
            get
            {
                return _updateFields;
            }

            set
            {
                OnNotifyPropertyChanged(strUpdateFields, ref _updateFields, value);
            }
        }
        #endregion
        #endregion

        #region OnSave/Load, PrepareConfiguration and Clone
        /// <summary>
        /// OnSave that serializes the item
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        protected override void OnSave(ISerializationInfo content)
        {
            // The two strings are written even when empty, unlike the SolriVo properties, because
            // OnLoad reads them without a presence check.
            content.SetProperty(strSaveAsDocumentExtension, this.SaveAsDocumentExtension);
            content.SetProperty(strSaveAsDocumentType, this.SaveDocumentType);
            // False is not written, so OnLoad relies on GetBoolIfPresent to turn the missing
            // property back into false rather than the constructor's true.
            content.SetPropertyIfTrue(strUpdateFields, this.UpdateFields);

            // Subclass values are written first and the base class writes its own values
            // afterwards; OnLoad keeps the same order.
            base.OnSave(content);
        }

        /// <summary>
        /// OnLoad that deserializes item
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            // Read without HasProperty, so a saved item must contain this property; OnSave always
            // writes it.
            this.SaveAsDocumentExtension = content.GetPropertyAsString(strSaveAsDocumentExtension);
            this.SaveDocumentType = content.GetPropertyAsString(strSaveAsDocumentType);
            // Must use GetBoolIfPresent because OnSave leaves this property out when it is false.
            this.UpdateFields = content.GetBoolIfPresent(strUpdateFields);

            base.OnLoad(content);
        }

        /// <summary>
        /// Prepares the event item for the build
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            // Plain values are wrapped as config fields; SolriVo properties elsewhere go into the
            // configuration as they are.
            Extender.Configuration[strSaveAsDocumentExtension] = ConfigSettingFactory.CreateField(SaveAsDocumentExtension);
            Extender.Configuration[strSaveAsDocumentType] = ConfigSettingFactory.CreateField(this.SaveDocumentType);
            Extender.Configuration[strUpdateFields] = ConfigSettingFactory.CreateField(this.UpdateFields);

            base.PrepareConfigurationForBuild();
        }

        /// <summary>
        /// Clone method that implements cloning all event item properties
        /// </summary>
        /// <typeparam name="T">EventItem</typeparam>
        /// <returns>Clone of the <typeparamref name="T"/></returns>
        public override T Clone<T>()
        {
            // The base clone is made as this concrete type so the convert settings can be copied
            // onto it before it is cast to T.
            var clone = base.Clone<ConvertDocumentsEventItem>();

            clone.SaveAsDocumentExtension = this.SaveAsDocumentExtension;
            clone.SaveDocumentType = this.SaveDocumentType;
            // A bool and immutable strings can be assigned directly; only SolriVo values need
            // their own Clone.
            clone.UpdateFields = this.UpdateFields;

            return clone as T;
        }
        #endregion
    }
}
