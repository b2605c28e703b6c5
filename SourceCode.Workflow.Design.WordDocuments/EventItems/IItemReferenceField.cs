using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Item Reference Field
    /// </summary>
    public interface IItemReferenceField
    {
        /// <summary>
        /// Gets or sets the reference Item Field
        /// </summary>
        SolriVo SourceItemReferenceField
        {
            // Used when the source document comes from a reference field.
            get;
            set;
        }
    }
}
