/*
 * Lists CLR operator kinds, each pinned to an explicit value from 0 through 23, so their numbers
 * stay the same even if members are reordered.
 */
namespace SourceCode.Expressions.Sceil
{
    internal enum ClrOperator
    {
        UnaryPlus = 0,
        UnaryNegation = 1,
        LogicalNot = 2,
        OnesComplement = 3,
        Increment = 4,
        Decrement = 5,
        True = 6,
        False = 7,
        Addition = 8,
        Subtraction = 9,
        Multiply = 10,
        Division = 11,
        Modulus = 12,
        BitwiseAnd = 13,
        BitwiseOr = 14,
        ExclusiveOr = 15,
        LeftShift = 16,
        RightShift = 17,
        Equality = 18,
        Inequality = 19,
        GreaterThan = 20,
        GreaterThanOrEqual = 21,
        LessThan = 22,
        LessThanOrEqual = 23,
    }
}
