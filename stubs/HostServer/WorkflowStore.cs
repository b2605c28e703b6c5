// Stands in for the workflow server's database: its deployed process sets (versions, activities,
// events, fields), process instances, worklist, errors and their code, string tables, destination
// queues, domains, exports, users, groups, rights and settings, in memory. The workflow management
// server (WorkflowServer.cs) and the workflow server's own binary protocol (WorkflowProtocol.cs)
// both answer from it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HostServer
{
    public class WfField
    {
        public int ID;
        public string Name, Type = "String", InitialValue;
    }

    public class WfEvent
    {
        public int ID;
        public string Name;
        /// <summary>Client (a worklist item), Server, Action or IPC.</summary>
        public string Type = "Client";
        public List<string> Actions = new List<string>();
    }

    public class WfActivity
    {
        public int ID;
        public string Name, DisplayName, Description;
        public int Priority;
        public List<WfField> DataFields = new List<WfField>(), XmlFields = new List<WfField>();
        public List<WfEvent> Events = new List<WfEvent>();
    }

    public class WfProcess
    {
        public int ID, Version;
        public string Label, Description;
        public DateTime Date;
        public bool IsDefault;
        public List<WfField> DataFields = new List<WfField>(), XmlFields = new List<WfField>();
        public List<WfActivity> Activities = new List<WfActivity>();
    }

    public class WfProcessSet
    {
        public int ID;
        public string Folder, Name, Description, StringTable;
        public List<WfProcess> Versions = new List<WfProcess>();
        public string FullName { get { return Folder + "\\" + Name; } }
        public WfProcess Default { get { return Versions.FirstOrDefault(v => v.IsDefault) ?? Versions.LastOrDefault(); } }
    }

    public class WfInstance
    {
        public int ID, ProcID, Priority, ExpectedDuration;
        /// <summary>See the WfInstance status constants.</summary>
        public short Status;
        public DateTime StartDate, FinishDate;
        public string Originator, Folio, CurrentActivity;
        public const short Running = 1, Active = 2, Completed = 3, Stopped = 4, Error = 5;
    }

    public class WfWorklistItem
    {
        public int ID, ProcInstID;
        public string Destination, ActivityName, EventName;
        public DateTime StartDate;
        /// <summary>0 available, 1 open (allocated to its destination).</summary>
        public int Status;
    }

    public class WfErrorProfile
    {
        public int ID, ProcSetID;
        public string Name;
        public bool AllProcesses;
        /// <summary>The profile's fields as its client sent them, from its name on.</summary>
        public List<object> Values = new List<object>();
    }

    public class WfError
    {
        public int ID, ProcInstID, ProcSetID, CodeID;
        public string Description, Item, Folio;
        public DateTime Date;
        /// <summary>An IPC error's call: the server, port, connection string and process it went to.</summary>
        public string IPCServer, IPCConnectionString, IPCProcess;
        public int IPCPort;
        /// <summary>The error's kind (20 IPC send, 21 IPC return, ...) and the id its IPC call is read by (the error keeps the call, so its own ID; 0 when it has none).</summary>
        public int TypeID, ObjectID;
    }

    /// <summary>A piece of process code (the code an error names by its CodeID).</summary>
    public class WfCodeItem
    {
        public int ID, Type;
        public string Name, Text;
    }

    public class WfDestQueue
    {
        public int ID, Interval;
        public string Name, Root, Data;
    }

    public class WfDomain
    {
        public string Name, Path;
    }

    /// <summary>An export sent to the server: its XML and the files it references (name, date, bytes).</summary>
    public class WfExport
    {
        public string Xml;
        public List<Tuple<string, DateTime, byte[]>> Files = new List<Tuple<string, DateTime, byte[]>>();
    }

    public class WfPrincipal
    {
        public string Name, Description, Email;
        public bool IsGroup;
    }

    /// <summary>Rights of a user or group, on the server (ProcSetID 0) or a process set.</summary>
    public class WfRight
    {
        public int ProcSetID;
        public string Principal;
        public bool IsGroup, Admin, Start, View, ViewParticipate, ServerEvent, Export, Impersonate, Canonical;
    }

    public class WorkflowStore
    {
        private int _nextId = 1;

        public int NextId()
        {
            return _nextId++;
        }

        /// <summary>Ids given from now on are above <paramref name="id"/> (one a data file gave).</summary>
        public void Reserve(int id)
        {
            _nextId = Math.Max(_nextId, id + 1);
        }

        public List<WfProcessSet> ProcessSets { get; } = new List<WfProcessSet>();
        public List<WfInstance> Instances { get; } = new List<WfInstance>();
        public List<WfWorklistItem> Worklist { get; } = new List<WfWorklistItem>();
        public List<WfErrorProfile> ErrorProfiles { get; } = new List<WfErrorProfile>();
        public List<WfError> Errors { get; } = new List<WfError>();
        public List<WfCodeItem> CodeItems { get; } = new List<WfCodeItem>();
        public List<WfDestQueue> DestQueues { get; } = new List<WfDestQueue>();
        public List<WfDomain> Domains { get; } = new List<WfDomain>();
        public List<WfExport> Exports { get; } = new List<WfExport>();
        public List<WfPrincipal> Principals { get; } = new List<WfPrincipal>();
        public List<WfRight> Rights { get; } = new List<WfRight>();
        /// <summary>String tables by primary folder: name -> value.</summary>
        public Dictionary<string, Dictionary<string, string>> StringTables { get; } = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The names of the server's zones.</summary>
        public List<string> Zones { get; } = new List<string>();
        /// <summary>Server settings by name (databases, user manager, thread pools, licence).</summary>
        public Dictionary<string, object> Settings { get; } = new Dictionary<string, object>();

        public IEnumerable<WfProcess> Processes { get { return ProcessSets.SelectMany(s => s.Versions); } }

        public WfProcessSet SetOf(WfProcess process)
        {
            return ProcessSets.First(s => s.Versions.Contains(process));
        }

        public WfProcess GetProcess(int procID)
        {
            var process = Processes.FirstOrDefault(p => p.ID == procID);
            if (process == null)
                throw new ArgumentException(string.Format("Process {0} does not exist.", procID));
            return process;
        }

        public WfProcessSet GetProcessSet(int procSetID)
        {
            var set = ProcessSets.FirstOrDefault(s => s.ID == procSetID);
            if (set == null)
                throw new ArgumentException(string.Format("Process set {0} does not exist.", procSetID));
            return set;
        }

        public WfActivity GetActivity(int activityID)
        {
            var activity = Processes.SelectMany(p => p.Activities).FirstOrDefault(a => a.ID == activityID);
            if (activity == null)
                throw new ArgumentException(string.Format("Activity {0} does not exist.", activityID));
            return activity;
        }

        public WfInstance GetInstance(int procInstID)
        {
            var instance = Instances.FirstOrDefault(i => i.ID == procInstID);
            if (instance == null)
                throw new ArgumentException(string.Format("Process instance {0} does not exist.", procInstID));
            return instance;
        }

        /// <summary>Deploys a new version of a process (the default one) into folder\name; ids are given to it and all its parts.</summary>
        public WfProcess Deploy(string folder, string name, WfProcess process)
        {
            var set = ProcessSets.FirstOrDefault(s => string.Equals(s.FullName, folder + "\\" + name, StringComparison.OrdinalIgnoreCase));
            if (set == null)
                ProcessSets.Add(set = new WfProcessSet { ID = NextId(), Folder = folder, Name = name, StringTable = folder });
            process.ID = NextId();
            process.Version = set.Versions.Count + 1;
            process.Date = DateTime.Now;
            foreach (var version in set.Versions)
                version.IsDefault = false;
            process.IsDefault = true;
            foreach (var field in process.DataFields.Concat(process.XmlFields))
                field.ID = NextId();
            foreach (var activity in process.Activities)
            {
                activity.ID = NextId();
                foreach (var field in activity.DataFields.Concat(activity.XmlFields))
                    field.ID = NextId();
                foreach (var e in activity.Events)
                    e.ID = NextId();
            }
            set.Versions.Add(process);
            return process;
        }
    }
}
