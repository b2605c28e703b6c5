using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.ItemReference.Properties;

namespace SourceCode.Workflow.Design.ItemReference
{
	/// <summary>
	/// Class that contains the design-time information of the wizard.
	/// </summary>
	[K2Image(typeof(ItemReferenceEventImage))]
	public class ItemReferencePropertyWizardDefinition : PropertyWizardDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemReferencePropertyWizardDefinition"/> class.
		/// </summary>
		public ItemReferencePropertyWizardDefinition()
		{
		}
	}
}
