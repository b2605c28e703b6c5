/*
 * Wraps entity metadata for the wizard, using its user-localized label as the friendly name with
 * the logical name as fallback, and the logical name as the unique name.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using SC = SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata;

public class CrmEntity : FriendlyNameBase, IComparable<CrmEntity> {
    private readonly SC.EntityMetadata _entityMetadata;
    internal CrmEntity(SC.EntityMetadata entityMetadata) {
        if (entityMetadata == null) { throw new ArgumentNullException("entityMetadata"); }
        _entityMetadata = entityMetadata;
    }
    public override string FriendlyName {
        get {
            if (_entityMetadata.DisplayName != null && _entityMetadata.DisplayName.UserLocLabel != null) { return _entityMetadata.DisplayName.UserLocLabel.Label; }
            return _entityMetadata.LogicalName;
        }
    }
    public string UniqueName { get { return _entityMetadata.LogicalName; } }
    /// <summary>
    /// Delegates to the base comparison, so sorting a list of entities orders them by friendly
    /// name, ignoring case.
    /// </summary>
    public int CompareTo(CrmEntity other) { return base.CompareTo(other); }
}
