/*
 * Maps txtItemReferenceField to the item's OutputItemReferenceField; unlike its sibling controls,
 * neither override calls its base method.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public class OutputReferenceControl : ReferenceControl
	{
		public IToItemReferenceField Item
		{
			get
			{
				return EventItem as IToItemReferenceField;
			}
		}

		public override void InitializeData()
		{
			if (Item != null)
			{
				txtItemReferenceField.SolriVo = Item.OutputItemReferenceField;
			}
		}

		public override void SaveData()
		{
			// When IsXmlField returns false, the item's field is left as it was.
			if (IsXmlField())
			{
				Item.OutputItemReferenceField = txtItemReferenceField.SolriVo;
			}
		}
	}
}
