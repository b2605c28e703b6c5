using SourceCode.Workflow.Design.WordDocuments.EventItems;

namespace SourceCode.Workflow.Design.WordDocuments
{
    /// <summary>
    /// Definition class for the ConvertDocuments event sharepoint variant
    /// </summary>
    public class ConvertDocsSharePointEventItem : ConvertDocumentsEventItem, IItemSharePointFields
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConvertDocsSharePointEventItem()
            : base( DocumentLocationType.SharePointDocumentLibrary )
        {
        }

       
    }//Class ConvertDocsSharePointEventItem
}
