using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Placeholder
{
	//Add in the [K2ImageAttribute()] and describe the icon used
	[K2ImageAttribute(typeof(PlaceholderEventIcon))]
	public class PlaceholderEvent : ServerEvent
	{
		public PlaceholderEvent() : base()
		{
			// The event carries its own item, so the code-file setup applies whenever the event is
			// created.
			this.EventItem = new PlaceholderEventItem();
		}
	}
}
