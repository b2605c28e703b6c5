using System;
using System.Collections;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    public class CreateEntity : ItemBase
    {
        AttributesProperty _attributes;
        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public AttributesProperty Attributes
        {
            // The attributes object is created lazily, so reading the property never returns null.
            get { return _attributes ?? (Attributes = new AttributesProperty()); }
            set { _attributes = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateEntity"/> class.
        /// </summary>
        public CreateEntity() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateEntity"/> class.
        /// </summary>
        /// <param name="crmEventItem">The CRM event item.</param>
        public CreateEntity(CrmEventItem crmEventItem) : base(crmEventItem) { Container = crmEventItem; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateEntity"/> class.
        /// </summary>
        /// <param name="crmEventItem">The CRM event item.</param>
        /// <param name="crmServerUrl">The CRM server URL.</param>
        /// <param name="organizationName">Name of the organization.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="saveItemReference">if set to <c>true</c> [save item reference].</param>
        /// <param name="itemReference">The item reference.</param>
        /// <param name="attributes">The attributes.</param>
        public CreateEntity(CrmEventItem crmEventItem, SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType, bool saveItemReference, SolriVo itemReference, AttributesProperty attributes) : base(crmEventItem) { Attributes = attributes.Clone(); CrmServerUrl = crmServerUrl.Clone<SolriVo>(); OrganizationName = organizationName.Clone<SolriVo>(); EntityType = entityType.Clone<SolriVo>(); SaveItemReference = saveItemReference; ItemReference = itemReference.Clone<SolriVo>(); }

        /// <summary>
        /// Called when [save].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // The property is used here, so saving works even when no attributes object exists
            // yet.
            Attributes.Save(content);
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            // The property is used here, so loading works even when no attributes object exists
            // yet.
            Attributes.Load(content);
        }

        /// <summary>
        /// Gets the contained list.
        /// </summary>
        /// <value>The contained list.</value>
        protected override IEnumerable ContainedList { get { return (Container as CrmEventItem).CreateColl; } }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The attributes object is released only on explicit disposal. The reference is
            // cleared in both cases.
            if (disposing && _attributes != null) { _attributes.Dispose(); }
            _attributes = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T Clone<T>()
        {
            // The base clone copies the shared connection fields. The attributes are deep-copied
            // here, so the clone and the original never share one collection.
            var clone = base.Clone<CreateEntity>();
            clone.Attributes = Attributes.Clone();
            return clone as T;
        }
    }

    /// <summary>
    /// Design-time step that deletes a record, found either by an entity id or by a stored item
    /// reference.
    /// </summary>
    public class DeleteEntity : ItemBase
    {
        SolriVo _entityId;
        /// <summary>
        /// Gets or sets the entity id.
        /// </summary>
        /// <value>The entity id.</value>
        public SolriVo EntityId
        {
            // A missing id is created on first read, with this item as its owner.
            get { return _entityId ?? (EntityId = new SolriVo(this)); }
            set { OnNotifyPropertyChanged("EntityId", ref _entityId, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteEntity"/> class.
        /// </summary>
        public DeleteEntity() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteEntity"/> class.
        /// </summary>
        /// <param name="CrmEventItem">The CRM event item.</param>
        public DeleteEntity(CrmEventItem CrmEventItem) : base(CrmEventItem) { Container = CrmEventItem; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteEntity"/> class.
        /// </summary>
        /// <param name="crmEventItem">The CRM event item.</param>
        /// <param name="crmServerUrl">The CRM server URL.</param>
        /// <param name="organizationName">Name of the organization.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="entityId">The entity id.</param>
        /// <param name="useItemReference">if set to <c>true</c> [use item reference].</param>
        /// <param name="itemReference">The item reference.</param>
        public DeleteEntity(CrmEventItem crmEventItem, SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType, SolriVo entityId, bool useItemReference, SolriVo itemReference) : base(crmEventItem) { CrmServerUrl = crmServerUrl.Clone<SolriVo>(); OrganizationName = organizationName.Clone<SolriVo>(); EntityType = entityType.Clone<SolriVo>(); EntityId = entityId.Clone<SolriVo>(); UseItemReference = useItemReference; ItemReference = itemReference.Clone<SolriVo>(); }

        /// <summary>
        /// Called when [save].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // Empty ids are not written, and OnLoad leaves the property unset when the key is
            // absent.
            if (!SolriVo.IsNullOrEmpty(_entityId)) { content.SetProperty("EntityId", _entityId); }
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("EntityId")) EntityId = content.GetPropertyAsPersistableObject("EntityId") as SolriVo;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _entityId != null) { _entityId.Dispose(); }
            _entityId = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the contained list.
        /// </summary>
        /// <value>The contained list.</value>
        protected override IEnumerable ContainedList { get { return (Container as CrmEventItem).DeleteColl; } }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T Clone<T>()
        {
            var clone = base.Clone<DeleteEntity>();
            if (!SolriVo.IsNullOrEmpty(_entityId)) { clone.EntityId = _entityId.Clone<SolriVo>(); }
            return clone as T;
        }
    }

    /// <summary>
    /// Settings shared by the create, update and delete steps: the server address, the
    /// organisation, the record type and the item-reference options.
    /// </summary>
    public class ItemBase : PersistableContainerObject
    {
        SolriVo _crmServerUrl;
        /// <summary>
        /// Gets or sets the CRM server URL.
        /// </summary>
        /// <value>The CRM server URL.</value>
        public SolriVo CrmServerUrl { get { return _crmServerUrl ?? (CrmServerUrl = new SolriVo(this)); } set { OnNotifyPropertyChanged("CrmServerUrl", ref _crmServerUrl, value); } }
        SolriVo _organizationName;
        /// <summary>
        /// Gets or sets the name of the organization.
        /// </summary>
        /// <value>The name of the organization.</value>
        public SolriVo OrganizationName { get { return _organizationName ?? (OrganizationName = new SolriVo(this)); } set { OnNotifyPropertyChanged("OrganizationName", ref _organizationName, value); } }
        SolriVo _entityType;
        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public SolriVo EntityType { get { return _entityType ?? (EntityType = new SolriVo(this)); } set { OnNotifyPropertyChanged("EntityType", ref _entityType, value); } }
        bool _saveItemReference;
        /// <summary>
        /// Gets or sets a value indicating whether [save item reference].
        /// </summary>
        /// <value><c>true</c> if [save item reference]; otherwise, <c>false</c>.</value>
        public bool SaveItemReference { get { return _saveItemReference; } set { OnNotifyPropertyChanged("SaveItemReference", ref _saveItemReference, value); } }
        bool _useItemReference;
        /// <summary>
        /// Gets or sets a value indicating whether [use item reference].
        /// </summary>
        /// <value><c>true</c> if [use item reference]; otherwise, <c>false</c>.</value>
        public bool UseItemReference { get { return _useItemReference; } set { OnNotifyPropertyChanged("UseItemReference", ref _useItemReference, value); } }
        SolriVo _itemReference;
        /// <summary>
        /// Gets or sets the item reference.
        /// </summary>
        /// <value>The item reference.</value>
        public SolriVo ItemReference { get { return _itemReference ?? (ItemReference = new SolriVo(this)); } set { OnNotifyPropertyChanged("ItemReference", ref _itemReference, value); } }

        /// <summary>
        /// Returns null when the container is not a CrmEventItem.
        /// </summary>
        public CrmEventItem ParentContainer { get { return Container as CrmEventItem; } set { Container = value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemBase"/> class.
        /// </summary>
        public ItemBase() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemBase"/> class.
        /// </summary>
        /// <param name="CrmEventItem">The CRM event item.</param>
        public ItemBase(CrmEventItem CrmEventItem) { Container = CrmEventItem; }

        /// <summary>
        /// Called when [save].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // Each value is written only when it is non-empty or true. A missing key on load
            // therefore means empty or false, and a false flag is never persisted.
            if (!SolriVo.IsNullOrEmpty(_crmServerUrl)) { content.SetProperty("CrmServerUrl", _crmServerUrl); }
            if (!SolriVo.IsNullOrEmpty(_organizationName)) { content.SetProperty("OrganizationName", _organizationName); }
            if (!SolriVo.IsNullOrEmpty(_entityType)) { content.SetProperty("EntityType", _entityType); }
            if (_saveItemReference) { content.SetProperty("SaveItemReference", _saveItemReference); }
            if (_useItemReference) { content.SetProperty("UseItemReference", _useItemReference); }
            if (!SolriVo.IsNullOrEmpty(_itemReference)) { content.SetProperty("ItemReference", _itemReference); }
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("CrmServerUrl")) CrmServerUrl = content.GetPropertyAsPersistableObject("CrmServerUrl") as SolriVo;
            if (content.HasProperty("OrganizationName")) OrganizationName = content.GetPropertyAsPersistableObject("OrganizationName") as SolriVo;
            if (content.HasProperty("EntityType")) EntityType = content.GetPropertyAsPersistableObject("EntityType") as SolriVo;
            if (content.HasProperty("SaveItemReference")) SaveItemReference = content.GetPropertyAsBoolean("SaveItemReference");
            if (content.HasProperty("UseItemReference")) UseItemReference = content.GetPropertyAsBoolean("UseItemReference");
            if (content.HasProperty("ItemReference")) ItemReference = content.GetPropertyAsPersistableObject("ItemReference") as SolriVo;
        }

        /// <summary>
        /// Gets the contained list.
        /// </summary>
        /// <value>The contained list.</value>
        protected override IEnumerable ContainedList { get { return null; } }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_crmServerUrl != null) { _crmServerUrl.Dispose(); }
                if (_organizationName != null) { _organizationName.Dispose(); }
                if (_entityType != null) { _entityType.Dispose(); }
                if (_itemReference != null) { _itemReference.Dispose(); }
            }
            _crmServerUrl = null;
            _organizationName = null;
            _entityType = null;
            _itemReference = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T Clone<T>()
        {
            // Only set values are copied. Empty fields in the clone stay unset and are created
            // lazily when first read.
            var clone = base.Clone<ItemBase>();
            if (!SolriVo.IsNullOrEmpty(_crmServerUrl)) { clone.CrmServerUrl = _crmServerUrl.Clone<SolriVo>(); }
            if (!SolriVo.IsNullOrEmpty(_organizationName)) { clone.OrganizationName = _organizationName.Clone<SolriVo>(); }
            if (!SolriVo.IsNullOrEmpty(_entityType)) { clone.EntityType = _entityType.Clone<SolriVo>(); }
            if (_saveItemReference) { clone.SaveItemReference = _saveItemReference; }
            if (_useItemReference) { clone.UseItemReference = _useItemReference; }
            if (!SolriVo.IsNullOrEmpty(_itemReference)) { clone.ItemReference = _itemReference.Clone<SolriVo>(); }

            return clone as T;
        }
    }
}
