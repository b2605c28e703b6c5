/*
 * Subclasses the shared security Identities type, which can only be built with an IIdentityService
 * instance, and adds no behaviour of its own.
 */
using SourceCode.Hosting.Server.Interfaces;
using SourceCode.WebDesigner.Config;
using SourceCode.WebDesigner.ServerProvider;

namespace SourceCode.WebDesigner.Config.SA.Security
{
    /// <summary>
    /// The attribute names the same service type that the constructor takes.
    /// </summary>
    [RequireServices(new[] { typeof(IIdentityService) })]
    public class Identities : SourceCode.WebDesigner.Config.Security.Identities
    {
        // Passes the supplied service unchanged to the base constructor and adds no other logic.
        public Identities(IIdentityService identityService) : base(identityService)
        {
        }
    }
}
