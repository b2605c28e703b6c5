using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>A field part that reads a property of the item an item reference of the process points at.</summary>
    public class ItemReferenceFieldPart : SolriVoPart
    {
        public const string ItemReferenceResolverId = "3d8b6f41-9c2e-4a57-b0d3-7e5f1a2c9b68";

        protected override string ResolverId
        {
            get { return ItemReferenceResolverId; }
        }
    }
}

namespace SourceCode.Workflow.Design.SmartFormat.Filters
{
    /// <summary>A property of the SmartObject a filter works on; ParentPart is the SmartObject part it belongs to.</summary>
    public class SmartObjectPropertyFieldPart : SolriVoPart
    {
        public SmartObjectFieldPart ParentPart { get; set; }

        protected override string ResolverId
        {
            get { return SmartObjectFieldPart.SmartObjectResolverId; }
        }
    }
}
