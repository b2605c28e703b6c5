/*
 * Static, stateless text functions for a workflow designer, each taking plain strings or integers
 * and returning a new value without changing shared state, so they can be called in any order. The
 * attributes on each method and parameter only look up a display name, description and icon in a
 * resource set by key; they do not affect the result. Positions are 1-based throughout: Find
 * reports them that way and Mid and Insert take them that way, converting to .NET's 0-based
 * indexes inside. Lower, Upper and Proper follow the calling thread's current culture, so the same
 * input can give different output on differently configured threads.
 */
using System;
using System.Linq;
using System.Text;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using System.Threading;
using System.Globalization;

namespace SourceCode.Workflow.Functions
{
    /// <summary>
    /// Provides methods for text operations.
    /// </summary>
    [Category("SourceCode.Workflow.Functions.Resources", "CategoryText", typeof(TextManipulation))]
    public class TextManipulation
    {

        /// <summary>
        /// Returns the 1-based position of the first match of Value in Text, or 0 when there is
        /// none. Unlike most methods here it does no null or empty check on Text first.
        /// </summary>
        [K2Icon(typeof(TextManipulation), "Icons.TextFind.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "FindName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "FindDescription", typeof(TextManipulation))]
        public static int Find([DisplayName("SourceCode.Workflow.Functions.Resources", "FindText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "FindTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "FindValue", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "FindValueDescription", typeof(TextManipulation))] string Value)
        {
            // IndexOf yields -1 when absent, so adding 1 makes "not found" 0. For example,
            // Find("banana", "na") gives IndexOf 2, so it returns 3. An empty Value matches at
            // index 0 and returns 1. This IndexOf overload compares using the current culture, not
            // ordinally.
            return Text.IndexOf(Value) + 1;
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextContains.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "ContainsName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "ContainsDescription", typeof(TextManipulation))]
        public static bool Contains([DisplayName("SourceCode.Workflow.Functions.Resources", "ContainsText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "ContainsTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "ContainsValue", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "ContainsValueDescription", typeof(TextManipulation))] string Value)
        {
            // Uses the same culture-sensitive IndexOf as Find, so the two methods agree on what
            // counts as a match; an empty Value always yields true.
            return Text.IndexOf(Value) > -1;
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextLeft.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "LeftName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "LeftDescription", typeof(TextManipulation))]
        public static string Left([DisplayName("SourceCode.Workflow.Functions.Resources", "LeftText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "LeftTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "LeftLength", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "LeftLengthDescription", typeof(TextManipulation))] int Length)
        {
            // A Length greater than the text returns the whole text. A Length equal to it falls
            // through to Substring, which also returns the whole text.
            if (Length > Text.Length)
            {
                return Text;
            }
            else
            {
                // Takes the first Length characters, such as Left("abcdef", 2) giving "ab"; a
                // Length of 0 gives an empty string.
                return Text.Substring(0, Length);
            }
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextRight.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "RightName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "RightDescription", typeof(TextManipulation))]
        public static string Right([DisplayName("SourceCode.Workflow.Functions.Resources", "RightText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "RightTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "RightLength", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "RightLengthDescription", typeof(TextManipulation))] int Length)
        {
            // Same cap as Left: asking for more characters than exist returns the text unchanged.
            if (Length > Text.Length)
            {
                return Text;
            }
            else
            {
                // Starts Length characters from the end. For example, Right("abcdef", 2) computes
                // 6 - 2 = 4 and Substring(4) gives "ef". A Length of 0 starts at index 6, which
                // Substring allows and which gives "".
                return Text.Substring(Text.Length - Length);
            }
        }


        /// <summary>
        /// Returns everything from the 1-based position Start to the end of Text. Out-of-range
        /// starts are clamped rather than passed on to Substring.
        /// </summary>
        [K2Icon(typeof(TextManipulation), "Icons.TextMid.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "MidName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "MidDescription", typeof(TextManipulation))]
        public static string Mid([DisplayName("SourceCode.Workflow.Functions.Resources", "MidText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "MidTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "MidStart", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "MidStartDescription", typeof(TextManipulation))] int Start)
        {
            // Null and empty text come back as they are, so a null input yields null, not an empty
            // string.
            if (string.IsNullOrEmpty(Text))
            {
                return Text;
            }

            // A Start past the last character returns "". Start equal to Text.Length still reaches
            // Substring and returns the final character.
            if (Start > Text.Length)
            {
                return string.Empty;
            }

            // Start of 0 or below is treated as position 1, giving the whole text.
            if (Start < 1)
            {
                return Text;
            }

            // Converts the 1-based Start to Substring's 0-based index: Mid("abcdef", 3) calls
            // Substring(2) and gives "cdef".
            return Text.Substring(Start - 1);
        }

        /// <summary>
        /// Overload that also takes a Length. A non-negative Length reads forward from Start, a
        /// negative Length reads backward ending at Start, and a Start below 1 shortens the read by
        /// how far Start sits before position 1.
        /// </summary>
        [K2Icon(typeof(TextManipulation), "Icons.TextMid.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "MidName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "Mid1Description", typeof(TextManipulation))]
        public static string Mid([DisplayName("SourceCode.Workflow.Functions.Resources", "MidText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "MidTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "MidStart", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "MidStartDescription", typeof(TextManipulation))] int Start,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "MidLength", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "MidLengthDescription", typeof(TextManipulation))] int Length)
        {
            // Null and empty text are returned unchanged before any position arithmetic runs.
            if (string.IsNullOrEmpty(Text))
            {
                return Text;
            }

            // startIndex is 1-based until the final Substring call subtracts 1.
            int startIndex;
            int length;
            // Start below 1 clamps the read to begin at position 1.
            if (Start < 1)
            {
                // When Start + Length is also below 1, nothing of the text is reached, so the
                // result is empty. For example, Start -3 with Length 2 gives -1.
                if (Start + Length < 1)
                {
                    return string.Empty;
                }
                startIndex = 1;
                // The count is Start + Length, capped at the text length. With "abcdef", Start 0
                // and Length 3 gives min(3, 6) = 3, so "abc". Start -2 with Length 3 gives 1, so
                // "a".
                length = Math.Min(Start + Length, Text.Length);
            }
            else
            {
                // A negative Length counts backward so that the piece ends at Start.
                if (Length < 0)
                {
                    // The first position is Start + Length + 1, clamped to 1. With "abcdef", Start
                    // 5 and Length -2 this is max(1, 4) = 4.
                    startIndex = Math.Max(1, (Start + Length) + 1);
                    // At most Start characters exist at or before Start, so the backward count is
                    // capped there. In the example above, min(2, 5) = 2, so the result is "de".
                    // Start 2 with Length -5 gives startIndex 1, length 2, so "ab".
                    length = Math.Min(Math.Abs(Length), Start);
                }
                else
                {
                    // Forward reads that begin past the end return "" rather than passing an
                    // invalid index to Substring.
                    if (Start > Text.Length)
                    {
                        return string.Empty;
                    }
                    startIndex = Start;
                    // The characters left from Start to the end number Text.Length - Start + 1.
                    // With "abcdef", Start 2 and Length 10 gives min(5, 10) = 5, so "bcdef". A
                    // Length of 0 gives "".
                    length = Math.Min( ((Text.Length - Start) + 1),Length);
                }
            }
            // Both branches leave a 1-based startIndex, so subtracting 1 here is the only 0-based
            // conversion.
            return Text.Substring(startIndex - 1, length);



        }


        [K2Icon(typeof(TextManipulation), "Icons.TextLower.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "LowerName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "LowerDescription", typeof(TextManipulation))]
        public static string Lower([DisplayName("SourceCode.Workflow.Functions.Resources", "LowerText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "LowerTextDescription", typeof(TextManipulation))] string Text)
        {
            // Null and empty text are returned as given, so null stays null.
            if (string.IsNullOrEmpty(Text))
            {
                return Text;
            }

            // Lowercases with the current thread's culture rules rather than invariant ones, so
            // letters such as 'I' can map differently under cultures like Turkish.
            return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToLower(Text);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextLength.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "LengthName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "LengthDescription", typeof(TextManipulation))]
        public static int Length([DisplayName("SourceCode.Workflow.Functions.Resources", "LengthText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "LengthTextDescription", typeof(TextManipulation))] string Text)
        {
            // Null counts as length 0 instead of throwing, unlike Find and Left.
            if (string.IsNullOrEmpty(Text))
            {
                return 0;
            }

            // Counts UTF-16 code units, so a character outside the Basic Multilingual Plane counts
            // as 2.
            return Text.Length;
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextUpper.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "UpperName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "UpperDescription", typeof(TextManipulation))]
        public static string Upper([DisplayName("SourceCode.Workflow.Functions.Resources", "UpperText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "UpperTextDescription", typeof(TextManipulation))] string Text)
        {
            // Null and empty input pass through unchanged.
            if (string.IsNullOrEmpty(Text))
            {
                return Text;
            }

            // Uses the current thread's culture, the same way Lower does.
            return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToUpper(Text);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextProper.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "ProperName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "ProperDescription", typeof(TextManipulation))]
        public static string Proper([DisplayName("SourceCode.Workflow.Functions.Resources", "ProperText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "ProperTextDescription", typeof(TextManipulation))] string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return Text;
            }

            // ToTitleCase leaves words that are entirely uppercase unchanged, so the text is
            // lowercased first. For example, "hELLO WORLD" becomes "hello world" and then "Hello
            // World". The lowercasing is invariant while the title-casing follows the current
            // culture.
            return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(Text.ToLowerInvariant());
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextReplace.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "ReplaceName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "ReplaceDescription", typeof(TextManipulation))]
        public static string Replace([DisplayName("SourceCode.Workflow.Functions.Resources", "ReplaceText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "ReplaceTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "ReplaceOldValue", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "ReplaceOldValueDescription", typeof(TextManipulation))] string OldValue,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "ReplaceNewValue", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "ReplaceNewValueDescription", typeof(TextManipulation))] string NewValue)
        {
            // String.Replace rejects a null or empty OldValue, so those cases return Text
            // unchanged instead of throwing.
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(OldValue))
            {
                return Text;
            }

            // String.Replace matches ordinally and replaces every occurrence. A null NewValue
            // removes the matches.
            return Text.Replace(OldValue, NewValue);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextTrim.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "TrimName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "TrimDescription", typeof(TextManipulation))]
        public static string Trim([DisplayName("SourceCode.Workflow.Functions.Resources", "TrimText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "TrimTextDescription", typeof(TextManipulation))] string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return Text;
            }

            // Removes leading and trailing white space only; inner spaces are kept.
            return Text.Trim();
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextSplit.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "SplitName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "SplitDescription", typeof(TextManipulation))]
        public static string[] Split([DisplayName("SourceCode.Workflow.Functions.Resources", "SplitText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "SplitTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "SplitSeparator", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "SplitSeparatorDescription", typeof(TextManipulation))] string Separator)
        {
            // Null or empty text gives a one-element array holding "", not an empty array.
            if (string.IsNullOrEmpty(Text))
            {
                return new string[] { string.Empty };
            }

            // RemoveEmptyEntries drops empty pieces, so Split("a,,b", ",") gives ["a", "b"]. Text
            // made only of separators yields an empty array, which differs from the one-element
            // result above.
            return Text.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextConcat.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "JoinName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "JoinDescription", typeof(TextManipulation))]
        public static string Join([DisplayName("SourceCode.Workflow.Functions.Resources", "JoinValues", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "JoinValuesDescription", typeof(TextManipulation))] string[] Values,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "JoinSeparator", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "JoinSeparatorDescription", typeof(TextManipulation))] string Separator)
        {
            // The element count is taken up front so the loop can tell when it reaches the last
            // value and skip the trailing separator.
            int count = Values.ToList<string>().Count;
            int index = 0;

            var sb = new StringBuilder();
            foreach (var value in Values)
            {
                // Each element's ToString result is appended, then index counts how many elements
                // have been written so far.
                sb.Append(value.ToString());

                index++;
                // The separator goes only between elements. For example, ["a", "b", "c"] with "-"
                // gives "a-b-c", and an empty array gives "". A null Separator appends nothing, so
                // the values are simply concatenated.
                if (index < count)
                {
                    sb.Append(Separator);
                }
            }

            return sb.ToString();
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextPadLeft.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "PadLeftName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "PadLeftDescription", typeof(TextManipulation))]
        public static string PadLeft([DisplayName("SourceCode.Workflow.Functions.Resources", "PadLeftText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "PadLeftTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "PadLeftPaddingText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "PadLeftPaddingTextDescription", typeof(TextManipulation))] string PaddingText,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "PadLeftNumber", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "PadLeftNumberDescription", typeof(TextManipulation))] int Number)
        {
            // An empty PaddingText leaves Text unchanged, because there is no character to pad
            // with.
            if (PaddingText.Length == 0)
            {
                return Text;
            }
            // Only the first character of PaddingText is used, and Number is the total width, not
            // the count added. For example, PadLeft("42", "0", 5) gives "00042". A Number at or
            // below the text length leaves the text as is.
            return Text.PadLeft(Number, PaddingText[0]);
        }


        [K2Icon(typeof(TextManipulation), "Icons.TextPadRight.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "PadRightName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "PadRightDescription", typeof(TextManipulation))]
        public static string PadRight([DisplayName("SourceCode.Workflow.Functions.Resources", "PadRightText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "PadRightTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "PadRightPaddingText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "PadRightPaddingTextDescription", typeof(TextManipulation))] string PaddingText,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "PadRightNumber", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "PadRightNumberDescription", typeof(TextManipulation))] int Number)
        {
            // Same empty-padding guard as PadLeft.
            if (PaddingText.Length == 0)
            {
                return Text;
            }

            // Pads on the right to a total width of Number using only PaddingText[0]. For example,
            // "ab" with "." and 4 gives "ab..".
            return Text.PadRight(Number, PaddingText[0]);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextInsert.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "InsertName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "InsertDescription", typeof(TextManipulation))]
        public static string Insert([DisplayName("SourceCode.Workflow.Functions.Resources", "InsertText", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "InsertTextDescription", typeof(TextManipulation))] string Text,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "InsertSubstring", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "InsertSubstringDescription", typeof(TextManipulation))] string Substring,
                                      [DisplayName("SourceCode.Workflow.Functions.Resources", "InsertIndex", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "InsertIndexDescription", typeof(TextManipulation))] int Index)
        {
            // Index is 1-based, so 1 inserts before the first character and Text.Length + 1
            // appends. For example, Insert("abc", "X", 2) gives "aXbc".
            return Text.Insert(Index - 1, Substring);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextEncodeURL.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "URLEncodeName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "URLEncodeDescription", typeof(TextManipulation))]
        public static string URLEncode([DisplayName("SourceCode.Workflow.Functions.Resources", "URLEncodeURL", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "URLEncodeURLDescription", typeof(TextManipulation))] string URL)
        {
            // HttpUtility.UrlEncode turns spaces into '+' and percent-encodes reserved characters
            // as UTF-8 bytes. It suits query-string values, not a whole URL with its slashes and
            // colons.
            return System.Web.HttpUtility.UrlEncode(URL);
        }

        [K2Icon(typeof(TextManipulation), "Icons.TextDecodeURL.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "URLDecodeName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "URLDecodeDescription", typeof(TextManipulation))]
        public static string URLDecode([DisplayName("SourceCode.Workflow.Functions.Resources", "URLDecodeURL", typeof(TextManipulation))]
                                      [Description("SourceCode.Workflow.Functions.Resources", "URLDecodeURLDescription", typeof(TextManipulation))] string URL)
        {
            // The reverse of URLEncode: '+' becomes a space and %XX sequences are decoded as
            // UTF-8.
            return System.Web.HttpUtility.UrlDecode(URL);
        }


        [K2Icon(typeof(TextManipulation), "Icons.TextBlank.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "EmptyStringName", typeof(TextManipulation))]
        [Description("SourceCode.Workflow.Functions.Resources", "EmptyStringDescription", typeof(TextManipulation))]
        public static string EmptyString()
        {
            // Returns the zero-length string, never null, so it behaves differently from the null
            // pass-through that several other methods here give for null input.
            return String.Empty;
        }
    }
}
