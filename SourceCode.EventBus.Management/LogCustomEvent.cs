/*
 * Holds one logged version of a custom event. It has the same descriptive fields as CustomEvent,
 * plus the CustomEventID it belongs to and a CurrentVersion flag. Its two child collections stay
 * null until loaded through a Client. Loading uses the ByLogCustomEventID operations, keyed on
 * this record's own ID.
 */
using System;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class LogCustomEvent
    {
        /// <summary>
        /// String fields default to empty strings, so their getters do not return null until a
        /// caller assigns null.
        /// </summary>
        string _name = "";
        string _description = "";
        /// <summary>
        /// Null until set; the DateCreated getter maps null to DateTime.MinValue.
        /// </summary>
        DateTime? _dateCreated;
        string _user = "";
        Guid _eventGuid;
        string _objectBrowserGuid = "";
        string _eventName = "";
        string _eventData = "";
        int _eventTypeID;        
        bool _disabled;
        bool _repair;
        int _id;
        /// <summary>
        /// Links this log record to its CustomEvent; ID is this record's own key, and the Load
        /// methods use ID, not this field.
        /// </summary>
        int _customEventID;
        bool _currentVersion;

        LogEventPolicyMappings _logEventPolicyMappings;
        LogCustomEventInstances _logCustomEventInstances;
        

        public LogCustomEvent()
        {
        }

        public LogCustomEventInstances LogCustomEventInstances
        {
            get { return _logCustomEventInstances; }
            set { _logCustomEventInstances = value; }
        }

        public LogEventPolicyMappings LogEventPolicyMappings
        {
            get { return _logEventPolicyMappings; }
            set { _logEventPolicyMappings = value; }
        }

        public bool CurrentVersion
        {
            get { return _currentVersion; }
            set { _currentVersion = value; }
        }
        public int CustomEventID
        {
            get { return _customEventID; }
            set { _customEventID = value; }
        }
        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }
        public bool Repair
        {
            get { return _repair; }
            set { _repair = value; }
        }
        public int EventTypeID
        {
            get { return _eventTypeID; }
            set { _eventTypeID = value; }
        }
        public string EventData
        {
            get { return _eventData; }
            set { _eventData = value; }
        }
        public string EventName
        {
            get { return _eventName; }
            set { _eventName = value; }
        }
        public string ObjectBrowserID
        {
            get { return _objectBrowserGuid; }
            set { _objectBrowserGuid = value; }
        }
        public Guid EventGuid
        {
            get { return _eventGuid; }
            set { _eventGuid = value; }
        }
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }
        public DateTime DateCreated
        {
            // A return of DateTime.MinValue means the date was either never set or explicitly set
            // to that value; the getter cannot tell them apart.
            get { if (_dateCreated == null) { return DateTime.MinValue; } return (DateTime)_dateCreated; }
            set { _dateCreated = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Each call makes a fresh remote request with empty criteria and overwrites the previous
        /// list.
        /// </summary>
        public void LoadLogCustomEventInstances(Client managementClient)
        {
            _logCustomEventInstances = managementClient.GetLogCustomEventInstancesByLogCustomEventID(_id, new LogCustomEventInstanceCriteria());
        }
        public void LoadLogEventPolicyMappings(Client managementClient)
        {
            _logEventPolicyMappings = managementClient.GetLogEventPolicyMappingsByLogCustomEventID(_id, new LogEventPolicyMappingCriteria());
        }
  }
}
