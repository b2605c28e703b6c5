/*
 * Declares two delegate types that take no arguments and return nothing.
 */
namespace SourceCode.Workflow.Wizards.Interop
{
    public delegate void Close();

    public delegate void Save();
}
