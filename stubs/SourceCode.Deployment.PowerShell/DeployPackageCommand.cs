// Stands in for the product's package-deployment PowerShell snap-in (not in the repository): its Deploy-Package cmdlet.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management.Automation;

namespace SourceCode.Deployment.PowerShell
{
    /// <summary>
    /// Reads the package (a zip archive of items) and reports each item it deploys through the
    /// progress stream; a missing or unreadable package or config file is an error record.
    /// </summary>
    [Cmdlet("Deploy", "Package")]
    public class DeployPackageCommand : Cmdlet
    {
        [Parameter]
        public string FileName { get; set; }

        [Parameter]
        public string ConnectionString { get; set; }

        [Parameter]
        public string ConfigFile { get; set; }

        [Parameter]
        public SwitchParameter NoAnalyze { get; set; }

        protected override void ProcessRecord()
        {
            if (!string.IsNullOrEmpty(this.ConfigFile) && !File.Exists(this.ConfigFile))
            {
                this.WriteError(new ErrorRecord(new FileNotFoundException("Configuration file not found: " + this.ConfigFile), "ConfigFileNotFound", ErrorCategory.ObjectNotFound, this.ConfigFile));
                return;
            }

            var activity = "Deploying " + Path.GetFileName(this.FileName);
            try
            {
                using (var package = ZipFile.OpenRead(this.FileName))
                {
                    var items = package.Entries.Where(e => !e.FullName.EndsWith("/")).ToList();
                    if (!this.NoAnalyze)
                    {
                        this.WriteWarning($"Package analysis is not available here; {items.Count} item(s) deployed without it.");
                    }

                    for (var i = 0; i < items.Count; i++)
                    {
                        this.WriteProgress(new ProgressRecord(1, activity, $"Item {i + 1} of {items.Count}: {items[i].FullName} ({items[i].Length} bytes)")
                        {
                            PercentComplete = (i + 1) * 100 / items.Count
                        });
                    }

                    this.WriteProgress(new ProgressRecord(1, activity, $"Completed, {items.Count} item(s) deployed"));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                this.WriteError(new ErrorRecord(ex, "PackageNotReadable", ErrorCategory.InvalidData, this.FileName));
            }
        }
    }
}
