using System;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.ServerManagement.SecurityManagement
{
    /// <summary>A security entity the host server knows: here, the security label it belongs to.</summary>
    [Serializable]
    public class EntityInfo
    {
        public string SecurityLabel { get; set; }
    }

    /// <summary>
    /// Security management of the host server, over a connection opened with the given host
    /// server connection string and closed on Dispose.
    /// </summary>
    public class SecurityManagement : BaseAPI, IDisposable
    {
        public const string ServerName = "SourceCode.ServerManagement.SecurityManagement.Runtime.SecurityManagementServer";

        public SecurityManagement(string connectionString)
        {
            CreateConnection().Open(connectionString);
        }

        /// <summary>
        /// The entity of the security label whose original issuer (the claims issuer a label is
        /// set up for) is the given one; null when no label has that issuer.
        /// </summary>
        public EntityInfo GetOriginalIssuerInfo(string originalIssuer)
        {
            return (EntityInfo)RemoteSessionCall(ServerName, "GetOriginalIssuerInfo", originalIssuer);
        }

        public void Dispose()
        {
            DeleteConnection();
        }
    }
}
