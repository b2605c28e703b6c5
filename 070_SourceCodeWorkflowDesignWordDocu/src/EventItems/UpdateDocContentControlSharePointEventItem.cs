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
