/*
 * Produces the serialized runtime data used to get and set a value.
 */
namespace SourceCode.Framework.Data
{
    public interface IRuntimeDataProvider
    {
        string GetGetRuntimeData();
        string GetSetRuntimeData();
    }
}
