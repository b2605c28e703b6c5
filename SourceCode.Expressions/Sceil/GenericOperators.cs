/*
 * Evaluates the expression language's binary and unary operators on boxed CLR values: the eight
 * integral types, float, double, decimal, bool and string. Evaluate screens the operator and any
 * null operands, then Combine picks a strongly typed Apply overload from the runtime types of both
 * operands. When that gives null for a binary operator, TryReflectiveOperator hands the pair to
 * ReflectOperators.OperatorAny. String operands that must act as numbers or bools are parsed by
 * the ConvertToXXX helpers, which retry through wider types and end in an
 * ExpressionExecutionException. All members are static and share no state, so no call order is
 * required.
 */
using System;
using System.Runtime.CompilerServices;

namespace SourceCode.Expressions.Sceil
{
    /// <summary>
    /// Holds no fields. Every result is boxed into object, and null is the common signal for "this
    /// operator is not defined for these operand types". Evaluate relies on that null to decide
    /// whether to try reflection, so new overloads should return null rather than throw for
    /// unsupported operators.
    /// </summary>
    static class GenericOperators
    {

        #region Method: ConvertToXXX

        /// <summary>
        /// Parses text meant for an sbyte operand but returns Int64. When Convert.ToSByte rejects
        /// the value, the wider ConvertToInt64 is tried instead. So "200" comes back as 200, and
        /// only the caller's (sbyte) cast narrows it, which in the default unchecked context keeps
        /// the low eight bits.
        /// </summary>
        static Int64 ConvertToSByte(object value)
        {
            try
            {
                return System.Convert.ToSByte(value);
            }
            catch
            {
                // Any exception type is caught, so both a FormatException for "3.5" and an
                // OverflowException for "-300" take this wider path. "3.5" then ends as 3 through
                // the decimal step inside ConvertToInt64.
                return ConvertToInt64(value);
            }
        }

        /// <summary>
        /// Same retry scheme as ConvertToSByte but for short operands. "40000" fails
        /// Convert.ToInt16, is returned as 40000 from ConvertToInt64, and the caller's (short) cast
        /// then narrows it.
        /// </summary>
        static Int64 ConvertToInt16(object value)
        {
            try
            {
                return System.Convert.ToInt16(value);
            }
            catch
            {
                // Falls back to the Int64 parse, which also accepts fractional text through the
                // decimal step, e.g. "12.7" ends as 12.
                return ConvertToInt64(value);
            }
        }

        /// <summary>
        /// Same retry scheme for int operands. The Int64 return lets values beyond the int range,
        /// such as "3000000000", reach the caller, whose (int) cast narrows them.
        /// </summary>
        static Int64 ConvertToInt32(object value)
        {
            try
            {
                return System.Convert.ToInt32(value);
            }
            catch
            {
                return ConvertToInt64(value);
            }
        }

        /// <summary>
        /// Final integral step for the signed helpers. A plain Int64 parse is tried first; text
        /// that is not a whole number or does not fit goes on to the decimal parse.
        /// </summary>
        static Int64 ConvertToInt64(object value)
        {
            try
            {
                return System.Convert.ToInt64(value);
            }
            catch
            {
                // The decimal route accepts fractional text, and the explicit decimal-to-Int64
                // cast truncates toward zero: "-7.9" gives -7. A decimal outside the Int64 range
                // makes this cast throw OverflowException, which this method does not wrap. Text
                // that is not a number at all throws ExpressionExecutionException from
                // ConvertToDecimal.
                return (Int64)ConvertToDecimal(value);
            }
        }

        /// <summary>
        /// Parses text meant for a byte operand and returns UInt64. When Convert.ToByte rejects the
        /// value, ConvertToUInt64 is tried, so "300" comes back as 300 and the caller's (byte) cast
        /// decides what remains.
        /// </summary>
        static UInt64 ConvertToByte(object value)
        {
            try
            {
                return System.Convert.ToByte(value);
            }
            catch
            {
                // Out-of-range and fractional text both take this path; "2.5" ends as 2 and "-1"
                // is refused by ConvertToUInt64's sign check.
                return ConvertToUInt64(value);
            }
        }

        /// <summary>
        /// Same retry scheme as ConvertToByte for ushort operands; "70000" returns 70000 for the
        /// caller to narrow.
        /// </summary>
        static UInt64 ConvertToUInt16(object value)
        {
            try
            {
                return System.Convert.ToUInt16(value);
            }
            catch
            {
                // Delegates to the UInt64 parse, which can still accept fractional text and
                // refuses negative values.
                return ConvertToUInt64(value);
            }
        }

        /// <summary>
        /// Same retry scheme for uint operands. Values above uint.MaxValue, such as "4294967296",
        /// come back whole and are narrowed by the caller's (uint) cast.
        /// </summary>
        static UInt64 ConvertToUInt32(object value)
        {
            try
            {
                return System.Convert.ToUInt32(value);
            }
            catch
            {
                // Falls back to the UInt64 parse, with its decimal step and negative-value check.
                return ConvertToUInt64(value);
            }
        }

        /// <summary>
        /// Final integral step for the unsigned helpers. A plain UInt64 parse is tried first, then
        /// a decimal parse that must not be negative. Unlike the signed chain, failures in the
        /// decimal step are reported as ExpressionExecutionException here rather than escaping as
        /// raw exceptions.
        /// </summary>
        static UInt64 ConvertToUInt64(object value)
        {
            try
            {
                return System.Convert.ToUInt64(value);
            }
            catch (Exception ex)
            {
                // Fractional text such as "5.9" parses here, and the cast at the end truncates it
                // to 5.
                var result = ConvertToDecimal(value);
                // Negative values are refused instead of wrapping. "-3" and even "-0.5" raise
                // ExpressionExecutionException with the ErrorConvertNum text, and the exception
                // from the first parse becomes the inner exception.
                if (result < 0)
                {
                    throw new ExpressionExecutionException(
                        string.Format(ExecutionErrors.ErrorConvertNum, value), ex);
                }
                // The explicit decimal-to-UInt64 cast truncates toward zero and throws
                // OverflowException for values above UInt64.MaxValue. That OverflowException is
                // not wrapped.
                return (UInt64)result;
            }
        }

        /// <summary>
        /// End of every numeric fallback chain. Any failure of Convert.ToDecimal, whether in format
        /// or range, becomes an ExpressionExecutionException. Its message is
        /// ExecutionErrors.ErrorConvertNum formatted with the offending value, and the original
        /// exception is kept as the inner exception.
        /// </summary>
        static decimal ConvertToDecimal(object value)
        {
            try
            {
                return System.Convert.ToDecimal(value);
            }
            catch (Exception ex)
            {
                throw new ExpressionExecutionException(
                    string.Format(ExecutionErrors.ErrorConvertNum, value), ex);
            }
        }

        /// <summary>
        /// Parses as float but hands the value back as decimal, so callers cast it back with
        /// (float). The float-to-decimal cast sits inside the try, so a value outside decimal's
        /// range also falls through to the decimal parse.
        /// </summary>
        static decimal ConvertToSingle(object value)
        {
            try
            {
                return (decimal)System.Convert.ToSingle(value);
            }
            catch
            {
                // Text that is neither a float nor a decimal ends in ExpressionExecutionException
                // from ConvertToDecimal.
                return ConvertToDecimal(value);
            }
        }

        /// <summary>
        /// Parses as double and returns decimal, like ConvertToSingle. "1e300" parses as a double
        /// but overflows the decimal cast. It then fails the decimal parse as well, so it throws
        /// ExpressionExecutionException even though a double could hold it. Callers cast the
        /// decimal result back with (double).
        /// </summary>
        static decimal ConvertToDouble(object value)
        {
            try
            {
                return (decimal)System.Convert.ToDouble(value);
            }
            catch
            {
                // Second attempt as decimal; any failure here is wrapped and thrown.
                return ConvertToDecimal(value);
            }
        }

        /// <summary>
        /// Only text accepted by Convert.ToBoolean works, such as "true" or "False". Text like "1"
        /// or "yes" raises ExpressionExecutionException with the ErrorConvertBool message, and
        /// there is no numeric fallback.
        /// </summary>
        static Boolean ConvertToBoolean(object value)
        {
            try
            {
                return System.Convert.ToBoolean(value);
            }
            catch (Exception ex)
            {
                throw new ExpressionExecutionException(
                    string.Format(ExecutionErrors.ErrorConvertBool, value), ex);
            }
        }

        #endregion

        /// <summary>
        /// Entry point. Binary operators need both operands. Not, Concatenate and Negate take
        /// whichever operand is present. The method returns null for null inputs, for operators in
        /// neither group, and whenever no overload or reflective operator defines the pair.
        /// Exceptions from parsing or from integer division by zero propagate to the caller.
        /// </summary>
        public static object Evaluate(object a, object b, Operator op)
        {
            switch (op)
            {
                // Every operator in this group is binary, so a missing operand short-circuits to
                // null before Combine is reached.
                case Operator.Add:
                case Operator.Subtract:
                case Operator.Multiply:
                case Operator.Divide:
                case Operator.Power:
                case Operator.Modulus:
                case Operator.And:
                case Operator.Or:
                case Operator.Xor:
                case Operator.LessThan:
                case Operator.GreaterThan:
                case Operator.EqualTo:
                case Operator.NotEqualTo:
                case Operator.LessThanOrEqual:
                case Operator.GreaterThanOrEqual:
                    {
                        // A null on either side yields null rather than an exception, e.g. null +
                        // 5 evaluates to null.
                        if (a != null && b != null)
                        {
                            // Combine returns null both for operand types it does not know, e.g.
                            // DateTime, and for operators an Apply overload leaves out, e.g. And
                            // on a float. Only then is reflection tried, so typed overloads always
                            // win over any reflective operator for the same pair.
                            var result = Combine(a, b, op);
                            return result != null ? result : TryReflectiveOperator(a, op, b);
                        }

                        // Reached when at least one operand is null.
                        return null;
                    }

                // Concatenate is grouped here so that one null side is tolerated. Not and Negate
                // produce a value only when exactly one operand is given; with two operands the
                // two-operand overloads return null for them.
                case Operator.Not:
                case Operator.Concatenate:
                case Operator.Negate:
                    {
                        // With no operand at all there is nothing to apply.
                        if (a == null && b == null)
                        {
                            return null;
                        }
                        // Moving b into a lets Combine treat the lone operand as the left one.
                        // With b null, Combine falls to the single-operand Apply overload:
                        // Evaluate(null, true, Not) becomes Apply(true, Not) and returns false.
                        if (a == null)
                        {
                            a = b;
                            b = null;
                        }
                        // There is no reflective fallback here, and a null from Combine is
                        // returned as is. Concatenate of two numbers such as 2 and 3 yields null,
                        // while 2 with "x" yields "2x". A string with a null partner reaches the
                        // single-string overload and also yields null.
                        return Combine(a, b, op);
                    }
            }
            // Operators outside both groups give null.
            return null;
        }

        /// <summary>
        /// Translates the expression operator into the ClrOperator with the same meaning and
        /// delegates to ReflectOperators.OperatorAny, keeping the operands in their original
        /// left/right order. Evaluate calls it only after the typed overloads have returned null
        /// for a binary operator.
        /// </summary>
        static object TryReflectiveOperator(object a, Operator op, object b)
        {
            // ClrOperator.False is only a starting value; every case that reaches the call below
            // overwrites it.
            var clrOp = ClrOperator.False;
            switch (op)
            {
                case Operator.Add:
                    clrOp = ClrOperator.Addition;
                    break;
                case Operator.Subtract:
                    clrOp = ClrOperator.Subtraction;
                    break;
                case Operator.Multiply:
                    clrOp = ClrOperator.Multiply;
                    break;
                case Operator.Divide:
                    clrOp = ClrOperator.Division;
                    break;
                case Operator.And:
                    clrOp = ClrOperator.BitwiseAnd;
                    break;
                case Operator.Or:
                    clrOp = ClrOperator.BitwiseOr;
                    break;
                case Operator.Xor:
                    clrOp = ClrOperator.ExclusiveOr;
                    break;
                case Operator.Not:
                    clrOp = ClrOperator.LogicalNot;
                    break;
                case Operator.LessThan:
                    clrOp = ClrOperator.LessThan;
                    break;
                case Operator.GreaterThan:
                    clrOp = ClrOperator.GreaterThan;
                    break;
                case Operator.EqualTo:
                    clrOp = ClrOperator.Equality;
                    break;
                case Operator.NotEqualTo:
                    clrOp = ClrOperator.Inequality;
                    break;
                case Operator.LessThanOrEqual:
                    clrOp = ClrOperator.LessThanOrEqual;
                    break;
                case Operator.GreaterThanOrEqual:
                    clrOp = ClrOperator.GreaterThanOrEqual;
                    break;
                case Operator.Negate:
                    clrOp = ClrOperator.UnaryNegation;
                    break;
                // Power, Modulus, Concatenate and any other operator without a ClrOperator
                // counterpart return null without attempting reflection.
                default:
                    return null;
            }

            // The result of OperatorAny is returned unchanged to Evaluate.
            return ReflectOperators.OperatorAny(a, clrOp, b);

        }

        /// <summary>
        /// Double type switch. The outer chain tests a's runtime type and the inner chain tests
        /// b's, each over the same 13 types: byte, ushort, uint, ulong, sbyte, short, int, long,
        /// float, double, decimal, bool and string. The unboxing cast in each branch makes the
        /// compiler bind to the Apply overload for that exact pair. The `is` tests match the exact
        /// boxed type, so a boxed int never takes the long branch. A null return means the pair was
        /// not handled.
        /// </summary>
        internal static object Combine(object a, object b, Operator op)
        {
            // In the last else, b is null or of an unlisted type, and the single-operand overload
            // is called. Because a is known to be a non-null byte here, a ?? b is just a.
            if (a is byte)
            {
                if (b is byte) { return Apply((byte)a, (byte)b, op); }
                else if (b is ushort) { return Apply((byte)a, (ushort)b, op); }
                else if (b is uint) { return Apply((byte)a, (uint)b, op); }
                else if (b is ulong) { return Apply((byte)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((byte)a, (sbyte)b, op); }
                else if (b is short) { return Apply((byte)a, (short)b, op); }
                else if (b is int) { return Apply((byte)a, (int)b, op); }
                else if (b is long) { return Apply((byte)a, (long)b, op); }
                else if (b is float) { return Apply((byte)a, (float)b, op); }
                else if (b is double) { return Apply((byte)a, (double)b, op); }
                else if (b is decimal) { return Apply((byte)a, (decimal)b, op); }
                else if (b is bool) { return Apply((byte)a, (bool)b, op); }
                else if (b is string) { return Apply((byte)a, (string)b, op); }
                else { return Apply((byte)(a ?? b), op); }
            }
            else if (a is ushort)
            {
                // Same layout for a ushort left operand. Each left-type branch below repeats it,
                // so adding a new operand type means adding one inner line to every branch plus a
                // new outer branch.
                if (b is byte) { return Apply((ushort)a, (byte)b, op); }
                else if (b is ushort) { return Apply((ushort)a, (ushort)b, op); }
                else if (b is uint) { return Apply((ushort)a, (uint)b, op); }
                else if (b is ulong) { return Apply((ushort)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((ushort)a, (sbyte)b, op); }
                else if (b is short) { return Apply((ushort)a, (short)b, op); }
                else if (b is int) { return Apply((ushort)a, (int)b, op); }
                else if (b is long) { return Apply((ushort)a, (long)b, op); }
                else if (b is float) { return Apply((ushort)a, (float)b, op); }
                else if (b is double) { return Apply((ushort)a, (double)b, op); }
                else if (b is decimal) { return Apply((ushort)a, (decimal)b, op); }
                else if (b is bool) { return Apply((ushort)a, (bool)b, op); }
                else if (b is string) { return Apply((ushort)a, (string)b, op); }
                else { return Apply((ushort)(a ?? b), op); }
            }
            else if (a is uint)
            {
                // uint left operand; the overloads reached here mix uint, long and ulong
                // arithmetic depending on b.
                if (b is byte) { return Apply((uint)a, (byte)b, op); }
                else if (b is ushort) { return Apply((uint)a, (ushort)b, op); }
                else if (b is uint) { return Apply((uint)a, (uint)b, op); }
                else if (b is ulong) { return Apply((uint)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((uint)a, (sbyte)b, op); }
                else if (b is short) { return Apply((uint)a, (short)b, op); }
                else if (b is int) { return Apply((uint)a, (int)b, op); }
                else if (b is long) { return Apply((uint)a, (long)b, op); }
                else if (b is float) { return Apply((uint)a, (float)b, op); }
                else if (b is double) { return Apply((uint)a, (double)b, op); }
                else if (b is decimal) { return Apply((uint)a, (decimal)b, op); }
                else if (b is bool) { return Apply((uint)a, (bool)b, op); }
                else if (b is string) { return Apply((uint)a, (string)b, op); }
                else { return Apply((uint)(a ?? b), op); }
            }
            else if (a is ulong)
            {
                // ulong left operand; signed right operands reach overloads that cast a to Int64,
                // because C# has no operator combining ulong with a signed type.
                if (b is byte) { return Apply((ulong)a, (byte)b, op); }
                else if (b is ushort) { return Apply((ulong)a, (ushort)b, op); }
                else if (b is uint) { return Apply((ulong)a, (uint)b, op); }
                else if (b is ulong) { return Apply((ulong)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((ulong)a, (sbyte)b, op); }
                else if (b is short) { return Apply((ulong)a, (short)b, op); }
                else if (b is int) { return Apply((ulong)a, (int)b, op); }
                else if (b is long) { return Apply((ulong)a, (long)b, op); }
                else if (b is float) { return Apply((ulong)a, (float)b, op); }
                else if (b is double) { return Apply((ulong)a, (double)b, op); }
                else if (b is decimal) { return Apply((ulong)a, (decimal)b, op); }
                else if (b is bool) { return Apply((ulong)a, (bool)b, op); }
                else if (b is string) { return Apply((ulong)a, (string)b, op); }
                else { return Apply((ulong)(a ?? b), op); }
            }
            else if (a is sbyte)
            {
                // sbyte left operand; this is the first branch whose single-operand overload
                // supports Negate.
                if (b is byte) { return Apply((sbyte)a, (byte)b, op); }
                else if (b is ushort) { return Apply((sbyte)a, (ushort)b, op); }
                else if (b is uint) { return Apply((sbyte)a, (uint)b, op); }
                else if (b is ulong) { return Apply((sbyte)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((sbyte)a, (sbyte)b, op); }
                else if (b is short) { return Apply((sbyte)a, (short)b, op); }
                else if (b is int) { return Apply((sbyte)a, (int)b, op); }
                else if (b is long) { return Apply((sbyte)a, (long)b, op); }
                else if (b is float) { return Apply((sbyte)a, (float)b, op); }
                else if (b is double) { return Apply((sbyte)a, (double)b, op); }
                else if (b is decimal) { return Apply((sbyte)a, (decimal)b, op); }
                else if (b is bool) { return Apply((sbyte)a, (bool)b, op); }
                else if (b is string) { return Apply((sbyte)a, (string)b, op); }
                else { return Apply((sbyte)(a ?? b), op); }
            }
            else if (a is short)
            {
                // short left operand; results are int, long, float, double or decimal depending on
                // b.
                if (b is byte) { return Apply((short)a, (byte)b, op); }
                else if (b is ushort) { return Apply((short)a, (ushort)b, op); }
                else if (b is uint) { return Apply((short)a, (uint)b, op); }
                else if (b is ulong) { return Apply((short)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((short)a, (sbyte)b, op); }
                else if (b is short) { return Apply((short)a, (short)b, op); }
                else if (b is int) { return Apply((short)a, (int)b, op); }
                else if (b is long) { return Apply((short)a, (long)b, op); }
                else if (b is float) { return Apply((short)a, (float)b, op); }
                else if (b is double) { return Apply((short)a, (double)b, op); }
                else if (b is decimal) { return Apply((short)a, (decimal)b, op); }
                else if (b is bool) { return Apply((short)a, (bool)b, op); }
                else if (b is string) { return Apply((short)a, (string)b, op); }
                else { return Apply((short)(a ?? b), op); }
            }
            else if (a is int)
            {
                // int left operand; int with int stays in int arithmetic, and wider partners
                // widen.
                if (b is byte) { return Apply((int)a, (byte)b, op); }
                else if (b is ushort) { return Apply((int)a, (ushort)b, op); }
                else if (b is uint) { return Apply((int)a, (uint)b, op); }
                else if (b is ulong) { return Apply((int)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((int)a, (sbyte)b, op); }
                else if (b is short) { return Apply((int)a, (short)b, op); }
                else if (b is int) { return Apply((int)a, (int)b, op); }
                else if (b is long) { return Apply((int)a, (long)b, op); }
                else if (b is float) { return Apply((int)a, (float)b, op); }
                else if (b is double) { return Apply((int)a, (double)b, op); }
                else if (b is decimal) { return Apply((int)a, (decimal)b, op); }
                else if (b is bool) { return Apply((int)a, (bool)b, op); }
                else if (b is string) { return Apply((int)a, (string)b, op); }
                else { return Apply((int)(a ?? b), op); }
            }
            else if (a is long)
            {
                // long left operand; a ulong partner is cast to Int64 in its overload.
                if (b is byte) { return Apply((long)a, (byte)b, op); }
                else if (b is ushort) { return Apply((long)a, (ushort)b, op); }
                else if (b is uint) { return Apply((long)a, (uint)b, op); }
                else if (b is ulong) { return Apply((long)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((long)a, (sbyte)b, op); }
                else if (b is short) { return Apply((long)a, (short)b, op); }
                else if (b is int) { return Apply((long)a, (int)b, op); }
                else if (b is long) { return Apply((long)a, (long)b, op); }
                else if (b is float) { return Apply((long)a, (float)b, op); }
                else if (b is double) { return Apply((long)a, (double)b, op); }
                else if (b is decimal) { return Apply((long)a, (decimal)b, op); }
                else if (b is bool) { return Apply((long)a, (bool)b, op); }
                else if (b is string) { return Apply((long)a, (string)b, op); }
                else { return Apply((long)(a ?? b), op); }
            }
            else if (a is float)
            {
                // float left operand. Unsigned partners reach overloads that truncate a to Int64,
                // while signed partners keep its fraction.
                if (b is byte) { return Apply((float)a, (byte)b, op); }
                else if (b is ushort) { return Apply((float)a, (ushort)b, op); }
                else if (b is uint) { return Apply((float)a, (uint)b, op); }
                else if (b is ulong) { return Apply((float)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((float)a, (sbyte)b, op); }
                else if (b is short) { return Apply((float)a, (short)b, op); }
                else if (b is int) { return Apply((float)a, (int)b, op); }
                else if (b is long) { return Apply((float)a, (long)b, op); }
                else if (b is float) { return Apply((float)a, (float)b, op); }
                else if (b is double) { return Apply((float)a, (double)b, op); }
                else if (b is decimal) { return Apply((float)a, (decimal)b, op); }
                else if (b is bool) { return Apply((float)a, (bool)b, op); }
                else if (b is string) { return Apply((float)a, (string)b, op); }
                else { return Apply((float)(a ?? b), op); }
            }
            else if (a is double)
            {
                // double left operand, with the same split as float between truncating and
                // fractional overloads.
                if (b is byte) { return Apply((double)a, (byte)b, op); }
                else if (b is ushort) { return Apply((double)a, (ushort)b, op); }
                else if (b is uint) { return Apply((double)a, (uint)b, op); }
                else if (b is ulong) { return Apply((double)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((double)a, (sbyte)b, op); }
                else if (b is short) { return Apply((double)a, (short)b, op); }
                else if (b is int) { return Apply((double)a, (int)b, op); }
                else if (b is long) { return Apply((double)a, (long)b, op); }
                else if (b is float) { return Apply((double)a, (float)b, op); }
                else if (b is double) { return Apply((double)a, (double)b, op); }
                else if (b is decimal) { return Apply((double)a, (decimal)b, op); }
                else if (b is bool) { return Apply((double)a, (bool)b, op); }
                else if (b is string) { return Apply((double)a, (string)b, op); }
                else { return Apply((double)(a ?? b), op); }
            }
            else if (a is decimal)
            {
                // decimal left operand; unsigned partners reach overloads that truncate a through
                // Int64.
                if (b is byte) { return Apply((decimal)a, (byte)b, op); }
                else if (b is ushort) { return Apply((decimal)a, (ushort)b, op); }
                else if (b is uint) { return Apply((decimal)a, (uint)b, op); }
                else if (b is ulong) { return Apply((decimal)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((decimal)a, (sbyte)b, op); }
                else if (b is short) { return Apply((decimal)a, (short)b, op); }
                else if (b is int) { return Apply((decimal)a, (int)b, op); }
                else if (b is long) { return Apply((decimal)a, (long)b, op); }
                else if (b is float) { return Apply((decimal)a, (float)b, op); }
                else if (b is double) { return Apply((decimal)a, (double)b, op); }
                else if (b is decimal) { return Apply((decimal)a, (decimal)b, op); }
                else if (b is bool) { return Apply((decimal)a, (bool)b, op); }
                else if (b is string) { return Apply((decimal)a, (string)b, op); }
                else { return Apply((decimal)(a ?? b), op); }
            }
            else if (a is bool)
            {
                // bool left operand. Its overloads with numbers all return null, which leaves
                // those pairs to reflection in Evaluate.
                if (b is byte) { return Apply((bool)a, (byte)b, op); }
                else if (b is ushort) { return Apply((bool)a, (ushort)b, op); }
                else if (b is uint) { return Apply((bool)a, (uint)b, op); }
                else if (b is ulong) { return Apply((bool)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((bool)a, (sbyte)b, op); }
                else if (b is short) { return Apply((bool)a, (short)b, op); }
                else if (b is int) { return Apply((bool)a, (int)b, op); }
                else if (b is long) { return Apply((bool)a, (long)b, op); }
                else if (b is float) { return Apply((bool)a, (float)b, op); }
                else if (b is double) { return Apply((bool)a, (double)b, op); }
                else if (b is decimal) { return Apply((bool)a, (decimal)b, op); }
                else if (b is bool) { return Apply((bool)a, (bool)b, op); }
                else if (b is string) { return Apply((bool)a, (string)b, op); }
                else { return Apply((bool)(a ?? b), op); }
            }
            else if (a is string)
            {
                // string left operand. Each overload parses the text into the right operand's
                // type, except string with string, which compares or joins the text.
                if (b is byte) { return Apply((string)a, (byte)b, op); }
                else if (b is ushort) { return Apply((string)a, (ushort)b, op); }
                else if (b is uint) { return Apply((string)a, (uint)b, op); }
                else if (b is ulong) { return Apply((string)a, (ulong)b, op); }
                else if (b is sbyte) { return Apply((string)a, (sbyte)b, op); }
                else if (b is short) { return Apply((string)a, (short)b, op); }
                else if (b is int) { return Apply((string)a, (int)b, op); }
                else if (b is long) { return Apply((string)a, (long)b, op); }
                else if (b is float) { return Apply((string)a, (float)b, op); }
                else if (b is double) { return Apply((string)a, (double)b, op); }
                else if (b is decimal) { return Apply((string)a, (decimal)b, op); }
                else if (b is bool) { return Apply((string)a, (bool)b, op); }
                else if (b is string) { return Apply((string)a, (string)b, op); }
                else { return Apply((string)(a ?? b), op); }
            }
            // A left operand of any other type, e.g. char or DateTime, is not handled here.
            return null;
        }

        #region Method: Apply for each Base Type (including String and Boolean)

        /// <summary>
        /// Each Apply overload switches on the operator and returns a boxed result. Arithmetic
        /// results take the type given by C# numeric promotion for the expression as written,
        /// comparisons give bool, Power always gives a double from Math.Pow, and unlisted
        /// operators, including Concatenate for two numbers, give null. Integer and decimal
        /// division or modulus by zero throws DivideByZeroException, whereas float and double give
        /// Infinity or NaN.
        /// </summary>
        static object Apply(byte a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                // Byte operands promote to int, so 1 - 2 gives -1 as an int, not a wrapped byte.
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                // Integer division truncates: 7 / 2 gives 3, and a zero divisor throws.
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Byte and ushort both promote to int, so results are int: 200 * 300 gives 60000 without
        /// any 16-bit wrap.
        /// </summary>
        static object Apply(byte a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The byte operand promotes to uint, so arithmetic stays unsigned 32-bit. In the default
        /// unchecked context, 1 - 2u wraps to 4294967295 instead of going negative.
        /// </summary>
        static object Apply(byte a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The byte operand promotes to ulong, so subtraction below zero wraps in the same way.
        /// Math.Pow receives both values converted to double.
        /// </summary>
        static object Apply(byte a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands are widened to Int64 so the sign of b survives: 5 - (-3) gives 8L, and 10
        /// / -3 gives -3L because integer division truncates toward zero.
        /// </summary>
        static object Apply(byte a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                // Casting through UInt64 and then Int64 leaves a byte value unchanged, so the
                // quotient is the same as with a plain Int64 cast.
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same Int64 widening as the sbyte case. 200 &amp; -1 keeps all bits of 200 and gives
        /// 200L.
        /// </summary>
        static object Apply(byte a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Int64 widening again. 255 * int.MaxValue fits in Int64, so products are exact where int
        /// arithmetic would overflow.
        /// </summary>
        static object Apply(byte a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The byte operand promotes directly to long. Power passes (UInt64)a, which Math.Pow
        /// receives as a double like any other integer.
        /// </summary>
        static object Apply(byte a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is truncated toward zero before every operation, so 5 + 2.9f gives 7 as Int64, and 2
        /// &lt; 2.5f is false because it compares 2 with 2. A b between -1 and 1 becomes 0, so
        /// Divide and Modulus then throw DivideByZeroException. And, Or and Xor are absent and
        /// yield null.
        /// </summary>
        static object Apply(byte a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same truncation of b as the float overload: 3 * 1.5 gives 3L, and 4 == 4.9 is true.
        /// </summary>
        static object Apply(byte a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands pass through Int64 before becoming decimal, so b loses its fraction: 3 +
        /// 2.75m gives 5m, and 7 / 0.5m divides by zero and throws. The decimal-to-Int64 cast
        /// throws OverflowException when b lies beyond the Int64 range.
        /// </summary>
        static object Apply(byte a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                // Power uses the truncated b as the exponent and returns a double, e.g. 2 with
                // 3.9m gives 8.0.
                case Operator.Power:                    { return Math.Pow((double)(decimal)(Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The null reaches Evaluate, which then asks TryReflectiveOperator for binary operators.
        /// </summary>
        static object Apply(byte a, bool b, Operator op)
        {
            return null;
            // Trivially, we could do arithmetic with true = 1 and false = 0 as for
            // VBScript and VisualBasic.Vba, but now we go with C# semantics
        }

        /// <summary>
        /// Concatenate is checked before any parsing, so the text is never validated: 7 with "x"
        /// gives "7x", and a null string adds nothing. For every other operator the text must parse
        /// as a number, and null or empty text counts as 0.
        /// </summary>
        static object Apply(byte a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            // ConvertToByte can return a value above 255, e.g. 300 for "300". The (byte) cast then
            // keeps only the low eight bits, 44, in the default unchecked context. Negative text
            // throws from ConvertToUInt64.
            var b = string.IsNullOrEmpty(bString) ? (byte)0 : (byte)ConvertToByte(bString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                // Dividing by empty text or "0" makes b zero and throws DivideByZeroException.
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)(UInt64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (UInt64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)(UInt64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                // Comparisons are done as UInt64, which is exact for two byte values.
                case Operator.LessThan:                 { return (UInt64)a < (UInt64)b; }
                case Operator.GreaterThan:              { return (UInt64)a > (UInt64)b; }
                case Operator.EqualTo:                  { return (UInt64)a == (UInt64)b; }
                case Operator.NotEqualTo:               { return (UInt64)a != (UInt64)b; }
                case Operator.LessThanOrEqual:          { return (UInt64)a <= (UInt64)b; }
                case Operator.GreaterThanOrEqual:       { return (UInt64)a >= (UInt64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// No unary operator is defined for a lone byte, so Not, Negate and Concatenate all give
        /// null. Combine also lands here for a byte paired with an unlisted type, and Evaluate then
        /// tries reflection.
        /// </summary>
        static object Apply(byte a, Operator op)
        {
            return null;
        }



        /// <summary>
        /// Ushort and byte promote to int, e.g. 3 - 10 gives -7 as an int.
        /// </summary>
        static object Apply(ushort a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Two ushort values give int results: 65535 + 1 gives 65536 with no 16-bit wrap.
        /// </summary>
        static object Apply(ushort a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The ushort operand promotes to uint, so 2 - 5u wraps to 4294967293 in the default
        /// unchecked context.
        /// </summary>
        static object Apply(ushort a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The ushort operand promotes to ulong; every arithmetic result here is a ulong.
        /// </summary>
        static object Apply(ushort a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands are widened to Int64 to keep the sign of b: 100 / -7 gives -14L and 100 %
        /// -7 gives 2L.
        /// </summary>
        static object Apply(ushort a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Int64 widening, as for sbyte; 65535 + (-32768) gives 32767L.
        /// </summary>
        static object Apply(ushort a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Int64 widening keeps products exact that int could not hold: 65535 * 65535 gives
        /// 4294836225L.
        /// </summary>
        static object Apply(ushort a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The ushort operand promotes to long. Divide and the comparisons spell out the Int64
        /// conversion, but the result type is long either way.
        /// </summary>
        static object Apply(ushort a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is truncated toward zero first, so 10 / 2.5f computes 10 / 2 and gives 5L. And, Or and
        /// Xor yield null.
        /// </summary>
        static object Apply(ushort a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same truncation: Modulus 10 % 3.7 computes 10 % 3 and gives 1L.
        /// </summary>
        static object Apply(ushort a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b loses its fraction through the Int64 cast, but the quotient keeps decimal precision:
        /// 100 / 3m gives 33.3333333333333333333333333333m.
        /// </summary>
        static object Apply(ushort a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)(Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Any operator on a ushort with a bool returns null, leaving the pair to reflection.
        /// </summary>
        static object Apply(ushort a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the number's text with the string. Otherwise the text is parsed as
        /// ushort: "70000" comes back from ConvertToUInt16 as 70000 and the cast keeps the low 16
        /// bits, 4464. Negative text throws.
        /// </summary>
        static object Apply(ushort a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? (ushort)0 : (ushort)ConvertToUInt16(bString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                // Dividing by empty text or "0" throws DivideByZeroException.
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)(UInt64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (UInt64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)(UInt64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (UInt64)a < (UInt64)b; }
                case Operator.GreaterThan:              { return (UInt64)a > (UInt64)b; }
                case Operator.EqualTo:                  { return (UInt64)a == (UInt64)b; }
                case Operator.NotEqualTo:               { return (UInt64)a != (UInt64)b; }
                case Operator.LessThanOrEqual:          { return (UInt64)a <= (UInt64)b; }
                case Operator.GreaterThanOrEqual:       { return (UInt64)a >= (UInt64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// A lone ushort has no unary operator, so the result is always null.
        /// </summary>
        static object Apply(ushort a, Operator op)
        {
            return null;
        }



        /// <summary>
        /// The byte operand promotes to uint, so results stay uint: 1u - 2 wraps to 4294967295 in
        /// the default unchecked context.
        /// </summary>
        static object Apply(uint a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The ushort operand promotes to uint; uint results as in the byte case.
        /// </summary>
        static object Apply(uint a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Pure 32-bit unsigned arithmetic; a * b can wrap past 4294967295, e.g. 65536u * 65536u
        /// gives 0 in the default unchecked context.
        /// </summary>
        static object Apply(uint a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// The uint operand promotes to ulong, so every arithmetic result is a ulong.
        /// </summary>
        static object Apply(uint a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// C# widens uint combined with sbyte to long, so 3u + (-5) gives -2L and a &amp; b is also
        /// a long. Divide, Modulus and the comparisons spell out the Int64 conversion, but the
        /// result types are the same as the implicit promotion would give.
        /// </summary>
        static object Apply(uint a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// uint with short also widens to long: 10u * (-3) gives -30L.
        /// </summary>
        static object Apply(uint a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// uint with int widens to long, so 4000000000u + 1000000000 gives 5000000000L without
        /// wrapping.
        /// </summary>
        static object Apply(uint a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)((UInt64)a), (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// uint with long widens to long as well; Power passes a as UInt64, which Math.Pow takes as
        /// double.
        /// </summary>
        static object Apply(uint a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is truncated to Int64 first, so 7u - 2.9f gives 5L and 0.5f as a divisor throws. And,
        /// Or and Xor yield null.
        /// </summary>
        static object Apply(uint a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same truncation of b: 9u / 2.99 computes 9 / 2 and gives 4L.
        /// </summary>
        static object Apply(uint a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)(UInt64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)(UInt64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)(UInt64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)(UInt64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)(UInt64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)(UInt64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both sides pass through Int64, so a fractional b is cut first: 10u - 0.5m gives 10m.
        /// </summary>
        static object Apply(uint a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)(Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// uint with bool is undefined here, so the result is null.
        /// </summary>
        static object Apply(uint a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate needs no parsing. Otherwise "4294967296" returns from ConvertToUInt32 as
        /// 4294967296, the (uint) cast keeps the low 32 bits, 0, and a Divide then throws
        /// DivideByZeroException.
        /// </summary>
        static object Apply(uint a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0u : (uint)ConvertToUInt32(bString);
            switch (op)
            {
                // Arithmetic after parsing is done in Int64, so 3u - "5" gives -2L instead of
                // wrapping.
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)(UInt64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (UInt64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)(UInt64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (UInt64)a < (UInt64)b; }
                case Operator.GreaterThan:              { return (UInt64)a > (UInt64)b; }
                case Operator.EqualTo:                  { return (UInt64)a == (UInt64)b; }
                case Operator.NotEqualTo:               { return (UInt64)a != (UInt64)b; }
                case Operator.LessThanOrEqual:          { return (UInt64)a <= (UInt64)b; }
                case Operator.GreaterThanOrEqual:       { return (UInt64)a >= (UInt64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// A lone uint has no unary operator; the result is null.
        /// </summary>
        static object Apply(uint a, Operator op)
        {
            return null;
        }



        /// <summary>
        /// The byte operand promotes to ulong, so results are ulong, and Math.Pow converts both
        /// values to double.
        /// </summary>
        static object Apply(ulong a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// ulong arithmetic with a promoted ushort; subtraction below zero wraps.
        /// </summary>
        static object Apply(ulong a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// ulong arithmetic with a promoted uint.
        /// </summary>
        static object Apply(ulong a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Full unsigned 64-bit arithmetic. In the default unchecked context 0UL - 1UL wraps to
        /// 18446744073709551615.
        /// </summary>
        static object Apply(ulong a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// C# has no arithmetic operator for ulong combined with a signed type, so a is cast to
        /// Int64 first. 10UL + (-3) gives 7L and 10UL &lt; -1 is false.
        /// </summary>
        static object Apply(ulong a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % b; }
                case Operator.And:                      { return (Int64)a & b; }
                case Operator.Or:                       { return (Int64)a | b; }
                case Operator.Xor:                      { return (Int64)a ^ b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same Int64 cast of a as for sbyte, needed because ulong cannot be combined with short
        /// directly.
        /// </summary>
        static object Apply(ulong a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % b; }
                case Operator.And:                      { return (Int64)a & b; }
                case Operator.Or:                       { return (Int64)a | b; }
                case Operator.Xor:                      { return (Int64)a ^ b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same Int64 cast of a; 100UL / -8 gives -12L.
        /// </summary>
        static object Apply(ulong a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % b; }
                case Operator.And:                      { return (Int64)a & b; }
                case Operator.Or:                       { return (Int64)a | b; }
                case Operator.Xor:                      { return (Int64)a ^ b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same Int64 cast of a; the long b is used as is.
        /// </summary>
        static object Apply(ulong a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, b); }
                case Operator.Modulus:                  { return (Int64)a % b; }
                case Operator.And:                      { return (Int64)a & b; }
                case Operator.Or:                       { return (Int64)a | b; }
                case Operator.Xor:                      { return (Int64)a ^ b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands become Int64, and b is truncated toward zero: 9UL % 2.5f computes 9 % 2
        /// and gives 1L.
        /// </summary>
        static object Apply(ulong a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands become Int64 with b truncated, so 6UL * 0.99 computes 6 * 0 and gives 0L.
        /// </summary>
        static object Apply(ulong a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands pass through Int64 before becoming decimal. b's fraction is dropped, and a
        /// decimal b beyond the Int64 range throws OverflowException.
        /// </summary>
        static object Apply(ulong a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)(Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// ulong with bool gives null.
        /// </summary>
        static object Apply(ulong a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the text. Otherwise the text becomes a ulong through ConvertToUInt64
        /// with no narrowing cast, and negative text throws. Add, Subtract, Multiply and the
        /// bitwise operators work in ulong and convert the result to Int64. Divide, Modulus and the
        /// ordering tests convert each side to Int64 first, while EqualTo and NotEqualTo compare
        /// the ulong values directly. Example: 5UL with "3" gives 8L for Add.
        /// </summary>
        static object Apply(ulong a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0UL : ConvertToUInt64(bString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)(a + b); }
                case Operator.Subtract:                 { return (Int64)(a - b); }
                case Operator.Multiply:                 { return (Int64)(a * b); }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)(a & b); }
                case Operator.Or:                       { return (Int64)(a | b); }
                case Operator.Xor:                      { return (Int64)(a ^ b); }
                case Operator.LessThan:                 { return (Int64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)a > (Int64)b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// A lone ulong has no unary operator, so Negate gives null.
        /// </summary>
        static object Apply(ulong a, Operator op)
        {
            return null;
        }



        /// <summary>
        /// Both operands are widened to Int64: -5 / 2 gives -2L and -5 % 2 gives -1L, following
        /// truncation toward zero.
        /// </summary>
        static object Apply(sbyte a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Int64 widening as with byte; -1 * 65535 gives -65535L.
        /// </summary>
        static object Apply(sbyte a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// C# promotes sbyte with uint to long, so -1 &amp; 4294967295u gives 4294967295L and -6 /
        /// 4u gives -1L.
        /// </summary>
        static object Apply(sbyte a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is cast to Int64 because C# cannot combine sbyte with ulong directly; -3 + 10UL gives
        /// 7L.
        /// </summary>
        static object Apply(sbyte a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & (Int64)b; }
                case Operator.Or:                       { return a | (Int64)b; }
                case Operator.Xor:                      { return a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Two sbyte values promote to int, so -128 * -1 gives 128 without sbyte overflow, and
        /// Math.Pow(-2, 3) gives -8.0.
        /// </summary>
        static object Apply(sbyte a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// sbyte and short promote to int; comparisons work on the int values.
        /// </summary>
        static object Apply(sbyte a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// sbyte and int give int arithmetic, so sums near int.MaxValue can wrap in the default
        /// unchecked context.
        /// </summary>
        static object Apply(sbyte a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// sbyte promotes to long; every arithmetic result is a long.
        /// </summary>
        static object Apply(sbyte a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Float arithmetic keeps fractions here, unlike the unsigned-with-float overloads: -3 +
        /// 0.5f gives -2.5f, and dividing by 0.0f gives -Infinity rather than throwing. And, Or and
        /// Xor yield null.
        /// </summary>
        static object Apply(sbyte a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic; Modulus follows the dividend's sign, so -7 % 2.5 gives -2.0.
        /// </summary>
        static object Apply(sbyte a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic with no truncation of b; Power goes through double, e.g. 2 with
        /// 0.5m gives about 1.4142.
        /// </summary>
        static object Apply(sbyte a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)a + b; }
                case Operator.Subtract:                 { return (decimal)a - b; }
                case Operator.Multiply:                 { return (decimal)a * b; }
                case Operator.Divide:                   { return (decimal)a / b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)a, (double)b); }
                case Operator.Modulus:                  { return (decimal)a % b; }
                case Operator.LessThan:                 { return (decimal)a < b; }
                case Operator.GreaterThan:              { return (decimal)a > b; }
                case Operator.EqualTo:                  { return (decimal)a == b; }
                case Operator.NotEqualTo:               { return (decimal)a != b; }
                case Operator.LessThanOrEqual:          { return (decimal)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// sbyte with bool gives null.
        /// </summary>
        static object Apply(sbyte a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the number's text with the string. Otherwise the text is parsed as
        /// sbyte: "-129" comes back from ConvertToSByte as -129, and the (sbyte) cast keeps the low
        /// eight bits, 127, in the default unchecked context. Arithmetic then runs in int.
        /// </summary>
        static object Apply(sbyte a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? (sbyte)0 : (sbyte)ConvertToSByte(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined, and it promotes to int, so -(-128) gives 128 as an int. Not and
        /// Concatenate give null.
        /// </summary>
        static object Apply(sbyte a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        /// <summary>
        /// Both operands are widened to Int64; -300 - 255 gives -555L.
        /// </summary>
        static object Apply(short a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Int64 widening; short.MinValue * 65535 fits in Int64 and stays exact.
        /// </summary>
        static object Apply(short a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// short with uint promotes to long in C#, so -2 + 1u gives -1L.
        /// </summary>
        static object Apply(short a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is cast to Int64 because C# cannot combine short with ulong directly.
        /// </summary>
        static object Apply(short a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & (Int64)b; }
                case Operator.Or:                       { return a | (Int64)b; }
                case Operator.Xor:                      { return a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }
        /// <summary>
        /// short and sbyte promote to int; -7 / 2 gives -3.
        /// </summary>
        static object Apply(short a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Two short values give int results: 30000 + 30000 gives 60000 with no 16-bit wrap.
        /// </summary>
        static object Apply(short a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// short and int give int arithmetic and comparisons.
        /// </summary>
        static object Apply(short a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// short promotes to long; every arithmetic result is a long.
        /// </summary>
        static object Apply(short a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Float arithmetic with fractions kept; 3 / 2.0f gives 1.5f.
        /// </summary>
        static object Apply(short a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic; a zero divisor gives Infinity or NaN rather than an exception.
        /// </summary>
        static object Apply(short a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic; a zero decimal divisor throws DivideByZeroException.
        /// </summary>
        static object Apply(short a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)a + b; }
                case Operator.Subtract:                 { return (decimal)a - b; }
                case Operator.Multiply:                 { return (decimal)a * b; }
                case Operator.Divide:                   { return (decimal)a / b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)a, (double)b); }
                case Operator.Modulus:                  { return (decimal)a % b; }
                case Operator.LessThan:                 { return (decimal)a < b; }
                case Operator.GreaterThan:              { return (decimal)a > b; }
                case Operator.EqualTo:                  { return (decimal)a == b; }
                case Operator.NotEqualTo:               { return (decimal)a != b; }
                case Operator.LessThanOrEqual:          { return (decimal)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// short with bool gives null.
        /// </summary>
        static object Apply(short a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate needs no parsing. Otherwise "40000" comes back from ConvertToInt16 as 40000,
        /// and the (short) cast keeps the low 16 bits, -25536, in the default unchecked context.
        /// Arithmetic then runs in int.
        /// </summary>
        static object Apply(short a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? (short)0 : (short)ConvertToInt16(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined; it promotes to int, so -(-32768) gives 32768.
        /// </summary>
        static object Apply(short a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        /// <summary>
        /// Both operands are widened to Int64, so int.MaxValue + 1 gives 2147483648L instead of
        /// wrapping.
        /// </summary>
        static object Apply(int a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Int64 widening as with byte; int.MinValue - 65535 stays exact.
        /// </summary>
        static object Apply(int a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int with uint promotes to long in C#, so -1 - 1u gives -2L and a &amp; b is a long.
        /// Divide, Modulus and the comparisons spell out the Int64 conversion of b.
        /// </summary>
        static object Apply(int a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is cast to Int64 because C# cannot combine int with ulong directly; 5 - 7UL gives -2L.
        /// </summary>
        static object Apply(int a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & (Int64)b; }
                case Operator.Or:                       { return a | (Int64)b; }
                case Operator.Xor:                      { return a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int and sbyte give int arithmetic; 7 % -2 gives 1.
        /// </summary>
        static object Apply(int a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int and short give int arithmetic and comparisons.
        /// </summary>
        static object Apply(int a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Plain int arithmetic: 7 / 2 gives 3, and int.MaxValue + 1 wraps in the default unchecked
        /// context. Power goes through double, so 2 with -1 gives 0.5.
        /// </summary>
        static object Apply(int a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int promotes to long; every arithmetic result is a long.
        /// </summary>
        static object Apply(int a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a is converted to float, which holds integers exactly only up to 16777216, so larger int
        /// values may be rounded before the operation.
        /// </summary>
        static object Apply(int a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a converts to double exactly; double arithmetic and comparisons follow.
        /// </summary>
        static object Apply(int a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int converts to decimal exactly; 1 / 3m gives 0.3333333333333333333333333333m.
        /// </summary>
        static object Apply(int a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)a + b; }
                case Operator.Subtract:                 { return (decimal)a - b; }
                case Operator.Multiply:                 { return (decimal)a * b; }
                case Operator.Divide:                   { return (decimal)a / b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)a, (double)b); }
                case Operator.Modulus:                  { return (decimal)a % b; }
                case Operator.LessThan:                 { return (decimal)a < b; }
                case Operator.GreaterThan:              { return (decimal)a > b; }
                case Operator.EqualTo:                  { return (decimal)a == b; }
                case Operator.NotEqualTo:               { return (decimal)a != b; }
                case Operator.LessThanOrEqual:          { return (decimal)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int with bool gives null.
        /// </summary>
        static object Apply(int a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the text. Otherwise "3000000000" returns from ConvertToInt32 as
        /// 3000000000, and the (int) cast gives -1294967296 in the default unchecked context. Null
        /// or empty text counts as 0.
        /// </summary>
        static object Apply(int a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0 : (int)ConvertToInt32(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined and it stays in int, so it gives -a. Not gives null.
        /// </summary>
        static object Apply(int a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        /// <summary>
        /// byte promotes to long, so results are long; Divide and Modulus spell out the Int64
        /// conversion of b.
        /// </summary>
        static object Apply(long a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow(a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// ushort promotes to long; same shape as the byte overload.
        /// </summary>
        static object Apply(long a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow(a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// uint promotes to long; long.MinValue + 4294967295u stays in range.
        /// </summary>
        static object Apply(long a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow(a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// b is cast to Int64 because C# cannot combine long with ulong directly.
        /// </summary>
        static object Apply(long a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (Int64)b; }
                case Operator.Subtract:                 { return a - (Int64)b; }
                case Operator.Multiply:                 { return a * (Int64)b; }
                case Operator.Divide:                   { return a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow(a, (Int64)b); }
                case Operator.Modulus:                  { return a % (Int64)b; }
                case Operator.And:                      { return a & (Int64)b; }
                case Operator.Or:                       { return a | (Int64)b; }
                case Operator.Xor:                      { return a ^ (Int64)b; }
                case Operator.LessThan:                 { return a < (Int64)b; }
                case Operator.GreaterThan:              { return a > (Int64)b; }
                case Operator.EqualTo:                  { return a == (Int64)b; }
                case Operator.NotEqualTo:               { return a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// sbyte promotes to long; long arithmetic throughout.
        /// </summary>
        static object Apply(long a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// short promotes to long; long arithmetic throughout.
        /// </summary>
        static object Apply(long a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// int promotes to long; long arithmetic throughout.
        /// </summary>
        static object Apply(long a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Plain long arithmetic. Math.Pow converts both to double, so 2 to the power 62 comes back
        /// as a double, not a long.
        /// </summary>
        static object Apply(long a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a is converted to float, so a large long loses precision: 16777217L + 0f gives
        /// 16777216f.
        /// </summary>
        static object Apply(long a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a is converted to double, which is exact only up to 2 to the power 53.
        /// </summary>
        static object Apply(long a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// long converts to decimal exactly, so Add, Subtract and comparisons are exact here.
        /// </summary>
        static object Apply(long a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)a + b; }
                case Operator.Subtract:                 { return (decimal)a - b; }
                case Operator.Multiply:                 { return (decimal)a * b; }
                case Operator.Divide:                   { return (decimal)a / b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)a, (double)b); }
                case Operator.Modulus:                  { return (decimal)a % b; }
                case Operator.LessThan:                 { return (decimal)a < b; }
                case Operator.GreaterThan:              { return (decimal)a > b; }
                case Operator.EqualTo:                  { return (decimal)a == b; }
                case Operator.NotEqualTo:               { return (decimal)a != b; }
                case Operator.LessThanOrEqual:          { return (decimal)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// long with bool gives null.
        /// </summary>
        static object Apply(long a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the text. Otherwise the text is parsed by ConvertToInt64, which also
        /// takes fractional text through its decimal step, so "9.99" counts as 9. Null or empty
        /// text counts as 0.
        /// </summary>
        static object Apply(long a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0L : ConvertToInt64(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined; it returns -a as a long.
        /// </summary>
        static object Apply(long a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        /// <summary>
        /// a is truncated toward zero to Int64 before each operation: 2.9f + 1 gives 3L, and 2.5f
        /// == 2 is true. An a between -1 and 1 counts as 0. And, Or and Xor yield null.
        /// </summary>
        static object Apply(float a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same truncation of a as with byte; 7.8f / 2 gives 3L.
        /// </summary>
        static object Apply(float a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a is truncated to Int64, and uint b promotes to long: -1.5f + 3u gives 2L.
        /// </summary>
        static object Apply(float a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands become Int64, with a truncated first.
        /// </summary>
        static object Apply(float a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Float arithmetic with fractions kept: 2.5f * -2 gives -5f.
        /// </summary>
        static object Apply(float a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Float arithmetic; short b converts to float exactly.
        /// </summary>
        static object Apply(float a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Float arithmetic; int b is converted to float and may be rounded above 16777216.
        /// </summary>
        static object Apply(float a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Float arithmetic; long b is converted to float and may be rounded.
        /// </summary>
        static object Apply(float a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// IEEE float arithmetic: 0f / 0f gives NaN, and NaN == NaN is false.
        /// </summary>
        static object Apply(float a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a is widened to double, so the float's rounding error carries into the double result.
        /// </summary>
        static object Apply(float a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// (decimal)a throws OverflowException for NaN, Infinity, or magnitudes beyond decimal's
        /// range, and otherwise keeps about seven significant digits of the float.
        /// </summary>
        static object Apply(float a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)a + b; }
                case Operator.Subtract:                 { return (decimal)a - b; }
                case Operator.Multiply:                 { return (decimal)a * b; }
                case Operator.Divide:                   { return (decimal)a / b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)a, (double)b); }
                case Operator.Modulus:                  { return (decimal)a % b; }
                case Operator.LessThan:                 { return (decimal)a < b; }
                case Operator.GreaterThan:              { return (decimal)a > b; }
                case Operator.EqualTo:                  { return (decimal)a == b; }
                case Operator.NotEqualTo:               { return (decimal)a != b; }
                case Operator.LessThanOrEqual:          { return (decimal)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// float with bool gives null.
        /// </summary>
        static object Apply(float a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the float's text with the string. Otherwise the text goes through
        /// ConvertToSingle and is cast back to float; empty text counts as 0, so 1f / "" gives
        /// Infinity rather than throwing.
        /// </summary>
        static object Apply(float a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0.0f : (float)ConvertToSingle(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined; it returns -a as a float.
        /// </summary>
        static object Apply(float a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        /// <summary>
        /// a is truncated toward zero to Int64: 3.99 - 1 gives 2L, and 0.5 / 1 gives 0L. And, Or
        /// and Xor yield null.
        /// </summary>
        static object Apply(double a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same truncation of a as with byte.
        /// </summary>
        static object Apply(double a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// a is truncated to Int64, and uint b promotes to long.
        /// </summary>
        static object Apply(double a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + b; }
                case Operator.Subtract:                 { return (Int64)a - b; }
                case Operator.Multiply:                 { return (Int64)a * b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < b; }
                case Operator.GreaterThan:              { return (Int64)a > b; }
                case Operator.EqualTo:                  { return (Int64)a == b; }
                case Operator.NotEqualTo:               { return (Int64)a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands become Int64, with a truncated first.
        /// </summary>
        static object Apply(double a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.LessThan:                 { return (Int64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)a > (Int64)b; }
                case Operator.EqualTo:                  { return (Int64)a == (Int64)b; }
                case Operator.NotEqualTo:               { return (Int64)a != (Int64)b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic with fractions kept: 1.5 - (-2) gives 3.5.
        /// </summary>
        static object Apply(double a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic; short b converts exactly.
        /// </summary>
        static object Apply(double a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic; int b converts exactly.
        /// </summary>
        static object Apply(double a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic; long b converts exactly only up to 2 to the power 53.
        /// </summary>
        static object Apply(double a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Double arithmetic; b is widened from float with its rounding error kept.
        /// </summary>
        static object Apply(double a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// IEEE double arithmetic; division by zero gives Infinity or NaN.
        /// </summary>
        static object Apply(double a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// (decimal)a throws OverflowException for NaN, Infinity or values beyond decimal's range,
        /// and otherwise keeps about fifteen significant digits.
        /// </summary>
        static object Apply(double a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)a + b; }
                case Operator.Subtract:                 { return (decimal)a - b; }
                case Operator.Multiply:                 { return (decimal)a * b; }
                case Operator.Divide:                   { return (decimal)a / b; }
                case Operator.Power:                    { return Math.Pow((double)(decimal)a, (double)b); }
                case Operator.Modulus:                  { return (decimal)a % b; }
                case Operator.LessThan:                 { return (decimal)a < b; }
                case Operator.GreaterThan:              { return (decimal)a > b; }
                case Operator.EqualTo:                  { return (decimal)a == b; }
                case Operator.NotEqualTo:               { return (decimal)a != b; }
                case Operator.LessThanOrEqual:          { return (decimal)a <= b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// double with bool gives null.
        /// </summary>
        static object Apply(double a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the double's text with the string. Otherwise the text goes through
        /// ConvertToDouble, which passes through decimal, so "1e300" throws
        /// ExpressionExecutionException even though a double could hold it. Empty text counts as
        /// 0.0.
        /// </summary>
        static object Apply(double a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0.0 : (double)ConvertToDouble(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined; it returns -a as a double.
        /// </summary>
        static object Apply(double a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        /// <summary>
        /// a is truncated to Int64 before becoming decimal again, so 2.75m + 1 gives 3m. An a
        /// beyond the Int64 range throws OverflowException. And, Or and Xor yield null.
        /// </summary>
        static object Apply(decimal a, byte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                // The base is the truncated a, so 2.5m to the power 2 gives 4.0 rather than 6.25.
                case Operator.Power:                    { return Math.Pow((Int64)a, (double)(decimal)(Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same Int64 truncation of a as with byte.
        /// </summary>
        static object Apply(decimal a, ushort b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                case Operator.Power:                    { return Math.Pow((double)(Int64)a, (double)(decimal)(Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Same Int64 truncation of a; 9.9m / 2u gives 4.5m.
        /// </summary>
        static object Apply(decimal a, uint b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                case Operator.Power:                    { return Math.Pow((double)(Int64)a, (double)(decimal)(Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands pass through Int64, so a's fraction is dropped and b beyond the Int64
        /// range changes value.
        /// </summary>
        static object Apply(decimal a, ulong b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return (decimal)(Int64)a + (decimal)(Int64)b; }
                case Operator.Subtract:                 { return (decimal)(Int64)a - (decimal)(Int64)b; }
                case Operator.Multiply:                 { return (decimal)(Int64)a * (decimal)(Int64)b; }
                case Operator.Divide:                   { return (decimal)(Int64)a / (decimal)(Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (double)(decimal)(Int64)b); }
                case Operator.Modulus:                  { return (decimal)(Int64)a % (decimal)(Int64)b; }
                case Operator.LessThan:                 { return (decimal)(Int64)a < (decimal)(Int64)b; }
                case Operator.GreaterThan:              { return (decimal)(Int64)a > (decimal)(Int64)b; }
                case Operator.EqualTo:                  { return (decimal)(Int64)a == (decimal)(Int64)b; }
                case Operator.NotEqualTo:               { return (decimal)(Int64)a != (decimal)(Int64)b; }
                case Operator.LessThanOrEqual:          { return (decimal)(Int64)a <= (decimal)(Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (decimal)(Int64)a >= (decimal)(Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic with a kept whole: 2.75m + (-1) gives 1.75m.
        /// </summary>
        static object Apply(decimal a, sbyte b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (decimal)b; }
                case Operator.Subtract:                 { return a - (decimal)b; }
                case Operator.Multiply:                 { return a * (decimal)b; }
                case Operator.Divide:                   { return a / (decimal)b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)(decimal)b); }
                case Operator.Modulus:                  { return a % (decimal)b; }
                case Operator.LessThan:                 { return a < (decimal)b; }
                case Operator.GreaterThan:              { return a > (decimal)b; }
                case Operator.EqualTo:                  { return a == (decimal)b; }
                case Operator.NotEqualTo:               { return a != (decimal)b; }
                case Operator.LessThanOrEqual:          { return a <= (decimal)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (decimal)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic; short b converts exactly.
        /// </summary>
        static object Apply(decimal a, short b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (decimal)b; }
                case Operator.Subtract:                 { return a - (decimal)b; }
                case Operator.Multiply:                 { return a * (decimal)b; }
                case Operator.Divide:                   { return a / (decimal)b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)(decimal)b); }
                case Operator.Modulus:                  { return a % (decimal)b; }
                case Operator.LessThan:                 { return a < (decimal)b; }
                case Operator.GreaterThan:              { return a > (decimal)b; }
                case Operator.EqualTo:                  { return a == (decimal)b; }
                case Operator.NotEqualTo:               { return a != (decimal)b; }
                case Operator.LessThanOrEqual:          { return a <= (decimal)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (decimal)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic; 10.5m % 4 gives 2.5m.
        /// </summary>
        static object Apply(decimal a, int b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (decimal)b; }
                case Operator.Subtract:                 { return a - (decimal)b; }
                case Operator.Multiply:                 { return a * (decimal)b; }
                case Operator.Divide:                   { return a / (decimal)b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)(decimal)b); }
                case Operator.Modulus:                  { return a % (decimal)b; }
                case Operator.LessThan:                 { return a < (decimal)b; }
                case Operator.GreaterThan:              { return a > (decimal)b; }
                case Operator.EqualTo:                  { return a == (decimal)b; }
                case Operator.NotEqualTo:               { return a != (decimal)b; }
                case Operator.LessThanOrEqual:          { return a <= (decimal)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (decimal)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic; every long converts to decimal exactly.
        /// </summary>
        static object Apply(decimal a, long b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (decimal)b; }
                case Operator.Subtract:                 { return a - (decimal)b; }
                case Operator.Multiply:                 { return a * (decimal)b; }
                case Operator.Divide:                   { return a / (decimal)b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)(decimal)b); }
                case Operator.Modulus:                  { return a % (decimal)b; }
                case Operator.LessThan:                 { return a < (decimal)b; }
                case Operator.GreaterThan:              { return a > (decimal)b; }
                case Operator.EqualTo:                  { return a == (decimal)b; }
                case Operator.NotEqualTo:               { return a != (decimal)b; }
                case Operator.LessThanOrEqual:          { return a <= (decimal)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (decimal)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// (decimal)b throws OverflowException for NaN, Infinity or values beyond decimal's range.
        /// </summary>
        static object Apply(decimal a, float b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (decimal)b; }
                case Operator.Subtract:                 { return a - (decimal)b; }
                case Operator.Multiply:                 { return a * (decimal)b; }
                case Operator.Divide:                   { return a / (decimal)b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)(decimal)b); }
                case Operator.Modulus:                  { return a % (decimal)b; }
                case Operator.LessThan:                 { return a < (decimal)b; }
                case Operator.GreaterThan:              { return a > (decimal)b; }
                case Operator.EqualTo:                  { return a == (decimal)b; }
                case Operator.NotEqualTo:               { return a != (decimal)b; }
                case Operator.LessThanOrEqual:          { return a <= (decimal)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (decimal)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// (decimal)b throws OverflowException in the same cases and keeps about fifteen
        /// significant digits.
        /// </summary>
        static object Apply(decimal a, double b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + (decimal)b; }
                case Operator.Subtract:                 { return a - (decimal)b; }
                case Operator.Multiply:                 { return a * (decimal)b; }
                case Operator.Divide:                   { return a / (decimal)b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)(decimal)b); }
                case Operator.Modulus:                  { return a % (decimal)b; }
                case Operator.LessThan:                 { return a < (decimal)b; }
                case Operator.GreaterThan:              { return a > (decimal)b; }
                case Operator.EqualTo:                  { return a == (decimal)b; }
                case Operator.NotEqualTo:               { return a != (decimal)b; }
                case Operator.LessThanOrEqual:          { return a <= (decimal)b; }
                case Operator.GreaterThanOrEqual:       { return a >= (decimal)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Exact decimal arithmetic, e.g. 0.1m + 0.2m == 0.3m is true. Power goes through double
        /// and so loses decimal precision.
        /// </summary>
        static object Apply(decimal a, decimal b, Operator op)
        {
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// decimal with bool gives null.
        /// </summary>
        static object Apply(decimal a, bool b, Operator op)
        {
            return null;
        }

        /// <summary>
        /// Concatenate joins the decimal's text with the string. Otherwise the text is parsed by
        /// ConvertToDecimal, whose failures throw ExpressionExecutionException; empty text counts
        /// as 0m.
        /// </summary>
        static object Apply(decimal a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            var b = string.IsNullOrEmpty(bString) ? 0m : ConvertToDecimal(bString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Only Negate is defined; it returns -a as a decimal.
        /// </summary>
        static object Apply(decimal a, Operator op)
        {
            if (op == Operator.Negate)
            {
                return -a;
            }
            return null;
        }



        // These will be for C# semantics...
        static object Apply(bool a, byte b, Operator op) { return null; }
        /// <summary>
        /// A bool with any number gives null, so Evaluate then looks for a reflective operator for
        /// the pair.
        /// </summary>
        static object Apply(bool a, ushort b, Operator op) { return null; }
        static object Apply(bool a, uint b, Operator op) { return null; }
        static object Apply(bool a, ulong b, Operator op) { return null; }
        static object Apply(bool a, sbyte b, Operator op) { return null; }
        static object Apply(bool a, short b, Operator op) { return null; }
        static object Apply(bool a, int b, Operator op) { return null; }
        static object Apply(bool a, long b, Operator op) { return null; }
        static object Apply(bool a, float b, Operator op) { return null; }
        static object Apply(bool a, double b, Operator op) { return null; }
        static object Apply(bool a, decimal b, Operator op) { return null; }
        /// <summary>
        /// Only logical and equality operators are defined. &amp; and | on bool evaluate both
        /// sides, which matches short-circuit forms here because both operands are already values.
        /// Arithmetic, ordering and Not give null.
        /// </summary>
        static object Apply(bool a, bool b, Operator op)
        {
            switch (op)
            {
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                default:                                { return null; }
            }
        }
        /// <summary>
        /// Concatenate uses bool's text form, so true with "!" gives "True!".
        /// </summary>
        static object Apply(bool a, string bString, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + bString;
            }
            // && skips the parse for null or empty text, which counts as false. Any other text
            // must be a bool literal, or ConvertToBoolean throws ExpressionExecutionException.
            var b = !string.IsNullOrEmpty(bString) && ConvertToBoolean(bString);
            switch (op)
            {
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                default:                                { return null; }
            }
        }
        /// <summary>
        /// Only Not is defined, and it returns !a; Negate and Concatenate give null.
        /// </summary>
        static object Apply(bool a, Operator op)
        {
            if (op == Operator.Not)
            {
                return !a;
            }
            return null;
        }



        /// <summary>
        /// Mirror of the byte-with-string overload. Concatenate gives e.g. "n=5" for "n=" and 5,
        /// and other operators parse the text as byte first. Null or empty text counts as 0.
        /// </summary>
        static object Apply(string aString, byte b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            // As on the other side, ConvertToByte may return more than 255 and the (byte) cast
            // keeps only the low eight bits.
            var a = string.IsNullOrEmpty(aString) ? (byte)0 : (byte)ConvertToByte(aString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)(UInt64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (UInt64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)(UInt64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (UInt64)a < (UInt64)b; }
                case Operator.GreaterThan:              { return (UInt64)a > (UInt64)b; }
                // Equality compares the two byte values directly; the other comparisons widen to
                // UInt64, which gives the same answers.
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return (UInt64)a <= (UInt64)b; }
                case Operator.GreaterThanOrEqual:       { return (UInt64)a >= (UInt64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Mirror of the ushort-with-string overload; the text is narrowed to ushort after parsing
        /// and arithmetic runs in Int64.
        /// </summary>
        static object Apply(string aString, ushort b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? (ushort)0 : (ushort)ConvertToUInt16(aString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)(UInt64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (UInt64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)(UInt64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (UInt64)a < (UInt64)b; }
                case Operator.GreaterThan:              { return (UInt64)a > (UInt64)b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return (UInt64)a <= (UInt64)b; }
                case Operator.GreaterThanOrEqual:       { return (UInt64)a >= (UInt64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Mirror of the uint-with-string overload; "4294967296" narrows to 0, so Divide by b still
        /// needs b non-zero, while a may be anything.
        /// </summary>
        static object Apply(string aString, uint b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0u : (uint)ConvertToUInt32(aString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)a + (Int64)b; }
                case Operator.Subtract:                 { return (Int64)a - (Int64)b; }
                case Operator.Multiply:                 { return (Int64)a * (Int64)b; }
                case Operator.Divide:                   { return (Int64)(UInt64)a / (Int64)(UInt64)b; }
                case Operator.Power:                    { return Math.Pow((UInt64)a, (UInt64)b); }
                case Operator.Modulus:                  { return (Int64)(UInt64)a % (Int64)(UInt64)b; }
                case Operator.And:                      { return (Int64)a & (Int64)b; }
                case Operator.Or:                       { return (Int64)a | (Int64)b; }
                case Operator.Xor:                      { return (Int64)a ^ (Int64)b; }
                case Operator.LessThan:                 { return (UInt64)a < (UInt64)b; }
                case Operator.GreaterThan:              { return (UInt64)a > (UInt64)b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return (UInt64)a <= (UInt64)b; }
                case Operator.GreaterThanOrEqual:       { return (UInt64)a >= (UInt64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Mirror of the ulong-with-string overload. Arithmetic and bitwise results are computed in
        /// ulong and then cast to Int64, ordering converts each side to Int64, and equality
        /// compares the ulong values.
        /// </summary>
        static object Apply(string aString, ulong b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0UL : ConvertToUInt64(aString);
            switch (op)
            {
                case Operator.Add:                      { return (Int64)(a + b); }
                case Operator.Subtract:                 { return (Int64)(a - b); }
                case Operator.Multiply:                 { return (Int64)(a * b); }
                case Operator.Divide:                   { return (Int64)a / (Int64)b; }
                case Operator.Power:                    { return Math.Pow((Int64)a, (Int64)b); }
                case Operator.Modulus:                  { return (Int64)a % (Int64)b; }
                case Operator.And:                      { return (Int64)(a & b); }
                case Operator.Or:                       { return (Int64)(a | b); }
                case Operator.Xor:                      { return (Int64)(a ^ b); }
                case Operator.LessThan:                 { return (Int64)a < (Int64)b; }
                case Operator.GreaterThan:              { return (Int64)a > (Int64)b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return (Int64)a <= (Int64)b; }
                case Operator.GreaterThanOrEqual:       { return (Int64)a >= (Int64)b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed as sbyte, then int arithmetic: "-3" + (sbyte)4 gives 1.
        /// </summary>
        static object Apply(string aString, sbyte b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? (sbyte)0 : (sbyte)ConvertToSByte(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed as short, then int arithmetic: "100" * (short)400 gives 40000.
        /// </summary>
        static object Apply(string aString, short b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? (short)0 : (short)ConvertToInt16(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed as int, then int arithmetic; an empty string gives 0, so "" - 5 gives -5.
        /// </summary>
        static object Apply(string aString, int b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0 : (int)ConvertToInt32(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed by ConvertToInt64, with fractional text truncated: "7.9" / 2L gives 3L.
        /// </summary>
        static object Apply(string aString, long b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0L : ConvertToInt64(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed as float and kept fractional: "0.5" + 1f gives 1.5f.
        /// </summary>
        static object Apply(string aString, float b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0.0f : (float)ConvertToSingle(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed through ConvertToDouble, so values beyond decimal's range throw during
        /// parsing.
        /// </summary>
        static object Apply(string aString, double b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0.0 : (double)ConvertToDouble(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow(a, b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Text parsed as decimal; an invalid string throws ExpressionExecutionException before any
        /// operator runs.
        /// </summary>
        static object Apply(string aString, decimal b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = string.IsNullOrEmpty(aString) ? 0m : ConvertToDecimal(aString);
            switch (op)
            {
                case Operator.Add:                      { return a + b; }
                case Operator.Subtract:                 { return a - b; }
                case Operator.Multiply:                 { return a * b; }
                case Operator.Divide:                   { return a / b; }
                case Operator.Power:                    { return Math.Pow((double)a, (double)b); }
                case Operator.Modulus:                  { return a % b; }
                case Operator.LessThan:                 { return a < b; }
                case Operator.GreaterThan:              { return a > b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                case Operator.LessThanOrEqual:          { return a <= b; }
                case Operator.GreaterThanOrEqual:       { return a >= b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Mirror of the bool-with-string overload; null or empty text counts as false, and only
        /// logical and equality operators are defined.
        /// </summary>
        static object Apply(string aString, bool b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return aString + b;
            }
            var a = !string.IsNullOrEmpty(aString) && ConvertToBoolean(aString);
            switch (op)
            {
                case Operator.And:                      { return a & b; }
                case Operator.Or:                       { return a | b; }
                case Operator.Xor:                      { return a ^ b; }
                case Operator.EqualTo:                  { return a == b; }
                case Operator.NotEqualTo:               { return a != b; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Both operands are non-null strings here, since Combine only routes strings that pass an
        /// `is string` test. Add also concatenates, so "1" + "2" gives "12" with no numeric
        /// parsing. Subtract, Multiply and the other arithmetic operators give null, leaving them
        /// to reflection.
        /// </summary>
        static object Apply(string a, string b, Operator op)
        {
            if (op == Operator.Concatenate)
            {
                return a + b;
            }
            switch (op)
            {
                case Operator.Add:                      { return a + b; }

                // String.CompareTo uses the current culture's comparison rules rather than ordinal
                // character codes, so ordering and equality follow that culture.
                case Operator.LessThan:                 { return a.CompareTo(b) < 0; }
                case Operator.GreaterThan:              { return a.CompareTo(b) > 0; }
                case Operator.EqualTo:                  { return a.CompareTo(b) == 0; }
                case Operator.NotEqualTo:               { return a.CompareTo(b) != 0; }
                case Operator.LessThanOrEqual:          { return a.CompareTo(b) <= 0; }
                case Operator.GreaterThanOrEqual:       { return a.CompareTo(b) >= 0; }
                default:                                { return null; }
            }
        }

        /// <summary>
        /// Every path returns null. A lone string with Not, Negate or Concatenate therefore
        /// evaluates to null, as does a string paired with an unlisted type before Evaluate tries
        /// reflection.
        /// </summary>
        static object Apply(string aString, Operator op)
        {
            if (! string.IsNullOrEmpty(aString))
            {
                System.Convert.ToString(aString);
            }
            return null;
        }

        #endregion

        
    }
}
