using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Design;
using SourceCode.Framework;

namespace SourceCode.Workflow.Design.Placeholder
{
	/// <summary>
	/// Placeholder event that allows generic code to be called based on trigger conditions
	/// </summary>
	public class PlaceholderEventItem : EventItem
	{
		public PlaceholderEventItem()
		{
			// Create an extender. We use CodeExtender as we want to add some code to the event at process Execution
			this.Extender = new CodeExtender();
		}

		protected override void PrepareCodeFiles()
		{
			base.PrepareCodeFiles ();

			// Templates load only once the extender belongs to a process and holds no code, so
			// existing or edited code files are never overwritten or duplicated.
			if(Extender.Process != null && this.Extender.CodeFiles.Count == 0)
			{
				// The resolver is disposed when loading ends; each file it reads from disk is
				// added in the order returned.
				using (CodeFileResolver resolver = new CodeFileResolver(Extender, "Design.PlaceHolderEventItem\\EventItem"))
				{
					foreach(CodeFile codeFile in resolver.GetCodeFilesFromDisk())
					{
						this.Extender.CodeFiles.Add(codeFile);
					}
				}
			}
		}
	}
}
