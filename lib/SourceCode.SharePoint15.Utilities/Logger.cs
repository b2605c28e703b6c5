using System;
using System.Diagnostics;

namespace SourceCode.SharePoint15.Utilities
{
    /// <summary>Where a logged message comes from.</summary>
    public enum LogSourceTypes
    {
        DeploymentTaskHandler
    }

    /// <summary>Writes the SharePoint 2013 integration's messages to the trace listeners.</summary>
    public class Logger : IDisposable
    {
        public void LogError(LogSourceTypes source, string assemblyName, string className, string comment, Exception exception, string details)
        {
            Trace.TraceError("[{0}] {1} {2}: {3}: {4}{5}", source, assemblyName, className, comment, exception, string.IsNullOrEmpty(details) ? "" : " " + details);
        }

        public void Dispose()
        {
            Trace.Flush();
        }
    }
}
