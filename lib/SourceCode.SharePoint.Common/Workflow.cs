using System;
using Microsoft.SharePoint.Workflow;

namespace SourceCode.SharePoint.Common
{
    public static class Workflow
    {
        /// <summary>A workflow is busy while SharePoint holds its lock.</summary>
        public static bool IsSPWorkflowBusy(SPWorkflow workflow, string status)
        {
            return workflow != null && workflow.IsLocked;
        }

        /// <summary>
        /// Queues the payload as a work item of the site, for the item of spObject, so the timer job
        /// hands it to the workflow once SharePoint lets go of it.
        /// </summary>
        public static Guid AddWorkItemForK2WorkflowFailover(SPObject spObject, DateTime scheduled, Guid workItemType, bool processNow, Guid parentId, Guid batchId, int userId, byte[] binaryPayload, string textPayload, Guid processingId)
        {
            return spObject.SPSite.AddWorkItem(workItemType, scheduled, spObject.SPWeb.ID, spObject.SPListItem == null ? 0 : spObject.SPListItem.ID, batchId, userId, textPayload);
        }
    }
}
