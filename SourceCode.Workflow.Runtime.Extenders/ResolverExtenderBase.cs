using System;
using System.Xml;
using System.Runtime.Remoting;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// Extender extension rule class.
  /// </summary>
  public abstract class ResolverExtenderBase : MarshalByRefObject, IK2Extender
  {
    private EventHandler<RequestResolverEventArgs> _resolverEventHandler;

    protected internal abstract void OnExecute(object context, XmlElement data, ResolverManager resolverManager);

    #region IExtender Members

    /// <summary>
    /// Initializes the specified config data.
    /// </summary>
    /// <param name="configData">The config data.</param>
    public void Init(string configData)
    {
      // The resolver lookup is captured once at Init and attached to every manager created in
      // Execute.
      _resolverEventHandler = ResolverRegistry.DefaultLookup();
      OnInitialize(configData);
    }

    /// <summary>
    /// Executes the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="data">The data.</param>
    public void Execute(object context, string data)
    {
      XmlDocument xmldoc = null;

      try
      {
        if (string.IsNullOrEmpty(data))
        {
          // Empty or null data is rejected before any parsing.
          throw new ArgumentNullException("data");
        }
        xmldoc = new XmlDocument();
        xmldoc.LoadXml(data);

        XmlDocument contentDoc = new XmlDocument();

        using (ResolverManager manager = new ResolverManager(context))
        {
          bool completed = false;
          try
          {
            // The handler must be attached before OnExecute so resolution requests made by the
            // extender are served.
            manager.RequestResolver += _resolverEventHandler;
            OnExecute(context, xmldoc.DocumentElement, manager);
            completed = true;
          }
          finally
          {
            // Commit runs only when OnExecute completes, before the manager is disposed.
            if (completed)
            {
              manager.Commit();
            }
          }
        }
      }
      finally
      {
        if (xmldoc != null)
        {
          xmldoc = null;
        }
      }
    }

    protected internal virtual void OnInitialize(string configData)
    {
    }

    #endregion


    /// <summary>
    /// Disconnects the remoting identity when collected; exceptions are swallowed because nothing
    /// can catch them on the finalizer thread.
    /// </summary>
    ~ResolverExtenderBase()
    {
      try
      {
        RemotingServices.Disconnect(this);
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
