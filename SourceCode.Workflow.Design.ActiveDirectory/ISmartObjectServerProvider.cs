/*
 * Returns a SmartObject of type T for a connection string.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public interface ISmartObjectServerProvider<T>
    {
        T GetSmartObject(string connectionString);
    }
}
