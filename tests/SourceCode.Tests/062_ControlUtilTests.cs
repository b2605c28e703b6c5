using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>Runs controlutil as its own process against the host-server stand-in.</summary>
    public class ControlUtilTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly string _workFolder = Path.Combine(Path.GetTempPath(), "controlutil-" + Guid.NewGuid().ToString("N"));
        private readonly string _controls = typeof(SampleControls.SampleTextBox).Assembly.Location;

        public ControlUtilTests()
        {
            Directory.CreateDirectory(_workFolder);
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_workFolder, true);
        }

        private int Run(string arguments, out string output)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SourceCode.Forms.Controls.Web.SDK.Installer.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments + " -host:localhost -port:" + _server.Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = _workFolder
            };
            using (var process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void Register_StoresTheDefinitionAndListShowsIt()
        {
            string output;
            Assert.Equal(0, Run("register \"-assembly:" + _controls + "\"", out output));

            var control = _server.Store.ControlTypes.Single();
            Assert.Equal("Sample Text Box", control.DisplayName);
            Assert.Equal(new[] { "OnChange", "OnFocus" }, control.Events);
            Assert.True(control.Methods.Single().Parameters.Single().IsRequired);
            Assert.Equal("SampleControls.SampleTextBox, SampleControls", control.Implementations.Single().FullName);
            Assert.Single(_server.Store.ControlTypeFiles);

            Assert.Equal(0, Run("list", out output));
            Assert.Contains("SampleTextBox:Input=SampleControls.SampleTextBox", output);
        }

        [Fact]
        public void Register_Twice_UpdatesTheExistingControl()
        {
            string output;
            Run("register \"-assembly:" + _controls + "\"", out output);

            Assert.Equal(0, Run("register \"-assembly:" + _controls + "\"", out output));

            Assert.Contains("Control exists, updating definition", output);
            Assert.Single(_server.Store.ControlTypes);
        }

        [Fact]
        public void Deregister_RemovesTheControl_AndClearControlCacheDropsItsFiles()
        {
            string output;
            Run("register \"-assembly:" + _controls + "\"", out output);

            Assert.Equal(0, Run("deregister -control:SampleTextBox", out output));
            Assert.Empty(_server.Store.ControlTypes);
            Assert.Single(_server.Store.ControlTypeFiles);

            Assert.Equal(0, Run("clearcontrolcache", out output));
            Assert.Empty(_server.Store.ControlTypeFiles);
        }

        [Fact]
        public void Deregister_ByAssemblyRemovesItsControls_AndAnUnknownControlIsNoFailure()
        {
            string output;
            Run("register \"-assembly:" + _controls + "\"", out output);

            Assert.Equal(0, Run("deregister -control:NoSuchControl", out output));
            Assert.Contains("is not registered", output);
            Assert.Equal(0, Run("deregister \"-assembly:" + _controls + "\"", out output));
            Assert.Empty(_server.Store.ControlTypes);
        }

        [Theory]
        [InlineData("", 1)]
        [InlineData("register", 1)]
        [InlineData("register -assembly:missing.dll", -1)]
        public void BadArguments_GiveHelpOrFailure(string arguments, int exitCode)
        {
            string output;
            var code = Run(arguments, out output);
            Assert.Equal(exitCode, code == 255 ? -1 : code);
        }
    }
}
