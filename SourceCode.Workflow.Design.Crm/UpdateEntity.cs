using System;
using System.Collections;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    /// <summary>
    /// Design-time step that updates the attributes of one record, found by an entity id or an item
    /// reference.
    /// </summary>
    public class UpdateEntity : ItemBase
    {
        SolriVo _entityId;
        public SolriVo EntityId
        {
            get { return _entityId ?? (EntityId = new SolriVo(this)); }
            set
            {
                OnNotifyPropertyChanged("EntityId", ref _entityId, value);
            }
        }

        AttributesProperty _attributes;
        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public AttributesProperty Attributes
        {
            get { return _attributes ?? (Attributes = new AttributesProperty()); }
            set { _attributes = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateEntity"/> class.
        /// </summary>
        public UpdateEntity() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateEntity"/> class.
        /// </summary>
        /// <param name="CrmEventItem">The CRM event item.</param>
        public UpdateEntity(CrmEventItem CrmEventItem) : base(CrmEventItem) { Container = CrmEventItem; }
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateEntity"/> class.
        /// </summary>
        /// <param name="crmEventItem">The CRM event item.</param>
        /// <param name="crmServerUrl">The CRM server URL.</param>
        /// <param name="organizationName">Name of the organization.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="entityId">The entity id.</param>
        /// <param name="useItemReference">if set to <c>true</c> [use item reference].</param>
        /// <param name="itemReference">The item reference.</param>
        /// <param name="attributes">The attributes.</param>
        public UpdateEntity(CrmEventItem crmEventItem, SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType, SolriVo entityId, bool useItemReference, SolriVo itemReference, AttributesProperty attributes) : base(crmEventItem) { CrmServerUrl = crmServerUrl.Clone<SolriVo>(); OrganizationName = organizationName.Clone<SolriVo>(); EntityType = entityType.Clone<SolriVo>(); EntityId = entityId.Clone<SolriVo>(); UseItemReference = useItemReference; ItemReference = itemReference.Clone<SolriVo>(); Attributes = attributes.Clone(); }

        /// <summary>
        /// Called when [save].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (!SolriVo.IsNullOrEmpty(_entityId))
			{ content.SetProperty("EntityId", _entityId); }

			// The property is used, so saving creates the attributes object if it does not
			// exist yet.
			Attributes.Save(content);
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="content">The content.</param>
        protected override void OnLoad (ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("EntityId")) EntityId = content.GetPropertyAsPersistableObject("EntityId") as SolriVo;
            // The property is used here, so loading creates the attributes object if it does not
            // exist yet.
            Attributes.Load(content);
        }

        /// <summary>
        /// Gets the contained list.
        /// </summary>
        /// <value>The contained list.</value>
        protected override IEnumerable ContainedList { get { return (Container as CrmEventItem).UpdateColl; } }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T Clone<T>()
        {
            var clone = base.Clone<UpdateEntity>();
            if (!SolriVo.IsNullOrEmpty(_entityId))
            { clone.EntityId = _entityId.Clone<SolriVo>(); }
            // The attributes are cloned through the property, which creates them if they were never
            // initialised.
            clone.Attributes = Attributes.Clone();
            return clone as T;
        }
    }
}
