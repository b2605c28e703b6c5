#region Using Directives

using System.Drawing.Imaging;
using System.Windows.Media;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.WizardFramework.Controls;

#endregion

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    /// <summary>
    /// Interaction logic for SummaryPage.xaml
    /// </summary>
    public partial class SummaryPage
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryPage"/> class.
        /// </summary>
        /// <param name="wdEvent">The event.</param>
        public SummaryPage(WordDocumentsEvent wdEvent) : base(wdEvent)
        {
            // The help index is set after the XAML is loaded, unlike the output page, which sets
            // it first; both orders end with the same value.
            InitializeComponent();
            PageHelpIndex = "67013";
        }

        /// <summary>
        /// Empty handlers; no control in this page's XAML is wired to them.
        /// </summary>
        private void chkAddUserToGroup_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chkAddUserToGroup_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// This function is called after plug-in-context has been set
        /// and before data is initialized.
        /// </summary>
        protected override void InitializeResources()
        {
            base.InitializeResources();

            // The background is rebuilt from a PNG resource each time resources are initialized,
            // replacing any earlier brush.
            Background = new ImageBrush(CommonMethods.CreateBitmapFromSource(WordDocumentsResource.WordDocWizard_GreenBlock, ImageFormat.Png));
        }

        #endregion
    }
}
