using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace PostExtract
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                var extractLocation = Path.Combine(AssemblyDirectory, @"..\");
                var software64BitEntry = Registry.LocalMachine.OpenSubKey(@"SOFTWARE", true);
                var softwareEntry = software64BitEntry.CreateSubKey(@"SourceCode");
                softwareEntry.SetValue("ExtractLocation", extractLocation, RegistryValueKind.String);
                softwareEntry.Flush();

                var software32BitEntry = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                var kEntry = software32BitEntry.CreateSubKey(@"SOFTWARE\Wow6432Node\SourceCode");
                kEntry.SetValue(@"ExtractLocation", extractLocation, RegistryValueKind.String);
                kEntry.Flush();

                Process.Start(Path.Combine(extractLocation, "Pages\\Splash.html"));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Could not launch post extraction: {0}", ex);
            }
        }

        public static string AssemblyDirectory
        {
            get
            {
                var codeBase = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(codeBase.Path));
            }
        }
    }
}
