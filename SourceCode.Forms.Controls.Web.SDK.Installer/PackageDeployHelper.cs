namespace SourceCode.Forms.Controls.Web.SDK.Installer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Reflection;
    using System.Xml;

    /// <summary>Helper class to deploy packages</summary>
    public class PackageDeployHelper
    {
        internal const string K2PACKAGE = "[K2Package]";

        /// <summary>Gets the package resources defined in project file and deploys them</summary>
        /// <param name="assembly">Assembly this code is running in</param>
        /// <param name="defaultNamespace">Default namespace or root namespace of project</param>
        /// <param name="resourceNodes">[K2Package] references in project file</param>
        /// <param name="connectionString">Connection string for the SmartObjects server</param>
        /// <remarks>We can use assembly of package and embedded resources to retrieve package</remarks>
        public void CheckAndDeployPackages(Assembly assembly, string defaultNamespace, XmlNodeList resourceNodes, string connectionString)
        {
            List<ResourceItem> packageItems = new List<ResourceItem>();
            foreach (XmlNode resourceItemNode in resourceNodes)
            {
                var newPackageItem = new ResourceItem();
                // Nodes lacking either a Name or a Path attribute are silently ignored.
                var nameAttribute = resourceItemNode.Attributes["Name"];
                if (nameAttribute != null)
                {
                    newPackageItem.Name = nameAttribute.Value;
                    var pathAttribute = resourceItemNode.Attributes["Path"];

                    if (pathAttribute != null)
                    {
                        newPackageItem.Path = pathAttribute.Value;
                        newPackageItem.TargetPath = K2PACKAGE.ToUpper();
                        packageItems.Add(newPackageItem);
                    }
                }
            }

            // Returning here avoids creating a runspace and loading the snap-in when there is
            // nothing to deploy.
            if (packageItems.Count == 0)
            {
                Program.Log("No packages found!");
                return;
            }

            this.DeployPackages(assembly, defaultNamespace, packageItems, connectionString);
        }

        private void DeployPackages(Assembly assembly, string defaultNamespace, List<ResourceItem> packageItems, string connectionString)
        {
            // Stays null if the failure happens before the loop, for example while opening the
            // runspace, so the logged package name is then empty.
            string currentPackageBeingDeployed = null;
            try
            {
                RunspaceConfiguration rsConfig = RunspaceConfiguration.Create();
                PSSnapInException snapInException;

                // Powershell snapin for v5.
                rsConfig.AddPSSnapIn("SourceCode.Deployment.PowerShell", out snapInException);

                // Without the snap-in, Deploy-Package cannot be resolved, so nothing is attempted.
                if (snapInException != null)
                {
                    // As this is the root of the exception message chain its easier to treat it as an error
                    // Can't imagine a scenario where this will happen in a proper install
                    Program.Log("Could not load P&D Snapin, Reason - " + snapInException.Message);
                    return;
                }

                using (Runspace rs = RunspaceFactory.CreateRunspace(rsConfig))
                {
                    rs.Open();
                    using (PowerShell psShell = PowerShell.Create())
                    {
                        psShell.Runspace = rs;
                        PSCommand cmds = new PSCommand();
                        foreach (ResourceItem packageItem in packageItems)
                        {
                            Program.Log("Found package: " + packageItem.Name);
                            // Builds the manifest resource name, e.g. defaultNamespace "Root",
                            // Path "Packages" and Name "A.kspx" give "Root.Packages.A.kspx". Path
                            // must use dots, not slashes, to match.
                            string packageResourceName = string.Format("{0}.{1}.{2}", defaultNamespace, packageItem.Path, packageItem.Name);

                            // This is so that we can tell which package deployed incase of an exception
                            currentPackageBeingDeployed = packageItem.Name;
                            using (Stream packageStream = assembly.GetManifestResourceStream(packageResourceName))
                            {
                                if (packageStream == null)
                                {
                                    Program.Log("Embedded resources '{0}' could not be resolved!", packageResourceName);
                                    // A missing resource is logged and skipped; the remaining
                                    // packages are still queued.
                                    continue;
                                }

                                // Create a temp folder ( GUID ) so that we wouldn't clash with other apps
                                string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                                Directory.CreateDirectory(tempFolder);

                                string packageToDeploy = Path.Combine(tempFolder, packageItem.Name);

                                // Copy embedded resource to file
                                FileStream packageFile = File.Create(packageToDeploy);
                                // The whole package is held in memory, sized from the resource
                                // stream length.
                                byte[] packageBuffer = new byte[packageStream.Length];
                                packageStream.Read(packageBuffer, 0, packageBuffer.Length);
                                packageFile.Write(packageBuffer, 0, packageBuffer.Length);
                                packageFile.Close();

                                // Each Deploy-Package is added as a separate statement, so all
                                // packages run in the single Invoke below rather than one call
                                // per package.
                                cmds.AddStatement();
                                cmds.AddCommand("Deploy-Package");
                                cmds.AddParameter("FileName", packageToDeploy);
                                cmds.AddParameter("NoAnalyze"); // Required or will lead to dialog box popping
                                // The parameter is omitted entirely when no connection string is
                                // given.
                                if (!string.IsNullOrEmpty(connectionString))
                                {
                                    cmds.AddParameter("ConnectionString", connectionString);
                                }
                            }
                        }

                        // Zero only when every listed resource was missing; invoking an empty
                        // pipeline is avoided.
                        if (cmds.Commands.Count > 0)
                        {
                            Program.Log("Deploying all packages...");
                            psShell.Commands = cmds;
                            psShell.Invoke();
                            Program.Log("DONE!");
                        }
                        else
                        {
                            Program.Log("No packages were deployed");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Deployment only happens at Invoke, after the loop, so a failure there reports
                // the last package in the list, not necessarily the one that failed.
                Program.Log("An exception occurred when trying to deploy the package '{0}'. Reason - {1}", currentPackageBeingDeployed, e.Message);
            }
        }
    }
}
