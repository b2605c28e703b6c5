using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Item Location Path
    /// </summary>
    public interface IItemLocationPath
    {
        /// <summary>
        /// Gets or sets the Output Location Path
        /// </summary>
        SolriVo OutputLocationPath
        {
            // Output location for a document written to a local or network path.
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
