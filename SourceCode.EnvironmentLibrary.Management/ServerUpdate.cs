/*
 * Data-contract record for one entry in the update-history lists returned by the management
 * server; unset string fields stay null and DateImplemented defaults to DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace SourceCode.EnvironmentLibrary.Management
{
    [Serializable]
    [DataContract]
    public class ServerUpdate
    {
        [DataMember]
        public string UpdateName { get; set; }

        [DataMember]
        public string TfsNumber { get; set; }

        [DataMember]
        public string TicketNumber { get; set; }

        [DataMember]
        public string VersionOfK2Patched { get; set; }

        [DataMember]
        public DateTime DateImplemented { get; set; }
    }
}
