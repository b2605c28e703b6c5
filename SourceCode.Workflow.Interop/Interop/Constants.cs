/*
 * Shared values: two integer language codes, a format whose three placeholders join an imports
 * snippet, a newline and code, and three fixed project GUIDs.
 */
using System;

namespace SourceCode.Workflow.Interop
{
	static class Constants
	{
		public const int LanguageCS = 1;
		public const int LanguageVB = 2;
		public const string ImportsCodeSnippitFormat = @"{0}{1}{2}";
		public static readonly Guid VsCSProjectGuid = new Guid("{fae04ec1-301f-11d3-bf4b-00c04f79efbc}");
		public static readonly Guid VsVBProjectGuid = new Guid("{164b10b9-b200-11d0-8c61-00a0c91e29d5}");
		public static readonly Guid K2ProjectGuid = new Guid("{D50D8A3F-5CE1-4e89-9491-F84FAB0E386A}");

	}
}
