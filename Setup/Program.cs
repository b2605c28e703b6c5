/*
 * Checks that a recent enough .NET Framework is installed, then starts a setup executable from the
 * launcher's own folder, passes on the launcher's command-line arguments, waits for it and exits
 * with its exit code. If the framework check fails, it shows a prompt instead and can start the
 * bundled redistributable. The setup executable is chosen by the launcher's own file name.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;

namespace Setup
{
    static class Program
    {
        static int Main(string[] args)
        {
            /* Setup console manager */
            ConsoleManager.Hide();

            /* Check .NET Framework */
            var sDotNetPath = Properties.Resources.DotNet48Redist;
            if (!File.Exists(sDotNetPath))
            {
                // Falls back to an alternate folder name when the redistributable is not at the
                // resource path.
                sDotNetPath = sDotNetPath.Replace("Redist\\", "Redistributable\\");
            }

            if (!ValidNetVersion())
            {
                if (File.Exists(sDotNetPath))
                {
                    if (MessageBox.Show(Properties.Resources.DotNet48PopupText + Properties.Resources.DotNet48PopupPrompt, Properties.Resources.DotNet48PopupTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        Process.Start(sDotNetPath);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.DotNet48PopupText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Returns 100 without starting any setup executable, whether or not the
                // redistributable was opened.
                return 100;
            }

            var setupManagerFile = "SourceCode.SetupManager.exe";
            // For example, "AppDeployment.x64.exe" becomes "AppDeployment.x64", and its first
            // dot-separated part "AppDeployment" selects the deployment executable.
            if (Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName).Split('.')[0].Equals("AppDeployment", StringComparison.OrdinalIgnoreCase)) { setupManagerFile = "SourceCode.AppDeployment.exe"; }

            var startInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), setupManagerFile))
            {
                // Strips the quoted launcher path from the raw command line, so `"C:\My
                // Dir\Setup.exe" /quiet` forwards only `/quiet`.
                Arguments = Environment.CommandLine.Replace("\"" + Environment.GetCommandLineArgs()[0] + "\"", string.Empty).Trim(),
                UseShellExecute = true
            };

            // The launcher path is listed unquoted when it has no spaces (always so under Mono).
            if (startInfo.Arguments.StartsWith(Environment.GetCommandLineArgs()[0])) startInfo.Arguments = startInfo.Arguments.Substring(Environment.GetCommandLineArgs()[0].Length).Trim();

            var wp = new Process { StartInfo = startInfo };

            wp.Start();

            var _processArray = Process.GetProcessesByName("Setup.exe");
            foreach (var p in _processArray) { p.Kill(); }

            wp.WaitForExit();
            // Setting ExitCode first keeps the child's code if Environment.Exit throws and the
            // method returns normally.
            Environment.ExitCode = wp.ExitCode;
            try
            {
                Environment.Exit(wp.ExitCode);
            }
            catch { }
            return wp.ExitCode;
        }

        public static Boolean ValidNetVersion()
        {
            bool isValid = false;
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v4\Client"))
            {
                // A missing key or Release value leaves the result false. The cast expects the
                // value to be stored as a DWORD.
                if (ndpKey?.GetValue("Release") != null)
                    if ((int)ndpKey.GetValue("Release") >= 528040)
                        isValid = true;
            }
            return isValid;
        }
    }
}
