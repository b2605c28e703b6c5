using System;
using System.Reflection;
using System.Security.Principal;


namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// Extender extension rule class.
  /// </summary>
  public class K2_2003Extender : MarshalByRefObject, IK2Extender
  {
    #region IExtender Members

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
        // Data is "assembly,type"; fewer than two parts throws IndexOutOfRangeException, which is
        // wrapped below.
        string[] parts = data.Split(',');

        //Load extender assembly 
        Assembly _assembly = Assembly.Load(parts[0]);

        Type _type = _assembly.GetType(parts[1]);

        object inst = _assembly.CreateInstance(parts[1]);
        // Names switch to the unlabelled format only for the call to Main.
        KOHelper.SetFQNFormat(context, false);
        _type.InvokeMember("Main", BindingFlags.InvokeMethod, null, inst, new Object[] { context });
      }
      catch (Exception exp)
      {
        throw new ExtenderException(Properties.Resources.ExtenderExecuteFailException, exp);
      }
      finally
      {
        // Runs on every path, including a null data string, so the labelled format is always
        // restored.
        KOHelper.SetFQNFormat(context, true);
      }
    }

    #endregion


    /// <summary>
    /// Disconnects the remoting identity when collected; exceptions are swallowed because nothing
    /// can catch them on the finalizer thread.
    /// </summary>
    ~K2_2003Extender()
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
