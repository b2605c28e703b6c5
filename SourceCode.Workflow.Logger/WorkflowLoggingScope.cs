using System;
using System.Diagnostics.Tracing;

namespace SourceCode.Workflow.Logger
{
    /// <summary>
    /// Logging Scope for ETW Events
    /// </summary>
    /// <remarks>
    /// ETW events can be grouped by Activity Ids (See System.Diagnostics.Tracing.EventSource).
    /// <c>WorkflowLoggingScope</c> uses GUIDs to group ETW events and keeps track of GUIDs using for distributed tracing
    /// </remarks>
    public class WorkflowLoggingScope
    {
        /// <summary>
        /// Id of Workflow Activity
        /// </summary>
        public Guid ActivityId { get; }

        /// <summary>
        /// Id of Workflow Activity that in the scope it is nested
        /// </summary>
        public Guid PreviousActivityId { get; set; }

        /// <summary>
        /// Constructor to create a new <c>WorkflowLoggingScope</c> object
        /// </summary>
        /// <param name="currentActivityId">Id of Workflow Activity</param>
        public WorkflowLoggingScope(Guid currentActivityId)
        {
            // Only captures the id; the thread activity id is not changed until a stop event is
            // logged.
            ActivityId = currentActivityId;
        }

        /// <summary>
        /// Updates the current thread Activity ID to the Workflow Activity ID before logging an ETW event
        /// </summary>
        internal void BeforeStopEvent()
        {
            // Check thread activity Id has changed since ActivityId property was set.
            // (e.g. a nested Workflow Activity before calling this method)
            if (EventSource.CurrentThreadActivityId != ActivityId)
            {
                // Save the current thread activity Id and set thread activity Id to the Workflow Activity Id
                EventSource.SetCurrentThreadActivityId(ActivityId, out var previousActivityId);
                // Remembered so AfterStopEvent can put the thread back after the stop event is
                // written. If the thread already carried ActivityId, this keeps whatever an
                // earlier call stored, which is Guid.Empty on a fresh scope.
                PreviousActivityId = previousActivityId;
            }
        }

        /// <summary>
        /// Restores the current thread Activity ID to the Previous Workflow Activity ID
        /// </summary>
        internal void AfterStopEvent()
        {
            // Guid.Empty means BeforeStopEvent found the thread already on ActivityId, so there is
            // nothing to restore and the thread id is left as is.
            if (PreviousActivityId != Guid.Empty)
            {
                // Returns the thread to the enclosing activity, so events logged after a nested
                // stop keep grouping under the outer activity.
                EventSource.SetCurrentThreadActivityId(PreviousActivityId);
            }
        }
    }
}
