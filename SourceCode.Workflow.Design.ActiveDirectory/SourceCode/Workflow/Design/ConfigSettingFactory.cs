/*
 * Builds SolriVo configuration fields typed as T from a single value, an array of parts or another
 * field. Every path ends in EnsureForType. That method sets the list flag and the value type, and
 * adds a default part when the field has no parts, so no field it returns is empty.
 */
namespace SourceCode.Workflow.Design
{
    using System;

    using SourceCode.Workflow.Authoring;

    internal class ConfigSettingFactory
    {
        public static SolriVo EnsureForType<T>(SolriVo field, bool isList)
        {
            field.IsList = isList;
            // Example: an empty field with T as bool gets one part holding false, and with T as
            // string the part holds null.
            if (field.Parts.Count == 0)
            {
                T value = default(T);
                field.Parts.Add(new ValueTypePart() { Value = value, ValueType = typeof(T) });
                field.ValueType = typeof(T);

                return field;
            }

            field.ValueType = typeof(T);
            return field;
        }

        public static SolriVo EnsureForType<T>(SolriVo field)
        {
            return EnsureForType<T>(field, false);
        }

        public static SolriVo EnsureForType<T>(SolriVo field, bool isList, bool setPartsValueType)
        {
            // Stamps T onto every existing part first; any default part added afterwards already
            // carries T.
            if (setPartsValueType)
            {
                foreach (SolriVoPart fieldPart in field.Parts)
                {
                    fieldPart.ValueType = typeof(T);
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
            var field = new SolriVo();
            // The parts are added to a new field. With setPartsValueType, the shared part objects
            // themselves receive the new type.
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
            // A null source gives a fresh field with one default part of T.
            if (solrivo == null)
            {
                return EnsureForType<T>(new SolriVo(), isList, setPartsValueType);
            }

            return CreateField<T>(solrivo.Parts.ToArray(), isList, setPartsValueType);
        }

        public static SolriVo CreateField<T>(T value)
        {
            return CreateField(value, false);
        }

        public static SolriVo CreateField<T>(T value, bool isList)
        {
            // Wraps the value in one part; for example, CreateField(true) gives a non-list field
            // with one bool part holding true.
            var part = new ValueTypePart { Value = value, ValueType = typeof(T) };
            return CreateField<T>(new SolriVoPart[] { part }, isList);
        }
    }
}
