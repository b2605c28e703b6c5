using System.IO;
using Xunit;

namespace SourceCode.Tests
{
    public class LauncherTests
    {
        /// <summary>The install chain: PostExtract records the medium, Launcher finds setup through it, setup starts the setup manager.</summary>
        [Fact]
        public void AfterPostExtract_LauncherStartsSetupOfTheExtractedMedium()
        {
            using (var medium = new InstallMedium())
            {
                Assert.Equal(0, MonoProgram.Run(Path.Combine(medium.Root, "Bin", "PostExtract.exe"), medium.Environment, null).ExitCode);

                var run = MonoProgram.Run(Path.Combine(medium.Root, "Launch", "Launcher.exe"), medium.Environment, null);

                Assert.Equal(0, run.ExitCode);
                Assert.DoesNotContain("Could not start", run.Output);
                Assert.Contains("exit 0:", medium.WaitForSetupManager());
            }
        }

        [Theory]
        [InlineData(@"SOFTWARE\Wow6432Node\SourceCode", true)]
        [InlineData(@"SOFTWARE\SourceCode", true)]
        [InlineData(@"SOFTWARE\Other", false)]
        public void Main_ReadsExtractLocationFromWow6432NodeElseSourceCode(string key, bool started)
        {
            using (var medium = new InstallMedium())
            {
                medium.WriteRegistryValue(key, "ExtractLocation", "string", medium.Root);

                var run = MonoProgram.Run(Path.Combine(medium.Root, "Launch", "Launcher.exe"), medium.Environment, null);

                Assert.Equal(0, run.ExitCode);
                Assert.Equal(!started, run.Output.Contains("Could not start the SourceCode Setup Manager"));
                if (started)
                {
                    Assert.NotNull(medium.WaitForSetupManager());
                }
            }
        }

        [Fact]
        public void Main_PrefersSetupBesideItself()
        {
            using (var medium = new InstallMedium())
            {
                var launch = Path.Combine(medium.Root, "Launch");
                File.Copy(Path.Combine(medium.Root, "Installation", "setup.exe"), Path.Combine(launch, "setup.exe"));
                File.Copy(Path.Combine(medium.Root, "Installation", "SourceCode.SetupManager.exe"), Path.Combine(launch, "SourceCode.SetupManager.exe"));

                Assert.Equal(0, MonoProgram.Run(Path.Combine(launch, "Launcher.exe"), medium.Environment, null).ExitCode);

                for (var i = 0; i < 120 && !File.Exists(Path.Combine(launch, "SourceCode.SetupManager.log")); i++)
                {
                    System.Threading.Thread.Sleep(500);
                }

                Assert.True(File.Exists(Path.Combine(launch, "SourceCode.SetupManager.log")));
                Assert.False(File.Exists(medium.SetupManagerLog));
            }
        }
    }
}
