/*
 * Describes whether to add a reference to a field, as an on/off flag plus the field's name.
 */
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.EventItems
{
    public interface IHasReferenceField
    {
        bool AddToReferenceField
        {
            get;
            set;
        }

        string ReferenceFieldName
        {
            get;
            set;
        }
    }
}
