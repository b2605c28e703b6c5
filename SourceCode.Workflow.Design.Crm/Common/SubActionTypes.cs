namespace SourceCode.Workflow.Design.Crm.Common
{
    /// <summary>
    /// How the CRM step's action is set up: a new record, a record named by a field, the fields
    /// of the process, or the advanced settings.
    /// </summary>
    public enum SubActionTypes
    {
        New,
        UseField,
        ProcessField,
        UpdateProcessField,
        GetRecord,
        Advanced
    }
}
