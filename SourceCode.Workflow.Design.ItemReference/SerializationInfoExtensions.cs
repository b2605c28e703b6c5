/*
 * Extension helpers on ISerializationInfo that make reads and writes conditional: reads run only
 * when a named property exists, and writes are skipped for null or empty lists, empty fields and
 * false flags, so such values leave no property in the saved content.
 */
using System;
using System.Collections;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ItemReference
{
	public static class SerializationInfoExtensions
	{
		public static void ExecuteIfK2PropertyIsPresent(this ISerializationInfo content,
		                                                string name,
		                                                Action<SolriVo>
		                                                	action)
		{
			if (content.HasProperty(name))
			{
				// When the stored object is not a SolriVo, the action receives null.
				action(content.GetPropertyAsPersistableObject(name) as SolriVo);
			}
		}

		public static bool GetPropertyAsBoolean(this ISerializationInfo content, string name)
		{
			// A missing property reads as false instead of being requested from the content.
			return content.HasProperty(name) && content.GetPropertyAsBoolean(name);
		}

		public static void SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, CollectionBase list)
		{
			if (list != null && list.Count > 0)
			{
				content.SetListProperty(name, list);
			}
		}

		public static void SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, DictionaryBase list)
		{
			if (list != null && list.Count > 0)
			{
				content.SetListProperty(name, list);
			}
		}

		public static void SetPropertyIfNotEmpty(this ISerializationInfo content, string name, SolriVo field)
		{
			// IsNotEmpty needs a non-null field with at least one part, so a field whose only part
			// has empty text is still written.
			if (field.IsNotEmpty())
			{
				content.SetProperty(name, field);
			}
		}

		public static void SetPropertyIfTrue(this ISerializationInfo content, string name, bool field)
		{
			// False is never written; reading the missing property through GetPropertyAsBoolean
			// gives false again.
			if (field)
			{
				content.SetProperty(name, true);
			}
		}
	}
}
