namespace SourceCode.Workflow.Wizards.Common.Controls
{
    /// <summary>A control of a wizard page that loads, checks and saves its part of the page's data with the page.</summary>
    public interface IDataControl
    {
        void SaveData();
        void InitializeData();
        void DoValidation();
        void InitializeResources();
    }
}
