/*
 * A persistable list of FunctionInput items; the parent constructor links the list to the object
 * that owns it.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.Functions.Design
{
    public class FunctionInputCollection : PersistableObjectList<FunctionInput>
    {
        public FunctionInputCollection() { }

        public FunctionInputCollection(PersistableContainerObject parent)
            : base(parent) { }
    }
}
