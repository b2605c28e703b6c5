using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Event Item for UpdateDocContentControlList event item
    /// </summary>
    public class UpdateDocContentControlListEventItem : UpdateDocContentControlEventItem, IItemList
    {
        /// <summary>
        /// Constructor for the UpdateDocContentControlListEventItem that sets the DOcumentLocationType to List
        /// </summary>
        public UpdateDocContentControlListEventItem() : base(DocumentLocationType.List)
        {
        }
    }
}
