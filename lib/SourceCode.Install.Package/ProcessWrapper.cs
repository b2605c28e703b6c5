using System.Diagnostics;
using System.Text;
using SourceCode.Install.Logging;

namespace SourceCode.Install.Windows
{
    /// <summary>
    /// Runs a program without a window and keeps its output, error output and exit code.
    /// </summary>
    public class ProcessWrapper
    {
        public string ProcessFilename { get; set; }

        public string WorkingDirectory { get; set; }

        public string Arguments { get; set; }

        public string Output { get; private set; }

        public string ErrorOutput { get; private set; }

        public int ExitCode { get; private set; }

        /// <summary>True when the program exits with 0.</summary>
        public bool Execute()
        {
            Log.Write("Run: {0} {1}", this.ProcessFilename, this.Arguments);
            var output = new StringBuilder();
            var error = new StringBuilder();
            var startInfo = new ProcessStartInfo(this.ProcessFilename, this.Arguments ?? string.Empty)
            {
                WorkingDirectory = this.WorkingDirectory ?? string.Empty,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };

            using (var process = new Process { StartInfo = startInfo })
            {
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (error) error.AppendLine(e.Data); };
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();
                this.ExitCode = process.ExitCode;
            }

            this.Output = output.ToString();
            this.ErrorOutput = error.ToString();
            Log.Write("Exit code: {0}", this.ExitCode);
            return this.ExitCode == 0;
        }
    }
}
