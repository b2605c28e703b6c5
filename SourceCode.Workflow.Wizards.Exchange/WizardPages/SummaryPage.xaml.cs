/*
 * Final page of the Exchange event wizard; it only sets its help index and paints its background
 * from the Exchange80 resource icon, converted into a WPF image brush.
 */
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Media;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Exchange.Resources;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for SummaryPage.xaml
	/// </summary>
	public partial class SummaryPage : ExchangeEventPage
	{
		public SummaryPage()
		{
			InitializeComponent();
			PageHelpIndex = "62011";
		}

		protected override void InitializeResources()
		{
			base.InitializeResources();
			this.Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(ExchangeWizardResources.Exchange80.ToBitmap(), ImageFormat.Icon));
		}
	}
}
