using System.IO;
using Xunit;

namespace SourceCode.Tests
{
    public class SetupTests
    {
        [Fact]
        public void Main_StartsSetupManagerWithTheArgumentsAndReturnsItsExitCode()
        {
            using (var medium = new InstallMedium())
            {
                var run = MonoProgram.Run(Path.Combine(medium.Root, "Installation", "setup.exe"), medium.Environment, null, "/exitcode:7", "two words");

                Assert.Equal(7, run.ExitCode);
                Assert.Contains("exit 7: [/exitcode:7] [two words]", File.ReadAllText(medium.SetupManagerLog));
            }
        }

        [Fact]
        public void Main_PassesOnAnArgumentThatNamesTheLauncherUnchanged()
        {
            using (var medium = new InstallMedium())
            {
                MonoProgram.Run(Path.Combine(medium.Root, "Installation", "setup.exe"), medium.Environment, null, "/exitcode:0", "/config:setup.exe.config");

                Assert.Contains("exit 0: [/exitcode:0] [/config:setup.exe.config]", File.ReadAllText(medium.SetupManagerLog));
            }
        }
    }
}
