using System.Windows;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.WordDocuments.Extensions;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// EventItem for ConvertDocsReference
    /// </summary>
    public class ConvertDocsReferenceEventItem : ConvertDocumentsEventItem, IItemReferenceField
    {
        /// <summary>
        /// Constructor of the ConvertDocumentsEventItem that sets the DocumentLocationType to to ItemReference
        /// </summary>
        public ConvertDocsReferenceEventItem() : base(DocumentLocationType.ItemReference)
        {
        }
    }
}
