using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;

namespace Launcher
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                string exePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "setup.exe");

                if (!File.Exists(exePath))
                {
                    // we might have been called from our normal settings location
                    RegistryKey rootHive = Registry.LocalMachine;
                    RegistryKey sourceKey = rootHive.OpenSubKey(@"Software\Wow6432Node\SourceCode", true);

                    if (!ValueExists(sourceKey, "ExtractLocation"))
                    {
                        sourceKey = rootHive.OpenSubKey(@"Software\SourceCode", true);
                    }

                    if (ValueExists(sourceKey, "ExtractLocation"))
                    {
                        exePath = sourceKey.GetValue("ExtractLocation").ToString();
                    }

                    if (sourceKey != null)
                    {
                        sourceKey.Close();
                    }

                    exePath = Path.Combine(exePath, "Installation\\setup.exe");
                }
                if (!File.Exists(exePath))
                {
                    throw new FileNotFoundException("Setup.exe not found!");
                }
                Process setupProcess = new Process
                {
                    StartInfo =
                    {
                        FileName = exePath,
                        WorkingDirectory = System.IO.Path.GetDirectoryName(exePath)
                    }
                };

                setupProcess.Start();
            }
            catch (Exception)
            {
                Console.WriteLine("Could not start the SourceCode Setup Manager, start the setup.exe from the extracted build location to run manually");
            }

            Application.Exit();
        }

        private static bool ValueExists(RegistryKey key, string valueName)
        {
            if (key == null)
            {
                return false;
            }
            foreach (string keyValue in key.GetValueNames())
            {
                if (keyValue.Equals(valueName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
