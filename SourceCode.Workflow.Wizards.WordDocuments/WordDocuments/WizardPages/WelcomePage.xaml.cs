/*
 * Welcome page of the Word documents wizard. It sets its help key and switches the wizard between
 * Advanced and Simple modes as the advanced-mode checkbox is checked or cleared. It also fills its
 * background, info-bar text and message from resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;

using SourceCode.Workflow.VisualDesigners;

using SourceCode.Workflow.WizardFramework.Controls;

using Framework = SourceCode.Framework;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.Design.WordDocuments;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
	// Interaction logic for the WelcomePage
    public partial class WelcomePage : WordDocumentsEventPage
	{	
        //Constructors
		public WelcomePage(WordDocumentsEvent wdEvent)
			: base(wdEvent)
		{
			// Initialize the Page's UI.
			InitializeComponent();

            // Set the initialization detail for the help file
            PageHelpIndex = "67001";
		}

        //Event Handlers
		void chkRunAdvancedMode_Checked(object sender, RoutedEventArgs e)
		{
			// Mode changes go to the hosting wizard, so the choice applies to the whole wizard
			// rather than just this page.
			Wizard.SetWizardMode(Framework.WizardModes.Advanced);
		}

		void chkRunAdvancedMode_Unchecked(object sender, RoutedEventArgs e)
		{
			Wizard.SetWizardMode(Framework.WizardModes.Simple);
		}

        //Methods
        protected override void InitializeResources()
        {
            // Base resources are loaded first; this page then sets its own background and texts.
            base.InitializeResources();

            // Set the background image
            this.Background = new System.Windows.Media.ImageBrush(CommonMethods.CreateBitmapFromSource(WordDocumentsResource.WordDocWizard_GreenBlock, ImageFormat.Png));

            InfoBarContent = WordDocumentsResource.pageWelcome_InfoBarContent;
            txbWelcomePageMessage.Text = WordDocumentsResource.txbWelcomePageMessage;
        }
	}
}
