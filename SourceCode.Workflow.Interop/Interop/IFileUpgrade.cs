using System;
using SourceCode.Framework;

namespace SourceCode.Workflow.Interop
{
    /// <summary>
    /// Interface definition for Workflow Extender File Upgrade
    /// </summary>
    public interface IFileUpgrade : IDisposable
    {
        /// <summary>
        /// Gets the possible file extensions.
        /// </summary>
        /// <value>The possible file extensions.</value>
        string[] PossibleFileExtensions
        {
            // Extensions are compared against the file being upgraded, including the leading dot,
            // as in ".ksn".
            get;
        }

        /// <summary>
        /// Upgrades the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="backupFile">Backup file if true.</param>
        /// <param name="backupPath">The backup path.</param>
        /// <param name="upgradedFullyQualifiedFileName">Name of the upgraded fully qualified file.</param>
        /// <param name="upgradeLogger">The upgrade logger.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="language">The language.</param>
        int UpgradeFile(string fileName, string outputPath, bool backupFile, string backupPath,  out string upgradedFullyQualifiedFileName, IUpgradeLogger upgradeLogger, object parent, string language);
    }
}
