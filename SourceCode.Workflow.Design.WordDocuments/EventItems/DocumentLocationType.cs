/*
 * Lists where a source document comes from; items save the chosen member by name, so renaming one
 * breaks loading.
 */
using System.Collections.Generic;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    public enum DocumentLocationType
    {
        Text,
        ItemReference,
        List,
        SharePointDocumentLibrary,
        LocalOrNetwork
    }
}
