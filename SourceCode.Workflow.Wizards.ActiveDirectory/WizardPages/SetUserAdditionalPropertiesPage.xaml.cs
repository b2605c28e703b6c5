using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for SetUserAdditionalPropertiesPage.xaml
    /// </summary>
    public partial class SetUserAdditionalPropertiesPage : CreateUserPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserAdditionalPropertiesPage"/> class.
        /// </summary>
        /// <param name="adEvent">The ad event.</param>
        public SetUserAdditionalPropertiesPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            this.InitializeComponent();
            // Gives the embedded property control a reference back to this page before any data is
            // loaded or saved.
            this.AdditionalProperties.ParentPage = this;
            this.PageHelpIndex = "61015";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserAdditionalPropertiesPage"/> class.
        /// </summary>
        public SetUserAdditionalPropertiesPage()
            : this(new ActiveDirectoryEvent())
        {
            this.PageHelpIndex = "61015";
        }

        /// <summary>
        /// Save the data to the event.
        /// </summary>
        public override void SaveData()
        {
            // Only the embedded control saves; base.SaveData is not called from this page.
            this.AdditionalProperties.SaveData();
        }
    }
}
