namespace SourceCode.Logging
{
    /// <summary>
    /// The server's logger as handed to communication transports when they start
    /// (SourceCode.Workflow.Runtime). Callers only pass it on.
    /// </summary>
    public class Logger : ILogger
    {
    }
}
