/*
 * Shows the wizard's first page for an item-reference event, setting the welcome help index and
 * choosing the description text. The event is kept in a field so that choice can read its selected
 * action.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ItemReference.Resources;

namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
    /// <summary>
    /// Interaction logic for WelcomePage.xaml
    /// </summary>
    public partial class WelcomePage : WizardPage
    {
        #region Fields

        /// <summary>
        /// Assigned in the constructor before InitializePageContent runs, which reads it.
        /// </summary>
        ItemReferenceEvent _event;

        #endregion

        #region Constructors

        public WelcomePage(ItemReferenceEvent itemReferenceEvent)
            : base(itemReferenceEvent)
        {
            _event = itemReferenceEvent;
            InitializeComponent();
            InitializePageContent();
        }

        #endregion

        #region Methods

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
        }

        #region Initialize Content

        private void InitializePageContent()
        {
            this.InitializeResources(true, Constants.WelcomePage_HelpIndex);

            // Three outcomes: for the product checked here, list-item actions get one description
            // and every other action another; any other product gets the general description.
            if (K2LicenseProvider.CurrentProduct == LicensedProducts.PearlSofware360)
            {
                if (_event.Definition.SelectedAction == ReferenceItemEventAction.SharePointListItem)
                    lblContent.Content = Strings.WelcomePage_LabelDescription_PearlToPoint;
                else
                    lblContent.Content = Strings.WelcomePage_LabelDescription_Point;
            }
            else
                lblContent.Content = Strings.WelcomePage_LabelDescription;
        }

        #endregion

        #endregion
    }
}
