/*
 * Runs a PowerShell "Deploy-Package" command from a console program and turns its outcome into a
 * process exit code. Main loads a snap-in into a runspace configuration and builds the command
 * from the command-line arguments. It then invokes the command and logs progress, warning and
 * error records as they arrive through event handlers. Those handlers and Main's catch block share
 * the static _returnCode, which Main returns at the end. HidePassword masks the password in the
 * connection string before it is written to the console.
 */
namespace DeployPackage
{
    using System;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Main program class.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Exit code returned by Main. It starts at 0 and is set to 1 by the catch block or by
        /// Error for any error that is not downgraded. Nothing resets it, so a single error
        /// anywhere in the run makes the process exit with 1.
        /// </summary>
        private static int _returnCode;

        private static int Main(string[] args)
        {
            try
            {
                Log("DeployPackage Utility");
              
                var rc = RunspaceConfiguration.Create();
                Log("Add SnapIn");
                
                PSSnapInException e;
                // AddPSSnapIn reports load problems through the out parameter rather than by
                // throwing, so e is checked explicitly. The exception thrown below is caught by
                // the outer catch and yields exit code 1.
                rc.AddPSSnapIn("SourceCode.Deployment.PowerShell", out e);

                if (e != null)
                {
                    Log(string.Format("Add Snaping Error: {0}", e));
                    throw new Exception("Could not load P&D Snapin: " + e);
                }

                Log("Loaded P&D snapin");

                Log("Create runspace");
                using (var runspace = RunspaceFactory.CreateRunspace(rc))
                {
                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.Runspace = runspace;

                        // args[0] and args[1] are required; with fewer arguments the index throws,
                        // and the outer catch turns that into exit code 1. The third argument is
                        // optional, and an empty value leaves -ConfigFile off the command.
                        var fileName = args[0];
                        var connectionString = args[1];
                        string configFileName = string.Empty;
                        if (args.Length > 2)
                        {
                            configFileName = args[2];
                        }

                        Log(string.Format("FileName: {0}", fileName));
                        Log(string.Format("ConnectionString: {0}", HidePassword(connectionString)));

                        PSCommand psCommand = new PSCommand();
                        psCommand.AddCommand("Deploy-Package");
                        psCommand.AddParameter("FileName", fileName);
                        psCommand.AddParameter("ConnectionString", connectionString);
                        // NoAnalyze is added as a switch with no value.
                        psCommand.AddParameter("NoAnalyze");
                        if (!string.IsNullOrEmpty(configFileName))
                        {
                            psCommand.AddParameter("ConfigFile", configFileName);
                        }

                        Log(string.Format("Run command: Create command: Deploy-Package '{0}' -ConnectionString '{1}' -NoAnalyze with config file: '{2}'", fileName, HidePassword(connectionString), configFileName));
                        powerShell.Commands = psCommand;

                        runspace.Open();

                        // Handlers are attached before Invoke so each progress, warning and error
                        // record written during the run is logged as it arrives. The output
                        // objects Invoke returns are discarded.
                        powerShell.Streams.Progress.DataAdded += ProcessProgressMessage;
                        powerShell.Streams.Warning.DataAdded += ProcessWarningMessage;
                        powerShell.Streams.Error.DataAdded += ProcessErrorMessage;

                        powerShell.InvocationStateChanged += (sender, eventArgs) => Log(string.Format("PowerShell object state changed: {0}", eventArgs.InvocationStateInfo.State));
                        
                        Log("Start Invoke Powershell...");
                        powerShell.Invoke();
                        
                        Log(string.Format("Powershell exited. State: {0}", powerShell.InvocationStateInfo.State));
                    }
                }
            }
            catch (Exception ex)
            {
                Error(string.Format("Error while deploying package: {0}", ex));
                _returnCode = 1;
            }

            Log("Deploy package utility done.");

            return _returnCode;
        }

        /// <summary>
        /// Hide the password in a connection string before it is logged.
        /// </summary>
        /// <param name="connectionString">
        /// The connection string.
        /// </param>
        /// <returns>
        /// The connection string without its password.
        /// </returns>
        private static string HidePassword(string connectionString)
        {
            // The match is case-insensitive and the value runs up to the next semicolon or the end
            // of the string, while $1 keeps the key's original casing. Example: "Server=s;Pwd =
            // abc;Db=d" becomes "Server=s;Pwd=****;Db=d". A null input yields an empty string.
            return Regex.Replace(connectionString ?? string.Empty, @"(?i)(password|pwd)\s*=\s*[^;]*", "$1=****");
        }

        /// <summary>
        /// Process a warning message.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The arguments.
        /// </param>
        private static void ProcessWarningMessage(object sender, DataAddedEventArgs e)
        {
            // e.Index is the position of the new record in the stream collection that raised the
            // event, so the sender is cast back to that collection to read the record.
            var warningRecord = ((PSDataCollection<WarningRecord>)sender)[e.Index];

            Log("Warning: " + warningRecord.Message);
        }

        /// <summary>
        /// Process a progress message.
        /// </summary>
        /// <param name="sender">
        /// The sendor.
        /// </param>
        /// <param name="e">
        /// The event args.
        /// </param>
        private static void ProcessProgressMessage(object sender, DataAddedEventArgs e)
        {
            var progressRecord = ((PSDataCollection<ProgressRecord>)sender)[e.Index];
            
            Log(string.Format("{0}: {1}", progressRecord.Activity, progressRecord.StatusDescription));
        }

        /// <summary>
        /// Process an error message.
        /// </summary>
        /// <param name="sender">
        /// The sendor.
        /// </param>
        /// <param name="e">
        /// The event args.
        /// </param>
        private static void ProcessErrorMessage(object sender, DataAddedEventArgs e)
        {
            // Any exception while reading or formatting the record is itself reported through
            // Error, so it still counts toward the exit code instead of escaping the event
            // handler.
            try
            {
                var errorRecord = ((PSDataCollection<ErrorRecord>)sender)[e.Index];
                // Uses the ErrorDetails message when present; otherwise it logs the full exception
                // text, including the stack trace.
                Error(errorRecord.ErrorDetails != null
                          ? errorRecord.ErrorDetails.Message
                          : errorRecord.Exception.ToString());
            }
            catch (Exception ex)
            {
                Error(ex.ToString());
            }
        }

        /// <summary>
        /// Log a message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        private static void Log(string message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Log an error message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        private static void Error(string message)
        {
            // This is an ordinal, case-sensitive match. Messages containing this phrase are logged
            // as warnings and leave the exit code unchanged; every other message marks the run as
            // failed.
            if (message.Contains("No default environment field for the type"))
            {
                Log(string.Format("Warning: {0}", message));
            }
            else
            {
                _returnCode = 1;
                Log(string.Format("Error: {0}", message));
            }
        }
    }
}
