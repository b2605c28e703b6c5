/*
 * Extends the provider with a resolver id and one combined runtime data string.
 */
namespace SourceCode.Framework.Data
{
    public interface IRuntimeDataProvider2 : IRuntimeDataProvider
    {
        string ResolverId { get; }
        string GetRuntimeData();
    }
}
