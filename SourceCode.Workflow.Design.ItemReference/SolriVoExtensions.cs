using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ItemReference
{
	public static class SolriVoExtensions
	{
		/// <summary>
		/// Returns true if the SolriVo part is null or has no design-time value.
		/// </summary>
		public static bool IsEmpty(this SolriVoPart solriVoPart)
		{
			if (solriVoPart == null)
			{
				return true;
			}

			if (string.IsNullOrEmpty(solriVoPart.DesignTimeValue))
			{
				return true;
			}

			return false;
		}

		public static bool IsNotEmpty(this SolriVo field)
		{
			// Here emptiness means having no parts at all. This differs from IsEmpty, which checks
			// the design-time value.
			return field != null && field.Parts.Count > 0;
		}
	}
}
