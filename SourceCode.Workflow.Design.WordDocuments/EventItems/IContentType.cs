/*
 * Adds a content type value to the output SharePoint location fields.
 */
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    public interface IContentType : IOutputSharePointFields
    {
        SolriVo ContentType
        {
            get;
            set;
        }
    }
}
