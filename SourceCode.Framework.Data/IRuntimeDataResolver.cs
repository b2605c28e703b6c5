namespace SourceCode.Framework.Data
{
    /// <summary>
    /// Initialize must run before reads or writes, because the base class reads the manager and
    /// value info from it.
    /// </summary>
    public interface IRuntimeDataResolver
    {
        string Id { get; }
        object GetValue(string data);
        void SetValue(string data, object value);
        /// <summary>
        /// Indicates that this resolver requires the context of other properties.
        /// 
        /// Resolvers should NOT use caches if RequiresContext is True
        /// </summary>
        bool RequiresContext { get; set; }
        IRuntimeDataInfo RuntimeValueInfo { get; }
        void Commit();
        ResolverManager ResolverManager { get; }
        void Initialize(ResolverManager resolverManager, IRuntimeDataInfo runtimeValueInfo);
    }

    /// <summary>
    /// Adds a read that returns the value with its type and list shape.
    /// </summary>
    public interface IRuntimeDataResolver2 : IRuntimeDataResolver
    {
        IResolvedValue GetResolvedValue(string data);
    }
}
