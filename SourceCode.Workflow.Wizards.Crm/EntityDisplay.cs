using SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata;

namespace SourceCode.Workflow.Wizards.Crm
{
    /// <summary>A CRM entity as the entity type list shows it: its display label, or its logical name when it has none.</summary>
    public class EntityDisplay
    {
        public EntityDisplay(EntityMetadata entityMetadata)
        {
            EntityMetadata = entityMetadata;
        }

        public EntityMetadata EntityMetadata { get; private set; }

        public override string ToString()
        {
            return EntityMetadata.DisplayName != null && EntityMetadata.DisplayName.UserLocLabel != null ? EntityMetadata.DisplayName.UserLocLabel.Label : EntityMetadata.LogicalName;
        }
    }
}
