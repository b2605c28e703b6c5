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

        /// <summary>The user manager (provider) that authenticates the label's users.</summary>
        public string GetLabelProvider(string label)
        {
            return (string)RemoteSessionCall(ServerName, "GetLabelProvider", label);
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

namespace SourceCode.Security.UserRoleManager.Management
{
    /// <summary>A role: a named set of users and groups the server grants rights to.</summary>
    [Serializable]
    public class Role
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>Manages the roles of the host server's user-role manager.</summary>
    public class UserRoleManager : BaseAPI
    {
        public List<Role> GetRoles()
        {
            return (List<Role>)RemoteSessionCall(Client.UserRoleManagerServer.ServerName, "GetRoles");
        }
    }
}
