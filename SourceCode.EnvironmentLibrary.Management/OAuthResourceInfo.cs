/*
 * Data-contract pair of identifiers returned by GetOAuthResourceForAad: a realm id and a resource
 * id, both plain strings that may be null.
 */
using System;
using System.Runtime.Serialization;

namespace SourceCode.EnvironmentLibrary.Management
{
    [Serializable]
    [DataContract]
    public class OAuthResourceInfo
    {
        [DataMember]
        public string RealmId { get; set; }

        [DataMember]
        public string ResourceId { get; set; }
    }
}
