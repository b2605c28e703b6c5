using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// EventItem for the UpdateDocContentControlSharePoint Event Item
    /// </summary>
    public class UpdateDocContentControlSharePointEventItem : UpdateDocContentControlEventItem, IItemSharePointFields
    {
        /// <summary>
        /// Constructor for the UpdateDocContentControlSharePointEventItem that sets the DocumentLocationtype to SharePointDocumentLibrary
        /// </summary>
        public UpdateDocContentControlSharePointEventItem() : base(DocumentLocationType.SharePointDocumentLibrary)
        {
        }
    }
}
