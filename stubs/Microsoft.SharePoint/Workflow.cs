// Stands in for the SharePoint server object model's workflow classes (Microsoft.SharePoint.Workflow):
// templates, associations, running workflows and their tasks, kept in memory. A task's extended
// properties are held in its "ExtendedProperties" field as ows_Name='value' pairs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.SharePoint.Workflow
{
    public class SPWorkflowTemplate
    {
        public SPWorkflowTemplate(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }
    }

    public class SPWorkflowTemplateCollection : List<SPWorkflowTemplate>
    {
        public SPWorkflowTemplate this[Guid id]
        {
            get { return this.FirstOrDefault(t => t.Id == id); }
        }
    }

    public class SPWorkflowAssociation
    {
        private SPWorkflowAssociation(SPWorkflowTemplate template, string name)
        {
            Id = Guid.NewGuid();
            BaseTemplate = template;
            BaseId = template.Id;
            Name = name;
        }

        public static SPWorkflowAssociation CreateListAssociation(SPWorkflowTemplate template, string name, SPList taskList, SPList historyList)
        {
            SPWorkflowAssociation association = new SPWorkflowAssociation(template, name);
            association.SetTaskList(taskList);
            association.SetHistoryList(historyList);
            return association;
        }

        public static SPWorkflowAssociation CreateSiteContentTypeAssociation(SPWorkflowTemplate template, string name, string taskListTitle, string historyListTitle)
        {
            SPWorkflowAssociation association = new SPWorkflowAssociation(template, name);
            association.ParentAssociationId = association.Id;
            association.TaskListTitle = taskListTitle;
            association.HistoryListTitle = historyListTitle;
            return association;
        }

        public Guid Id { get; internal set; }
        public Guid BaseId { get; private set; }
        public SPWorkflowTemplate BaseTemplate { get; private set; }
        public Guid ParentAssociationId { get; private set; }
        public SPList ParentList { get; internal set; }
        public string Name { get; set; }
        public string AssociationData { get; set; }
        public bool AllowManual { get; set; }
        public bool AutoStartCreate { get; set; }
        public bool AutoStartChange { get; set; }
        public bool LockItem { get; set; }
        public SPBasePermissions PermissionsManual { get; set; }
        public Guid TaskListId { get; private set; }
        public string TaskListTitle { get; private set; }
        public Guid HistoryListId { get; private set; }
        public string HistoryListTitle { get; private set; }

        public void SetTaskList(SPList list)
        {
            TaskListId = list.ID;
            TaskListTitle = list.Title;
        }

        public void SetHistoryList(SPList list)
        {
            HistoryListId = list.ID;
            HistoryListTitle = list.Title;
        }
    }

    public class SPWorkflowAssociationCollection : IEnumerable<SPWorkflowAssociation>
    {
        private readonly List<SPWorkflowAssociation> _items = new List<SPWorkflowAssociation>();

        public int Count { get { return _items.Count; } }

        public SPWorkflowAssociation this[int index] { get { return _items[index]; } }

        /// <summary>Null when the collection has no association with the id.</summary>
        public SPWorkflowAssociation this[Guid id] { get { return _items.FirstOrDefault(a => a.Id == id); } }

        public SPWorkflowAssociation GetAssociationByName(string name, CultureInfo culture)
        {
            return _items.FirstOrDefault(a => string.Compare(a.Name, name, true, culture) == 0);
        }

        internal void Add(SPWorkflowAssociation association)
        {
            _items.Add(association);
        }

        internal void Replace(SPWorkflowAssociation association)
        {
            _items[_items.FindIndex(a => a.Id == association.Id)] = association;
        }

        public IEnumerator<SPWorkflowAssociation> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Flags]
    public enum SPWorkflowState
    {
        None = 0,
        Locked = 1,
        Running = 2,
        Completed = 4,
        Cancelled = 8
    }

    public enum SPWorkItemStatus
    {
        NotStarted,
        InProgress,
        Completed
    }

    public class SPWorkflowManager
    {
        private readonly SPSite _site;

        internal SPWorkflowManager(SPSite site)
        {
            _site = site;
        }

        /// <summary>Starts the association's workflow on the item; the association must be on the item's list or content type.</summary>
        public SPWorkflow StartWorkflow(SPListItem item, SPWorkflowAssociation association, string eventData)
        {
            return StartWorkflow(item, association, eventData, Guid.NewGuid());
        }

        internal SPWorkflow StartWorkflow(SPListItem item, SPWorkflowAssociation association, string eventData, Guid instanceId)
        {
            SPContentType contentType = item.ContentType;
            if (item.ParentList.WorkflowAssociations[association.Id] == null && (contentType == null || contentType.WorkflowAssociations[association.Id] == null))
                throw new SPException("The workflow association is not available for this item.");
            SPWorkflow workflow = new SPWorkflow(instanceId, item, association, eventData, item.ParentList.ParentWeb.CurrentUser.ID);
            item.Workflows.Add(workflow);
            lock (_site.Workflows) _site.Workflows[workflow.InstanceId] = workflow;
            return workflow;
        }
    }

    public class SPWorkflow
    {
        internal SPWorkflow(Guid instanceId, SPListItem item, SPWorkflowAssociation association, string eventData, int author)
        {
            InstanceId = instanceId;
            ParentItem = item;
            ParentAssociation = association;
            EventData = eventData;
            Author = author;
            InternalState = SPWorkflowState.Running;
        }

        /// <summary>Opens a workflow instance of the web's site collection.</summary>
        public SPWorkflow(SPWeb web, Guid instanceId)
        {
            SPWorkflow found;
            lock (web.Store.Workflows)
                if (!web.Store.Workflows.TryGetValue(instanceId, out found)) throw new ArgumentException("The workflow instance " + instanceId + " does not exist.");
            InstanceId = found.InstanceId;
            ParentItem = found.ParentItem;
            ParentAssociation = found.ParentAssociation;
            EventData = found.EventData;
            Author = found.Author;
            InternalState = found.InternalState;
        }

        public Guid InstanceId { get; private set; }
        public SPListItem ParentItem { get; private set; }
        public SPList ParentList { get { return ParentItem.ParentList; } }
        public SPWorkflowAssociation ParentAssociation { get; private set; }
        public Guid AssociationId { get { return ParentAssociation.Id; } }
        public string EventData { get; private set; }
        public int Author { get; private set; }
        public SPWorkflowState InternalState { get; set; }
        public bool IsLocked { get { return (InternalState & SPWorkflowState.Locked) != 0; } }
        public bool IsCompleted { get { return (InternalState & SPWorkflowState.Completed) != 0; } }
    }

    public static class SPWorkflowTask
    {
        private static readonly Regex Property = new Regex(@"ows_(?<name>\w+)='(?<value>.*?)'(?= ows_|$)", RegexOptions.Singleline);

        public static Hashtable GetExtendedPropertiesAsHashtable(SPListItem task)
        {
            Hashtable properties = new Hashtable();
            string text = task.Fields.ContainsField("ExtendedProperties") ? task["ExtendedProperties"] as string : null;
            foreach (Match match in Property.Matches(text ?? ""))
                properties[match.Groups["name"].Value] = match.Groups["value"].Value;
            return properties;
        }

        /// <summary>
        /// Writes the values to the task: a key the task list has as a field sets that field, any other
        /// key goes to the extended properties. A task whose workflow is locked cannot be altered.
        /// </summary>
        public static bool AlterTask(SPListItem task, Hashtable htData, bool fSynchronous)
        {
            string instanceId = task.Fields.ContainsField("WorkflowInstanceID") ? task["WorkflowInstanceID"] as string : null;
            SPWorkflow workflow;
            lock (task.ParentList.ParentWeb.Store.Workflows)
                task.ParentList.ParentWeb.Store.Workflows.TryGetValue(instanceId == null ? Guid.Empty : new Guid(instanceId), out workflow);
            if (workflow != null && workflow.IsLocked)
                throw new SPException("This task is currently locked by a running workflow and cannot be edited.", -2146232832);
            Hashtable extended = GetExtendedPropertiesAsHashtable(task);
            foreach (DictionaryEntry entry in htData)
            {
                if (task.Fields.ContainsField((string)entry.Key)) task[(string)entry.Key] = entry.Value;
                else extended[entry.Key] = entry.Value;
            }
            StringBuilder text = new StringBuilder();
            foreach (DictionaryEntry entry in extended)
                text.Append(text.Length == 0 ? "" : " ").Append("ows_").Append(entry.Key).Append("='").Append(entry.Value).Append("'");
            task["ExtendedProperties"] = text.ToString();
            task.Update();
            return true;
        }
    }
}
