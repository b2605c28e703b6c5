/*
 * Output panel that adds a content type to the document-library output fields; it loads and saves
 * ContentType and leaves the location values to the base class.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public class OutputContentTypeControl : OutputDocumentLibraryControl
	{
		public OutputContentTypeControl()
		{
			// Runs after the base constructor, so it turns on the content type field the base
			// hides, shown but disabled.
			ShowContentType = true;
			ShowFileName = true;
			FileNameRequired = true;
			ContentTypeEnabled = false;
		}

		public IContentType Item
		{
			get
			{
				return EventItem as IContentType;
			}
		}

		public override void InitializeData()
		{
			if (Item != null)
			{
				ContentType = Item.ContentType;
			}
			base.InitializeData();
		}

		public override void SaveData()
		{
			// Written whether or not the control is visible; the base saves location fields only
			// when Visible.
			Item.ContentType = ContentType;
			base.SaveData();
		}
	}
}
