/*
 * Three static regular-expression helpers for workflow functions. Each builds the same options,
 * Multiline always plus IgnoreCase when CaseSensitive is false, and runs the pattern over Input.
 * The first reports whether anything matched. The second returns the first match's text or a
 * caller-supplied fallback. The third collects every non-empty match's text into an array. The
 * attributes name resource keys and icons for display names and descriptions.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;
using System.Text.RegularExpressions;
namespace SourceCode.Workflow.Functions
{
	[Category("SourceCode.Workflow.Functions.Resources", "CategoryRegex", typeof(RegularExpressions))]
	public class RegularExpressions
	{
		[DisplayName("SourceCode.Workflow.Functions.Resources", "RegexMatchName", typeof(RegularExpressions))]
		[Description("SourceCode.Workflow.Functions.Resources", "RegexMatchDescription", typeof(RegularExpressions))]
		[K2Icon(typeof(RegularExpressions), "Icons.RegularExpressionMatch.png")]
		public static bool RegexMatch([DisplayName("SourceCode.Workflow.Functions.Resources", "RegexInputName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexInputDescription", typeof(RegularExpressions))] string Input, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexPatternName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexPatternDescription", typeof(RegularExpressions))] string Pattern, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexCaseSensitiveName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexCaseSensitiveDescription", typeof(RegularExpressions))] bool CaseSensitive)
		{
			// Multiline lets ^ and $ anchor at each line, so "^b$" matches "a\nb". With
			// CaseSensitive false, "ABC" also matches the pattern "abc".
			return Regex.Match(Input, Pattern, CaseSensitive ? RegexOptions.Multiline : (RegexOptions.IgnoreCase | RegexOptions.Multiline)).Success;
		}
		[DisplayName("SourceCode.Workflow.Functions.Resources", "RegexMatchSingleValueName", typeof(RegularExpressions))]
		[Description("SourceCode.Workflow.Functions.Resources", "RegexMatchSingleValueDescription", typeof(RegularExpressions))]
		[K2Icon(typeof(RegularExpressions), "Icons.RegularExpressionMatch.png")]
		public static string RegexMatchSingleValue([DisplayName("SourceCode.Workflow.Functions.Resources", "RegexInputName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexInputDescription", typeof(RegularExpressions))] string Input, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexPatternName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexPatternDescription", typeof(RegularExpressions))] string Pattern, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexCaseSensitiveName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexCaseSensitiveDescription", typeof(RegularExpressions))] bool CaseSensitive, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexExpectedWhenEmptyName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexExpectedWhenEmptyDescription", typeof(RegularExpressions))] string ExpectedWhenEmpty)
		{
			// Only the first match is taken; later matches in Input are ignored.
			Match match = Regex.Match(Input, Pattern, CaseSensitive ? RegexOptions.Multiline : (RegexOptions.IgnoreCase | RegexOptions.Multiline));
			if (match.Success)
			{
				// Group 0 is the whole matched text, so capture groups inside the pattern do not
				// narrow the result.
				string value = match.Groups[0].Value;
				// A pattern that can match nothing, such as "x*" on "abc", succeeds with an empty
				// match at position 0; that case falls through to the fallback just like a failed
				// match.
				if (value != string.Empty)
				{
					return value;
				}
			}
			return ExpectedWhenEmpty;
		}
		[DisplayName("SourceCode.Workflow.Functions.Resources", "RegexMatchMultiValueName", typeof(RegularExpressions))]
		[Description("SourceCode.Workflow.Functions.Resources", "RegexMatchMultiValueDescription", typeof(RegularExpressions))]
		[K2Icon(typeof(RegularExpressions), "Icons.RegularExpressionMatch.png")]
		public static string[] RegexMatchMultiValue([DisplayName("SourceCode.Workflow.Functions.Resources", "RegexInputName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexInputDescription", typeof(RegularExpressions))] string Input, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexPatternName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexPatternDescription", typeof(RegularExpressions))] string Pattern, [DisplayName("SourceCode.Workflow.Functions.Resources", "RegexCaseSensitiveName", typeof(RegularExpressions)), Description("SourceCode.Workflow.Functions.Resources", "RegexCaseSensitiveDescription", typeof(RegularExpressions))] bool CaseSensitive)
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			// The options are built the same way as in the other two methods, so case and
			// line-anchor behaviour stay consistent across all three.
			MatchCollection matchCollection = Regex.Matches(Input, Pattern, CaseSensitive ? RegexOptions.Multiline : (RegexOptions.IgnoreCase | RegexOptions.Multiline));
			// Only a zero match count leads to the resource message. If every match is empty, the
			// method returns an empty array.
			if (matchCollection.Count != 0)
			{
				foreach (Match match in matchCollection)
				{
					// Zero-length matches are dropped. For example "\d*" on "a12" yields "", "12"
					// and "", and only "12" is kept.
					if (!string.IsNullOrEmpty(match.Value))
					{
						list.Add(match.Value);
					}
				}
			}
			else
			{
				// With no match, the result is a one-element array holding the resource text
				// rather than an empty array.
				list.Add(Resources.RegExNoMatchFound);
			}
			return list.ToArray();
		}
	}
}
