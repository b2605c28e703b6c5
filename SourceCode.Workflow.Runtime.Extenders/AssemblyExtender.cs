/*
 * Runs a developer extender class named by the rule's assembly and type attributes. The type is
 * loaded by reflection and checked to implement IExtenderExecution for the context's runtime type.
 * It is then created, and its Run method is invoked with the context and a ResolverContext built
 * from the rule's child elements. The ResolverContext commits values set through it when disposed,
 * unless an error flagged it first. Any failure is rethrown wrapped in ExtenderException.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// Extender extension rule class.
  /// </summary>
  public class AssemblyExtender : ResolverExtenderBase
  {
    /// <summary>
    /// Called when [execute].
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="data">The data.</param>
    /// <param name="resolverManager">The resolver manager.</param>
    protected internal override void OnExecute(object context, XmlElement data, ResolverManager resolverManager)
    {
      ResolverContext resolver = null;
      try
      {
        string assemblyName = data.GetAttribute("assembly");
        if (string.IsNullOrEmpty(assemblyName))
        {
          throw new InvalidOperationException(Properties.Resources.exAssemblyExtenderAssemblyName);
        }

        string typeName = data.GetAttribute("type");
        if (string.IsNullOrEmpty(typeName))
        {
          throw new InvalidOperationException(Properties.Resources.exAssemblyExtenderTypeName);
        }

        // Load Assembly 
        Assembly _assembly = Assembly.Load(assemblyName);

        // Check if the type implements the IExtenderExecution interface
        var baseType = typeof(IExtenderExecution<>);
        // The interface is closed over the exact runtime type of context, and it is not variant,
        // so an extender written for a base type of the context does not match.
        var genericType = baseType.MakeGenericType(new Type[] { context.GetType() });

        Type type = _assembly.GetType(typeName);
        bool isProperInterface = genericType.IsAssignableFrom(type);

        // If the type name is not found in the assembly, type is null and IsAssignableFrom gives
        // false. The type is then skipped without running or raising an error, the same as a type
        // that does not match.
        if (isProperInterface)
        {
          object obj = Activator.CreateInstance(type);
          Dictionary<string, string> dictExtenderData = BuildExtenderData(data.ChildNodes);
          resolver = new ResolverContext(resolverManager, dictExtenderData);
          type.GetMethod("Run").Invoke(obj, new object[] { context, resolver });
        }
      }
      catch (Exception exp)
      {
        if (resolver != null)
        {
          // Setting the flag before finally disposes the resolver stops Dispose from committing
          // values written before the failure.
          resolver.HasError = true;
        }

        throw new ExtenderException(Properties.Resources.ExtenderExecuteFailException, exp);
      }
      finally
      {
        if (resolver != null)
        {
          resolver.Dispose();
        }
      }
    }

    internal Dictionary<string, string> BuildExtenderData(XmlNodeList resolverData)
    {
      if (resolverData == null)
      {
        throw new ArgumentNullException("resolverData");
      }

      Dictionary<string, string> extenderElements = new Dictionary<string, string>();
      foreach (XmlNode dataNode in resolverData)
      {
        // Each child node becomes a key, its name, mapped to its inner XML; a repeated element
        // name makes Add throw.
        extenderElements.Add(dataNode.Name, dataNode.InnerXml);
      }

      return extenderElements;
    }
  }
}
