/*
 * Ordered list of XPath steps that can find the nearest step of a given type and join all steps
 * into one path.
 */
using SourceCode.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class XPathList : LinkedList<XPathNode>
	{
		public T GetLast<T>()
			where T : XPathNode
		{
			for (LinkedListNode<XPathNode> c = Last; c != null; c = c.Previous)
			{
				if (c.Value is T)
				{
					return (T)c.Value;
				}
			}
			return null;
		}

		protected string GetAtom(bool extended)
		{
			StringBuilder result = new StringBuilder();
			for (LinkedListNode<XPathNode> node = First; node != null; node = node.Next)
			{
				if (extended)
				{
					result.Append(node.Value.ToExtendedXPath());
				}
				else
				{
					result.Append(node.Value.ToString());
				}
				// Separators go only between steps, so [a, @id] gives a/@id and an empty list
				// gives an empty string.
				if (node.Next != null)
				{
					result.Append("/");
				}
			}
			return result.ToString();
		}
	}
}
