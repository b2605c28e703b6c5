using System.Collections.Generic;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// IExtenderExecution - 
  /// Interface for the Execution of the Extender as written by the developer.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface IExtenderExecution<T>
  {
    /// <summary>
    /// Runs the defined logic against the specified resolver's resolution.
    /// </summary>
    /// <param name="context">the workflow instance context</param>
    /// <param name="resolver">resolver</param>
    void Run(T context, IResolverContext resolver);
  }

  /// <summary>
  /// IResolverContext provides access to all the resolver values provided in the AssemblyExtender xml settings
  /// </summary>
  public interface IResolverContext
  {
    /// <summary>
    /// Gets the input data.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>The original setup value.</returns>
    string GetInputData(string key);

    /// <summary>
    /// Gets the resolved value as type T.
    /// </summary>
    /// <typeparam name="T">The type of the value to return</typeparam>
    /// <param name="key">The key.</param>
    /// <returns>The key's value. converted to type T</returns>
    T ResolveValue<T>(string key);

    /// <summary>
    /// Sets the value of the resolver source specified to "value"
    /// </summary>
    /// <param name="sourceData">source data</param>
    /// <param name="value">source value</param>
    void SetValue(string sourceData, object value);

    /// <summary>
    /// Resolves the specified input data to type T.
    /// </summary>
    /// <typeparam name="T">The type of the value to return</typeparam>
    /// <param name="inputData">The input data.</param>
    /// <returns>The input data's value, converted to type T</returns>
    T Resolve<T>(string inputData);

    /// <summary>
    /// Gets the resolver keys.
    /// </summary>
    /// <value>The keys.</value>
    Dictionary<string, string>.KeyCollection Keys { get; }

    /// <summary>
    /// Determines whether the specified key contains key.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>
    /// 	<c>true</c> if the specified key contains key; otherwise, <c>false</c>.
    /// </returns>
    bool ContainsKey(string key);
  }

}
