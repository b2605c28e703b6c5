/*
 * Declares a distinct type that adds nothing and takes all its behaviour from
 * UpdateUserMembershipEventItem.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
  using SourceCode.Framework;
  using SourceCode.Workflow.Authoring;

  public class RemoveUserFromGroupsEventItem : UpdateUserMembershipEventItem
  {
  }
}
