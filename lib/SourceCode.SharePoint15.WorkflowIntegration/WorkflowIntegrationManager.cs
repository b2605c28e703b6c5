using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Client;
using SourceCode.SharePoint15.WorkflowIntegration.Objects;
using SourceCode.SharePoint15.WorkflowIntegration.Utilities;
using SourceCode.SmartObjects.Client;

namespace SourceCode.SharePoint15.WorkflowIntegration
{
    /// <summary>
    /// Keeps the SharePoint 2013 workflow registrations on the SmartObject server (the
    /// integration's Workflow, WorkflowEvent and Settings SmartObjects) and registers the remote
    /// event receivers that start them on the SharePoint list.
    /// </summary>
    public class WorkflowIntegrationManager : IDisposable
    {
        public const string WorkflowSmartObject = "SharePoint15_Workflow";
        public const string WorkflowEventSmartObject = "SharePoint15_WorkflowEvent";
        public const string SettingsSmartObject = "SharePoint15_Settings";
        public const string EventReceiverName = "Workflow Integration ";

        private readonly SmartObjectClientServer _server = new SmartObjectClientServer();

        public WorkflowIntegrationManager(string smartObjectConnectionString)
        {
            _server.CreateConnection();
            _server.Connection.Open(smartObjectConnectionString);
        }

        private SmartObject Prepare(string smartObjectName, string method, IDictionary<string, object> values)
        {
            SmartObject smartObject = _server.GetSmartObject(smartObjectName);
            smartObject.MethodToExecute = method;
            foreach (KeyValuePair<string, object> value in values)
                smartObject.Properties[value.Key].Value = value.Value == null ? null : value.Value.ToString();
            return smartObject;
        }

        private List<SmartObject> List(string smartObjectName, IDictionary<string, object> filter)
        {
            return _server.ExecuteList(Prepare(smartObjectName, "List", filter)).SmartObjectsList;
        }

        /// <summary>
        /// Saves the workflow of the process for the settings (updating the one saved before, if any)
        /// and returns its id.
        /// </summary>
        public Guid SaveSharePointWorkflowStatus(string processName, Guid settingsId, WorkflowStatus status, WorkflowStartType startType, string siteUrl, Guid listId,
            string listSmartObjectSystemName, bool isDocumentLibrary, string editFormUrl, string folio)
        {
            Dictionary<string, object> values = new Dictionary<string, object>
            {
                { "ProcessName", processName }, { "SettingsId", settingsId }, { "Status", status }, { "StartType", startType }, { "SiteUrl", siteUrl }, { "ListId", listId },
                { "ListSmartObject", listSmartObjectSystemName }, { "DocumentLibrary", isDocumentLibrary }, { "EditFormUrl", editFormUrl }, { "Folio", folio }
            };
            SmartObject existing = List(WorkflowSmartObject, new Dictionary<string, object> { { "ProcessName", processName }, { "SettingsId", settingsId } }).FirstOrDefault();
            if (existing == null)
                return new Guid(_server.ExecuteScalar(Prepare(WorkflowSmartObject, "Create", values)).Properties["ID"].Value);
            values["ID"] = existing.Properties["ID"].Value;
            _server.ExecuteScalar(Prepare(WorkflowSmartObject, "Update", values));
            return new Guid(existing.Properties["ID"].Value);
        }

        /// <summary>Adds a remote event receiver at receiverUrl to the list for each event type name in the ';' list.</summary>
        public void RegisterRemoteEventReceivers(string siteUrl, Guid listId, string eventTypes, string receiverUrl)
        {
            using (ClientContext context = new ClientContext(siteUrl))
            {
                List list = context.Web.Lists.GetById(listId);
                foreach (string name in eventTypes.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    EventReceiverType type = (EventReceiverType)Enum.Parse(typeof(EventReceiverType), name);
                    list.EventReceivers.Add(new EventReceiverDefinitionCreationInformation { EventType = type, ReceiverName = EventReceiverName + name, ReceiverUrl = receiverUrl, SequenceNumber = 10000 });
                }
                context.ExecuteQuery();
            }
        }

        /// <summary>
        /// Makes the workflow's events for the settings those given: the events saved before are
        /// removed and one is saved per event type, with its conditional start rule when one has
        /// that event type as key.
        /// </summary>
        public void ManageEventReceivers(Guid workflowId, Guid settingsId, List<int> eventTypes, string siteUrl, Guid listId, Dictionary<int, XElement> conditionalStartRules)
        {
            foreach (SmartObject old in List(WorkflowEventSmartObject, new Dictionary<string, object> { { "WorkflowId", workflowId }, { "SettingsId", settingsId } }))
                _server.ExecuteScalar(Prepare(WorkflowEventSmartObject, "Delete", new Dictionary<string, object> { { "ID", old.Properties["ID"].Value } }));
            foreach (int eventType in eventTypes)
            {
                XElement rule;
                conditionalStartRules.TryGetValue(eventType, out rule);
                _server.ExecuteScalar(Prepare(WorkflowEventSmartObject, "Create", new Dictionary<string, object>
                {
                    { "WorkflowId", workflowId }, { "SettingsId", settingsId }, { "EventType", eventType }, { "SiteUrl", siteUrl }, { "ListId", listId },
                    { "ConditionalStartRule", rule == null ? null : rule.ToString(SaveOptions.DisableFormatting) }
                }));
            }
        }

        /// <summary>
        /// The fields of the list (hidden ones left out) on the web at the root site URL and
        /// site-relative URL, each with the .NET type the named type mapping gives its SharePoint type.
        /// </summary>
        public SharePointFields GetListFields(string rootSiteUrl, string siteRelativeUrl, Guid listId, string typeMapping)
        {
            using (ClientContext context = new ClientContext(SiteUrl.Combine(rootSiteUrl, siteRelativeUrl)))
            {
                FieldCollection fields = context.Web.Lists.GetById(listId).Fields;
                context.Load(fields);
                context.ExecuteQuery();
                SharePointFields result = new SharePointFields();
                foreach (Field field in fields.Where(f => !f.Hidden))
                    result.SharePointFieldsCollection.Add(new SharePointFieldData
                    {
                        FieldInternalName = field.InternalName, FieldTitle = field.Title, Title = field.Title, FieldTypeAsString = field.TypeAsString, IsReadOnly = field.ReadOnlyField,
                        FieldSmartObjectPropertyType = General.GetPropertyType(typeMapping, field.TypeAsString), SourceId = (string)XElement.Parse(field.SchemaXml).Attribute("SourceID")
                    });
                return result;
            }
        }

        /// <summary>The workflow saved for the process, or null.</summary>
        public WorkflowData GetWorkflowData(string workflowName)
        {
            SmartObject row = List(WorkflowSmartObject, new Dictionary<string, object> { { "ProcessName", workflowName } }).FirstOrDefault();
            if (row == null) return null;
            return new WorkflowData
            {
                Id = new Guid(row.Properties["ID"].Value), ProcessName = row.Properties["ProcessName"].Value, SettingsId = new Guid(row.Properties["SettingsId"].Value),
                Status = (WorkflowStatus)Enum.Parse(typeof(WorkflowStatus), row.Properties["Status"].Value), StartType = (WorkflowStartType)Enum.Parse(typeof(WorkflowStartType), row.Properties["StartType"].Value),
                SiteUrl = row.Properties["SiteUrl"].Value, ListId = new Guid(row.Properties["ListId"].Value)
            };
        }

        public WorkflowEventsData GetWorkflowEvents(Guid settingsId, Guid workflowId)
        {
            WorkflowEventsData events = new WorkflowEventsData();
            foreach (SmartObject row in List(WorkflowEventSmartObject, new Dictionary<string, object> { { "WorkflowId", workflowId }, { "SettingsId", settingsId } }))
                events.WorkflowEventDataCollection.Add(new WorkflowEventData { EventType = int.Parse(row.Properties["EventType"].Value), ConditionalStartRule = string.IsNullOrEmpty(row.Properties["ConditionalStartRule"].Value) ? null : row.Properties["ConditionalStartRule"].Value });
            return events;
        }

        /// <summary>The settings saved under the id, or null.</summary>
        public SettingsData GetSettingsData(Guid settingId)
        {
            SmartObject row = List(SettingsSmartObject, new Dictionary<string, object> { { "ID", settingId } }).FirstOrDefault();
            return row == null ? null : new SettingsData { Id = settingId, DocumentLibrary = bool.Parse(row.Properties["DocumentLibrary"].Value) };
        }

        public void Dispose()
        {
            _server.Connection.Close();
        }
    }
}
