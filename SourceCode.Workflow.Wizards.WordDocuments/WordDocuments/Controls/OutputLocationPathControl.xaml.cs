/*
 * Output variant of the folder-and-file panel that maps txtLocationPath and txtNetworkFileName to
 * the item's OutputLocationPath and OutputFileName.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public class OutputLocationPathControl : LocationPathControl
	{
		public IItemLocationPath Item
		{
			get
			{
				return EventItem as IItemLocationPath;
			}
		}

		public override void SaveData()
		{
			// Only a visible panel saves; when Hidden or Collapsed the item keeps its earlier path
			// and file name.
			if (Visibility == Visibility.Visible)
			{
				Item.OutputLocationPath = txtLocationPath.SolriVo;
				Item.OutputFileName = txtNetworkFileName.SolriVo;
			}
			base.SaveData();
		}

		public override void InitializeData()
		{
			if (Item != null)
			{
				txtLocationPath.SolriVo = Item.OutputLocationPath;
				txtNetworkFileName.SolriVo = Item.OutputFileName;
			}
			base.InitializeData();
		}
	}
}
