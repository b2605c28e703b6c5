using System;
using System.Xml;
using System.Reflection;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// Extender extension rule class.
  /// </summary>
  public class InteropCodeExtender : MarshalByRefObject, IK2Extender
  {
    #region IK2Extender Members

    /// <summary>
    /// Initializes the specified config data.
    /// </summary>
    /// <param name="configData">The config data.</param>
    public void Init(string configData)
    {
    }

    /// <summary>
    /// Executes the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="data">The data.</param>
    public void Execute(object context, string data)
    {
      try
      {
        if (string.IsNullOrEmpty(data))
        {
          // Empty data skips execution, though the finally block still resets the name format.
          return;
        }
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(data);

        XmlNode xmlnode = xmldoc.DocumentElement;

        //Load extender assembly 
        string extenderAssemblyName = xmlnode.SelectSingleNode("WorkflowAssembly").InnerText;

        //Load extender type name
        string extenderTypeName = xmlnode.SelectSingleNode("WorkflowType").InnerText;

        Assembly extenderAssembly = Assembly.Load(extenderAssemblyName);

        // Passing true makes a missing type throw here instead of returning null.
        Type extenderType = extenderAssembly.GetType(extenderTypeName, true);

        object extenderInstance = extenderAssembly.CreateInstance(extenderType.FullName);

        if (extenderInstance != null)
        {
          MethodInfo method = extenderType.GetMethod("Main");

          // A type without a Main method is skipped without error.
          if (method != null)
          {
            // Names are switched to the format without the label only while the user code runs.
            KOHelper.SetFQNFormat(context, false);

            extenderType.InvokeMember("Main", BindingFlags.InvokeMethod, null, extenderInstance, new Object[] { context });
          }
        }

      }
      catch (Exception exp)
      {
        throw new ExtenderException(Properties.Resources.ExtenderExecuteFailException, exp);
      }
      finally
      {
        // Runs on success, failure and early return, so the context always returns to the labelled
        // name format.
        KOHelper.SetFQNFormat(context, true);
      }
    }

    #endregion


    /// <summary>
    /// Disconnects the remoting identity when collected; exceptions are swallowed because nothing
    /// can catch them on the finalizer thread.
    /// </summary>
    ~InteropCodeExtender()
    {
      try
      {
        System.Runtime.Remoting.RemotingServices.Disconnect(this);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Obtains a lifetime service object to control the lifetime policy for this instance.
    /// </summary>
    /// <returns>
    /// An object of type <see cref="T:System.Runtime.Remoting.Lifetime.ILease"/> used to control the lifetime policy for this instance. This is the current lifetime service object for this instance if one exists; otherwise, a new lifetime service object initialized to the value of the <see cref="P:System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseManagerPollTime"/> property.
    /// </returns>
    /// <exception cref="T:System.Security.SecurityException">The immediate caller does not have infrastructure permission.
    /// </exception>
    /// <PermissionSet>
    /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="Infrastructure"/>
    /// </PermissionSet>
    public override object InitializeLifetimeService()
    {
      // A null lease keeps the remoted object alive until it is disconnected.
      return null;
    }
  }
}
