/*
 * Pairs an attribute instance rebuilt from a CodeDOM declaration with the arguments that could not
 * be converted, as returned by GetAttributesWithUnknowns.
 */
using SourceCode.Framework;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml
{
	public class ArgumentInfo<T>
		where T : System.Attribute
	{
		T _value;
		IEnumerable<CodeAttributeArgument> _unknowns;

		public T Value { get { return _value; } set { _value = value; } }

		public IEnumerable<CodeAttributeArgument> Unknowns { get { return _unknowns; } set { _unknowns = value; } }

		public ArgumentInfo(T value, IEnumerable<CodeAttributeArgument> unknowns)
		{
			_value = value;
			_unknowns = unknowns;
		}
	}
}
