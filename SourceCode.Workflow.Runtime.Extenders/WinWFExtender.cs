/*
 * Runs a Windows Workflow Foundation workflow inside the extender's host. A runtime is created and
 * started in OnInitialize. Each OnExecute loads the workflow and context types named in the rule
 * XML, builds the context object from the original context and the resolver manager, and starts
 * the workflow with it as a parameter. OnExecute then blocks until one of four runtime event
 * handlers signals that this instance completed, terminated, was suspended or aborted. The
 * handlers report through the wait handle, current instance and stored exception fields, which
 * OnExecute resets after each run; a stored exception is rethrown once the wait ends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Threading;
using System.Workflow.Runtime;
using System.Security.Principal;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// WinWFExtender class, which enables the workflow to execute in 
  /// host app domain
  /// </summary>
  public class WinWFExtender : ResolverExtenderBase
  {
    private AutoResetEvent _waitHandle;
    private Exception _workflowException = null;
    private WorkflowInstance _workflowInstance;

    private WorkflowRuntime workflowRuntime;

    #region Event handlers

    /// <summary>
    /// Init on the base class calls this, so Init must run before any Execute or the runtime field
    /// stays null.
    /// </summary>
    protected internal override void OnInitialize(string configData)
    {
      base.OnInitialize(configData);
      workflowRuntime = new WorkflowRuntime();
      workflowRuntime.StartRuntime();
    }

    protected internal override void OnExecute(object context, XmlElement data, ResolverManager resolverManager)
    {
      try
      {
        // Load Worlflow Assembly 
        Assembly workflowAssembly = Assembly.Load(data.SelectSingleNode("WorkflowAssembly").InnerText);

        Type workflowType = workflowAssembly.GetType(data.SelectSingleNode("WorkflowType").InnerText);

        // Load Context Assembly 
        Assembly _contextAssembly = Assembly.Load(data.SelectSingleNode("ContextAssembly").InnerText);

        Type contextType = _contextAssembly.GetType(data.SelectSingleNode("ContextType").InnerText);

        // The context type needs a constructor that takes the original context and the resolver
        // manager, in that order.
        Object contextInstance = Activator.CreateInstance(contextType, new Object[] { context, resolverManager });

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // The runtime assigns each entry to a public property of the workflow type whose name
        // matches the key.
        parameters.Add("CALRELIO", contextInstance);

        _waitHandle = new AutoResetEvent(false);
        workflowRuntime.WorkflowCompleted += new EventHandler<WorkflowCompletedEventArgs>(workflowRuntime_WorkflowCompleted);
        workflowRuntime.WorkflowTerminated += new EventHandler<WorkflowTerminatedEventArgs>(workflowRuntime_WorkflowTerminated);
        workflowRuntime.WorkflowSuspended += new EventHandler<WorkflowSuspendedEventArgs>(workflowRuntime_WorkflowSuspended);
        workflowRuntime.WorkflowAborted += new EventHandler<WorkflowEventArgs>(workflowRuntime_WorkflowAborted);

        // Disposing the impersonation context at the end of the block reverts the thread to its
        // earlier identity.
        using (WindowsImpersonationContext impersonatedContext = WindowsIdentity.GetCurrent().Impersonate())
        {
          _workflowInstance = workflowRuntime.CreateWorkflow(workflowType, parameters);
          _workflowInstance.Start();
          // Blocks until the completed, terminated, suspended or aborted handler signals for this instance.
          _waitHandle.WaitOne();
        }

        // Removal works with new delegate instances because delegates compare equal when they
        // target the same method on the same object.
        workflowRuntime.WorkflowCompleted -= new EventHandler<WorkflowCompletedEventArgs>(workflowRuntime_WorkflowCompleted);
        workflowRuntime.WorkflowTerminated -= new EventHandler<WorkflowTerminatedEventArgs>(workflowRuntime_WorkflowTerminated);
        workflowRuntime.WorkflowSuspended -= new EventHandler<WorkflowSuspendedEventArgs>(workflowRuntime_WorkflowSuspended);
        workflowRuntime.WorkflowAborted -= new EventHandler<WorkflowEventArgs>(workflowRuntime_WorkflowAborted);

        if (_workflowException != null)
        {
          throw _workflowException;
        }
      }
      finally
      {
        if (_workflowInstance != null)
        {
          _workflowInstance = null;
        }
        if (_waitHandle != null)
        {
          _waitHandle.Close();
          _waitHandle = null;
        }
        // Clearing the stored exception keeps a failure from one run from being rethrown by the
        // next.
        _workflowException = null;
      }
    }

    private void workflowRuntime_WorkflowCompleted(object sender, WorkflowCompletedEventArgs args)
    {
      if (args.WorkflowInstance == _workflowInstance)
      {
        _waitHandle.Set();
      }
    }

    private void workflowRuntime_WorkflowTerminated(object sender, WorkflowTerminatedEventArgs args)
    {
      _workflowException = new System.Workflow.ComponentModel.WorkflowTerminatedException("WorkflowTerminated", args.Exception);

      if (args.WorkflowInstance == _workflowInstance)
      {
        _waitHandle.Set();
      }
    }

    private void workflowRuntime_WorkflowSuspended(object sender, WorkflowSuspendedEventArgs args)
    {
      if (args.WorkflowInstance == _workflowInstance)
      {
        _workflowException = new InvalidOperationException("WorkflowSuspended: " + args.Error);
        _waitHandle.Set();
      }
    }

    private void workflowRuntime_WorkflowAborted(object sender, WorkflowEventArgs args)
    {
      if (args.WorkflowInstance == _workflowInstance)
      {
        _workflowException = new InvalidOperationException("WorkflowAborted");
        _waitHandle.Set();
      }
    }

    #endregion
  }
}
