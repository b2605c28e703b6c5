/*
 * Keeps the old item-reference type names in this namespace as obsolete subclasses of the newer
 * types. The old names only delegate to the newer types. GetItemReference hides the base lookup
 * and rewraps the result, so callers of the old type get the old type back.
 */
using System;
using System.Text;
using System.Xml;

using SourceCode.KO;

namespace SourceCode.Workflow.Common.ActiveDirectory.ItemReferences
{
    [System.Obsolete("Use SourceCode.Workflow.Common.ItemReferences.ItemReference")]
    public class ItemReference : SourceCode.Workflow.Common.ItemReferences.ItemReference
    {
        /// <summary>
        /// For backwards compatability.
        /// </summary>
        public static ItemReference Convert(SourceCode.Workflow.Common.ItemReferences.ItemReference itemReference)
        {
            // A null reference stays null. Otherwise the wrapper is built on the same node and
            // document, so it reads the same XML.
            if (itemReference != null)
                return new ItemReference(itemReference.Node, itemReference.XmlDoc);
            else
                return null;
        }

        public ItemReference(XmlElement node, XmlDocument xmlDoc)
            : base(node, xmlDoc)
        {
        }
    }

    [System.Obsolete("Use SourceCode.Workflow.Common.ItemReferences.ItemReferences")]
    public class ItemReferences : SourceCode.Workflow.Common.ItemReferences.ItemReferences
    {
        public ItemReferences(XmlFields xmlFields)
            : base(xmlFields)
        {
        }

        /// <summary>
        /// Because this uses `new` rather than overriding, a caller holding the base type gets the
        /// base result, not this wrapper.
        /// </summary>
        public new ItemReference GetItemReference(string name, string type)
        {
            return ItemReference.Convert(base.GetItemReference(name, type));
        }
    }
}
