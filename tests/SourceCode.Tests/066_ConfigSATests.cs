using System;
using System.Linq;
using System.Reflection;
using SourceCode.Hosting.Server.Interfaces;
using SourceCode.WebDesigner.ServerProvider;
using Xunit;

namespace SourceCode.Tests
{
    public class Part066ConfigSATests
    {
        internal class IdentityService : IIdentityService
        {
        }

        /// <summary>
        /// What the web designer's service host does: resolves a service by type name and passes it
        /// the host services its RequireServices attribute names.
        /// </summary>
        internal static object HostCreate(string typeName, params object[] hostServices)
        {
            Type type = Type.GetType(typeName, true);
            Type[] required = type.GetCustomAttribute<RequireServicesAttribute>()?.Services ?? new Type[0];
            return Activator.CreateInstance(type, required.Select(s => hostServices.First(s.IsInstanceOfType)).ToArray());
        }

        [Theory]
        [InlineData("Categories", "SourceCode.WebDesigner.Config.Categories")]
        [InlineData("HostConfig", "SourceCode.WebDesigner.Config.HostConfig")]
        [InlineData("EventManager", "SourceCode.WebDesigner.Config.EventPlatform.EventManager")]
        [InlineData("CustomSteps", "SourceCode.WebDesigner.Config.CustomSteps.CustomSteps")]
        [InlineData("CtxPlugin.InlineFunctionsPlugin", "SourceCode.WebDesigner.Config.CtxPlugin.InlineFunctionPlugin.InlineFunctionPlugin")]
        [InlineData("Security.Identities", "SourceCode.WebDesigner.Config.Security.Identities")]
        public void HostResolvesTheSAServicesByName(string name, string sharedService)
        {
            object service = HostCreate("SourceCode.WebDesigner.Config.SA." + name + ", SourceCode.WebDesigner.Config.SA", new IdentityService());

            Assert.Equal(sharedService, service.GetType().BaseType.FullName);
        }
    }
}
