/*
 * Defines an intermediate-catch workflow event whose wizard definition records which of three
 * reference kinds is chosen. InitializeEventItem creates the matching event item, SharePoint list
 * item, SharePoint document or CRM entity, and stores the choice on the definition.
 */
using System;
using System.Windows.Controls;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ItemReference.Properties;
using Event = SourceCode.Workflow.Authoring.Event;

namespace SourceCode.Workflow.Design.ItemReference
{
	[K2Image(typeof(ItemReferenceEventImage))]
	public class ItemReferenceEvent : Event
	{
		public ItemReferenceEvent()
		{
			Type = EventTypes.IntermediateCatch;
		}

		public ItemReferenceWizardDefinition Definition
		{
			get { return WizardDefinition as ItemReferenceWizardDefinition; }
			set { WizardDefinition = value; }
		}

		public void InitializeEventItem(ReferenceItemEventAction selectedAction)
		{
			// Without a definition nothing happens; with an existing item and an unchanged action
			// the current item and its settings are kept.
			if (Definition == null || (EventItem != null && selectedAction == Definition.SelectedAction))
			{
				return;
			}

			switch (selectedAction)
			{
				case ReferenceItemEventAction.SharePointListItem:
					EventItem = new ListEventItem();
					break;
				case ReferenceItemEventAction.SharePointDocument:
					EventItem = new DocumentLibraryEventItem();
					break;
				case ReferenceItemEventAction.CRMEntity:
					EventItem = new CrmEventItem();
					break;
				default:
					// Any other action value throws before the definition is changed.
					throw new ArgumentOutOfRangeException("selectedAction");
			}

			Definition.SelectedAction = selectedAction;
		}
	}
}
