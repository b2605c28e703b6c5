using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Interface used for Item Location Paths
    /// </summary>
    public interface IItemLocation
    {
        /// <summary>
        /// Gets or sets the Source Location path to use with this event item
        /// </summary>
        SolriVo SourceLocationPath
        {
            // For a document on a local or network path, together with its file name.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Source file Name used in the rule
        /// </summary>
        SolriVo SourceFileName
        {
            get;
            set;
        }
    }
}
