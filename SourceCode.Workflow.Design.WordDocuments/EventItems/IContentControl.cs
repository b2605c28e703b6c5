using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Content Control
    /// </summary>
    public interface IContentControl
    {
        /// <summary>
        /// Gets or sets the content control field name to update in the document
        /// </summary>
        SolriVo OutputContentControlName
        {
            // Name of the content control in the document that the update fills.
            get;
            set;
        }
    }
}
