/*
 * Final wizard page whose message, info bar text and background image depend on the wizard type
 * passed to the constructor; InitializeResources picks the matching resources after the XAML is
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ProcessApproval.Resources;
using System.Drawing.Imaging;

namespace SourceCode.Workflow.Wizards.ProcessApproval.WizardPages
{
    public partial class SummaryPage : WizardPage
    {
        #region Constructors

        public SummaryPage(WizardType wizardType)
        {
            InitializeComponent();
            InitializeResources(wizardType);
        }

        #endregion Constructors
        #region Methods

        private void InitializeResources(WizardType wizardType)
        {
            Common.InitializeResources(this);

            System.Drawing.Bitmap wizardBackgroundImage = null;

            // Only DeployProcess and UpdateProcessStatus have resources; any other type leaves the
            // text unset and the image null, so the background is not changed.
            switch (wizardType)
            {
                case WizardType.DeployProcess:
                    InfoBarContent = Resource.summaryPage_InfoBarContent_DeployProcess;
                    txbSummaryPageMessage.Text = Resource.txbSummaryPageMessage_DeployProcess;
                    wizardBackgroundImage = Resource.DeployProcessWizardImage;
                    break;
                case WizardType.UpdateProcessStatus:
                    InfoBarContent = Resource.summaryPage_InfoBarContent_UpdateProcessStatus;
                    txbSummaryPageMessage.Text = Resource.txbSummaryPageMessage_UpdateProcessStatus;
                    wizardBackgroundImage = Resource.UpdateProcessStatusWizardImage;
                    break;
            }

            // The bitmap is converted through CommonMethods.CreateBitmapFromSource with the GIF
            // format before being painted as the page background.
            if (wizardBackgroundImage != null)
                Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(wizardBackgroundImage, ImageFormat.Gif));
        }

        #endregion Methods
    }
}
