/*
 * Exposes the base process data service under this namespace, adding no behavior of its own.
 */
namespace SourceCode.WebDesigner.Process.SP15
{
    public class ProcessDataService : SourceCode.WebDesigner.Process.ProcessDataService
    {
        public ProcessDataService() : base()
        {
        }
    }
}
