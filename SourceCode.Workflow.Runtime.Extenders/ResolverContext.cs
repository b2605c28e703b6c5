using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Runtime.Extenders
{
  internal class ResolverContext : IResolverContext, IDisposable
  {
    private ResolverManager _resolverManager;
    private Dictionary<string, string> _extenderData;
    private bool _setActioned;
    internal bool HasError { get; set; }

    public ResolverContext(ResolverManager resolverManager, Dictionary<string, string> extenderData)
    {
      if (resolverManager == null)
      {
        throw new ArgumentNullException("resolverManager");
      }

      if (extenderData == null)
      {
        throw new ArgumentNullException("extenderData");
      }
       
      _resolverManager = resolverManager;
      _extenderData = extenderData;
    }

    /// <summary>
    /// Resolves the value.
    /// </summary>
    /// <param name="key">The element name.</param>
    /// <returns>value</returns>
    /// <value>The value.</value>
    public T ResolveValue<T>(string key)
    {
      // An unknown key throws KeyNotFoundException; the stored input string, not the key, is what
      // gets resolved.
      return (T)_resolverManager.GetValue(_extenderData[key].ToString());
    }

    /// <summary>
    /// Gets the input data.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>The original input value.</returns>
    public string GetInputData(string key)
    {
      return _extenderData[key].ToString();
    }

    /// <summary>
    /// Resolves the specified input data.
    /// </summary>
    /// <typeparam name="T">The type of the value to return</typeparam>
    /// <param name="inputData">The input data.</param>
    /// <returns></returns>
    public T Resolve<T>(string inputData)
    {
      // The cast throws InvalidCastException if the resolved value is not of type T.
      T val = (T)_resolverManager.GetValue(inputData);

      return val;
    }

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="sourceData">The value.</param>
    /// <param name="value">The value.</param>
    public void SetValue(string sourceData, object value)
    {
      _resolverManager.SetValue(sourceData, value);
      // Marks that there are changes, which Dispose uses to decide whether to commit.
      _setActioned = true;
    }

    internal void Commit()
    {
      _resolverManager.Commit();
    }

    public void Dispose()
    {
      // Commits only when something was written and no error was flagged.
      if (_setActioned && !HasError)
      {
        _resolverManager.Commit();
      }
    }

    public Dictionary<string, string>.KeyCollection Keys
    {
      get { return _extenderData.Keys; }
    }

    public bool ContainsKey(string key)
    {
      return _extenderData.Keys.Contains(key);
    }
  }
}
