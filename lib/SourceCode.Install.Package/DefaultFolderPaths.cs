using Microsoft.Win32;

namespace SourceCode.Install.Package
{
    public static class DefaultFolderPaths
    {
        public const string InstallerKey = @"SOFTWARE\SourceCode\Installer";

        public const string DefaultHostServerConnectionString = "Data Source=localhost;Initial Catalog=CALRELIO;integrated security=sspi";

        /// <summary>
        /// The host server database's connection string that setup recorded (value
        /// HostServerConnectionString under HKLM\SOFTWARE\SourceCode\Installer); the local
        /// database with Windows authentication when none is recorded.
        /// </summary>
        public static string GetHostServerConnectionString()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(InstallerKey))
            {
                var value = key?.GetValue("HostServerConnectionString") as string;
                return string.IsNullOrWhiteSpace(value) ? DefaultHostServerConnectionString : value;
            }
        }
    }
}
