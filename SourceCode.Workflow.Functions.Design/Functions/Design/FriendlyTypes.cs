/*
 * Turns a CLR type into a short display name taken from DesignResources, with byte arrays, other
 * arrays and other enumerables named separately and any other type falling back to its CLR name.
 */
using System;

namespace SourceCode.Workflow.Functions.Design
{
    /// <summary>
    /// Utility class
    /// </summary>
    public class FriendlyTypes
    {

        /// <summary>
        /// Gets NameFromType.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <returns>String.</returns>
        public static string GetNameFromType(Type type)
        {
            // String must be tested before the IEnumerable checks below, because string implements
            // IEnumerable and would otherwise be shown as an object list.
            if (type == typeof(String))
                return DesignResources.TypeString;
            if (type == typeof(Int64))
                return DesignResources.TypeLong;
            if (type == typeof(Int32))
                return DesignResources.TypeInteger;
            if (type == typeof(Int16))
                return DesignResources.TypeShort;
            if (type == typeof(DateTime))
                return DesignResources.TypeDateTime;
            if (type == typeof(Decimal))
                return DesignResources.TypeDecimal;
            if (type == typeof(bool))
                return DesignResources.TypeBoolean;
            // Arrays are named by recursing on the element type and adding the list suffix, so
            // int[][] gives the integer name followed by the list suffix twice; byte[] has its own
            // name instead.
            if (type.IsArray)
            {
                var elementType = type.GetElementType();
                if (elementType != null)
                {
                    if (elementType == typeof(byte))
                        return DesignResources.TypeByteArray;
                    return GetNameFromType(elementType) + DesignResources.TypeList;
                }
                if (typeof(System.Collections.IEnumerable).IsAssignableFrom(type))
                    return DesignResources.TypeObject + DesignResources.TypeList;
            }
            else
            {
                // Any other enumerable, such as a generic list, is shown as an object list
                // whatever its element type.
                if (typeof(System.Collections.IEnumerable).IsAssignableFrom(type))
                    return DesignResources.TypeObject + DesignResources.TypeList;

                if (type == typeof(object))
                    return DesignResources.TypeObject;
            }
            // Unmapped types use the bare CLR name, so Guid gives "Guid"; type must not be null,
            // since IsArray is read before this point.
            return type.Name;
        }
       
    }
}
