/*
 * Output panel that loads the URL, library name, folder and file name of a bound item implementing
 * IOutputSharePointFields into the document library fields and writes them back on save.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public class OutputDocumentLibraryControl : DocumentLibraryControl
	{
		public OutputDocumentLibraryControl()
		{
			ShowContentType = false;
			ShowFileName = true;
			FileNameRequired = true;
		}

		public IOutputSharePointFields Item
		{
			get
			{
				return EventItem as IOutputSharePointFields;
			}
		}

		public override void InitializeData()
		{
			if (Item != null)
			{
				SharePointUrl = Item.OutputSharePointUrl;
				LibraryName = Item.OutputLibraryName;
				FolderName = Item.OutputFolder;
				FileName = Item.OutputFileName;

				// Called only after all four values are in place.
				SetDesignTimeEditValue();
			}
			base.InitializeData();
		}

		public override void SaveData()
		{
			// When Hidden or Collapsed, the item's stored output location is left unchanged.
			if (Visibility == Visibility.Visible)
			{
				Item.OutputSharePointUrl = SharePointUrl;
				Item.OutputLibraryName = LibraryName;
				Item.OutputFolder = FolderName;
				Item.OutputFileName = FileName;
			}
			base.SaveData();
		}
	}

}
