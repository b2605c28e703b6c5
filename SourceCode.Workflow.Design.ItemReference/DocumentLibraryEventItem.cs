/*
 * Sets up a SharePoint event item for the document-library action by passing SharePointDocument to
 * the base initializer.
 */
using SourceCode.Workflow.Common.ItemReference;

namespace SourceCode.Workflow.Design.ItemReference
{
	public class DocumentLibraryEventItem : SharePointEventItem
	{
		public DocumentLibraryEventItem()
		{
			InitializeBaseMembers(ReferenceItemEventAction.SharePointDocument);
		}
	}
}
