/*
 * Holds one occurrence of a custom event as a serializable record, with its raise and execution
 * dates and a status ID. Its list of policy mapping instances stays null until loaded through a
 * Client. Retry forwards this instance's ID to the server.
 */
using System; 

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class LogCustomEventInstance
    {
        int _id;
        int _customEventID;
        Guid _customEventInstanceGuid;
        /// <summary>
        /// Both dates are nullable, and their getters return DateTime.MinValue when unset.
        /// </summary>
        DateTime? _raised;
        int _serviceID;
        int _customEventLogID;
        DateTime? _executionDate;
        int _statusID;

        /// <summary>
        /// Null until it is assigned or loaded.
        /// </summary>
        LogEventPolicyMappingInstances _logEventPolicyMappingInstances;
        

        public LogCustomEventInstance()
        {
        }

        public LogEventPolicyMappingInstances LogEventPolicyMappingInstances
        {
            get { return _logEventPolicyMappingInstances; }
            set { _logEventPolicyMappingInstances = value; }
        }

        public int StatusID
        {
            get { return _statusID; }
            set { _statusID = value; }
        }
        public DateTime ExecutionDate
        {
            get { if (_executionDate == null) { return DateTime.MinValue; } return (DateTime)_executionDate; }
            set { _executionDate = value; }
        }
        public int CustomEventLogID
        {
            get { return _customEventLogID; }
            set { _customEventLogID = value; }
        }
        public int ServiceID
        {
            get { return _serviceID; }
            set { _serviceID = value; }
        }
        public DateTime Raised
        {
            get { if (_raised == null) { return DateTime.MinValue; } return (DateTime)_raised; }
            set { _raised = value; }
        }
        public Guid CustomEventInstanceGuid
        {
            get { return _customEventInstanceGuid; }
            set { _customEventInstanceGuid = value; }
        }
        public int CustomEventID
        {
            get { return _customEventID; }
            set { _customEventID = value; }
        }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Passes this instance's ID as the logCustomEventInstanceID of
        /// GetLogEventPolicyMappingInstances, with empty criteria, replacing any earlier list.
        /// </summary>
        public void LoadLogEventPolicyMappingInstances(Client managementClient)
        {
            _logEventPolicyMappingInstances = managementClient.GetLogEventPolicyMappingInstances(_id, new LogEventPolicyMappingInstanceCriteria());
        }
        /// <summary>
        /// Changes no local field, so StatusID keeps its old value after the call.
        /// </summary>
        public void RetryLogCustomEventInstance(Client managementClient)
        {
            managementClient.RetryLogCustomEventInstance(_id);
        }
    }
}
