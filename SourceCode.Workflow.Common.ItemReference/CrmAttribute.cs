/*
 * Wraps attribute metadata for display, naming it by its user-localized label when one exists and
 * by its logical name otherwise, and orders attributes by that name through FriendlyNameBase.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using SC = SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata;

public class CrmAttribute : FriendlyNameBase, IComparable<CrmAttribute> {
    private readonly SC.AttributeMetadata _attributeMetadata;
    internal CrmAttribute(SC.AttributeMetadata attributeMetadata) {
        if (attributeMetadata == null) { throw new ArgumentNullException("attributeMetadata"); }
        _attributeMetadata = attributeMetadata;
    }
    public string AttributeType { get { return _attributeMetadata.AttributeType.Value.ToString(); } }
    public override string FriendlyName {
        get {
            if (_attributeMetadata.DisplayName != null && _attributeMetadata.DisplayName.UserLocLabel != null) { return _attributeMetadata.DisplayName.UserLocLabel.Label; }
            return _attributeMetadata.LogicalName;
        }
    }
    public string UniqueName { get { return _attributeMetadata.LogicalName; } }

    /// <summary>
    /// Lets List.Sort order attributes by friendly name, ordinal and case-insensitive, so "Name"
    /// and "name" sort as equal.
    /// </summary>
    public int CompareTo(CrmAttribute other) { return base.CompareTo(other); }
}
