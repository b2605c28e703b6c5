/*
 * User and group operations an Active Directory event can perform: creating, updating, disabling
 * or removing, and changing group membership.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public enum ActiveDirectoryEventAction
    {
        CreateUser,
        UpdateUser,
        DisableUser,
        AddUserToGroup,
        RemoveUserFromGroup,
        RemoveUserFromAllGroups,
        CreateGroup,
        UpdateGroup,
        RemoveGroup,
        AddMembersToGroup,
        RemoveMembersFromGroup
    }
}
