using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SourceCode.Tests
{
    public class Part072ConfigSFTests
    {
        [Theory]
        [InlineData("Wizards", "SourceCode.WebDesigner.Config.Wizards")]
        [InlineData("EventManager", "SourceCode.WebDesigner.Config.EventPlatform.EventManager")]
        [InlineData("CtxPlugin.WorkflowContextPlugin", "SourceCode.WebDesigner.Config.CtxPlugin.WorkflowContextPlugin.WorkflowContextPlugin")]
        [InlineData("Security.Identities", "SourceCode.WebDesigner.Config.Security.Identities")]
        public void HostResolvesTheSFServicesByName(string name, string sharedService)
        {
            object service = Part066ConfigSATests.HostCreate("SourceCode.WebDesigner.Config.SF." + name + ", SourceCode.WebDesigner.Config.SF", new Part066ConfigSATests.IdentityService());

            Assert.Equal(sharedService, service.GetType().BaseType.FullName);
        }

        /// <summary>
        /// No SQL Server here: the configured designer database is a loopback port that takes the
        /// connection and drops it. The call runs in an application domain of its own whose config
        /// file names that database, as the web designer's does.
        /// </summary>
        [Theory]
        [InlineData("step")]
        [InlineData("category")]
        public void SwitchingStepsRunsTheStoredProcedureOnTheConfiguredDatabase(string call)
        {
            var database = new TcpListener(IPAddress.Loopback, 0);
            database.Start();
            int connections = 0;
            database.BeginAcceptTcpClient(ar => { try { var client = database.EndAcceptTcpClient(ar); connections++; client.Close(); } catch (ObjectDisposedException) { } }, null);
            string dir = Path.Combine(Path.GetTempPath(), "part072-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string config = Path.Combine(dir, "web.config");
            File.WriteAllText(config, "<configuration><appSettings><add key='ConnectionString' value='Data Source=127.0.0.1,"
                + ((IPEndPoint)database.LocalEndpoint).Port + ";Initial Catalog=Designer;User ID=u;Password=p;Connect Timeout=5;Pooling=false' /></appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("part072", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.SetData("call", call);
                domain.DoCallBack(CallWizards);

                Assert.Equal("SqlException", domain.GetData("error"));
                Assert.Equal(1, connections);
            }
            finally
            {
                AppDomain.Unload(domain);
                database.Stop();
                Directory.Delete(dir, true);
            }
        }

        static void CallWizards()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            var wizards = new SourceCode.WebDesigner.Config.SF.Wizards();
            try
            {
                if ((string)domain.GetData("call") == "step")
                    wizards.UpdateStepActivationStatus(3, true);
                else
                    wizards.UpdateStepActivationStatusPerCategory(2, false);
            }
            catch (Exception e)
            {
                domain.SetData("error", e.GetType().Name);
            }
        }
    }
}
