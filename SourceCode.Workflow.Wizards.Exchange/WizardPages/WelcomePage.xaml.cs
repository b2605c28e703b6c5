/*
 * Opening page of the Exchange event wizard, where a check box chooses simple or advanced mode. On
 * activation the box is loaded from the wizard definition's AdvancedMode, and on deactivation its
 * state is written back, while the Checked and Unchecked handlers switch the running wizard's mode
 * at once. The background is painted from the same Exchange icon resource as the summary page.
 */
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Media;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Exchange.Resources;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows;


namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for WelcomePage.xaml
	/// </summary>
	public partial class WelcomePage : ExchangeEventPage
	{
		private ExchangeWizardDefinition _definition;

		/// <summary>
		/// This constructor leaves _definition null, so OnActivate and OnDeactivate rely on the
		/// page being built with an event.
		/// </summary>
		public WelcomePage()
		{
			InitializeComponent();
			PageHelpIndex = "62001";
		}

		public WelcomePage(ExchangeEvent exEvent)
			: base(exEvent)
		{
			_definition = (ExchangeWizardDefinition)exEvent.WizardDefinition;
			InitializeComponent();
			PageHelpIndex = "62001";
		}

		protected override void InitializeResources()
		{
			base.InitializeResources();
			this.Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(ExchangeWizardResources.Exchange80.ToBitmap(), ImageFormat.Icon));
		}

		protected override bool OnActivate()
		{
			chkRunAdvancedMode.IsChecked = _definition.AdvancedMode;
			return base.OnActivate();
		}

		protected override bool OnDeactivate()
		{
			// The stored setting is only updated when the user leaves the page, not on each click.
			_definition.AdvancedMode = chkRunAdvancedMode.IsChecked.Value;
			return base.OnDeactivate();
		}

		private void chkRunAdvancedMode_Checked(object sender, RoutedEventArgs e)
		{
			Wizard.SetWizardMode(Framework.WizardModes.Advanced);
		}

		private void chkRunAdvancedMode_Unchecked(object sender, RoutedEventArgs e)
		{
			Wizard.SetWizardMode(Framework.WizardModes.Simple);
		}

	}
}
