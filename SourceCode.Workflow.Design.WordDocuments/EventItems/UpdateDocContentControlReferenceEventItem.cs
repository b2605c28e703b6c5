using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Event Item for the UpdateDocContentControlReference event item
    /// </summary>
    public class UpdateDocContentControlReferenceEventItem : UpdateDocContentControlEventItem, IItemReferenceField
    {
        /// <summary>
        /// Constructor for the UpdateDocContentControlReferenceEventItem that sets the DocumentLocationType to ItemReference
        /// </summary>
        public UpdateDocContentControlReferenceEventItem() : base(DocumentLocationType.ItemReference)
        {
        }
    }
}
