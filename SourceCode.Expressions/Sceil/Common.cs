/*
 * Defines the byte-sized instruction opcodes and operator codes used by Sceil programs.
 */
namespace SourceCode.Expressions.Sceil
{
    /// <summary>
    /// Values are implicit, counting up from 0 in declaration order, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum OpCode : byte
    {
        NoOperation,
        LoadConstant,
        Discard,
        Jump,
        JumpTrue,
        JumpFalse,
        Format,
        Operator,
        DateTime,
        TimeSpan,
        Call,
        Convert
    }

    /// <summary>
    /// Infix is 0 and Prefix is 16, each placed before a run of operator members.
    /// </summary>
    public enum Operator : byte
    {
        Infix,
        Add,
        Concatenate,
        Subtract,
        Multiply,
        Divide,
        Power,
        Modulus,
        And,
        Or,
        Xor,
        LessThan,
        GreaterThan,
        EqualTo,
        NotEqualTo,
        LessThanOrEqual,
        GreaterThanOrEqual,
        Prefix,
        Negate,
        Not
    }
}
