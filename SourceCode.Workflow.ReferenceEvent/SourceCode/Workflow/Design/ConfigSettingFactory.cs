/*
 * Builds SolriVo values whose ValueType matches the type parameter T. Every CreateField overload
 * ends in the array-of-parts version, which puts the parts into a new SolriVo and passes it to
 * EnsureForType. EnsureForType changes the field it is given in place. It sets IsList and
 * ValueType, can stamp T onto each existing part, and gives an empty field a single part holding
 * default(T).
 */
using System.Linq;
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design {
    /// <summary>
    /// Builds design-time SolriVo values typed to T, either as a single value or as a list.
    /// </summary>
    class ConfigSettingFactory
    {
        #region EnsureForType Method

        /// <summary>
        /// Returns the same instance it received. An empty field gains one part, so with T = int it
        /// ends up holding the value 0.
        /// </summary>
        public static SolriVo EnsureForType<T>(SolriVo field, bool isList)
        {
            field.IsList = isList;
            if (field.Parts.Count == 0)
            {
                var value = new ValueTypePart { Value = default(T), ValueType = typeof(T) };
                field.Parts.Add(value);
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

        /// <summary>
        /// Parts are retyped before the empty check, and a default part added afterwards is typed
        /// to T whatever the flag says.
        /// </summary>
        public static SolriVo EnsureForType<T>(SolriVo field, bool isList, bool setPartsValueType)
        {
            if (setPartsValueType)
            {
                foreach (SolriVoPart part in field.Parts)
                {
                    part.ValueType = typeof (T);
                }
            }

            return EnsureForType<T>(field, isList);
        }

        #endregion

        #region CreateField Method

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
            var k2 = new SolriVo();
            k2.Parts.AddRange(parts);
            return EnsureForType<T>(k2, isList, setPartsValueType);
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
            // A null input still gives a usable field: a new SolriVo with one default(T) part.
            if (solrivo == null)
            {
                return EnsureForType<T>(new SolriVo(), isList, setPartsValueType);
            }

            // Fills a new SolriVo with the given field's parts, so the IsList and ValueType of the
            // SolriVo passed in stay unchanged.
            return CreateField<T>(solrivo.Parts.ToArray(), isList, setPartsValueType);
        }

        public static SolriVo CreateField<T>(T value)
        {
            return CreateField<T>(value, false);
        }

        public static SolriVo CreateField<T>(T value, bool isList)
        {
            // For CreateField<int>(5) this yields one part with Value 5, and because Parts is not
            // empty, no default part is added.
            var valuePart = new ValueTypePart { Value = value, ValueType = typeof(T) };
            return CreateField<T>(new SolriVoPart[] { valuePart }, isList);
        }

        #endregion
    }
}
