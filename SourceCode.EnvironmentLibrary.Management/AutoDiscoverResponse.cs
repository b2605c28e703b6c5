/*
 * Data-contract payload describing a server as reported by auto-discovery: product versions and
 * license flags keyed by name, the install type, the environment fields and the relying-party
 * realms. Four properties are backed by explicit private fields, while RelyingPartyRealms is
 * auto-implemented. Nothing is initialized here, so every member is null until it is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SourceCode.EnvironmentLibrary.Management
{
    [Serializable]
    [DataContract]
    public class AutoDiscoverResponse
    {
        [DataMember]
        public Dictionary<string, string> ProductVersions
        {
            get { return m_productVersions; }
            set { m_productVersions = value; }
        }

        [DataMember]
        public string InstallType
        {
            get { return m_InstallType; }
            set { m_InstallType = value; }
        }

        /// <summary>
        /// Maps a name to a licensed flag; a missing key and a false value are distinct cases for a
        /// reader.
        /// </summary>
        [DataMember]
        public Dictionary<string, bool> ProductLicenses
        {
            get { return m_productLicenses; }
            set { m_productLicenses = value; }
        }

        [DataMember]
        public AutoDiscoverEnvironment Environment
        {
            get { return m_environment; }
            set { m_environment = value; }
        }

        [DataMember]
        public IList<AutoDiscoverRelyingPartyRealm> RelyingPartyRealms { get; set; }

        private Dictionary<string, string> m_productVersions;
        private string m_InstallType;
        private Dictionary<string, bool> m_productLicenses;
        private AutoDiscoverEnvironment m_environment;
    }
}
