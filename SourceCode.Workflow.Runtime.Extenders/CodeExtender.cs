using System;
using System.Xml;
using System.Reflection;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// Extender extension rule class.
  /// </summary>
  public class CodeExtender : ResolverExtenderBase
  {
    /// <summary>
    /// Called when [initialize].
    /// </summary>
    /// <param name="configData">The config data.</param>
    protected internal override void OnInitialize(string configData)
    {
    }

    /// <summary>
    /// Called when [execute].
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="data">The data.</param>
    /// <param name="resolverManager">The resolver manager.</param>
    protected internal override void OnExecute(object context, XmlElement data, ResolverManager resolverManager)
    {
      try
      {

        //Load extender assembly 
        Assembly _extenderAssembly = Assembly.Load(data.SelectSingleNode("WorkflowAssembly").InnerText);

        // Load Context Assembly 
        Assembly _contextAssembly = Assembly.Load(data.SelectSingleNode("ContextAssembly").InnerText);

        // The context type must have a constructor taking (context, resolverManager), in that
        // order.
        Type _ktype = _contextAssembly.GetType(data.SelectSingleNode("ContextType").InnerText);

        Object kInstance = Activator.CreateInstance(_ktype, new Object[] { context, resolverManager });

        Type _PType = _extenderAssembly.GetType(data.SelectSingleNode("WorkflowType").InnerText);

        // The workflow type needs a public parameterless constructor.
        object inst = Activator.CreateInstance(_PType, new Object[] { });

        // Main is called with the wrapped context as its only argument.
        _PType.InvokeMember("Main", BindingFlags.InvokeMethod, null, inst, new Object[] { kInstance });
      }
      catch (Exception exp)
      {
        // Every failure, including a missing configuration node (a NullReferenceException),
        // reaches the caller as an ExtenderException.
        throw new ExtenderException(Properties.Resources.ExtenderExecuteFailException, exp);
      }
    }
  }
}
