// Does the part of the studio's project system that opens a legacy file: it picks the upgrader of
// the file's kind, lets it write the upgraded files into the output folder, and shows its log.
using System;
using System.IO;
using SourceCode.Framework;
using SourceCode.Workflow.Interop;

namespace LegacyUpgradeHost
{
    internal class ConsoleLogger : IUpgradeLogger
    {
        public void LogMessage(ErrorLevel errorLevel, string category, string source, string description)
        {
            Console.WriteLine("{0}\t{1}\t{2}\t{3}", errorLevel, category, source, description);
        }
    }

    internal static class Program
    {
        /// <summary>LegacyUpgradeHost file output-folder [templates-file]</summary>
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LegacyUpgradeHost <file.ksn|.kpj|.kpr|.kcm> <output folder> [legacy templates file]");
                return 2;
            }
            if (args.Length > 2)
                SourceCode.Configuration.ConfigurationManager.TemplatesConfigFile = Path.GetFullPath(args[2]);

            FileUpgrade upgrader;
            switch (Path.GetExtension(args[0]).ToLowerInvariant())
            {
                case ".ksn": upgrader = new UpgradeSolutionFile(); break;
                case ".kpj": upgrader = new UpgradeProjectFile(); break;
                case ".kpr": upgrader = new UpgradeProcessFile(); break;
                case ".kcm": upgrader = new UpgradeCodeModuleFile(); break;
                default:
                    Console.Error.WriteLine("Not a legacy file: " + args[0]);
                    return 2;
            }

            string output = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(output);
            // A lone process is upgraded into a project of its own, as the studio adds it to the open project.
            SourceCode.ProjectSystem.Project project = upgrader is UpgradeProcessFile
                ? new SourceCode.ProjectSystem.Project(Path.GetFileNameWithoutExtension(args[0]), output)
                : null;
            using (upgrader)
            {
                string upgraded;
                upgrader.UpgradeFile(Path.GetFullPath(args[0]), output, false, null, out upgraded, new ConsoleLogger(), project, "CSharp");
                if (project != null)
                {
                    project.Save();
                    upgraded = project.FullFileName;
                }
                Console.WriteLine(upgraded);
            }
            return 0;
        }
    }
}
