using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Interface used for Document Output SharePoint Location
    /// </summary>
    public interface IOutputSharePointFields
    {
        /// <summary>
        /// Gets or sets the Output SharePoint Url used in the rule
        /// </summary>
        SolriVo OutputSharePointUrl
        {
            // Implemented by ChangeDocumentsEventItem through the output properties inherited from
            // WordDocumentsEventItem.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Output Library Name used in the rule
        /// </summary>
        SolriVo OutputLibraryName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Output Folder Name used in the rule
        /// </summary>
        SolriVo OutputFolder
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the Output file Name used in the rule
        /// </summary>
        SolriVo OutputFileName
        {
            get;
            set;
        }    
    }
}
