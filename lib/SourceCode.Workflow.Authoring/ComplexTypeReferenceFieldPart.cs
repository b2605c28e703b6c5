using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>A reference to a value of a complex (structured) type; the wizards' field filters accept it beside the field parts.</summary>
    public class ComplexTypeReferenceFieldPart : SolriVoPart
    {
        public const string ComplexTypeReferenceResolverId = "6a3d9e27-4b1c-4f85-93e0-2c7b5d8a1f46";

        protected override string ResolverId
        {
            get { return ComplexTypeReferenceResolverId; }
        }
    }
}
