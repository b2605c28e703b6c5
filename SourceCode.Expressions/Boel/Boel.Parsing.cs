/*
 * Holds Boel parser helpers: a list of types with only a parameterless constructor, and the parse
 * error kinds numbered 1 through 8.
 */
using System;
using System.Collections.Generic;

namespace SourceCode.Expressions.Boel
{
    internal class TypeList : List<Type>
    {
        public TypeList() { }
    }

    internal enum ParseError
    {
        CombineType = 0x01,
        InvalidNumber = 0x02,
        CouldNotResolveFunction = 0x03,
        TypeRequirement = 0x04,
        IfThenTypeRequirement = 0x05,
        FormatTypeRequirement = 0x06,
        InvalidPlaceholder = 0x07,
        InvalidPartType = 0x08
    }
}
