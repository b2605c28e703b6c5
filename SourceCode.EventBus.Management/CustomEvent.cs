/*
 * Holds one custom event's fields as a serializable record, plus three child collections. Each
 * collection stays null until the matching Load method fetches it through a Client using this
 * event's ID. Enable and Disable forward that same ID to the server. An unset creation date reads
 * back as DateTime.MinValue.
 */
using System;
using System.Xml.Serialization;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class CustomEvent
    {
        /// <summary>
        /// String fields start as empty strings, so their getters return null only if a caller
        /// assigns null.
        /// </summary>
        string _name = "";
        string _description = "";
        /// <summary>
        /// Nullable so that an unset creation date is recorded as null; the public getter hides
        /// this by returning DateTime.MinValue.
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
        int _logID;

        /// <summary>
        /// The constructor does not fill these three collections; each stays null until it is
        /// assigned or loaded.
        /// </summary>
        EventPolicyMappings _eventPolicyMappings;
        LogCustomEvents _logCustomEvents;
        LogCustomEventInstances _logCustomEventInstances;

        public CustomEvent()
        {
        }

        public LogCustomEventInstances LogCustomEventInstances
        {
            get { return _logCustomEventInstances; }
            set { _logCustomEventInstances = value; }
        }

        public LogCustomEvents LogCustomEvents
        {
            get { return _logCustomEvents; }
            set { _logCustomEvents = value; }
        }

        public EventPolicyMappings EventPolicyMappings
        {
            get { return _eventPolicyMappings; }
            set { _eventPolicyMappings = value; }
        }

        public int LogID
        {
            get { return _logID; }
            set { _logID = value; }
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
        /// <summary>
        /// Backed by the string field _objectBrowserGuid, so the value is never parsed or checked
        /// as a Guid.
        /// </summary>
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
            // Example: a new instance returns DateTime.MinValue; once DateCreated is set to a
            // date, that same date is returned.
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
        /// Replaces any earlier list with a fresh server result that uses empty criteria, so no
        /// filter or sort is applied; calling it twice makes two remote calls.
        /// </summary>
        public void LoadLogCustomEventInstances(Client managementClient)
        {
            _logCustomEventInstances = managementClient.GetLogCustomEventInstances(_id, new LogCustomEventInstanceCriteria());
        }
        public void LoadLogCustomEvents(Client managementClient)
        {
            _logCustomEvents = managementClient.GetLogCustomEvents(_id, new LogCustomEventCriteria());
        }
        public void LoadEventPolicyMappings(Client managementClient)
        {
            _eventPolicyMappings = managementClient.GetEventPolicyMappings(_id, new EventPolicyMappingCriteria());
        }
        /// <summary>
        /// Returns the server's answer but leaves the local Disabled property unchanged; it keeps
        /// its old value until it is set or the event is fetched again.
        /// </summary>
        public bool DisableCustomEvent(Client managementClient)
        {
            return managementClient.DisableCustomEvent(_id);
        }
        public bool EnableCustomEvent(Client managementClient)
        {
            return managementClient.EnableCustomEvent(_id);
        }
    }
}
