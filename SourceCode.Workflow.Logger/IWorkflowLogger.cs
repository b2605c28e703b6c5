namespace SourceCode.Workflow.Logger
{
    /// <summary>
    /// Each Start returns a scope that must be passed to the matching Stop on the same thread for
    /// the stop to join its activity and restore the outer one.
    /// </summary>
    public interface IWorkflowLogger
    {
        /// <summary>
        /// Log execution of a Workflow Process Instance start
        /// </summary>
        /// <param name="processId">The ID of Process Instance</param>
        /// <param name="processFullName">The full name of Workflow Process</param>
        /// <param name="requestedBy">The User who requested the execution of the Process</param>
        /// <returns>A <c>WorkflowLoggingScope</c> object</returns>
        WorkflowLoggingScope ExecuteProcessInstanceStart(int processId, string processFullName, string requestedBy);

        /// <summary>
        /// Log execution of a Workflow Process Instance end
        /// </summary>
        /// <param name="scope">The <c>WorkflowLoggingScope</c> that was returned from <c>ExecuteProcessInstanceStart</c> method</param>
        /// <param name="processInstanceId">The ID of Process Instance</param>
        void ExecuteProcessInstanceStop(WorkflowLoggingScope scope, int processInstanceId);

        /// <summary>
        /// Log execution of a Workflow Worklist Action 
        /// </summary>
        /// <param name="requestedBy">The User who requested the execution of the Process</param>
        /// <param name="processId">The ID of Process Instance</param>
        /// <param name="processFullName">The full name of Workflow Process</param>
        /// <param name="actionType">The type of the Worklist Action</param>
        /// <returns>A <c>WorkflowLoggingScope</c> object</returns>
        WorkflowLoggingScope ExecuteWorklistActionStart(string requestedBy, int processId, string processFullName, string actionType);

        /// <summary>
        /// Log execution of a Workflow Worklist Action end
        /// </summary>
        /// <param name="scope">The <c>WorkflowLoggingScope</c> that was returned from <c>ExecuteWorklistActionStart</c> method</param>
        void ExecuteWorklistActionStop(WorkflowLoggingScope scope);
    }
}
