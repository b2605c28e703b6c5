using System;

namespace SourceCode.Workflow.Design.DataEvent
{
    using SourceCode.Workflow.Authoring;

    internal class Helpers
    {
        /// <summary>
        /// Same as ResolveTypeSupportingObject, except that an unresolved object type falls back to
        /// string for callers that cannot handle object.
        /// </summary>
        public static Type ResolveType(SolriVo field)
        {
            Type t = ResolveTypeSupportingObject(field);
            if (t == typeof(object))
                t = typeof(string);

            return t;
        }

        /// <summary>
        /// Simplifies the field to get the relevant type information.
        /// </summary>
        /// <remarks>
        /// A SolriVo may be structured in many ways.
        /// 
        /// If parts are available and exactly one part of type SolriVo is available, then it should be considered a decorator and the relevant
        /// ValueType (from the decorated part) should be used.
        /// 
        /// If more than one part is defined, the field itself is used. Attempts at
        /// determining the best type for this situation should not throw an exception.
        /// </remarks>
        /// <param name="field">The field being evaluated.</param>
        /// <returns>A <see cref="Type"/> that best represents the structural elements inherent to <paramref name="field"/>.</returns>
        public static Type ResolveTypeSupportingObject(SolriVo field)
        {
            // Simplify is evaluated twice; it only walks parts and does not change them, so both
            // calls return the same result.
            Type t;

            // check for the absence of a field
            if (Simplify(field) == null)
            {
                t = typeof(String);
            }
            else
            {
                // resolve the best possible ValueType, supporting objects
                t = Simplify(field).ValueType;
            }

            // A null ValueType means the type is unknown and is reported as object.
            if (t == null)
                t = typeof(Object);

            // Arrays resolve to their element type, for example int[] gives int, but byte[] stays
            // whole because it stands for binary content.
            if (t.IsArray)
            {
                // if the ValueType is an array, use the base type for calcilations
                // Note: It is possible that byte[] is important in case a Stream is requested...
                if (t != typeof(byte[]))
                    t = t.GetElementType();
            }

            // Uri are serialized to XML as a string (by default) and should therefore be returned as such
            if (t == typeof(Uri))
                t = typeof(string);

            // The result is never null.
            return t;
        }

        /// <summary>
        /// Determines whether the <see cref="SolriVoPart"/> represents a list or array.
        /// </summary>
        /// <param name="field">The <see cref="SolriVoPart"/>.</param>
        /// <param name="simplify">If set to <c>true</c>, does not consider decorator <see cref="SolriVo"/>.</param>
        /// <returns>
        /// 	<c>true</c> if the <see cref="SolriVoPart"/> represents a list or array; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsFieldPartList(SolriVoPart field, bool simplify)
        {
            // When simplify is true a single-part decorator field is unwrapped first, so the check
            // applies to the decorated part.
            if (simplify)
                return IsFieldPartList(Simplify(field));

            return IsFieldPartList(field);
        }

        /// <summary>
        /// Determines whether the <see cref="SolriVoPart"/> represents a list or array.
        /// </summary>
        /// <param name="field">The <see cref="SolriVoPart"/> to evaluate.</param>
        /// <returns>
        /// 	<c>true</c> if the <see cref="SolriVoPart"/> represents a list or array; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsFieldPartList(SolriVoPart field)
        {
            // A null field counts as not a list.
            if (field == null)
                return false;

            if (field.ValueType != null)
            {
                if (field.ValueType.IsArray)
                {
                    // treat byte[] as natural unless the Field.IsList is set to 'true'
                    if (field.ValueType != typeof(Byte[]) || field.IsList)
                        return true;
                }
            }

            // Non-array types, and byte[] with IsList false, fall back to the IsList flag.
            return field.IsList;
        }

        /// <summary>
        /// Gets the transfer behavior based on the structure of the SolriVos.
        /// </summary>
        /// <param name="simpleSource">The <see cref="SolriVoPart"/>.</param>
        /// <param name="destination">The <see cref="SolriVoPart"/> target.</param>
        /// <param name="convert">If set to <c>true</c>, the data in <paramref name="simpleSource"/> should be converted to the data type.</param>
        /// <param name="useResolverFlattener">If set to <c>true</c>, the resolver flattener should be invoked instead of the customer flattener.</param>
        /// <param name="useCustomerFlattener">If set to <c>true</c>, customer flattener should be invoked instead of the resolver flattener.</param>
        public static void GetTransferBehaviour(SolriVoPart simpleSource, SolriVoPart destination, out bool convert, out bool useResolverFlattener, out bool useCustomerFlattener)
        {
            // Both arguments must be non-null, because their ValueType is read after the list
            // checks.
            var isDestinationList = IsFieldPartList(destination);

            if (IsFieldPartList(simpleSource))
            {
                if (isDestinationList)
                {
                    // both src and destination are lists, so we merely copy ...
                    useResolverFlattener = false;
                    // List to list copies as is, with no conversion or flattening.
                    useCustomerFlattener = false;
                    convert              = false;
                }
                else
                {
                    // src is a list, but destination is not, so we use resolver flattener and convert
                    useResolverFlattener = true;
                    // A list copied into a single value is flattened by the resolver and
                    // converted.
                    useCustomerFlattener = false;
                    convert              = true;
                }
            }
            else
            {
                if (isDestinationList)
                {
                    // src is not a list, but destination is, so we use customer flattener and convert
                    useResolverFlattener = false;
                    // A single value copied into a list uses the customer flattener and is
                    // converted.
                    useCustomerFlattener = true;
                    convert              = true;
                }
                else
                {
                    // Customer flattening is used to ensure that 
                    // we're getting a valid value, i.e. '//SMO[1]/Person/Manager[1]' 
                    // where Manager is null, returns a valid string where      
                    // '//SMO[1]/Person/Manager[last()]' results in null reference.
                    // if neither src nor destination are lists, use customer flattener (to ensure valid parsing) and convert
                    useResolverFlattener = false;
                    // The case where neither side is a list takes the same path as a single value
                    // into a list.
                    useCustomerFlattener = true;
                    convert              = true;
                }
            }

            // check for byte[] incompatiblity
            if (destination.ValueType == typeof(Byte[]))
                useCustomerFlattener = false;

            // check whether conversion is really required
            if (simpleSource.ValueType == destination.ValueType)
                convert = false;
        }

        /// <summary>
        /// Simplifies the specified field by trying to identify the structure of the field represents.
        /// </summary>
        /// <param name="fieldPart">The field part represents the relevant field to evaluate.</param>
        /// <returns></returns>
        public static SolriVoPart Simplify(SolriVoPart fieldPart)
        {
            // Non-SolriVo parts, and null, are returned unchanged.
            if (fieldPart is SolriVo)
            {
                var field = (SolriVo)fieldPart;
                var current = field;

                // Single-part SolriVo wrappers are unwrapped level by level; a non-field part ends
                // the walk and is returned.
                while (current.Parts.Count > 0)
                {
                    if (current.Parts.Count == 1)
                    {
                        if (current.Parts[0] is SolriVo)
                            current = (SolriVo)current.Parts[0];
                        else
                            return current.Parts[0];
                    }
                    else
                        return current;
                }

                // Reached when the innermost field has no parts.
                return current;
            }
            
            return fieldPart;
        }
    }
}
