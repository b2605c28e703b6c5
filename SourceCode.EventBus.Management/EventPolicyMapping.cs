/*
 * Holds one event policy mapping as a serializable record, keyed by ID and linked to its custom
 * event by CustomEventID. Two log collections stay null until the matching Load method fetches
 * them through a Client using this mapping's ID. Unlike CustomEvent, the string fields here start
 * as null.
 */
using System;

namespace SourceCode.EventBus.Management
{
    [Serializable()]
    public class EventPolicyMapping
    {
        int _id;
        int _customEventID;
        /// <summary>
        /// The SmartFunction properties below read and write these three _sf fields.
        /// </summary>
        string _sfName;
        string _sfNameSpace;
        int _sfMajorVersion;
        string _assemblyFullName;
        string _assemblyTypeName;
        string _assemblyMethodSignature;
        int _executableTypeID;
        int _policyTypeID;
        /// <summary>
        /// Stored and returned by reference: the getter hands out the same array, so changes made
        /// through it change this object's data.
        /// </summary>
        byte[] _mappingData;
        int _logID;

        /// <summary>
        /// Both collections are null until they are assigned or loaded.
        /// </summary>
        LogEventPolicyMappings _logEventPolicyMappings;
        LogEventPolicyMappingInstances _logEventPolicyMappingInstances;
        

        public EventPolicyMapping()
        {
        }

        public LogEventPolicyMappingInstances LogEventPolicyMappingInstances
        {
            get { return _logEventPolicyMappingInstances; }
            set { _logEventPolicyMappingInstances = value; }
        }

        public LogEventPolicyMappings LogEventPolicyMappings
        {
            get { return _logEventPolicyMappings; }
            set { _logEventPolicyMappings = value; }
        }

        public int LogID
        {
            get { return _logID; }
            set { _logID = value; }
        }
        public byte[] MappingData
        {
            get { return _mappingData; }
            set { _mappingData = value; }
        }
        public int PolicyTypeID
        {
            get { return _policyTypeID; }
            set { _policyTypeID = value; }
        }
        public int SmartFunctionMajorVersion
        {
            get { return _sfMajorVersion; }
            set { _sfMajorVersion = value; }
        }
        public string SmartFunctionNameSpace
        {
            get { return _sfNameSpace; }
            set { _sfNameSpace = value; }
        }
        public string SmartFunctionName
        {
            get { return _sfName; }
            set { _sfName = value; }
        }
        public string AssemblyFullName
        {
            get { return _assemblyFullName; }
            set { _assemblyFullName = value; }
        }
        public string AssemblyMethodSignature
        {
            get { return _assemblyMethodSignature; }
            set { _assemblyMethodSignature = value; }
        }
        public string AssemblyTypeName
        {
            get { return _assemblyTypeName; }
            set { _assemblyTypeName = value; }
        }
        public int ExecutableTypeID
        {
            get { return _executableTypeID; }
            set { _executableTypeID = value; }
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
        /// Uses the ByEventPolicyMappingID operation with this mapping's ID and empty criteria,
        /// replacing any earlier result.
        /// </summary>
        public void LoadLogEventPolicyMappingInstances(Client managementClient)
        {
            _logEventPolicyMappingInstances = managementClient.GetLogEventPolicyMappingInstancesByEventPolicyMappingID(_id, new LogEventPolicyMappingInstanceCriteria());
        }
        /// <summary>
        /// Passes this mapping's ID as the first argument of GetLogEventPolicyMappings, with empty
        /// criteria; every call goes to the server again.
        /// </summary>
        public void LoadLogEventPolicyMappings(Client managementClient)
        {
            _logEventPolicyMappings = managementClient.GetLogEventPolicyMappings(_id, new LogEventPolicyMappingCriteria());
        }
    }
}
