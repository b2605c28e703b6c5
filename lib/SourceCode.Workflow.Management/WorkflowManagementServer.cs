using System;
using System.Collections.Generic;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Workflow.Management
{
    /// <summary>
    /// Management of the workflow server hosted by the host server: its process folders and
    /// sets, process versions with their activities, events and fields, error profiles and
    /// string tables. The objects travel binary-serialized.
    /// </summary>
    public class WorkflowManagementServer : BaseAPI
    {
        /// <summary>The name the host server lists the workflow server under.</summary>
        public const string ServerName = "K2Server";

        public ProcessFolders GetProcessFolders() { return (ProcessFolders)RemoteSessionCall(ServerName, "GetProcessFolders"); }
        public ProcessSets GetProcSets() { return (ProcessSets)RemoteSessionCall(ServerName, "GetProcSets"); }
        public Process GetProcess(int procID) { return (Process)RemoteSessionCall(ServerName, "GetProcess", procID); }
        public ActivityCollection GetProcActivities(int procID) { return (ActivityCollection)RemoteSessionCall(ServerName, "GetProcActivities", procID); }
        public EventCollection GetActivityEvents(int activityID) { return (EventCollection)RemoteSessionCall(ServerName, "GetActivityEvents", activityID); }
        public EventActions GetEventActions(int eventID) { return (EventActions)RemoteSessionCall(ServerName, "GetEventActions", eventID); }
        public ProcessDataFields GetProcessDataFields(int procID) { return (ProcessDataFields)RemoteSessionCall(ServerName, "GetProcessDataFields", procID); }
        public ProcessXMLFields GetProcessXMLFields(int procID) { return (ProcessXMLFields)RemoteSessionCall(ServerName, "GetProcessXMLFields", procID); }
        public ActivityDataFields GetActivityDataFields(int procID, int activityID) { return (ActivityDataFields)RemoteSessionCall(ServerName, "GetActivityDataFields", procID, activityID); }
        public ActivityXmlFields GetActivityXmlFields(int procID, int activityID) { return (ActivityXmlFields)RemoteSessionCall(ServerName, "GetActivityXmlFields", procID, activityID); }
        public List<ErrorProfile> GetErrorProfiles() { return (List<ErrorProfile>)RemoteSessionCall(ServerName, "GetErrorProfiles"); }
        public StringTables GetStringTables() { return (StringTables)RemoteSessionCall(ServerName, "GetStringTables"); }
        /// <summary>The names of the server's zones.</summary>
        public List<string> ZoneListAll() { return (List<string>)RemoteSessionCall(ServerName, "ZoneListAll"); }
    }

    public enum EventTypes
    {
        Client,
        Server,
        Action,
        IPC
    }

    public enum DataType
    {
        String,
        Integer,
        Boolean,
        Date,
        Decimal,
        Binary,
        Long
    }

    [Serializable]
    public class ProcessFolder
    {
        public string FolderName { get; set; }
        public ProcessSets ProcessSets { get; } = new ProcessSets();
    }

    [Serializable]
    public class ProcessSet
    {
        public int ProcSetID { get; set; }
        /// <summary>The default version's process id.</summary>
        public int ProcID { get; set; }
        public string Folder { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string StringTable { get; set; }
    }

    [Serializable]
    public class Process
    {
        public int ID { get; set; }
        public string VersionLabel { get; set; }
    }

    [Serializable]
    public class Activity
    {
        public int ID { get; set; }
        public int ProcID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    [Serializable]
    public class Event
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public EventTypes EventType { get; set; }
    }

    [Serializable]
    public class EventAction
    {
        public string Name { get; set; }
    }

    [Serializable]
    public class ProcessDataField
    {
        public string Name { get; set; }
        public DataType Type { get; set; }
    }

    [Serializable]
    public class ProcessXMLField
    {
        public string Name { get; set; }
    }

    [Serializable]
    public class ActivityDataField
    {
        public string Name { get; set; }
        public DataType Type { get; set; }
    }

    [Serializable]
    public class ActivityXMLField
    {
        public string Name { get; set; }
    }

    [Serializable]
    public class ErrorProfile
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int ProcessSetID { get; set; }
        public string ProcessSetName { get; set; }
    }

    [Serializable]
    public class StringTable
    {
        public string PrimaryFolder { get; set; }
    }

    [Serializable] public class ProcessFolders : List<ProcessFolder> { }
    [Serializable] public class ProcessSets : List<ProcessSet> { }
    [Serializable] public class ActivityCollection : List<Activity> { }
    [Serializable] public class EventCollection : List<Event> { }
    [Serializable] public class EventActions : List<EventAction> { }
    [Serializable] public class ProcessDataFields : List<ProcessDataField> { }
    [Serializable] public class ProcessXMLFields : List<ProcessXMLField> { }
    [Serializable] public class ActivityDataFields : List<ActivityDataField> { }
    [Serializable] public class ActivityXmlFields : List<ActivityXMLField> { }
    [Serializable] public class StringTables : List<StringTable> { }
}
