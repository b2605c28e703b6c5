/*
 * Keeps one started WorkflowRuntime per application domain. It is created on first request under a
 * lock, then stopped and disposed when the process exits or the domain unloads.
 */
using System;
using System.Workflow.Runtime;

namespace SourceCode.Workflow.Runtime.Extenders
{
  internal static class WinWFFactory
  {
    private static WorkflowRuntime _workflowRuntime;
    private static object _syncRoot = new object();

    public static WorkflowRuntime GetWorkflowRuntime()
    {
      lock (_syncRoot)
      {
        if (_workflowRuntime == null)
        {
          AppDomain.CurrentDomain.ProcessExit += StopWorkflowRuntime;
          AppDomain.CurrentDomain.DomainUnload += StopWorkflowRuntime;

          _workflowRuntime = new WorkflowRuntime();
          _workflowRuntime.StartRuntime();
        }

        return _workflowRuntime;
      }
    }

    static void StopWorkflowRuntime(object sender, EventArgs e)
    {
      lock (_syncRoot)
      {
        if (_workflowRuntime != null)
        {
          try
          {
            if (_workflowRuntime.IsStarted)
            {
              _workflowRuntime.StopRuntime();
            }
          }
          catch
          {
          }
          finally
          {
            // Disposal and clearing happen even if StopRuntime throws, so a later
            // GetWorkflowRuntime call builds a fresh runtime.
            _workflowRuntime.Dispose();
            _workflowRuntime = null;
          }
        }
      }
    }
  }
}
