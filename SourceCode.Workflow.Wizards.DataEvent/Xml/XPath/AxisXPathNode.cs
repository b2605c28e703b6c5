/*
 * Shared base for named element and attribute steps, holding a namespace, local name, repeating
 * flag, type string and an optional condition.
 */
using SourceCode.Framework;
using System;
using System.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class AxisXPathNode : XPathNode
	{
		ConditionXPathNode _condition;
		string _namespaceUri;
		string _localName;
		bool _repeating;

		public ConditionXPathNode Condition { get { return _condition; } set { _condition = value; } }

		public string NamespaceUri { get { return _namespaceUri; } set { _namespaceUri = value; } }

		public string LocalName { get { return _localName; } set { _localName = value; } }

		public bool Repeating { get { return _repeating; } set { _repeating = value; } }

		string _type;

		public string Type { get { return _type; } set { _type = value; } }

		public AxisXPathNode(string namespaceUri, string localName, bool repeating)
		{
			_namespaceUri = namespaceUri;
			_localName = localName;
			_repeating = repeating;
		}

		/// <summary>
		/// Both helpers return null when no condition is set, which subclasses use to leave out the
		/// brackets or the and clause.
		/// </summary>
		protected string GetCondition()
		{
			if (_condition == null)
			{
				return null;
			}
			return this.Condition.ToString();
		}

		protected string GetExtendedCondition()
		{
			if (_condition == null)
			{
				return null;
			}
			return this.Condition.ToExtendedXPath();
		}
	}
}
