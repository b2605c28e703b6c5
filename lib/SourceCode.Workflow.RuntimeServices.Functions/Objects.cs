using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SourceCode.Workflow.RuntimeServices.Objects
{
    /// <summary>A process field: its name and its value as text.</summary>
    [Serializable]
    public class K2Field
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Fields by name; a name the process does not have throws ArgumentException.</summary>
    [Serializable]
    public class K2FieldCollection : List<K2Field>
    {
        public K2Field this[string name]
        {
            get
            {
                K2Field field = this.FirstOrDefault(f => f.Name == name);
                if (field == null) throw new ArgumentException("The process has no field '" + name + "'.");
                return field;
            }
        }
    }

    /// <summary>The helpers the runtime objects share: each travels as its XmlSerializer text.</summary>
    public static class K2Serializer
    {
        public static string Serialize<T>(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T DeSerialize<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    /// <summary>A process as the workflow server describes it: its names and its data and XML fields.</summary>
    [Serializable]
    public class K2Process
    {
        public K2Process()
        {
            DataFields = new K2FieldCollection();
            XmlFields = new K2FieldCollection();
        }

        public string FullName { get; set; }
        public string Name { get; set; }
        public K2FieldCollection DataFields { get; set; }
        public K2FieldCollection XmlFields { get; set; }

        public string Serialize()
        {
            return K2Serializer.Serialize(this);
        }

        public K2Process DeSerialize(string xml)
        {
            return K2Serializer.DeSerialize<K2Process>(xml);
        }
    }

    /// <summary>A worklist item: its serial number, process, folio and the actions it offers.</summary>
    [Serializable]
    public class K2Worklist
    {
        public K2Worklist()
        {
            Actions = new List<string>();
        }

        public string SerialNumber { get; set; }
        public string ProcessName { get; set; }
        public string Folio { get; set; }
        public List<string> Actions { get; set; }

        public string Serialize()
        {
            return K2Serializer.Serialize(this);
        }

        public K2Worklist DeSerialize(string xml)
        {
            return K2Serializer.DeSerialize<K2Worklist>(xml);
        }
    }

    /// <summary>How the integration's timer job hands a work item on.</summary>
    public enum K2SPWorkItemType
    {
        StartProcess,
        MessageBus
    }

    /// <summary>The data of a SharePoint workflow instance that a work item carries.</summary>
    public class WorkflowData
    {
        private readonly Guid _instanceId;
        private readonly Guid _taskId;
        private readonly string _instanceData;

        public WorkflowData(Guid workflowInstanceId, Guid taskId, string instanceData)
        {
            _instanceId = workflowInstanceId;
            _taskId = taskId;
            _instanceData = instanceData;
        }

        public K2SPWorkItemType K2SPWorkItemType { get; set; }

        /// <summary>WorkflowData with InstanceId, TaskId, K2SPWorkItemType and the instance data as its XML.</summary>
        public string GetXML()
        {
            XElement data = new XElement("InstanceData");
            if (!string.IsNullOrEmpty(_instanceData)) data.Add(XElement.Parse("<x>" + _instanceData + "</x>").Nodes());
            return new XElement("WorkflowData", new XElement("InstanceId", _instanceId), new XElement("TaskId", _taskId),
                new XElement("K2SPWorkItemType", K2SPWorkItemType), data).ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>Builds the comment a user leaves when actioning a worklist item.</summary>
    public class CommentsCollector : IDisposable
    {
        public string SerialNumber { get; set; }

        /// <summary>
        /// A Comment element with the serial number, user name, display name (the account without
        /// its domain for Windows users), time (UTC, ISO 8601), body and action.
        /// </summary>
        public string BuildCommentBlock(string userName, string action, string comments, bool isWindowsUser)
        {
            string displayName = isWindowsUser ? userName.Substring(userName.LastIndexOf('\\') + 1) : userName;
            return new XElement("Comment", new XElement("SerialNumber", SerialNumber), new XElement("UserName", userName), new XElement("DisplayName", displayName),
                new XElement("DateTime", DateTime.UtcNow.ToString("s") + "Z"), new XElement("Body", comments ?? ""), new XElement("Action", action)).ToString(SaveOptions.DisableFormatting);
        }

        public void Dispose()
        {
        }
    }
}
