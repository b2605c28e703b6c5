// Stands in for SourceCode.SetupManager.exe, the setup manager that part 007's Setup starts (not in the repository).
using System;
using System.IO;
using System.Linq;

namespace SourceCode.SetupManager
{
    /// <summary>
    /// Reports the arguments it was given on the console and in SourceCode.SetupManager.log beside
    /// itself, and exits with the code named by an "/exitcode:N" argument (0 without one).
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine($"Setup manager started with {args.Length} argument(s):");
            foreach (var arg in args)
            {
                Console.WriteLine("  " + arg);
            }

            var exitCode = 0;
            foreach (var arg in args.Where(a => a.TrimStart('/', '-').StartsWith("exitcode:", StringComparison.OrdinalIgnoreCase)))
            {
                exitCode = int.Parse(arg.Substring(arg.IndexOf(':') + 1));
            }

            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SourceCode.SetupManager.log"),
                $"{DateTime.Now:s} exit {exitCode}: {string.Join(" ", args.Select(a => "[" + a + "]"))}{Environment.NewLine}");
            Console.WriteLine($"Setup manager exits with {exitCode}.");
            return exitCode;
        }
    }
}
