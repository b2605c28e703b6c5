using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using System;

namespace SourceCode.Workflow.Design.ProcessApproval
{
	/// <summary>
	/// A ServerEvent which allows for updating process status.
	/// </summary>
	[Serializable]
	[K2Image(typeof(UpdateProcessStatusIcon))]
	public class UpdateProcessStatusEvent : ServerEvent
	{
		/// <summary>
		/// Constructs a process update status event with a <see cref="UpdateProcessStatusEventItem"/> and sets the event type to <c>Event</c>.
		/// </summary>
		/// <see cref="UpdateProcessStatusEventItem"/>
		public UpdateProcessStatusEvent()
		{
			// The base constructor's item is replaced here, so the typed EventItem property below
			// is non-null right after construction.
			base.EventItem = new UpdateProcessStatusEventItem();
			base.Type = EventTypes.Event;
		}

		/// <summary>
		/// Gets or sets the event item.
		/// </summary>
		/// <value>The event item.</value>
		public new UpdateProcessStatusEventItem EventItem
		{
			// Returns null if the base item was set elsewhere to an item of another type, since
			// "as" does not throw.
			get { return base.EventItem as UpdateProcessStatusEventItem; }
			set { base.EventItem = value; }
		}
	}
}
