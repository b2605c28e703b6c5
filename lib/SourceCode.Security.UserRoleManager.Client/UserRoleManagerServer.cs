using System;
using System.Collections.Generic;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Security.UserRoleManager.Client
{
    /// <summary>Users, roles and security labels of the host server.</summary>
    public class UserRoleManagerServer : BaseAPI
    {
        public const string ServerName = "SourceCode.Security.UserRoleManager.Runtime.UserRoleManagerServer";

        /// <summary>The security labels the server knows.</summary>
        public string[] GetLabels()
        {
            return (string[])RemoteSessionCall(ServerName, "GetLabels");
        }
    }
}

namespace SourceCode.Security.OAuth
{
    /// <summary>An OAuth resource a service instance can authenticate against.</summary>
    [Serializable]
    public class OAuthResource
    {
        public Guid ResourceID { get; set; }
        public string ResourceName { get; set; }
    }

    /// <summary>OAuth resources registered on the host server.</summary>
    public class OAuthManagement : BaseAPI
    {
        public const string ServerName = "SourceCode.Security.OAuth.Runtime.OAuthManagementServer";

        public List<OAuthResource> GetOAuthResources()
        {
            return (List<OAuthResource>)RemoteSessionCall(ServerName, "GetOAuthResources");
        }
    }
}
