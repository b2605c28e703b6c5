/*
 * Builds and normalizes SolriVo fields for a value type T. The CreateField overloads put parts
 * taken from a single value, a part array or another field into a new field. Every path ends in
 * EnsureForType, which sets the list flag and value type and gives an empty field a default part.
 */
using SourceCode.Workflow.Authoring;
using System.Collections.Generic;
using System.Linq;

namespace SourceCode.Workflow.Design
{
	internal class ConfigSettingFactory
	{
		public static SolriVo EnsureForType<T>(SolriVo field, bool isList)
		{
			field.IsList = isList;

			// An empty field gets one part holding default(T), for example false for bool, 0 for
			// int or null for string, so the returned field has at least one part.
			if (field.Parts.Count == 0)
			{
				T value = default;
				field.Parts.Add(new ValueTypePart() { Value = value, ValueType = typeof(T) });
				field.ValueType = typeof(T);
				return field;
			}
			else
			{
				field.ValueType = typeof(T);
				return field;
			}
		}

		public static SolriVo EnsureForType<T>(SolriVo field)
		{
			return EnsureForType<T>(field, false);
		}

		public static SolriVo EnsureForType<T>(SolriVo field, bool isList, bool setPartsValueType)
		{
			if (setPartsValueType)
			{
				// Parts are changed in place. When they come through CreateField(SolriVo, ...),
				// they are the same objects as the source field's parts, so the source's parts
				// change too.
				foreach (SolriVoPart part in field.Parts)
				{
					part.ValueType = typeof(T);
				}
			}
			return EnsureForType<T>(field, isList);
		}

		public static SolriVo CreateField<T>(SolriVoPart[] parts)
		{
			return CreateField<T>(parts, false);
		}

		public static SolriVo CreateField<T>(SolriVoPart[] parts, bool isList)
		{
			return CreateField<T>(parts, isList, false);
		}

		public static SolriVo CreateField<T>(SolriVoPart[] parts, bool isList, bool setPartsValueType)
		{
			SolriVo field = new SolriVo();
			field.Parts.AddRange(parts);
			return EnsureForType<T>(field, isList, setPartsValueType);
		}

		public static SolriVo CreateField<T>(SolriVo solrivo)
		{
			return CreateField<T>(solrivo, false);
		}

		public static SolriVo CreateField<T>(SolriVo solrivo, bool isList)
		{
			return CreateField<T>(solrivo, isList, false);
		}

		public static SolriVo CreateField<T>(SolriVo solrivo, bool isList, bool setPartsValueType)
		{
			if (solrivo == null)
			{
				// A null source yields a new empty field, which EnsureForType fills with a single
				// default(T) part.
				return EnsureForType<T>(new SolriVo(), isList, setPartsValueType);
			}
			else
			{
				return CreateField<T>(solrivo.Parts.ToArray(), isList, setPartsValueType);
			}
		}

		public static SolriVo CreateField<T>(T value)
		{
			return CreateField(value, false);
		}

		/// <summary>
		/// isList is passed on here, so the result is built as a list field when it is true.
		/// </summary>
		public static SolriVo CreateField<T>(T value, bool isList)
		{
			// For example, CreateField(true) gives a field with one part whose value is true and
			// whose ValueType is bool, with IsList false.
			ValueTypePart part = new ValueTypePart() { Value = value, ValueType = typeof(T) };
			return CreateField<T>(new SolriVoPart[] { part }, isList);
		}
	}
}
