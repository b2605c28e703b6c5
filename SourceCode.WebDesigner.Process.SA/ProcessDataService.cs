/*
 * Re-exposes the base ProcessDataService in this namespace, with missing-XML-comment warnings
 * suppressed throughout.
 */
#pragma warning disable 1591

namespace SourceCode.WebDesigner.Process.SA
{
    public class ProcessDataService : SourceCode.WebDesigner.Process.ProcessDataService
    {
        public ProcessDataService()
        {
        }
    }
}
#pragma warning restore 1591
