/*
 * Wraps each management operation as a remote call. Every public method passes the fixed server
 * name, the operation name as a string and its arguments in an object array to RemoteSessionCall,
 * inherited from BaseAPI. It then casts the returned object to the expected type. The entity
 * classes in this namespace call back into these methods through their Load, Enable, Disable and
 * Retry helpers, passing their own ID. Each operation name string must match the remote operation
 * exactly, because nothing here checks it at compile time.
 */
using System;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.EventBus.Management
{
    public class Client : SourceCode.Hosting.Client.BaseAPI.BaseAPI
    {
        /// <summary>
        /// Target passed as the first argument to every RemoteSessionCall in this class; changing
        /// it changes where all operations are sent.
        /// </summary>
        private const string MANAGEMENTSERVER = @"SourceCode.EventBus.ManagementServer.ClientServer";

        /// <summary>
        /// Convenience overload: a fresh CustomEventCriteria has empty filter and sort lists, so
        /// the request carries no filters or sorts.
        /// </summary>
        public CustomEvents GetCustomEvents()
        {
            return GetCustomEvents(new CustomEventCriteria());
        }
        public CustomEvents GetCustomEvents(CustomEventCriteria criteria)
        {
            // The cast throws InvalidCastException if the returned object is not a CustomEvents; a
            // null result passes through as null.
            return (CustomEvents)RemoteSessionCall(MANAGEMENTSERVER, "GetCustomEvents", new object[] {criteria});
        }
        public CustomEvent GetCustomEvent(int customEventID)
        {
            return (CustomEvent)RemoteSessionCall(MANAGEMENTSERVER, "GetCustomEvent", new object[] { customEventID });
        }

        /// <summary>
        /// The array holds the ID first and the criteria second; the remote side receives them by
        /// position, so swapping them changes the call.
        /// </summary>
        public LogCustomEvents GetLogCustomEvents(int customEventID, LogCustomEventCriteria criteria)
        {
            return (LogCustomEvents)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEvents", new object[] { customEventID, criteria });
        }
        public LogCustomEvent GetLogCustomEvent(int logCustomEventID)
        {
            return (LogCustomEvent)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEvent", new object[] { logCustomEventID });
        }

        public EventPolicyMappings GetEventPolicyMappings(int customEventID, EventPolicyMappingCriteria criteria)
        {
            return (EventPolicyMappings)RemoteSessionCall(MANAGEMENTSERVER, "GetEventPolicyMappings", new object[] { customEventID, criteria });
        }

        public EventPolicyMapping GetEventPolicyMapping(int eventPolicyMappingID)
        {
            return (EventPolicyMapping)RemoteSessionCall(MANAGEMENTSERVER, "GetEventPolicyMapping", new object[] { eventPolicyMappingID });
        }

        public LogEventPolicyMappings GetLogEventPolicyMappings(int eventPolicyMappingID, LogEventPolicyMappingCriteria criteria)
        {
            return (LogEventPolicyMappings)RemoteSessionCall(MANAGEMENTSERVER, "GetLogEventPolicyMappings", new object[] { eventPolicyMappingID, criteria });
        }

        /// <summary>
        /// Same remote result type as GetLogEventPolicyMappings, but keyed on a log custom event ID
        /// and sent under its own operation name.
        /// </summary>
        public LogEventPolicyMappings GetLogEventPolicyMappingsByLogCustomEventID(int logCustomEventID, LogEventPolicyMappingCriteria criteria)
        {
            return (LogEventPolicyMappings)RemoteSessionCall(MANAGEMENTSERVER, "GetLogEventPolicyMappingsByLogCustomEventID", new object[] { logCustomEventID, criteria });
        }

        public LogEventPolicyMapping GetLogEventPolicyMapping(int logEventPolicyMappingID)
        {
            return (LogEventPolicyMapping)RemoteSessionCall(MANAGEMENTSERVER, "GetLogEventPolicyMapping", new object[] { logEventPolicyMappingID });
        }


        /// <summary>
        /// This overload and the one taking customEventID send the same operation name; they differ
        /// only in the argument array, one element here versus two there.
        /// </summary>
        public LogCustomEventInstances GetLogCustomEventInstances(LogCustomEventInstanceCriteria criteria)
        {
            return (LogCustomEventInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEventInstances", new object[] { criteria });
        }

        /// <summary>
        /// The status ID goes first in the array and the criteria second, matching the order of the
        /// other keyed queries.
        /// </summary>
        public LogCustomEventInstances GetLogCustomEventInstancesByEventStatusID(int eventStatusID, LogCustomEventInstanceCriteria criteria)
        {
            return (LogCustomEventInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEventInstancesByEventStatusID", new object[] { eventStatusID, criteria });
        }

        public LogCustomEventInstances GetLogCustomEventInstances(int customEventID, LogCustomEventInstanceCriteria criteria)
        {
            return (LogCustomEventInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEventInstances", new object[] { customEventID, criteria });
        }

        public LogCustomEventInstances GetLogCustomEventInstancesByLogCustomEventID(int logCustomEventID, LogCustomEventInstanceCriteria criteria)
        {
            return (LogCustomEventInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEventInstancesByLogCustomEventID", new object[] { logCustomEventID, criteria });
        }

        public LogCustomEventInstance GetLogCustomEventInstance(int logCustomEventInstanceID)
        {
            return (LogCustomEventInstance)RemoteSessionCall(MANAGEMENTSERVER, "GetLogCustomEventInstance", new object[] { logCustomEventInstanceID });
        }

        public LogEventPolicyMappingInstances GetLogEventPolicyMappingInstances(int logCustomEventInstanceID, LogEventPolicyMappingInstanceCriteria criteria)
        {
            return (LogEventPolicyMappingInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogEventPolicyMappingInstances", new object[] { logCustomEventInstanceID, criteria });
        }

        public LogEventPolicyMappingInstances GetLogEventPolicyMappingInstancesByEventPolicyMappingID(int eventPolicyMappingID, LogEventPolicyMappingInstanceCriteria criteria)
        {
            return (LogEventPolicyMappingInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogEventPolicyMappingInstancesByEventPolicyMappingID", new object[] { eventPolicyMappingID, criteria });
        }

        public LogEventPolicyMappingInstances GetLogEventPolicyMappingInstancesByLogEventPolicyMappingID(int logEventPolicyMappingID, LogEventPolicyMappingInstanceCriteria criteria)
        {
            return (LogEventPolicyMappingInstances)RemoteSessionCall(MANAGEMENTSERVER, "GetLogEventPolicyMappingInstancesByLogEventPolicyMappingID", new object[] { logEventPolicyMappingID, criteria });
        }

        /// <summary>
        /// Passes null instead of an argument array, so the operation receives no parameters.
        /// </summary>
        public String GetCustomEventsInErrorQueue()
        {
            return (String)RemoteSessionCall(MANAGEMENTSERVER, "GetCustomEventsInErrorQueue", null);
        }

        public string[] GetClientRecorderErrors()
        {
            return (string[])RemoteSessionCall(MANAGEMENTSERVER, "GetClientRecorderErrors", null);
        }

        /// <summary>
        /// Casting the result to bool unboxes it, so a null return throws NullReferenceException
        /// rather than yielding false.
        /// </summary>
        public bool DisableCustomEvent(int customEventID)
        {
            return (bool)RemoteSessionCall(MANAGEMENTSERVER, "DisableCustomEvent", new object[] { customEventID });
        }
        public bool EnableCustomEvent(int customEventID)
        {
            return (bool)RemoteSessionCall(MANAGEMENTSERVER, "EnableCustomEvent", new object[] { customEventID });
        }

        /// <summary>
        /// The value returned by RemoteSessionCall is ignored, so this method reports nothing back
        /// to the caller.
        /// </summary>
        public void RetryLogCustomEventInstance(int logCustomEventInstanceID)
        {
            RemoteSessionCall(MANAGEMENTSERVER, "RetryLogCustomEventInstance", new object[] { logCustomEventInstanceID });
        }
        /// <summary>
        /// The message ID is sent as a string; unlike the other operations, it is not an integer
        /// key.
        /// </summary>
        public bool RetryQueueErrorItem(string messageID)
        {
            return (bool)RemoteSessionCall(MANAGEMENTSERVER, "RetryQueueErrorItem", new object[] { messageID });
        }
        /// <summary>
        /// The argument is a log custom event ID, passed unchanged as the only element of the
        /// array.
        /// </summary>
        public bool ChangeCustomEventVersion(int logCustomEventID)
        {
            return (bool)RemoteSessionCall(MANAGEMENTSERVER, "ChangeCustomEventVersion", new object[] { logCustomEventID });
        }
    }
}
