// Stands in for the workflow server as the host server hosts it ("K2Server"): the management
// calls of SourceCode.Workflow.Management, answered from the Store's WorkflowStore.
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Workflow.Management;

namespace HostServer
{
    [HostedServer("K2Server")]
    internal class WorkflowServer
    {
        private readonly WorkflowStore _workflow;

        public WorkflowServer(HostServer host)
        {
            _workflow = host.Store.Workflow;
        }

        private static ProcessSet ToProcessSet(WfProcessSet set)
        {
            var process = set.Default;
            return new ProcessSet { ProcSetID = set.ID, ProcID = process == null ? 0 : process.ID, Folder = set.Folder, Name = set.Name, FullName = set.FullName, StringTable = set.StringTable };
        }

        public ProcessSets GetProcSets()
        {
            var sets = new ProcessSets();
            sets.AddRange(_workflow.ProcessSets.Select(ToProcessSet));
            return sets;
        }

        public ProcessFolders GetProcessFolders()
        {
            var folders = new ProcessFolders();
            foreach (var group in _workflow.ProcessSets.GroupBy(s => s.Folder, StringComparer.OrdinalIgnoreCase))
            {
                var folder = new ProcessFolder { FolderName = group.First().Folder };
                folder.ProcessSets.AddRange(group.Select(ToProcessSet));
                folders.Add(folder);
            }
            return folders;
        }

        public Process GetProcess(int procID)
        {
            var process = _workflow.GetProcess(procID);
            return new Process { ID = process.ID, VersionLabel = process.Label };
        }

        public ActivityCollection GetProcActivities(int procID)
        {
            var activities = new ActivityCollection();
            activities.AddRange(_workflow.GetProcess(procID).Activities.Select(a => new Activity { ID = a.ID, ProcID = procID, Name = a.Name, DisplayName = a.DisplayName ?? a.Name }));
            return activities;
        }

        public EventCollection GetActivityEvents(int activityID)
        {
            var events = new EventCollection();
            events.AddRange(_workflow.GetActivity(activityID).Events.Select(e => new Event { ID = e.ID, Name = e.Name, EventType = (EventTypes)Enum.Parse(typeof(EventTypes), e.Type) }));
            return events;
        }

        public EventActions GetEventActions(int eventID)
        {
            var e = _workflow.Processes.SelectMany(p => p.Activities).SelectMany(a => a.Events).FirstOrDefault(x => x.ID == eventID);
            if (e == null)
                throw new ArgumentException(string.Format("Event {0} does not exist.", eventID));
            var actions = new EventActions();
            actions.AddRange(e.Actions.Select(name => new EventAction { Name = name }));
            return actions;
        }

        internal static DataType TypeOf(WfField field)
        {
            DataType type;
            return Enum.TryParse(field.Type, true, out type) ? type : DataType.String;
        }

        public ProcessDataFields GetProcessDataFields(int procID)
        {
            var fields = new ProcessDataFields();
            fields.AddRange(_workflow.GetProcess(procID).DataFields.Select(f => new ProcessDataField { Name = f.Name, Type = TypeOf(f) }));
            return fields;
        }

        public ProcessXMLFields GetProcessXMLFields(int procID)
        {
            var fields = new ProcessXMLFields();
            fields.AddRange(_workflow.GetProcess(procID).XmlFields.Select(f => new ProcessXMLField { Name = f.Name }));
            return fields;
        }

        private WfActivity ActivityOf(int procID, int activityID)
        {
            var activity = _workflow.GetProcess(procID).Activities.FirstOrDefault(a => a.ID == activityID);
            if (activity == null)
                throw new ArgumentException(string.Format("Process {0} has no activity {1}.", procID, activityID));
            return activity;
        }

        public ActivityDataFields GetActivityDataFields(int procID, int activityID)
        {
            var fields = new ActivityDataFields();
            fields.AddRange(ActivityOf(procID, activityID).DataFields.Select(f => new ActivityDataField { Name = f.Name, Type = TypeOf(f) }));
            return fields;
        }

        public ActivityXmlFields GetActivityXmlFields(int procID, int activityID)
        {
            var fields = new ActivityXmlFields();
            fields.AddRange(ActivityOf(procID, activityID).XmlFields.Select(f => new ActivityXMLField { Name = f.Name }));
            return fields;
        }

        public List<ErrorProfile> GetErrorProfiles()
        {
            return _workflow.ErrorProfiles.Select(p => new ErrorProfile
            {
                ID = p.ID,
                Name = p.Name,
                ProcessSetID = p.ProcSetID,
                ProcessSetName = p.AllProcesses ? null : _workflow.GetProcessSet(p.ProcSetID).FullName
            }).ToList();
        }

        public List<string> ZoneListAll()
        {
            return _workflow.Zones.ToList();
        }

        public StringTables GetStringTables()
        {
            var tables = new StringTables();
            foreach (var table in _workflow.StringTables)
            {
                tables.Add(new StringTable { PrimaryFolder = table.Key });
            }
            return tables;
        }
    }
}
