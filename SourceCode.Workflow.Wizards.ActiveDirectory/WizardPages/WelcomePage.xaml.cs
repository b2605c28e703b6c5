/*
 * Opening page of the Active Directory wizard, holding a check box that switches the wizard
 * between wizard-only mode and wizard-plus-advanced mode. The choice is stored in the event's
 * ActiveDirectoryWizardDefinition: OnActivate loads it into the check box and OnDeactivate writes
 * it back. On activation, a create action combined with an empty domain or location on the
 * advanced settings page forces advanced mode on and locks the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing.Imaging;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for WelcomePage.xaml
    /// </summary>
    public partial class WelcomePage: ActiveDirectoryEventPage
    {
        #region Fields
        /// <summary>
        /// Taken from the event in the event-based constructor; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private ActiveDirectoryWizardDefinition _definition;
        #endregion
        #region Constructors
        public WelcomePage()
        {
            InitializeComponent();

            PageHelpIndex = "61001";
        }

        /// <summary>
        /// Creates a new instance of Welcome page.
        /// </summary>
        /// <param name="adEvent">A <see cref="ActiveDirectoryEvent"/> class that represents the AD event.</param>
        public WelcomePage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            // A direct cast, so an event whose WizardDefinition is not an
            // ActiveDirectoryWizardDefinition throws here.
            _definition = (ActiveDirectoryWizardDefinition)adEvent.WizardDefinition;

            InitializeComponent();

            PageHelpIndex = "61001";
            
        }
        #endregion

        #region Methods

        protected override bool OnActivate()
        {
            chkRunAdvancedMode.IsChecked = _definition.AdvancedMode;

            
            AdvancedUserSettingsPage advSettingsPage = Wizard.Pages.GetPage<AdvancedUserSettingsPage>();
            // Only CreateUser and CreateGroup count as create actions. For example, CreateGroup
            // with an empty txtDomain forces the box on and disables it, while an update action
            // leaves it free.
            bool isCreateMode = ActiveDirectoryEvent.Action == ActiveDirectoryEventAction.CreateUser || ActiveDirectoryEvent.Action == ActiveDirectoryEventAction.CreateGroup;
            bool isLocationEmpty = advSettingsPage.FindChild<K2TextBox>("txtLocation").IsEmpty;
            bool isDomainEmpty = advSettingsPage.FindChild<K2TextBox>("txtDomain").IsEmpty;

            if (isCreateMode && (isDomainEmpty || isLocationEmpty))
            {
                // Disabling keeps the user in advanced mode until both fields are filled; a later
                // activation with both filled re-enables the box.
                chkRunAdvancedMode.IsChecked = true;
                chkRunAdvancedMode.IsEnabled = false;
            }
            else
            {
                chkRunAdvancedMode.IsEnabled = true;
            }

                return base.OnActivate();
        }

        protected override bool OnDeactivate()
        {
            // Persists the box state into the definition, including a value that was forced on
            // during activation.
            _definition.AdvancedMode = chkRunAdvancedMode.IsChecked.Value;
            return base.OnDeactivate();
        }

        protected override void InitializeResources()
        {
            base.InitializeResources();

            //Set watermarkbitmap
            Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.ActiveDirectoryWizardPNG, ImageFormat.Png));

        }

        private void chkRunAdvancedMode_Checked(object sender, RoutedEventArgs e)
        {
            Wizard.SetWizardMode(WizardModes.WizardAndAdvanced);
        }

        private void chkRunAdvancedMode_Unchecked(object sender, RoutedEventArgs e)
        {
            Wizard.SetWizardMode(WizardModes.WizardOnly);
        }
        #endregion
    }
}
