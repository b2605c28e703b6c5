using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Diagnostics.Instrumentation;
using SourceCode.Workflow.Design.WordDocuments.Design.Dialogs;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Design.WordDocuments.Utilities;
using SourceCode.Workflow.Diagnostics;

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
