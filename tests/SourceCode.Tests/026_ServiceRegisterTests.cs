using System;
using System.Linq;
using System.Reflection;
using SourceCode.SmartObjects.Services.Management;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The CRM entity service type as the host-server stand-in sees it: two configuration keys, one service object.</summary>
    public class CrmEntityBroker
    {
        public string CRMServerURL { get; set; }
        public string OrganizationName { get; set; }

        public class Account
        {
            public int ID { get; set; }
            public string Name { get; set; }
        }
    }

    public class ServiceRegisterTests : IDisposable
    {
        private static readonly Guid CrmTypeGuid = new Guid("8C00E5E4-1396-478C-8B92-D4D492A94CEC");
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly string _connection;

        public ServiceRegisterTests()
        {
            _connection = "Host=localhost;Port=" + _server.Port + ";Integrated=True;IsPrimaryLogin=True";
            var management = new ServiceManagementServer();
            management.CreateConnection();
            management.Connection.Open(_connection);
            management.RegisterServiceType(CrmTypeGuid, "SourceCode.SmartObjects.CRM5Entity.CRMEntityService", "CRM", "", typeof(CrmEntityBroker).Assembly.Location, typeof(CrmEntityBroker).FullName);
            management.Connection.Close();
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static int Run(params string[] args)
        {
            var program = Assembly.Load("TeldaVel.Install.ServiceRegister").GetType("TeldaVel.Install.ServiceRegister.Program");
            return (int)program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void Create_RegistersInstanceAndGeneratesSmartObjects_SoValidatePasses()
        {
            Assert.Equal(1, Run("http://crm/", "Sales", _connection, "Validate"));

            Assert.Equal(0, Run("http://crm/", "Sales", _connection, "Create"));

            var instance = _server.Store.ServiceInstances.Values.Single();
            Assert.Equal("CRM_Sales", instance.Name);
            Assert.Equal("http://crm/", instance.Config.Descendants("key").Single(k => (string)k.Attribute("name") == "CRMServerURL").Value);
            Assert.Single(_server.Store.SmartObjects);
            Assert.Equal(0, Run("http://crm/", "Sales", _connection, "Validate"));
        }

        [Fact]
        public void AFailedStepExitsWithOne()
        {
            Assert.Equal(1, Run("http://crm/", "Sales"));
            Assert.Equal(1, Run("Refresh", Guid.NewGuid().ToString(), "Host=localhost;Port=9"));
        }

        [Fact]
        public void Create_ReusesTheMatchingInstance()
        {
            Run("http://crm", "Sales", _connection, "Create");
            Run("HTTP://CRM/", "sales", _connection, "Create");

            Assert.Single(_server.Store.ServiceInstances);
            Assert.Single(_server.Store.SmartObjects);
        }

        [Theory]
        [InlineData("http://crm/", "SALES", 0)]
        [InlineData("http://crm", "Marketing", 1)]
        [InlineData("http://other", "Sales", 1)]
        public void Validate_MatchesUrlAndOrganisation(string url, string organisation, int exitCode)
        {
            Run("http://crm", "Sales", _connection, "Create");

            Assert.Equal(exitCode, Run(url, organisation, _connection, "Validate"));
        }

        [Fact]
        public void Refresh_DescribesTheInstanceAgain()
        {
            Run("http://crm", "Sales", _connection, "Create");
            var instance = _server.Store.ServiceInstances.Values.Single();
            instance.ServiceObjects.Clear();

            Assert.Equal(0, Run("Refresh", instance.Guid.ToString(), _connection));

            Assert.Equal("Account", (string)instance.ServiceObjects.Single().Attribute("name"));
        }
    }
}
