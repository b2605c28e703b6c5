using System;
using System.Collections.Generic;

namespace SourceCode.SharePoint15.WorkflowIntegration.Objects
{
    public enum WorkflowStatus
    {
        Draft,
        Published
    }

    public enum WorkflowStartType
    {
        Manual,
        Events,
        EventAndManual
    }

    /// <summary>A SharePoint 2013 workflow registration: the process and the list it runs on.</summary>
    public class WorkflowData
    {
        public Guid Id { get; set; }
        public string ProcessName { get; set; }
        public Guid SettingsId { get; set; }
        public WorkflowStatus Status { get; set; }
        public WorkflowStartType StartType { get; set; }
        public string SiteUrl { get; set; }
        public Guid ListId { get; set; }
    }

    /// <summary>A list event that starts a workflow, with its conditional start rule (XML, or null).</summary>
    public class WorkflowEventData
    {
        public int EventType { get; set; }
        public string ConditionalStartRule { get; set; }
    }

    public class WorkflowEventsData
    {
        public WorkflowEventsData()
        {
            WorkflowEventDataCollection = new List<WorkflowEventData>();
        }

        public List<WorkflowEventData> WorkflowEventDataCollection { get; private set; }
    }

    /// <summary>The SharePoint context a workflow was set up from.</summary>
    public class SettingsData
    {
        public Guid Id { get; set; }
        public bool DocumentLibrary { get; set; }
    }
}
