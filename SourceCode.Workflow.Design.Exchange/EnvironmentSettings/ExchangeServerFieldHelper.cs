/*
 * Returns the environment's default ExchangeServerField only when its first part wraps one;
 * otherwise it returns null.
 */
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Exchange.EnvironmentSettings
{
    public class ExchangeServerFieldHelper
	{
		public static ExchangeServerField GetDefaultFieldFromEnvironment()
		{
			var envField = DesignHelper.GetDefaultFieldFromEnvironment(typeof(ExchangeServerField));
			// Short-circuiting means Parts[0] is never read when envField is null or empty.
			if (envField != null && envField.Parts.Count > 0 
				&& envField.Parts[0] is ArtifactLibraryFieldPart 
				&& ((ArtifactLibraryFieldPart)envField.Parts[0]).Field is ExchangeServerField)
			{
				return ((ArtifactLibraryFieldPart)envField.Parts[0]).Field as ExchangeServerField;			
			}
			else
			{
				return null;
			}
		}
	}
}
