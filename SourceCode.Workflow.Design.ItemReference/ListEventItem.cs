/*
 * Sets up a SharePoint event item for the list-item action by passing SharePointListItem to the
 * base initializer.
 */
using SourceCode.Workflow.Common.ItemReference;

namespace SourceCode.Workflow.Design.ItemReference
{
	public class ListEventItem : SharePointEventItem
	{
		public ListEventItem()
		{
			InitializeBaseMembers(ReferenceItemEventAction.SharePointListItem);
		}
	}
}
