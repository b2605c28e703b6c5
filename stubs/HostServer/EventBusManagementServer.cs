// Stands in for the event-bus management server: answers queries on the custom events, their
// logged versions, policy mappings, raised instances and error queue that the Store holds
// (EventBusData), applying the criteria's filters, sort fields and row range.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SourceCode.EventBus.Management;

namespace HostServer
{
    /// <summary>What the event bus has recorded; Store.Items["EventBus"].</summary>
    public class EventBusData
    {
        public List<CustomEvent> CustomEvents = new List<CustomEvent>();
        public List<LogCustomEvent> LogCustomEvents = new List<LogCustomEvent>();
        public List<EventPolicyMapping> EventPolicyMappings = new List<EventPolicyMapping>();
        public List<LogEventPolicyMapping> LogEventPolicyMappings = new List<LogEventPolicyMapping>();
        public List<LogCustomEventInstance> LogCustomEventInstances = new List<LogCustomEventInstance>();
        public List<LogEventPolicyMappingInstance> LogEventPolicyMappingInstances = new List<LogEventPolicyMappingInstance>();
        /// <summary>Failed deliveries: queue message id -> the custom event instance it carried.</summary>
        public Dictionary<string, int> ErrorQueue = new Dictionary<string, int>();
        public List<string> ClientRecorderErrors = new List<string>();
    }

    [HostedServer("SourceCode.EventBus.ManagementServer.ClientServer")]
    internal class EventBusManagementServer
    {
        /// <summary>The status a retried instance goes back to: waiting to be processed.</summary>
        public const int QueuedStatus = 0;

        private static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>
        {
            { "SfName", "SmartFunctionName" }, { "SfNameSpace", "SmartFunctionNameSpace" }, { "SfMajorVersion", "SmartFunctionMajorVersion" },
            { "ObjectBrowserGuid", "ObjectBrowserID" }, { "Status", "StatusID" }
        };

        private readonly EventBusData _data = new EventBusData();

        public EventBusManagementServer(HostServer host)
        {
            host.Store.Items["EventBus"] = _data;
        }

        public CustomEvents GetCustomEvents(CustomEventCriteria criteria) { return Query<CustomEvents>(_data.CustomEvents, criteria); }
        public CustomEvent GetCustomEvent(int id) { return Single(_data.CustomEvents, id); }
        public LogCustomEvents GetLogCustomEvents(int customEventID, LogCustomEventCriteria criteria) { return Query<LogCustomEvents>(_data.LogCustomEvents.Where(l => l.CustomEventID == customEventID), criteria); }
        public LogCustomEvent GetLogCustomEvent(int id) { return Single(_data.LogCustomEvents, id); }
        public EventPolicyMappings GetEventPolicyMappings(int customEventID, EventPolicyMappingCriteria criteria) { return Query<EventPolicyMappings>(_data.EventPolicyMappings.Where(m => m.CustomEventID == customEventID), criteria); }
        public EventPolicyMapping GetEventPolicyMapping(int id) { return Single(_data.EventPolicyMappings, id); }
        public LogEventPolicyMappings GetLogEventPolicyMappings(int eventPolicyMappingID, LogEventPolicyMappingCriteria criteria) { return Query<LogEventPolicyMappings>(_data.LogEventPolicyMappings.Where(m => m.EventPolicyMappingID == eventPolicyMappingID), criteria); }
        public LogEventPolicyMappings GetLogEventPolicyMappingsByLogCustomEventID(int logCustomEventID, LogEventPolicyMappingCriteria criteria) { return Query<LogEventPolicyMappings>(_data.LogEventPolicyMappings.Where(m => m.LogCustomEventID == logCustomEventID), criteria); }
        public LogEventPolicyMapping GetLogEventPolicyMapping(int id) { return Single(_data.LogEventPolicyMappings, id); }
        public LogCustomEventInstances GetLogCustomEventInstances(LogCustomEventInstanceCriteria criteria) { return Query<LogCustomEventInstances>(_data.LogCustomEventInstances, criteria); }
        public LogCustomEventInstances GetLogCustomEventInstances(int customEventID, LogCustomEventInstanceCriteria criteria) { return Query<LogCustomEventInstances>(_data.LogCustomEventInstances.Where(i => i.CustomEventID == customEventID), criteria); }
        public LogCustomEventInstances GetLogCustomEventInstancesByEventStatusID(int eventStatusID, LogCustomEventInstanceCriteria criteria) { return Query<LogCustomEventInstances>(_data.LogCustomEventInstances.Where(i => i.StatusID == eventStatusID), criteria); }
        public LogCustomEventInstances GetLogCustomEventInstancesByLogCustomEventID(int logCustomEventID, LogCustomEventInstanceCriteria criteria) { return Query<LogCustomEventInstances>(_data.LogCustomEventInstances.Where(i => i.CustomEventLogID == logCustomEventID), criteria); }
        public LogCustomEventInstance GetLogCustomEventInstance(int id) { return Single(_data.LogCustomEventInstances, id); }
        public LogEventPolicyMappingInstances GetLogEventPolicyMappingInstances(int logCustomEventInstanceID, LogEventPolicyMappingInstanceCriteria criteria) { return Query<LogEventPolicyMappingInstances>(_data.LogEventPolicyMappingInstances.Where(i => i.LogCustomEventInstanceID == logCustomEventInstanceID), criteria); }
        public LogEventPolicyMappingInstances GetLogEventPolicyMappingInstancesByEventPolicyMappingID(int eventPolicyMappingID, LogEventPolicyMappingInstanceCriteria criteria) { return Query<LogEventPolicyMappingInstances>(_data.LogEventPolicyMappingInstances.Where(i => i.EventPolicyMappingID == eventPolicyMappingID), criteria); }
        public LogEventPolicyMappingInstances GetLogEventPolicyMappingInstancesByLogEventPolicyMappingID(int logEventPolicyMappingID, LogEventPolicyMappingInstanceCriteria criteria) { return Query<LogEventPolicyMappingInstances>(_data.LogEventPolicyMappingInstances.Where(i => i.EventPolicyMappingLogID == logEventPolicyMappingID), criteria); }

        public string GetCustomEventsInErrorQueue()
        {
            return new XElement("errorqueue", _data.ErrorQueue.Select(e => new XElement("message", new XAttribute("id", e.Key), new XAttribute("logcustomeventinstanceid", e.Value)))).ToString();
        }

        public string[] GetClientRecorderErrors()
        {
            return _data.ClientRecorderErrors.ToArray();
        }

        public bool DisableCustomEvent(int customEventID)
        {
            GetCustomEvent(customEventID).Disabled = true;
            return true;
        }

        public bool EnableCustomEvent(int customEventID)
        {
            GetCustomEvent(customEventID).Disabled = false;
            return true;
        }

        /// <summary>Queues the instance again.</summary>
        public void RetryLogCustomEventInstance(int logCustomEventInstanceID)
        {
            GetLogCustomEventInstance(logCustomEventInstanceID).StatusID = QueuedStatus;
        }

        /// <summary>Takes the message off the error queue and queues its instance again; false when no such message.</summary>
        public bool RetryQueueErrorItem(string messageID)
        {
            int instanceID;
            if (!_data.ErrorQueue.TryGetValue(messageID, out instanceID))
                return false;
            _data.ErrorQueue.Remove(messageID);
            RetryLogCustomEventInstance(instanceID);
            return true;
        }

        /// <summary>Makes the logged version the custom event's current one.</summary>
        public bool ChangeCustomEventVersion(int logCustomEventID)
        {
            var version = GetLogCustomEvent(logCustomEventID);
            var customEvent = GetCustomEvent(version.CustomEventID);
            foreach (var other in _data.LogCustomEvents.Where(l => l.CustomEventID == version.CustomEventID))
                other.CurrentVersion = other == version;
            customEvent.LogID = version.ID;
            customEvent.Name = version.Name;
            customEvent.Description = version.Description;
            customEvent.EventName = version.EventName;
            customEvent.EventData = version.EventData;
            customEvent.EventTypeID = version.EventTypeID;
            customEvent.ObjectBrowserID = version.ObjectBrowserID;
            customEvent.Disabled = version.Disabled;
            customEvent.Repair = version.Repair;
            return true;
        }

        private static T Single<T>(IEnumerable<T> items, int id)
        {
            var item = items.FirstOrDefault(i => (int)Property(i, "ID") == id);
            if (item == null)
                throw new ArgumentException(string.Format("{0} {1} does not exist.", typeof(T).Name, id));
            return item;
        }

        /// <summary>The item's value for a criteria field name (e.g. SfName, or EventPolicyMappingID for an EventPolicyMapping's ID).</summary>
        private static object Property(object item, string field)
        {
            string name;
            if (!Aliases.TryGetValue(field, out name))
                name = field;
            var property = item.GetType().GetProperty(name) ?? (name == item.GetType().Name + "ID" ? item.GetType().GetProperty("ID") : null);
            if (property == null)
                throw new ArgumentException(string.Format("{0} has no field {1}.", item.GetType().Name, field));
            return property.GetValue(item);
        }

        private static int Compare(object left, object right)
        {
            if (left is DateTime)
                return ((DateTime)left).CompareTo(Convert.ToDateTime(right, CultureInfo.InvariantCulture));
            if (left is int)
                return ((int)left).CompareTo(Convert.ToInt32(right, CultureInfo.InvariantCulture));
            return string.Compare(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Applies the criteria: a field equals its value, *From / *To bound a date from below and
        /// above, RowCountStart / RowCountEnd pick rows (1-based, inclusive) after the sort.
        /// TotalCount is the count before the rows are picked.
        /// </summary>
        private static TCollection Query<TCollection>(IEnumerable items, Criteria criteria) where TCollection : CollectionBase, new()
        {
            var rows = items.Cast<object>().ToList();
            int start = 1, end = int.MaxValue;
            foreach (var filter in criteria == null || criteria.FilterFields == null ? new ArrayList() : criteria.FilterFields)
            {
                var field = filter.GetType().GetProperty("FilterField").GetValue(filter).ToString();
                var value = filter.GetType().GetProperty("Value").GetValue(filter);
                if (field == "RowCountStart")
                    start = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                else if (field == "RowCountEnd")
                    end = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                else if (field.EndsWith("From"))
                    rows = rows.Where(r => Compare(Property(r, field.Substring(0, field.Length - 4)), value) >= 0).ToList();
                else if (field.EndsWith("To"))
                    rows = rows.Where(r => Compare(Property(r, field.Substring(0, field.Length - 2)), value) <= 0).ToList();
                else
                    rows = rows.Where(r => Compare(Property(r, field), value) == 0).ToList();
            }
            IOrderedEnumerable<object> sorted = null;
            foreach (var sort in criteria == null || criteria.SortFields == null ? new ArrayList() : criteria.SortFields)
            {
                var field = sort.GetType().GetProperty("SortField").GetValue(sort).ToString();
                var descending = (Criteria.SortOrder)sort.GetType().GetProperty("SortOrder").GetValue(sort) == Criteria.SortOrder.Descending;
                Func<object, object> key = r => Property(r, field);
                var comparer = Comparer<object>.Create(Compare);
                sorted = sorted == null ? (descending ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                    : (descending ? sorted.ThenByDescending(key, comparer) : sorted.ThenBy(key, comparer));
            }
            var ordered = sorted == null ? rows : sorted.ToList();
            var result = new TCollection();
            foreach (var row in ordered.Skip(Math.Max(start, 1) - 1).Take(end == int.MaxValue ? int.MaxValue : Math.Max(end - Math.Max(start, 1) + 1, 0)))
                ((IList)result).Add(row);
            result.GetType().GetProperty("TotalCount").SetValue(result, ordered.Count);
            return result;
        }
    }
}
