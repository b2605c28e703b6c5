/*
 * Two browsing modes for Active Directory: by domain or by organizational unit.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public enum ADBrowserMode
    {
        Domain,
        OrganizationalUnit
    }
}
