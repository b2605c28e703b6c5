using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// To Item Reference Field
    /// </summary>
    public interface IToItemReferenceField
    {
        /// <summary>
        /// Gets or sets the Output Item Reference to use with this event item
        /// </summary>
        SolriVo OutputItemReferenceField
        {
            // Field that receives a reference to the produced document.
            get;
            set;
        }
    }
}
