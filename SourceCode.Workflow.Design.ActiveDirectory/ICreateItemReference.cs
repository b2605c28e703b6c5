/*
 * Contract for items that can optionally create a named item reference, set it, and remove it,
 * with or without a given process.
 */
using SourceCode.Workflow.Authoring;
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public interface ICreateItemReference
    {
        bool CreateItemReference
        {
            get;
            set;
        }

        string ItemReferenceName
        {
            get;
            set;
        }

        void SetItemReference();
        void RemoveItemReference();
        void RemoveItemReference(Process process);
    }
}
