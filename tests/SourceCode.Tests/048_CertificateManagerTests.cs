using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// CertificateManager runs with its own home folder (the current user's stores); the local
    /// machine's store is shared, so each certificate made here has its own subject and is deleted.
    /// </summary>
    public class CertificateManagerTests : IDisposable
    {
        private readonly string _home = Path.Combine(Path.GetTempPath(), "certhome-" + Guid.NewGuid().ToString("N"));

        public CertificateManagerTests()
        {
            Directory.CreateDirectory(_home);
        }

        public void Dispose()
        {
            Directory.Delete(_home, true);
        }

        private (int ExitCode, string Output) Run(params string[] args) =>
            MonoProgram.Run(MonoProgram.Bin("CertificateManager.exe"), new Dictionary<string, string> { ["HOME"] = _home, ["XDG_CONFIG_HOME"] = Path.Combine(_home, ".config") }, _home, args);

        [Fact]
        public void CreateThenExportToStringThenDelete_WorkOnTheCertificateItMade()
        {
            var subject = "CN=Test " + Guid.NewGuid().ToString("N");
            var create = Run("create", subject, "pw1", "Test");
            Assert.Equal(0, create.ExitCode);
            var thumbprint = create.Output.Trim();
            try
            {
                var export = Run("exporttostring", thumbprint, "pw2");

                Assert.Equal(0, export.ExitCode);
                var exported = new X509Certificate2(Convert.FromBase64String(export.Output.Trim()), "pw2");
                Assert.Equal(thumbprint, exported.Thumbprint);
                Assert.Equal(subject, exported.Subject);
                Assert.True(exported.HasPrivateKey);
            }
            finally
            {
                Assert.Equal(0, Run("delete", thumbprint).ExitCode);
            }

            Assert.Equal(1, Run("exporttostring", thumbprint, "pw2").ExitCode);
        }

        [Theory]
        [InlineData("Invalid Command bogus", "bogus")]
        [InlineData("Index was outside the bounds", "create", "subject only")]
        [InlineData("localmachine", "import", "AAAA", "pw", "localmachine")]
        [InlineData("Could not find certificate in store!", "delete", "00", "CurrentUser", "My")]
        public void Main_ReportsBadCommandsAndExitsWithCode(string message, params string[] args)
        {
            var run = Run(args);

            Assert.Contains(message, run.Output);
            Assert.Equal(message.StartsWith("Could not find") ? 0 : 1, run.ExitCode);
        }

        [Fact]
        public void Validate_WithoutReachableDatabase_ExitsWith1()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var run = Run("validate", $"-c:Data Source=127.0.0.1,{port};Initial Catalog=db;User ID=u;Password=p;Connect Timeout=2", "-u:svc");

            Assert.Equal(1, run.ExitCode);
            Assert.Contains("Could not 'validate' please provide valid parameters", run.Output);
        }

        [Theory]
        [InlineData(null, null, "-r -n \"CN=a\" -pe -ss My -sr LocalMachine -sky signature -len 2048 -m 120 -a sha256 ")]
        [InlineData("1.3.6.1.5.5.7.3.1", null, "-n \"CN=a\" -pe -ss My -sr LocalMachine -sky exchange -eku \"1.3.6.1.5.5.7.3.1\" -sp \"Microsoft RSA SChannel Cryptographic Provider\" -sy 12 -m 120 -a sha256 ")]
        [InlineData(null, "CN=Root \"x\"", "-r -n \"CN=a\" -pe -ss My -sr LocalMachine -sky signature -len 2048 -m 120 -a sha256  -in \"CN=Root \\\"x\\\"\" -is \"Root\" -ir \"LocalMachine\"")]
        public void CreationArgs_FollowTheDesiredState(string extendedKeys, string issuedBy, string expected)
        {
            var type = Assembly.Load("CertificateManager").GetType("CertificateManager.DesiredCertificateState");
            var desired = FormatterServices.GetUninitializedObject(type);
            var state = Activator.CreateInstance(Assembly.Load("CertificateManager").GetType("CertificateManager.CertificateState"));
            var set = new Action<string, object>((field, value) => state.GetType().GetField(field).SetValue(state, value));
            set("Subject", "CN=a");
            set("ExtendedKeys", extendedKeys);
            set("IssuedBy", issuedBy);
            set("IssuerStore", "Root");
            set("IssuerLocation", "LocalMachine");

            var args = type.GetMethod("GetCreationArgs", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(desired, new[] { state });

            Assert.Equal(expected, args);
        }
    }
}
