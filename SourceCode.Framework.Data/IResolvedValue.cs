/*
 * Carries a resolved value together with its type and list shape.
 */
using System;

namespace SourceCode.Framework.Data
{
    public interface IResolvedValue
    {
        object Value { get; }
        Type ValueType { get; }
        bool IsList { get; }
        ListType ListType { get; }
    }
}
