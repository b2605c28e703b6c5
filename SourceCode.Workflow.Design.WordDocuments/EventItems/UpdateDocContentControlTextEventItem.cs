using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// EventItem for the UpdateDocContentControlText Event Item
    /// </summary>
    public class UpdateDocContentControlTextEventItem : UpdateDocContentControlEventItem, IItemText
    {
        /// <summary>
        /// Constructor for the UpdateDocContentControlTextEventItem that sets the DocumentLocationTYpe to Text.
        /// </summary>
        public UpdateDocContentControlTextEventItem() : base(DocumentLocationType.Text)
        {
        }
    }
}
