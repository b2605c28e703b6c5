/*
 * Shows the wizard's last page for an item-reference event, building its XAML controls and then
 * setting resources with the finish-page help index.
 */
using System.Windows.Controls;
using SourceCode.Workflow.Wizards.ItemReference.Resources;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
    /// <summary>
    /// Interaction logic for SuccessfulPage.xaml
    /// </summary>
    public partial class SuccessfulPage : WizardPage
    {
        #region Constructors

        public SuccessfulPage(ItemReferenceEvent itemReferenceEvent)
            : base(itemReferenceEvent)
        {
            InitializeComponent();
            InitializePageContent();
        }

        #endregion

        #region Methods

        protected override void OnSetPluginContext()
        {
            // Only forwards to the base implementation; unlike the settings page, no context
            // services are registered here.
            base.OnSetPluginContext();
        }

        #region Initialize Content

        private void InitializePageContent()
        {
            // Passes true like the welcome page, where the settings page passes false.
            this.InitializeResources(true, Constants.FinishPage_HelpIndex);
        }

        #endregion

        #endregion
    }
}
