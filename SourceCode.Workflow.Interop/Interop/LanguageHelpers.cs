/*
 * Guesses whether source text is VB or C# by counting lines that begin, after leading whitespace,
 * with one of a few VB keywords.
 */
using System;
using System.IO;

namespace SourceCode.Workflow.Interop
{
	class LanguageHelpers
	{
		static String[] VBKeyWords = { "Public Function ", "Private Function ", "Function ", "Public Sub ", "Private Sub ", "Sub ", "End Sub", "End If", "End Class", "Dim " };

		public static string DetermineLanguageFromCode(string code)
		{
			string language = null;

			// Whitespace-only input returns null; null input throws.
			if (string.IsNullOrEmpty(code.Trim()))
				return language;

			StringReader stringReader = new StringReader(code);

			string line = stringReader.ReadLine();
			int vbLineCount = 0;
			int totalLineCount = 0;
			while (line != null)
			{
				// Blank lines count toward the total too. Matching is case-sensitive, so a line
				// starting "dim " is not counted.
				totalLineCount += 1;
				foreach (String vbKeyWord in VBKeyWords)
				{
					if (line.TrimStart(null).IndexOf(vbKeyWord) == 0)
						vbLineCount += 1;
				}
				line = stringReader.ReadLine();
			}

			// With no keyword line at all, the result is "cs", even for a one-line input.
			if (vbLineCount > 0)
			{
				// At least half: 10 lines with 5 matches gives "vb". 10 lines with 4
				// matches gives null.
				if ((vbLineCount * 2) >= totalLineCount)
				{
					language = "vb";
				}
			}
			else
			{
				language = "cs";
			}

			return language;
		}
	}
}
