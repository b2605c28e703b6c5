using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// Runs the program as the installer does. The forms-services library it loads by path is
    /// built here: a FormsServices that keeps its settings as marker files beside itself.
    /// </summary>
    public class Part051CrossDomainCheckTests : IDisposable
    {
        const string FormsServices = @"
namespace SourceCode.Office.InfoPath.Server.Administration {
  public class FormsServices {
    bool _allow = System.IO.File.Exists(F(""allow""));
    static string F(string name) { return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FormsServices).Assembly.Location), name); }
    public bool IsLocalServerFarmAvailable { get { return System.IO.File.Exists(F(""farm"")); } }
    public bool AllowUserFormCrossDomainDataConnections { get { return _allow; } set { _allow = value; } }
    public void Update() { if (_allow) System.IO.File.WriteAllText(F(""allow""), """"); else System.IO.File.Delete(F(""allow"")); }
  }
}";
        readonly string _installDir = Path.Combine(Path.GetTempPath(), "part051-" + Guid.NewGuid().ToString("N"));
        string Solutions => Path.Combine(_installDir, @"Configuration\SPSolutions");

        public void Dispose() => Directory.Delete(_installDir, true);

        void Install(string dllName, bool farm, bool allow)
        {
            Directory.CreateDirectory(Solutions);
            var options = new CompilerParameters { OutputAssembly = Path.Combine(Solutions, dllName) };
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, FormsServices);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            if (farm) File.WriteAllText(Path.Combine(Solutions, "farm"), "");
            if (allow) File.WriteAllText(Path.Combine(Solutions, "allow"), "");
        }

        (int code, string output) Run(params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrossDomainCheck.exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }

        [Fact]
        public void Validate_ReportsWhetherCrossDomainConnectionsAreAllowed()
        {
            Install("SourceCode.Office14.InfoPath.Server.dll", farm: true, allow: false);
            var (code, output) = Run("validate", _installDir, "14");
            Assert.Equal(1, code);
            Assert.Contains("'AllowUserFormCrossDomainDataConnections' result: 'False'.", output);
        }

        [Fact]
        public void Repair_AllowsThemAndValidateThenPasses()
        {
            Install("SourceCode.Office14.InfoPath.Server.dll", farm: true, allow: false);
            Assert.Equal(0, Run("REPAIR", _installDir, "14").code);
            Assert.True(File.Exists(Path.Combine(Solutions, "allow")));
            Assert.Equal(0, Run("VALIDATE", _installDir, "14").code);
        }

        [Fact]
        public void Office14WithoutTheLocalFarm_CannotRepairAndSkipsTheCheck()
        {
            Install("SourceCode.Office14.InfoPath.Server.dll", farm: false, allow: false);
            var (code, output) = Run("REPAIR", _installDir, "14");
            Assert.Equal(1, code);
            Assert.Contains("User does not have office DB permissions.", output);
            Assert.False(File.Exists(Path.Combine(Solutions, "allow")));

            (code, output) = Run("VALIDATE", _installDir, "14");
            Assert.Equal(1, code);
            Assert.DoesNotContain("result:", output);
        }

        [Fact]
        public void Office12_LoadsItsOwnLibraryAndSkipsTheFarmCheck()
        {
            Install("SourceCode.Office.InfoPath.Server.dll", farm: false, allow: true);
            var (code, output) = Run("VALIDATE", _installDir, "12");
            Assert.Equal(0, code);
            Assert.Contains("Office 12 detected.", output);
            Assert.Equal(1, Run("VALIDATE", _installDir, "14").code);
            (code, output) = Run("REPAIR", _installDir, "12");
            Assert.Equal(0, code);
            Assert.DoesNotContain("Office 14", output);
        }

        [Theory]
        [InlineData("VALIDATE", "$ERROR:")]
        [InlineData("CHECK", "Flavour: 14")]
        public void MissingLibraryOrUnknownCommand_Fails(string command, string expected)
        {
            Directory.CreateDirectory(_installDir);
            var (code, output) = Run(command, _installDir, "14");
            Assert.Equal(1, code);
            Assert.Contains(expected, output);
        }

        [Fact]
        public void MissingArguments_Fail()
        {
            Directory.CreateDirectory(_installDir);
            var (code, output) = Run("VALIDATE");
            Assert.Equal(1, code);
            Assert.Contains("Error runn cross domain utility", output);
        }
    }
}
