namespace SourceCode.Logging
{
    /// <summary>
    /// The server's logger as handed to process-view renderers (SourceCode.Workflow.Runtime).
    /// Callers only pass it on; no member of it is called in this repository.
    /// </summary>
    public interface ILogger
    {
    }
}
