using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Event Item for the UpdateDocContentControlLocation event item
    /// </summary>
    public class UpdateDocContentControlLocationEventItem : UpdateDocContentControlEventItem, IItemLocation
    {
        /// <summary>
        /// Constructor for the UpdateDocContentControlLocationEventItem that sets the DocumentLocationType to LocalOrNetwork
        /// </summary>
        public UpdateDocContentControlLocationEventItem() : base(DocumentLocationType.LocalOrNetwork)
        {
        }
    }
}
