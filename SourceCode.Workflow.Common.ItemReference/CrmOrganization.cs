/*
 * Wraps an organization returned by discovery, showing its friendly name when one is set and its
 * OrganizationName otherwise; UniqueName is always the OrganizationName.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using SD = SourceCode.Workflow.Common.ItemReference.CrmSdk.Discovery;

public class CrmOrganization : FriendlyNameBase, IComparable<CrmOrganization> {
    private readonly SD.OrganizationDetail _organizationDetail;
    internal CrmOrganization(SD.OrganizationDetail organizationDetail) {
        if (organizationDetail == null) { throw new ArgumentNullException("organizationDetail"); }
        _organizationDetail = organizationDetail;
    }
    public override string FriendlyName {
        get {
            // Both null and empty fall back, so an organization with FriendlyName "" and
            // OrganizationName "Sales" displays as "Sales".
            if (_organizationDetail.FriendlyName != null && !string.IsNullOrEmpty(_organizationDetail.FriendlyName)) { return _organizationDetail.FriendlyName; }
            return _organizationDetail.OrganizationName;
        }
    }
    public string UniqueName { get { return _organizationDetail.OrganizationName; } }
    public int CompareTo(CrmOrganization other) { return base.CompareTo(other); }
}
