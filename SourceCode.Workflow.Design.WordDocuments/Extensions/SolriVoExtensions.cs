using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.Extensions
{
    /// <summary>
    /// Extensions for the SolriVo objects
    /// </summary>
    public static class SolriVoExtensions
    {
        /// <summary>
        /// Get a value if any of the items is a value
        /// </summary>
        /// <param name="field">SolriVo</param>
        /// <returns>boolean if any item has a value</returns>
        public static bool IsNotEmpty(this SolriVo field)
        {
            // A field counts as empty when it is null or has zero parts; a field whose only part
            // is an empty value still counts as not empty.
            return field != null && field.Parts.Count > 0;
        }
    }
}
