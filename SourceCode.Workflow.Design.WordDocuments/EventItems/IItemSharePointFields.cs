using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Item SharePoint Fields
    /// </summary>
    public interface IItemSharePointFields
    {
        /// <summary>
        /// Gets or sets the Source SharePoint Url used in the rule
        /// </summary>
        SolriVo SourceSharePointUrl
        {
            // Source fields for a document in a library, given as site address, library, folder
            // and file name.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Source Library Name used in the rule
        /// </summary>
        SolriVo SourceLibraryName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Source Folder Name used in the rule
        /// </summary>
        SolriVo SourceFolderName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Source file Name used in the rule
        /// </summary>
        SolriVo SourceFileName
        {
            get;
            set;
        }
    }
}
