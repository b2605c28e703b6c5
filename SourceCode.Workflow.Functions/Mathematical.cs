/*
 * Provides static arithmetic helpers, mostly as paired decimal and long overloads. Each method and
 * parameter carries attributes that point to resource keys for its display name, description and
 * icon. Power, Square, SquareRoot and Root compute through Math.Pow on double and cast back. Most
 * long overloads of these either convert to decimal, call the decimal overload and truncate the
 * result toward zero, or work in checked integer arithmetic. The only shared state is one Random
 * instance, which both Random overloads lock around and which both RandomBetween overloads reach
 * through them.
 */
using System;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Functions
{
    /// <summary>
    /// Available mathematical methods.
    /// </summary>
    [Category("SourceCode.Workflow.Functions.Resources", "CategoryMathematical", typeof(Mathematical))]
    public class Mathematical
    {
        /// <summary>
        /// Raise a <paramref name="Base"/> to the power of an <paramref name="Exponent"/>
        /// </summary>
        /// <param name="Base">The base to raise</param>
        /// <param name="Exponent">The exponent to raise it by</param>
        /// <returns>The result of the exponential calculation</returns>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalPower.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlinePowerName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlinePowerDescription", typeof(Mathematical))]
        public static decimal Power(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlinePowerBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlinePowerBaseDescription", typeof(Mathematical))]
            decimal Base,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlinePowerPowerName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlinePowerPowerDescription", typeof(Mathematical))]
			decimal Exponent)
        {
            // The value goes through double and back, so the result keeps only double precision.
            // The cast to decimal throws OverflowException when Math.Pow returns NaN or an
            // infinity or a value outside the decimal range. For example, Power(-8, 0.5) gives NaN
            // and Power(0, -1) gives infinity, and both throw.
            return (decimal)Math.Pow((double)Base, (double)Exponent);
        }

        /// <summary>
        /// Raise a <paramref name="Base"/> to the power of an <paramref name="Exponent"/>
        /// </summary>
        /// <param name="Base">The base to raise</param>
        /// <param name="Exponent">The exponent to raise it by</param>
        /// <returns>The result of the exponential calculation</returns>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalPower.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlinePowerName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlinePowerDescription", typeof(Mathematical))]
        public static long Power(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlinePowerBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlinePowerBaseDescription", typeof(Mathematical))]
            long Base,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlinePowerPowerName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlinePowerPowerDescription", typeof(Mathematical))]
			long Exponent)
        {
            // A non-negative Exponent is worked out exactly with whole numbers. A negative Exponent
            // goes through the decimal overload and then through double, and the final cast
            // truncates toward zero. For example, Power(2, 10) gives 1024. Power(2, -1) gives 0.5,
            // which truncates to 0.
            if (Exponent >= 0)
                return IntegerPower(Base, Exponent);
            // A zero Base with a negative Exponent reaches Math.Pow(0, negative), which returns
            // infinity, so the decimal overload throws OverflowException instead of returning a
            // long.
            return (long)Power((decimal)Base, (decimal)Exponent);
        }

        /// <summary>
        /// Raises value to a non-negative exponent by repeated squaring, using one multiplication
        /// per bit of the exponent instead of one per unit of it. Every product is checked, so a
        /// result beyond the long range throws OverflowException.
        /// </summary>
        private static long IntegerPower(long value, long exponent)
        {
            // Starts at 1, so an exponent of 0 skips the loop and returns 1 for any value,
            // including 0.
            long result = 1;
            // Each pass consumes the lowest bit of exponent. Trace IntegerPower(3, 5), where 5 is
            // 101 in binary: the first pass sets result to 3 and value to 9. The second pass skips
            // the multiply and sets value to 81. The third pass sets result to 243 and exits.
            while (exponent > 0)
            {
                // A set bit means the current value, which is the original value raised to a power
                // of two, is part of the answer, so it is folded into result.
                if ((exponent & 1) == 1)
                    result = checked(result * value);
                // Shifting right drops the bit just handled; value must be squared once per shift
                // to stay in step with the bit position.
                exponent >>= 1;
                // Squaring is skipped after the last bit, so an unused square cannot throw. For
                // example, IntegerPower(4294967296, 1) returns 4294967296, where an unconditional
                // square would need 2 to the 64th power and overflow.
                if (exponent > 0)
                    value = checked(value * value);
            }
            // At this point result holds the product of value squared up for every set bit of the
            // original exponent.
            return result;
        }

        /// <summary>
        /// Square the given <paramref name="Base"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSquare.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareDescription", typeof(Mathematical))]
        public static decimal Square(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareBaseDescription", typeof(Mathematical))]
			decimal Base)
        {
            // Goes through double like the decimal Power, so a square outside the decimal range
            // throws OverflowException on the final cast.
            return (decimal)Math.Pow((double)Base, 2d);
        }

        /// <summary>
        /// Square the given <paramref name="Base"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSquare.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareDescription", typeof(Mathematical))]
        public static long Square(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareBaseDescription", typeof(Mathematical))]
			long Base)
        {
            // The product is checked, so a square that goes past the long range throws
            // OverflowException.
            return checked(Base * Base);
        }

        /// <summary>
        /// Square Root the given <paramref name="Base"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSquareRoot.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareRootName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareRootDescription", typeof(Mathematical))]
        public static decimal SquareRoot(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareRootBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareRootBaseDescription", typeof(Mathematical))]
			decimal Base)
        {
            // The square root is taken as Math.Pow with exponent 0.5. A negative Base gives NaN,
            // and the cast to decimal then throws OverflowException.
            return (decimal)Math.Pow((double)Base, 0.5d);
        }

        /// <summary>
        /// Square Root the given <paramref name="Base"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSquareRoot.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareRootName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareRootDescription", typeof(Mathematical))]
        public static long SquareRoot(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSquareRootBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineSquareRootBaseDescription", typeof(Mathematical))]
			long Base)
        {
            // Negative input is rejected here with a plain ArithmeticException, before the decimal
            // overload would turn it into NaN.
            if (Base < 0)
                throw new ArithmeticException();

            // The root is truncated toward zero, so SquareRoot(10) yields 3 from about 3.162, and
            // SquareRoot(16) yields 4.
            return (long)SquareRoot((decimal)Base);
        }

        /// <summary>
        /// Get the <paramref name="Root"/> of the given <paramref name="Base"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSquareRoot.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRootName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRootDescription", typeof(Mathematical))]
        public static decimal Root(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRootBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRootBaseDescription", typeof(Mathematical))]
			decimal Base,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRootRootName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRootRootDescription", typeof(Mathematical))]
			decimal Root)
        {
            // A zero Root is answered with 1 directly, without computing the power; the division
            // below would otherwise take 1 over 0.
            if (Root == 0)
                return 1;

            // The Root-th root is computed as Base raised to 1 / Root. Root(16, 4) is 16 to the
            // 0.25, about 2. A negative Root inverts the result: Root(4, -2) is 4 to the -0.5,
            // 0.5. A negative Base with a fractional exponent makes Math.Pow return NaN, and the
            // cast then throws OverflowException.
            return (decimal)Math.Pow((double)Base, 1 / (double)Root);
        }

        /// <summary>
        /// Get the <paramref name="Root"/> of the given <paramref name="Base"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSquareRoot.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRootName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRootDescription", typeof(Mathematical))]
        public static long Root(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRootBaseName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRootBaseDescription", typeof(Mathematical))]
			long Base,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRootRootName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRootRootDescription", typeof(Mathematical))]
			long Root)
        {
            // Negative Base values are refused up front with ArithmeticException, so the decimal
            // overload is only reached with Base of zero or more.
            if (Base < 0)
                throw new ArithmeticException();

            // The type name is written out because the parameter named Root hides the method name
            // inside this body. The decimal result is truncated toward zero, so Root(10, 3) gives
            // 2 from about 2.154.
            return (long)Mathematical.Root((decimal)Base, (decimal)Root);
        }

        /// <summary>
        /// Mutates Negative numbers to their Positive equivalents.
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalAbsolute.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteDescription", typeof(Mathematical))]
        public static decimal Absolute(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteValueName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteValueDescription", typeof(Mathematical))]
			decimal Value)
        {
            // Decimal negation cannot go out of range, so this overload returns for every input.
            return Math.Abs(Value);
        }

        /// <summary>
        /// Mutates Negative numbers to their Positive equivalents.
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalAbsolute.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteDescription", typeof(Mathematical))]
        public static long Absolute(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteValueName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineAbsoluteValueDescription", typeof(Mathematical))]
			long Value)
        {
            // Math.Abs on long throws OverflowException for long.MinValue, because its positive
            // counterpart does not fit in a long.
            return Math.Abs(Value);
        }

        /// <summary>
        /// Get the maximum number of all the <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalMax.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMaxName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineMaxDescription", typeof(Mathematical))]
        public static decimal Max(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMaxValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMaxValuesDescription", typeof(Mathematical))]
			decimal[] Values,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMaxExpectedWhenEmptyName", typeof(Lists))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMaxExpectedWhenEmptyDescription", typeof(Lists))]
            decimal ExpectedWhenEmpty)
        {
            // The null test comes first because Count() on a null sequence would throw. Null and
            // zero-length arrays both return the caller's ExpectedWhenEmpty.
            if (Values == null || Values.Count() == 0)
                return ExpectedWhenEmpty;

            // Seeding with the smallest decimal means the first element always ends up in Max,
            // even when that element is decimal.MinValue itself.
            decimal Max = decimal.MinValue;

            // A single linear pass; for {3, 7, 5} Max goes from 3 to 7 and stays there.
            foreach (decimal d in Values)
            {
                // A strict comparison keeps the earlier of equal values, which makes no difference
                // to the returned number.
                if (d > Max)
                    Max = d;
            }

            // The loop has seen at least one element here, so the result is always one of the
            // array's values.
            return Max;
        }

        /// <summary>
        /// Get the maximum number of all the <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalMax.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMaxName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineMaxDescription", typeof(Mathematical))]
        public static long Max(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMaxValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMaxValuesDescription", typeof(Mathematical))]
			long[] Values,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMaxExpectedWhenEmptyName", typeof(Lists))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMaxExpectedWhenEmptyDescription", typeof(Lists))]
            long ExpectedWhenEmpty)
        {
            // Same empty handling as the decimal overload: null or zero elements return
            // ExpectedWhenEmpty untouched.
            if (Values == null || Values.Count() == 0)
                return ExpectedWhenEmpty;

            // Starting at long.MinValue lets any element, including long.MinValue, become the
            // running maximum.
            long Max = long.MinValue;

            // Each element is compared once; for {-2, -9, -4} the result is -2.
            foreach (long lng in Values)
            {
                // Only a strictly larger value replaces the current maximum.
                if (lng > Max)
                    Max = lng;
            }

            // Returned as-is, with no conversion, since all inputs are already long.
            return Max;
        }

        /// <summary>
        /// Get the minimum number of all the <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalMin.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMinName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineMinDescription", typeof(Mathematical))]
        public static decimal Min(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMinValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMinValuesDescription", typeof(Mathematical))]
			decimal[] Values,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMinExpectedWhenEmptyName", typeof(Lists))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMinExpectedWhenEmptyDescription", typeof(Lists))]
            decimal ExpectedWhenEmpty)
        {
            // Null or zero-length input returns ExpectedWhenEmpty, and this test also keeps
            // Count() from being called on null.
            if (Values == null || Values.Count() == 0)
                return ExpectedWhenEmpty;

            // Seeding with the largest decimal lets the first element always become the running
            // minimum.
            decimal Min = decimal.MaxValue;

            // One pass over the array; for {3, 7, 1} Min goes from 3 to 1.
            foreach (decimal d in Values)
            {
                // A strict less-than means equal values leave Min unchanged.
                if (d < Min)
                    Min = d;
            }

            // With at least one element seen, the result is always a value taken from the array.
            return Min;
        }

        /// <summary>
        /// Get the minimum number of all the <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalMin.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMinName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineMinDescription", typeof(Mathematical))]
        public static long Min(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMinValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMinValuesDescription", typeof(Mathematical))]
			long[] Values,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineMinExpectedWhenEmptyName", typeof(Lists))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineMinExpectedWhenEmptyDescription", typeof(Lists))]
            long ExpectedWhenEmpty)
        {
            // Null or empty arrays return ExpectedWhenEmpty instead of the long.MaxValue seed.
            if (Values == null || Values.Count() == 0)
                return ExpectedWhenEmpty;

            // long.MaxValue as the seed lets any element, including long.MaxValue, be picked up.
            long Min = long.MaxValue;

            // For {-2, -9, -4} the loop settles on -9.
            foreach (long lng in Values)
            {
                // Only a strictly smaller value replaces the running minimum.
                if (lng < Min)
                    Min = lng;
            }

            // The minimum is returned as a long with no conversion.
            return Min;
        }
        
        /// <summary>
        /// Random number generator.
        /// </summary>
        private static Random _random = new Random((int)System.DateTime.Now.Ticks);

        /// <summary>
        /// Get a random number between 0 and <paramref name="Max"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRandom.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomDescription", typeof(Mathematical))]
        public static decimal Random(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxDescription", typeof(Mathematical))]
			decimal Max)
        {
            // The one shared generator is reached by every caller of both Random overloads.
            // System.Random is not safe for concurrent use, so each draw holds a lock on the
            // instance. NextDouble gives a value from 0 up to but not including 1, and scaling by
            // Max gives a result from 0 up to but not including Max. A negative Max gives a value
            // between Max and 0, and a Max of 0 always gives 0.
            lock (_random)
                return (decimal)_random.NextDouble() * Max;
        }

        /// <summary>
        /// Get a random number between 0 and <paramref name="Max"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRandom.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomDescription", typeof(Mathematical))]
        public static long Random(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxDescription", typeof(Mathematical))]
			long Max)
        {
            // The draw is scaled in double and then truncated toward zero, so Random(10) yields a
            // whole number from 0 through 9 and never 10.
            lock (_random)
                return (long)(_random.NextDouble() * Max);
        }

        /// <summary>
        /// Get a random number between <paramref name="Min"/> and <paramref name="Max"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRandomBetween.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomBetweenName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomBetweenDescription", typeof(Mathematical))]
        public static decimal RandomBetween(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomMinName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomMinDescription", typeof(Mathematical))]
			decimal Min,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxDescription", typeof(Mathematical))]
			decimal Max)
        {
            // The random offset is drawn over the width of the range and then shifted up by Min.
            // RandomBetween(5, 10) therefore lands from 5 up to but not including 10. If Max is
            // below Min, the width is negative and the result falls between Max and Min instead.
            return Min + Mathematical.Random(Max - Min);
        }

        /// <summary>
        /// Get a random number between <paramref name="Min"/> and <paramref name="Max"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRandomBetween.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomBetweenName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomBetweenDescription", typeof(Mathematical))]
        public static long RandomBetween(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomMinName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomMinDescription", typeof(Mathematical))]
			long Min,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRandomMaxDescription", typeof(Mathematical))]
			long Max)
        {
            // The long Random truncates the offset, so RandomBetween(5, 10) yields 5, 6, 7, 8 or 9
            // and never Max itself.
            return Min + Mathematical.Random(Max - Min);
        }

        /// <summary>
        /// Round the given <paramref name="Value"/> to the amount of <paramref name="Digits"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRound.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundDescription", typeof(Mathematical))]
        public static decimal Round(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundValueName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundValueDescription", typeof(Mathematical))]
			decimal Value,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundDigitsName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundDigitsDescription", typeof(Mathematical))]
			int Digits)
        {
            // A value exactly halfway between two candidates goes away from zero rather than to
            // the even neighbour. Round(2.5, 0) is 3, Round(-2.345, 2) is -2.35 and Round(2.344,
            // 2) is 2.34. Math.Round throws ArgumentOutOfRangeException for Digits outside 0 to
            // 28.
            return Math.Round(Value, Digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Round the given <paramref name="Value"/> up to the amount of <paramref name="Digits"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRoundUp.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundUpName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundUpDescription", typeof(Mathematical))]
        public static decimal RoundUp(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundValueName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundValueDescription", typeof(Mathematical))]
			decimal Value,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundDigitsName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundDigitsDescription", typeof(Mathematical))]
			int Digits)
        {
            // The scale factor is built as 10 to the Digits in double and converted to decimal.
            // Digits of 2 gives 100, and Digits of -1 gives 0.1, which rounds to tens.
            decimal factor = (decimal)Math.Pow(10, Digits);
            // The digits to keep are shifted left of the point, the value is rounded toward
            // positive infinity, and the result is shifted back. RoundUp(1.231, 2) is 123.1 to 124
            // to 1.24. RoundUp(-1.239, 2) is -123.9 to -123 to -1.23, so negative values move
            // toward zero. RoundUp(123, -1) is 12.3 to 13 to 130.
            return Math.Ceiling(Value * factor) / factor;
        }

        /// <summary>
        /// Round the given <paramref name="Value"/> down to the amount of <paramref name="Digits"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalRoundDown.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundDownName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundDownDescription", typeof(Mathematical))]
        public static decimal RoundDown(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundValueName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundValueDescription", typeof(Mathematical))]
			decimal Value,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineRoundDigitsName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineRoundDigitsDescription", typeof(Mathematical))]
			int Digits)
        {
            // The same power-of-ten factor as RoundUp; a very large Digits can push Value times
            // factor past the decimal range, which throws OverflowException.
            decimal factor = (decimal)Math.Pow(10, Digits);
            // Floor rounds toward negative infinity. RoundDown(1.239, 2) is 123.9 to 123 to 1.23.
            // RoundDown(-1.231, 2) is -123.1 to -124 to -1.24, so negative values move away from
            // zero.
            return Math.Floor(Value * factor) / factor;
        }

        /// <summary>
        /// Get the average of the given <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalAverage.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAverageName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineAverageDescription", typeof(Mathematical))]
        public static decimal Average(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAverageValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineAverageValuesDescription", typeof(Mathematical))]
			decimal[] Values)
        {
            // The accumulator also serves as the zero result for null or empty input.
            decimal Counter = 0;

            // Returning before the division keeps an empty array from dividing by a zero count, so
            // the average of nothing is 0.
            if (Values == null || Values.Count() == 0)
                return Counter;

            // The sum is accumulated in decimal; decimal addition throws OverflowException if it
            // passes the decimal range.
            foreach (decimal Value in Values)
            {
                // Every element adds to the running total.
                Counter += Value;
            }

            // Decimal division keeps the fraction, so {1, 2, 4} gives 7 divided by 3, about 2.333.
            return Counter / Values.Count();
        }

        /// <summary>
        /// Get the average of the given <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalAverage.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAverageName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineAverageDescription", typeof(Mathematical))]
        public static decimal Average(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineAverageValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineAverageValuesDescription", typeof(Mathematical))]
			long[] Values)
        {
            // The total is kept in long, and it is widened to decimal only for the division.
            long Counter = 0;

            // Null or empty input returns 0, converted to decimal, without dividing.
            if (Values == null || Values.Count() == 0)
                return Counter;

            // Every element is added to the long running total.
            foreach (long Value in Values)
            {
                // Each value adds to the total before the single division at the end.
                Counter += Value;
            }

            // Converting the total to decimal before dividing keeps the fraction, so {1, 2}
            // averages to 1.5 rather than 1.
            return (decimal)Counter / Values.Count();
        }

        /// <summary>
        /// Get the sum of the given <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSum.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSumName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineSumDescription", typeof(Mathematical))]
        public static decimal Sum(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSumValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineSumValuesDescription", typeof(Mathematical))]
			decimal[] Values)
        {
            // Zero is both the starting total and the result for null input.
            decimal Counter = 0;

            // Only null needs a guard: a zero-length array skips the loop and returns 0 anyway.
            if (Values == null)
                return Counter;

            // Decimal addition throws OverflowException when the running total passes the decimal
            // range.
            foreach (decimal Value in Values)
            {
                // Each element is added once, in array order.
                Counter += Value;
            }

            // For {1.5, 2.25} the total returned is 3.75.
            return Counter;
        }

        /// <summary>
        /// Get the sum of the given <paramref name="Values"/>
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalSum.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSumName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "InlineSumDescription", typeof(Mathematical))]
        public static long Sum(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "InlineSumValuesName", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "InlineSumValuesDescription", typeof(Mathematical))]
			long[] Values)
        {
            // Starts the long total at zero, which is also the result for null or empty input.
            long Counter = 0;

            // A null array returns 0; an empty one reaches the same result through the loop.
            if (Values == null)
                return Counter;

            // The running total stays in long the whole way, with no widening.
            foreach (long Value in Values)
            {
                // Each element is added once; {4, -1, 7} totals 10.
                Counter += Value;
            }

            // The total is returned as a long.
            return Counter;
        }

        /// <summary>
        /// Formats the number given in the number parameter to a string based on the format string parameter.
        /// All standard .NET formatting string references are supported.
        /// </summary>
        [K2Icon(typeof(Mathematical), "Icons.MathematicalFormatNumber.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "FormatNumberName", typeof(Mathematical))]
        [Description("SourceCode.Workflow.Functions.Resources", "FormatNumberDescription", typeof(Mathematical))]
        public static string FormatNumber(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "FormatNumberNumber", typeof(Mathematical))]
            [Description("SourceCode.Workflow.Functions.Resources", "FormatNumberNumberDescription", typeof(Mathematical))]
			decimal Number, 
			[DisplayName("SourceCode.Workflow.Functions.Resources", "FormatNumberFormatString", typeof(Mathematical))]
			[Description("SourceCode.Workflow.Functions.Resources", "FormatNumberFormatStringDescription", typeof(Mathematical))]
			string FormatString)
        {
            // Formatting uses the current thread culture, so the same format string can give
            // different separators on different machines. For example, 1234.5 with "N2" gives
            // 1,234.50 under a US English culture. A null or empty FormatString falls back to
            // general formatting, and an unrecognised standard format specifier throws
            // FormatException.
            return Number.ToString(FormatString);
        }
    }
}
