using System.Collections.Generic;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    /// <summary>
    /// Item List
    /// </summary>
    public interface IItemList
    {
        /// <summary>
        /// Gets or sets the List to use with the event item
        /// </summary>
        SolriVo SourceList
        {
            // When built, this field is marked as a list of strings.
            get;
            set;
        }
    }
}
