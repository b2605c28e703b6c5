/*
 * Renders an attribute step in short form or as a namespace-aware attribute axis test.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class AttributeAxisXPathNode : AxisXPathNode
	{
		public AttributeAxisXPathNode(string namespaceUri, string localName)
			: base(namespaceUri, localName, false)
		{
		}

		public override string ToString()
		{
			string cond = GetCondition();
			if (cond == null)
			{
				return "@" + LocalName;
			}
			else
			{
				return "@" + LocalName + "[" + cond + "]";
			}
		}

		public override string ToExtendedXPath()
		{
			string cond = GetExtendedCondition();
			if (cond != null)
			{
				cond = " and " + cond;
			}

			// Without a namespace only the local name is tested, so id gives
			// attribute::*[local-name()='id']; a condition is joined with and inside the same
			// brackets.
			if (string.IsNullOrEmpty(NamespaceUri))
			{
				return string.Format("attribute::*[local-name()='{0}'{1}]", LocalName, cond);
			}

			return string.Format("attribute::*[local-name()='{0}' and namespace-uri()='{1}'{2}]",
				LocalName, NamespaceUri, cond);
		}
	}
}
