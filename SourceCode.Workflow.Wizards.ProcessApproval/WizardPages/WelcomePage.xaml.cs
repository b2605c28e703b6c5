/*
 * Sets up a wizard's welcome page, whose info bar, message text and background image depend on the
 * WizardType passed to the constructor, and keeps an Advanced Mode checkbox in step with the
 * wizard's mode. The constructor loads the XAML and then the type-specific resources. OnActivate
 * copies the wizard's current mode into the checkbox, and the checkbox handlers push the user's
 * changes back to the wizard.
 */
using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Windows.Media;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ProcessApproval.Resources;

namespace SourceCode.Workflow.Wizards.ProcessApproval.WizardPages
{
	/// <summary>
	/// Interaction logic for WelcomePage.xaml
	/// </summary>
	public partial class WelcomePage
    {
        #region Public Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WelcomePage" /> class.
		/// </summary>
		public WelcomePage(WizardType wizardType)
		{
			InitializeComponent();
            // Must follow InitializeComponent, since it writes to txbWelcomePageMessage, which the
            // XAML load creates.
            InitializeResources(wizardType);
		}
		#endregion

		#region Private Methods        

        private void InitializeResources(WizardType wizardType)
		{
            // Initialize page resource
            SourceCode.Workflow.Wizards.ProcessApproval.Common.InitializeResources(this);
            // Stays null for types without a case below, such as DeleteProcess or ClientEvent, so
            // those pages keep their default text and get no background image.
            System.Drawing.Bitmap image = null;

            switch (wizardType)
            {
                case WizardType.ProcessSettings:
                {
                    InfoBarContent = Resource.welcomePage_InfoBarContent_ProcessSettings;
                    txbWelcomePageMessage.Text = Resource.txbWelcomePageMessage_ProcessSettings;
                    image = Resource.ProcessSettingsWizardImage;
                    break;
                }
                case WizardType.DeployProcess:
				{
				    InfoBarContent = Resource.welcomePage_InfoBarContent_DeployProcess;
                    txbWelcomePageMessage.Text = Resource.txbWelcomePageMessage_DeployProcess;
                    image = Resource.DeployProcessWizardImage;
					break;
				}
                case WizardType.UpdateProcessStatus:
                {
                    InfoBarContent = Resource.welcomePage_InfoBarContent_UpdateProcessStatus;
                    txbWelcomePageMessage.Text = Resource.txbWelcomePageMessage_UpdateProcessStatus;
                    image = Resource.UpdateProcessStatusWizardImage;
                    break;
                }
                default:
                {
                    break;
                }
            }

            if (image != null)
            {
                // Create the ImageSource.
                ImageSource icon = CommonMethods.CreateBitmapFromSource(image, ImageFormat.Gif);
                // Draw the Image.

                Background = new ImageBrush(icon);
            }
		}

        #endregion

		#region WizardFramework.WizardPage Overrides

		/// <summary>
		/// Fires when the page is activated.
		/// </summary>
        protected override bool OnActivate()
		{
			// Ensure that the Advanced Mode checkbox is correctly checked
            chkAdvancedMode.IsChecked = Wizard.WizardMode == Framework.WizardModes.AdvancedMode;
			// Changing IsChecked above can raise the Checked or Unchecked handler; their mode
			// checks make that a no-op, because the checkbox then already matches the wizard.
			return base.OnActivate();
		}
        
		#endregion

		#region Event Handlers

		private void chkAdvancedMode_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			// Calls SetWizardMode only when the mode really changes; with a null Wizard the
			// checkbox change is not applied.
			if (Wizard != null && Wizard.WizardMode == Framework.WizardModes.SimpleMode)
			{
				Wizard.SetWizardMode(Framework.WizardModes.AdvancedMode);
			}
		}

		private void chkAdvancedMode_Unchecked(object sender, System.Windows.RoutedEventArgs e)
		{
			// Mirrors the Checked handler, switching back to simple mode only when the wizard is
			// currently in advanced mode.
			if (Wizard != null && Wizard.WizardMode == Framework.WizardModes.AdvancedMode)
			{
				Wizard.SetWizardMode(Framework.WizardModes.SimpleMode);
			}
		}
		#endregion


    }
}
