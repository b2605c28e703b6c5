/*
 * Data-contract record pairing one realm URI with its audience URIs; the constructor creates an
 * empty audience list so callers can add entries without a null check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SourceCode.EnvironmentLibrary.Management
{
    [Serializable]
    [DataContract]
    public class AutoDiscoverRelyingPartyRealm
    {
        public AutoDiscoverRelyingPartyRealm()
        {
            this.AudienceUri = new List<string>();
        }

        [DataMember]
        public string RealmUri  { get; set; }

        [DataMember]
        public IList<string> AudienceUri { get; set; }
    }
}
