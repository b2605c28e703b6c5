namespace SourceCode.Workflow.Design
{
    /// <summary>A field part whose value a filter editor formats (the part a filter's property parts belong to).</summary>
    public interface ISmartFormat
    {
    }
}
