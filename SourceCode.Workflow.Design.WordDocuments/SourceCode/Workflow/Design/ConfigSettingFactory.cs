/*
 * Gives a SolriVo field a value type taken from the generic argument and makes sure it holds at
 * least one part. The CreateField overloads collect parts, or a single value, into a new SolriVo
 * and clone it. They then pass the clone to EnsureForType, which sets IsList and ValueType. If the
 * field is still empty, EnsureForType adds a part holding default(T).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>
    /// Builds SolriVo instances typed to T, so that every field a designer setting holds carries a
    /// ValueType and at least one part.
    /// </summary>
    class ConfigSettingFactory
    {
        /// <summary>
        /// Changes the field passed in and returns that same instance, so a null field fails on the
        /// first line. ValueType is set to T in both branches, and IsList is overwritten every
        /// time.
        /// </summary>
        public static SolriVo EnsureForType<T>( SolriVo field, bool isList )
        {
            field.IsList = isList;

            if ( field.Parts.Count == 0 )
            {
                // For T = int an empty field receives one part with Value 0 and ValueType int; for
                // a reference type the part's Value is null. The part added is a clone, because
                // the original is disposed when the using block ends.
                var u = default( T );
                using ( var p = new ValueTypePart() )
                {
                    p.Value = u;
                    p.ValueType = typeof( T );
                    field.Parts.Add( p.Clone<ValueTypePart>() );
                    field.ValueType = typeof( T );
                    return field;
                }
            }
            else
            {
                field.ValueType = typeof( T );
                return field;
            }
        }

        public static SolriVo EnsureForType<T>( SolriVo field )
        {
            return EnsureForType<T>( field, false );
        }

        /// <summary>
        /// When setPartsValueType is true, every existing part is retyped to T before the
        /// default-part check runs; with no parts the loop does nothing.
        /// </summary>
        public static SolriVo EnsureForType<T>( SolriVo field, bool isList, bool setPartsValueType )
        {
            if ( setPartsValueType )
            {
                foreach ( SolriVoPart p in field.Parts )
                    p.ValueType = typeof( T );
            }
            return EnsureForType<T>( field, isList );
        }


        public static SolriVo CreateField<T>( SolriVoPart[] parts )
        {
            return CreateField<T>( parts, false );
        }

        public static SolriVo CreateField<T>( SolriVoPart[] parts, bool isList )
        {
            return CreateField<T>( parts, isList, false );
        }

        /// <summary>
        /// The temporary SolriVo is disposed when the using block ends, so the clone is what gets
        /// typed and returned.
        /// </summary>
        public static SolriVo CreateField<T>( SolriVoPart[] parts, bool isList, bool setPartsValueType )
        {
            using ( var f = new SolriVo() )
            {
                f.Parts.AddRange( parts );
                return EnsureForType<T>( f.Clone<SolriVo>(), isList, setPartsValueType );
            }
        }

        public static SolriVo CreateField<T>( SolriVo solrivo )
        {
            return CreateField<T>( solrivo, false );
        }

        public static SolriVo CreateField<T>( SolriVo solrivo, bool isList )
        {
            return CreateField<T>( solrivo, isList, false );
        }

        /// <summary>
        /// A null argument yields a fresh clone that EnsureForType fills with a default(T) part.
        /// Otherwise only the argument's parts are carried over into a new field, so its own IsList
        /// and ValueType are not copied.
        /// </summary>
        public static SolriVo CreateField<T>( SolriVo solrivo, bool isList, bool setPartsValueType )
        {
            if ( solrivo == null )
                using ( solrivo = new SolriVo() )
                    return EnsureForType<T>( solrivo.Clone<SolriVo>(), isList, setPartsValueType );

            else
                return CreateField<T>( solrivo.Parts.ToArray(), isList, setPartsValueType );
        }

        public static SolriVo CreateField<T>( T value )
        {
            return CreateField<T>( value, false );
        }

        /// <summary>
        /// Wraps the value in a ValueTypePart typed T and passes a clone of it on, with
        /// setPartsValueType left false.
        /// </summary>
        public static SolriVo CreateField<T>( T value, bool isList )
        {
            using ( var part = new ValueTypePart() )
            {
                part.Value = value;
                part.ValueType = typeof( T );
                return CreateField<T>( new SolriVoPart[] { part.Clone<ValueTypePart>() }, isList );
            }
        }
    }
}
