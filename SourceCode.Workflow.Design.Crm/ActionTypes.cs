/*
 * Lists the CRM actions a wizard can select and save.
 */
namespace SourceCode.Workflow.Design.Crm
{
    public enum ActionTypes
    {
        Create = 0,
        Update = 1,
        GetFromEntity = 2,
        Delete = 4,
        None = 5
    }
}
