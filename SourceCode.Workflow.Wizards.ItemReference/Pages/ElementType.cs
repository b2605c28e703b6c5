/*
 * Defines element kinds numbered zero to four, zero meaning no element.
 */
namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
    internal enum ElementType
    {
        None = 0,
        Name = 1,
        Type = 2,
        Title = 3,
        Value = 4
    }
}
