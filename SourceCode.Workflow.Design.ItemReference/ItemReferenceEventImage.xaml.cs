/*
 * Code-behind for the event's image control; the constructor loads its XAML markup.
 */
using System.Windows.Controls;

namespace SourceCode.Workflow.Design.ItemReference
{
	public partial class ItemReferenceEventImage : UserControl
	{
		public ItemReferenceEventImage()
		{
			InitializeComponent();
		}
	}
}
