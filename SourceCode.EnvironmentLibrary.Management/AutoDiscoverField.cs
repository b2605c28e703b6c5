using System;
using System.Runtime.Serialization;

namespace SourceCode.EnvironmentLibrary.Management
{
    /// <summary>One field of the discovered environment: its name, value and field type.</summary>
    [Serializable]
    [DataContract]
    public class AutoDiscoverField
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string FieldType { get; set; }
    }
}
