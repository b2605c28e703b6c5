using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using Xunit;

namespace SourceCode.Tests
{
    public class DeployPackageTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "deploy-" + Guid.NewGuid().ToString("N"));

        public DeployPackageTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static (int ExitCode, string Output) Run(params string[] args) => MonoProgram.Run(MonoProgram.Bin("DeployPackage.exe"), null, null, args);

        [Fact]
        public void Main_DeploysPackagePrintingProgressWithPasswordMasked()
        {
            var package = Path.Combine(_folder, "Forms.kspx");
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(zip.CreateEntry("Items/Form1.xml").Open())) writer.Write("<form/>");
                using (var writer = new StreamWriter(zip.CreateEntry("Items/View1.xml").Open())) writer.Write("<view/>");
            }

            var run = Run(package, "Host=localhost;Port=5555;Password=Secret1");

            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Deploying Forms.kspx: Item 1 of 2: Items/Form1.xml", run.Output);
            Assert.Contains("Deploying Forms.kspx: Completed, 2 item(s) deployed", run.Output);
            Assert.Contains("Password=****", run.Output);
            Assert.DoesNotContain("Secret1", run.Output);
        }

        [Fact]
        public void Main_MissingConnectionString_ExitsWith1()
        {
            var run = Run(Path.Combine(_folder, "Forms.kspx"));

            Assert.Equal(1, run.ExitCode);
            Assert.Contains("IndexOutOfRangeException", run.Output);
        }

        [Fact]
        public void Main_ErrorRecordFromDeployment_ExitsWith1()
        {
            var package = Path.Combine(_folder, "Broken.kspx");
            File.WriteAllText(package, "not a package");

            var run = Run(package, "Host=localhost");

            Assert.Equal(1, run.ExitCode);
            Assert.Contains("Powershell exited. State: Completed", run.Output);
            Assert.Contains("Error: System.IO.InvalidDataException", run.Output);
        }

        [Theory]
        [InlineData("Host=x;Pwd = abc;Port=1", "Host=x;Pwd=****;Port=1")]
        [InlineData("PASSWORD=a b c", "PASSWORD=****")]
        [InlineData(null, "")]
        public void HidePassword_MasksThePasswordValueOnly(string connectionString, string expected)
        {
            var hidePassword = Assembly.Load("DeployPackage").GetType("DeployPackage.Program").GetMethod("HidePassword", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal(expected, hidePassword.Invoke(null, new object[] { connectionString }));
        }
    }
}
