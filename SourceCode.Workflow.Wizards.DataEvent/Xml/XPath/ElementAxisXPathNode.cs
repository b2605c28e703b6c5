/*
 * Renders an element step as its local name or as a wildcard tested by local name and namespace.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class ElementAxisXPathNode : AxisXPathNode
	{
		public ElementAxisXPathNode(string namespaceUri, string localName, bool repeating)
			: base(namespaceUri, localName, repeating)
		{ }

		public override string ToString()
		{
			string cond = GetCondition();
			if (cond == null)
			{
				return LocalName;
			}
			else
			{
				return LocalName + "[" + cond + "]";
			}
		}

		public override string ToExtendedXPath()
		{
			string cond = GetExtendedCondition();
			if (cond != null)
			{
				cond = " and " + cond;
			}

			// For order with no namespace and extended condition (x = y) the result is
			// *[local-name()='order' and (x = y)].
			if (string.IsNullOrEmpty(NamespaceUri))
			{
				return string.Format("*[local-name()='{0}'{1}]", LocalName, cond);
			}

			return string.Format("*[local-name()='{0}' and namespace-uri()='{1}'{2}]", LocalName, NamespaceUri, cond);
		}
	}
}
