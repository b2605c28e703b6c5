using System.Collections.Generic;

namespace SourceCode.Hosting.Client
{
    /// <summary>Host server management: which hosted servers the host runs.</summary>
    public class ManagementAPI : BaseAPI.BaseAPI
    {
        public List<string> ListHostedServers()
        {
            return new List<string>((string[])RemoteSessionCall(string.Empty, "ListHostedServers"));
        }
    }
}
