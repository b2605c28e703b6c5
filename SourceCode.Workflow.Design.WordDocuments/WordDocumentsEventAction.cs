namespace SourceCode.Workflow.Design.WordDocuments
{
    /// <summary>
    /// Different Event Actions that are performed in this event library
    /// </summary>
    public enum WordDocumentsEventAction
    {
        /// <summary>
        /// The order of these members sets their numeric values; inserting one shifts every later
        /// value.
        /// </summary>
        CreateDocument,
        ConvertDocumentsFromReference,
        ConvertDocumentsFromSharePoint,
        UpdateDocumentContentControlFromText,
        UpdateDocumentContentControlFromList,
        UpdateDocumentContentControlFromReference,
        UpdateDocumentContentControlFromLocation,
        UpdateDocumentContentControlFromSharePoint,
        None,
    }
}
