/*
 * Wizard page for the extra user details of an update, built on UpdateUserPage and hosting an
 * AdditionalProperties control that saves its own data. Each constructor links that control back
 * to this page, and SaveData has the control save before the base page does.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ActiveDirectory.Controls;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;
using System.Drawing.Imaging;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for UpdateUserDetailsPage.xaml
    /// </summary>
    public partial class UpdateUserDetailsPage: UpdateUserPage
    {
        public UpdateUserDetailsPage(ActiveDirectoryEvent adEvent)
            :base(adEvent)
        {
            InitializeComponent();

            // ParentPage is set after InitializeComponent, because the named AdditionalProperties
            // control exists only once the markup has been loaded.
            AdditionalProperties.ParentPage = this;

            PageHelpIndex = "61017";
        }

        /// <summary>
        /// Parameterless form builds over a fresh event and wires AdditionalProperties to this
        /// page after InitializeComponent.
        /// </summary>
        public UpdateUserDetailsPage()
            : base(new ActiveDirectoryEvent())
        {
            InitializeComponent();

            AdditionalProperties.ParentPage = this;

            PageHelpIndex = "61017";
        }

        public override void SaveData()
        {
            // The control's values are saved first, ahead of the base page's save.
            AdditionalProperties.SaveData();

            base.SaveData();
        }

        /// <summary>
        /// Adds nothing beyond the base resources; unlike the welcome and summary pages, no
        /// watermark background is set here.
        /// </summary>
        protected override void InitializeResources()
        {
            base.InitializeResources();
        }
    }
}
