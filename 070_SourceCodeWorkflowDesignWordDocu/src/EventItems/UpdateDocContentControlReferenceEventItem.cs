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
