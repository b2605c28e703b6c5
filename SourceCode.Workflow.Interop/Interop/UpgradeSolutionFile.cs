using System;
using System.Collections.Generic;
using System.IO;

using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using MelneLinFileReader;

namespace SourceCode.Workflow.Interop
{
    /// <summary>
    /// Upgrade 2003 K2 solution file
    /// </summary>
    public class UpgradeSolutionFile : FileUpgrade
    {
        private MelneLinFileReader.Solution _solution = null;
        private IUpgradeLogger _upgradeLogger = null;

        private string _outputPath = null;
        private IServiceProvider _serviceProvider = null;

        /// <summary>
        /// Default Costructor
        /// </summary>
        public UpgradeSolutionFile()
        {
            // Registers the solution extension so the base class will route ".ksn" files to this
            // upgrader.
            PossibleFileExtensionsList.Add(".ksn");
        }

        /// <summary>
        /// OnUpgradeFile implementation
        /// </summary>
        protected override int OnUpgradeFile(string fileName, string outputPath, bool backupFile, string backupPath,  out string upgradedFullyQualifiedFileName, IUpgradeLogger upgradeLogger, object parent, string language)
        {
            // Set output variables
            upgradedFullyQualifiedFileName = string.Empty;

            // The logger and output path are kept in fields because UpgradeSolutionInternal reads
            // them and its signature does not carry them.
            _upgradeLogger = upgradeLogger;
            _outputPath = outputPath;

            // does the k2 project exists?
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(Resources.FileNotFoundExceptionMessage, fileName);
            }

            // Make sure that the output path exists
            if (!Directory.Exists(outputPath))
            {
                // CreateDirectory builds every missing parent folder as well, so a deep output
                // path needs no earlier setup.
                Directory.CreateDirectory(outputPath);
            }

            // The template settings file is needed by the solution reader; an empty setting and a
            // missing file are both treated as missing.
            string configFile = Configuration.ConfigurationManager.TemplatesConfigFile;
            if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
            {
                // The message is logged before throwing so the logger records the failure even if
                // the caller swallows the exception.
                LogUpgradeMessage(ErrorLevel.Undefined, "", configFile, Resources.FileNotFound2003ConfigExceptionMessage);
                throw new FileNotFoundException(Resources.FileNotFound2003ConfigExceptionMessage, configFile);
            }
            // Load the project
            _solution = Solution.LoadFromFile(fileName, configFile);

            // A null result from the reader is turned into an exception, so callers never receive
            // a success code for an unloaded solution.
            if (_solution == null)
            {
                LogUpgradeMessage(ErrorLevel.Undefined, "", fileName, Resources.SolutionLoadException);
                throw new Exception(Resources.SolutionLoadException);
            }

            // The parent is optional as a service provider; when it is not one, projects are
            // converted but not opened in the designer.
            _serviceProvider = parent as IServiceProvider;

            // Let's get the project manager if we need to
            SourceCode.Framework.IProjectManager projManager = null;
            if (_serviceProvider != null)
            {
                projManager = (SourceCode.Framework.IProjectManager)_serviceProvider.GetService(typeof(SourceCode.Framework.IProjectManager));
            }
            // Upgrade the project.
            UpgradeSolutionInternal(_solution, out upgradedFullyQualifiedFileName, projManager);

            // The logged file name is the one returned for the last project converted, or empty
            // when the solution has no projects.
            LogUpgradeMessage(ErrorLevel.Information, "Solution", upgradedFullyQualifiedFileName, Resources.UpgradeConvertedMessage);
            
            // Log message that the conversion was successful
            LogUpgradeMessage(ErrorLevel.Success, "Solution", upgradedFullyQualifiedFileName, Resources.UpgradeSolutionConversionSuccessfull);

            // Returns 1 on every path that does not throw.
            return 1;
        }

        private string MakePathRelative(string baseDirectory, string targetDirectory)
        {
            string relative = baseDirectory;
            // Matching is case-insensitive; the returned path keeps its case and sub-folders, so
            // "C:\Out\A\B" against "C:\Out" gives "A\B".
            if (targetDirectory.ToLower().Contains(baseDirectory.ToLower()))
                relative = targetDirectory.Substring(targetDirectory.ToLower().IndexOf(baseDirectory.ToLower()) + baseDirectory.Length).TrimStart(Path.DirectorySeparatorChar);   

            return relative;
        }

        /// <summary>
        /// Upgrades the projects of the supplied solution.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <param name="upgradedFullyQualifiedFileName">The project name.</param>
        /// <param name="projManager">The proj manager.</param>
        internal void UpgradeSolutionInternal(Solution solution, out string upgradedFullyQualifiedFileName, IProjectManager projManager)
        {
            int projectsUpgraded = 0;
            upgradedFullyQualifiedFileName = string.Empty;

            try
            {
                // The projects are copied into a list first so the loop works on a fixed set even
                // if the solution's collection changes while projects are upgraded.
                List<Project> projects = new List<Project>();
                foreach (Project proj in solution.Projects)
                {
                    projects.Add(proj);
                }

                foreach (Project project in projects)
                {
                    
                    // create an instance of the projectupgrade class that will do the upgrade
                    UpgradeProjectFile projupg = new UpgradeProjectFile();

                    projupg.UpgradeLogger = _upgradeLogger;
                    projupg.ServiceProvider = _serviceProvider;

                    // Get the output file name and end folder without file
                    string outputFilePath = Path.GetDirectoryName(project.FileName);
                    string relative = string.Empty;

                    // A project folder under the output path is rebuilt beneath it with the same
                    // sub-folders; a folder elsewhere is used unchanged as the target.
                    if (outputFilePath.ToLower().Contains(_outputPath.ToLower()))
                    {
                        relative = outputFilePath.Substring(outputFilePath.ToLower().IndexOf(_outputPath.ToLower()) + _outputPath.Length).TrimStart(Path.DirectorySeparatorChar);
                        outputFilePath = Path.Combine(_outputPath, relative);
                    }

                    // Upgrade the project
                    SourceCode.ProjectSystem.Project upgradedProject = projupg.UpgradeProjectInternal(project, outputFilePath, out upgradedFullyQualifiedFileName);
                    // increment counter
                    projectsUpgraded++;

                    // if we have succeeded, and we have a project manager that we can use, lets open the project from here
                    if (projManager != null && upgradedProject != null)
                        projManager.OpenProject(upgradedProject.FullFileName, Constants.K2ProjectGuid);
                }
            }
            catch
            {
                throw;
            }

          }  
        /// <summary>
        /// Gets or sets the upgrade logger.
        /// </summary>
        /// <value>The upgrade logger.</value>
        internal IUpgradeLogger UpgradeLogger
        {
            get { return _upgradeLogger; }
            set { _upgradeLogger = value; }
        }

        /// <summary>
        /// Logs the upgrade message.
        /// </summary>
        /// <param name="errorLevel">The error level.</param>
        /// <param name="category">The category.</param>
        /// <param name="source">The source.</param>
        /// <param name="description">The description.</param>
        private void LogUpgradeMessage(ErrorLevel errorLevel, string category, string source, string description)
        {
            // Is there a logger that we can log the upgrade message to?
            if (UpgradeLogger != null)
            {
                // Send the upgrade message
                UpgradeLogger.LogMessage(errorLevel, category, source, description);
            }
        }
    }

}
