using System;
using System.Diagnostics.Tracing;

namespace SourceCode.Workflow.Logger
{
    /// <summary>
    /// Responsible for logging Workflow Logging events.
    /// </summary>
    /// <remarks>
    /// One instance of <c>WorkflowLogger</c> is responsible for logging all Workflow events
    /// </remarks>
    public class WorkflowLogger : IWorkflowLogger
    {
        /// <summary>
        /// Resource file name for translating ETW event messages
        /// </summary>
        internal const string WorkflowRuntimeResource = "SourceCode.Workflow.Properties.Resources";

        /// <summary>
        /// Provider name for ETW Workflow Events
        /// </summary>
        internal const string Workflow = "SourceCode-Workflow";

        /// <summary>
        /// One static EventSource is shared by every WorkflowLogger, because ETW registers a
        /// provider once per name per process; many instances only differ in environment and server
        /// ids.
        /// </summary>
        internal static NestedETWWorkflowLogger EtwLogger { get; } = new NestedETWWorkflowLogger();

        private readonly Guid _environmentId;
        private readonly int _serverId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="environmentId">Unique Identifier of the Environment</param>
        /// <param name="serverId">Unique Identifier of the Workflow Server</param>
        public WorkflowLogger(Guid environmentId, int serverId)
        {
            _environmentId = environmentId;
            _serverId = serverId;
        }

        /// <summary>
        /// Log execution of a Workflow Process Instance start
        /// </summary>
        /// <param name="processId">The ID of Process Instance</param>
        /// <param name="processFullName">The full name of Workflow Process</param>
        /// <param name="requestedBy">The User who requested the execution of the Process</param>
        /// <returns>A <c>WorkflowLoggingScope</c> object</returns>
        public WorkflowLoggingScope ExecuteProcessInstanceStart(int processId, string processFullName, string requestedBy)
        {
            // Writing a Start-suffixed event under a task makes EventSource create a new activity
            // id on the current thread, nested in the one already there.
            EtwLogger.ExecuteProcessInstanceStart(_environmentId, _serverId, processId, processFullName, requestedBy);

            // Read after the start event so the scope holds the activity id made for this start;
            // reading it before would give the parent's id and the stop would not pair with the
            // start.
            return new WorkflowLoggingScope(EventSource.CurrentThreadActivityId);
        }

        /// <inheritdoc cref="IWorkflowLogger.ExecuteProcessInstanceStop(WorkflowLoggingScope,int)" />
        public void ExecuteProcessInstanceStop(WorkflowLoggingScope scope, int processInstanceId)
        {
            // The order matters: the thread must carry the start's activity id while the stop
            // event is written, then be restored, or the stop groups under whichever activity ran
            // last on this thread.
            scope.BeforeStopEvent();
            EtwLogger.ExecuteProcessInstanceStop(_environmentId, processInstanceId);
            scope.AfterStopEvent();
        }

        /// <inheritdoc cref="IWorkflowLogger.ExecuteWorklistActionStart" />
        public WorkflowLoggingScope ExecuteWorklistActionStart(string requestedBy, int processId, string processFullName, string actionType)
        {
            // Same pattern as process start: the event creates the activity id that the returned
            // scope captures.
            EtwLogger.ExecuteWorklistActionStart(_environmentId, _serverId, requestedBy, processId, processFullName, actionType);

            return new WorkflowLoggingScope(EventSource.CurrentThreadActivityId);
        }

        /// <inheritdoc cref="IWorkflowLogger.ExecuteWorklistActionStop" />
        public void ExecuteWorklistActionStop(WorkflowLoggingScope scope)
        {
            scope.BeforeStopEvent();
            EtwLogger.ExecuteWorklistActionStop(_environmentId);
            scope.AfterStopEvent();
        }

        #region ETW Event Source

        /// <summary>
        /// Event Source responsible for logging ETW events
        /// </summary>
        [EventSource(Name = Workflow, LocalizationResources = WorkflowRuntimeResource)]
        internal sealed class NestedETWWorkflowLogger : EventSource
        {
            /// <summary>
            /// Event ids are fixed in the ETW manifest; changing or reusing a number breaks
            /// consumers that decode by id.
            /// </summary>
            public static class EventIds
            {
                public const int ProcessInstanceStart = 1;
                public const int ProcessInstanceStop = 2;
                public const int WorklistActionStart = 3;
                public const int WorklistActionStop = 4;
            }

            /// <summary>
            /// Start and stop share one task so ETW pairs them as one activity; the Start/Stop
            /// method name suffix sets the opcode.
            /// </summary>
            public static class Tasks
            {
                public const EventTask ExecuteProcessInstance = (EventTask) 1;
                public const EventTask ExecuteWorklistAction = (EventTask) 2;
            }

            [Event(EventIds.ProcessInstanceStart, Task = Tasks.ExecuteProcessInstance)]
            public void ExecuteProcessInstanceStart(Guid EnvironmentID, int ServerID, int ProcessID, string ProcessFullName, string RequestedBy)
            {
                // Skips argument boxing and the write when no listener has enabled the provider.
                if (IsEnabled())
                {
                    // Arguments must keep the order and types of the method parameters, or the
                    // manifest and payload disagree.
                    WriteEvent(EventIds.ProcessInstanceStart, EnvironmentID, ServerID, ProcessID, ProcessFullName, RequestedBy);
                }
            }

            [Event(EventIds.ProcessInstanceStop, Task = Tasks.ExecuteProcessInstance)]
            public void ExecuteProcessInstanceStop(Guid EnvironmentID, int ProcessInstanceID)
            {
                if (IsEnabled())
                {
                    WriteEvent(EventIds.ProcessInstanceStop, EnvironmentID, ProcessInstanceID);
                }
            }

            [Event(EventIds.WorklistActionStart, Task = Tasks.ExecuteWorklistAction)]
            public void ExecuteWorklistActionStart(Guid EnvironmentID, int ServerID, string RequestedBy, int ProcessID, string ProcessFullName, string ActionType)
            {
                if (IsEnabled())
                {
                    WriteEvent(EventIds.WorklistActionStart, EnvironmentID, ServerID, RequestedBy, ProcessID, ProcessFullName, ActionType);
                }
            }

            [Event(EventIds.WorklistActionStop, Task = Tasks.ExecuteWorklistAction)]
            public void ExecuteWorklistActionStop(Guid EnvironmentID)
            {
                if (IsEnabled())
                {
                    WriteEvent(EventIds.WorklistActionStop, EnvironmentID);
                }
            }
        }
        #endregion
    }
}
