namespace SourceCode.Hosting.Server.Interfaces
{
    /// <summary>
    /// The host server's identity service, handed by the service host to the services that
    /// declare they need it.
    /// </summary>
    public interface IIdentityService
    {
    }
}
