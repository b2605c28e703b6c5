using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>Runs a program of the build under Mono, as its README command does.</summary>
    internal static class MonoProgram
    {
        public static string Bin(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);

        public static (int ExitCode, string Output) Run(string exe, IDictionary<string, string> environment, string workingDirectory, params string[] args)
        {
            var quoted = new[] { exe }.Concat(args).Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
            var info = new ProcessStartInfo("mono", string.Join(" ", quoted))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = workingDirectory ?? Path.GetTempPath()
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (var variable in environment ?? new Dictionary<string, string>())
            {
                info.EnvironmentVariables[variable.Key] = variable.Value;
            }

            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), exe + " did not end");
                return (process.ExitCode, output + error.Result);
            }
        }
    }

    /// <summary>
    /// An extracted install medium in a temp folder with its own Mono registry:
    /// Bin/PostExtract.exe, Installation/setup.exe with the setup manager, Pages/Splash.html, and a
    /// launcher folder elsewhere.
    /// </summary>
    internal sealed class InstallMedium : IDisposable
    {
        public InstallMedium()
        {
            this.Root = Path.Combine(Path.GetTempPath(), "medium-" + Guid.NewGuid().ToString("N"));
            foreach (var folder in new[] { "Bin", "Installation", "Pages", "Launch" })
            {
                Directory.CreateDirectory(Path.Combine(this.Root, folder));
            }

            File.Copy(MonoProgram.Bin("PostExtract.exe"), Path.Combine(this.Root, "Bin", "PostExtract.exe"));
            File.Copy(MonoProgram.Bin("Launcher.exe"), Path.Combine(this.Root, "Launch", "Launcher.exe"));
            File.Copy(MonoProgram.Bin("Setup.exe"), Path.Combine(this.Root, "Installation", "setup.exe"));
            File.Copy(MonoProgram.Bin("SourceCode.SetupManager.exe"), Path.Combine(this.Root, "Installation", "SourceCode.SetupManager.exe"));
            File.WriteAllText(Path.Combine(this.Root, "Pages", "Splash.html"), "<html></html>");
            this.WriteRegistryValue(@"software\microsoft\net framework setup\ndp\v4\client", "Release", "int", "528040");
        }

        public string Root { get; }

        public string Registry => Path.Combine(this.Root, "Registry");

        public Dictionary<string, string> Environment => new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = this.Registry };

        public string SetupManagerLog => Path.Combine(this.Root, "Installation", "SourceCode.SetupManager.log");

        /// <summary>Writes a value into the medium's registry the way Mono keeps it (one values.xml a key).</summary>
        public void WriteRegistryValue(string key, string name, string type, string value)
        {
            var folder = Path.Combine(new[] { this.Registry, "LocalMachine" }.Concat(key.ToLowerInvariant().Split('\\')).ToArray());
            Directory.CreateDirectory(folder);
            new XElement("values", new XElement("value", new XAttribute("name", name), new XAttribute("type", type), value)).Save(Path.Combine(folder, "values.xml"));
        }

        public string ReadRegistryValue(string key, string name)
        {
            var file = Path.Combine(new[] { this.Registry, "LocalMachine" }.Concat(key.ToLowerInvariant().Split('\\')).Concat(new[] { "values.xml" }).ToArray());
            return File.Exists(file) ? XDocument.Load(file).Root.Elements("value").Where(v => (string)v.Attribute("name") == name).Select(v => v.Value).SingleOrDefault() : null;
        }

        /// <summary>Waits for the setup manager started by another process to log its run.</summary>
        public string WaitForSetupManager()
        {
            for (var i = 0; i < 120 && !File.Exists(this.SetupManagerLog); i++)
            {
                System.Threading.Thread.Sleep(500);
            }

            System.Threading.Thread.Sleep(500);
            return File.Exists(this.SetupManagerLog) ? File.ReadAllText(this.SetupManagerLog) : null;
        }

        public void Dispose()
        {
            Directory.Delete(this.Root, true);
        }
    }

    public class PostExtractTests
    {
        [Fact]
        public void Main_RecordsExtractLocationInBothRegistryViews()
        {
            using (var medium = new InstallMedium())
            {
                var run = MonoProgram.Run(Path.Combine(medium.Root, "Bin", "PostExtract.exe"), medium.Environment, null);

                Assert.Equal(0, run.ExitCode);
                var expected = Path.Combine(medium.Root, "Bin") + "/..\\";
                Assert.Equal(expected, medium.ReadRegistryValue(@"SOFTWARE\SourceCode", "ExtractLocation"));
                Assert.Equal(expected, medium.ReadRegistryValue(@"SOFTWARE\Wow6432Node\SourceCode", "ExtractLocation"));
            }
        }
    }
}
