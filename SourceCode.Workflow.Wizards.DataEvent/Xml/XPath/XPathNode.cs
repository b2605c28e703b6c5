/*
 * Base XPath step whose extended form is empty unless a subclass overrides it.
 */
using SourceCode.Framework;
using System.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class XPathNode
	{
		public virtual string ToExtendedXPath()
		{
			return "";
		}
	}
}
