using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Item Text
    /// </summary>
    public interface IItemText
    {
        /// <summary>
        /// Gets or sets the Source Text to use with this event item
        /// </summary>
        SolriVo SourceText
        {
            // Text used as the source value by the text-based update action.
            get;
            set;
        }
    }
}
