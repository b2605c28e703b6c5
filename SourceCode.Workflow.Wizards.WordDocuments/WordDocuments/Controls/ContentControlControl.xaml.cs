/*
 * Edit panel that moves one output content control name between the bound event item and
 * txtContentControl: InitializeData loads it and SaveData writes it back, each before the base
 * step.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public partial class ContentControlControl : DataControl
	{
		public IContentControl Item
		{
			get
			{
				// Null when the bound event item does not implement IContentControl, which
				// InitializeData checks for.
				return EventItem as IContentControl;
			}
		}
		public ContentControlControl()
		{
			InitializeComponent();
		}

		public override void SaveData()
		{
			Item.OutputContentControlName = txtContentControl.SolriVo;
			base.SaveData();
		}

		public override void InitializeData()
		{
			if (Item != null)
			{
				txtContentControl.SolriVo = Item.OutputContentControlName;
			}
			base.InitializeData();
		}
	}
}
