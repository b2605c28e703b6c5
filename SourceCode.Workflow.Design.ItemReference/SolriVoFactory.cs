using System;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ItemReference
{
	public static class SolriVoFactory
	{
		/// <summary>
		/// The value is wrapped in a ValueTypePart, and the field's ValueType is set to the generic
		/// argument. For example, CreateSolriVo(true) gives a field typed as Boolean.
		/// </summary>
		public static SolriVo CreateSolriVo<TValueType>(TValueType value)
		{
			var fieldPart = new ValueTypePart
			                	{
			                		Value = value,
			                		ValueType = typeof (TValueType)
			                	};
			return CreateSolriVo(fieldPart, typeof (TValueType));
		}

		public static SolriVo CreateSolriVo(SolriVoPart fieldPart, Type type)
		{
			return new SolriVo(fieldPart)
			       	{
			       		ValueType = type
			       	};
		}
	}
}
