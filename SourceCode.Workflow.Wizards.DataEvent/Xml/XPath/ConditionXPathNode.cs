/*
 * Binary XPath expression whose two sides render, in plain or extended form, inside parentheses.
 */
using SourceCode.Framework;
using System;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class ConditionXPathNode : XPathNode
	{
		XPathNode _left;
		XPathCondition _condition;
		XPathNode _right;

		public XPathNode Left { get { return _left; } set { _left = value; } }

		public XPathCondition Condition { get { return _condition; } set { _condition = value; } }

		public XPathNode Right { get {return _right; } set { _right = value; } }

		private string ConditionString()
		{
			// And, Or and Equals map to and, or and =; any other value throws
			// NotSupportedException.
			switch (Condition)
			{
				case XPathCondition.And:
					return "and"; 
				case XPathCondition.Or:
					return "or";
				case XPathCondition.Equals:
					return "=";
				default:
					throw new NotSupportedException();
			}
		}

		public override string ToString()
		{
			// Both sides must be set; with element steps a and b and Equals this gives (a = b).
			return string.Format("({0} {1} {2})", Left.ToString(), ConditionString(), Right.ToString());
		}

		public override string ToExtendedXPath()
		{
			return string.Format("({0} {1} {2})",
				Left.ToExtendedXPath(), ConditionString(), Right.ToExtendedXPath());
		}
	}
}
