/*
 * Edits the name, old name, description, scope, type and email of the current update-group event
 * item. InitializeData copies the stored values into the text boxes and radio buttons, and
 * SaveData reads them back. The radio click handlers go through the same Set helpers that
 * InitializeData uses. Those helpers keep at most one button checked per group and show the email
 * fields only for a distribution group. DoValidation demands an email only when the type is
 * distribution.
 */
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using System.Windows;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    #region SetUpdateGroupDetailsPage Class
    /// <summary>
    /// Interaction logic for SetUpdateGroupDetailsPage.xaml
    /// </summary>
    public partial class SetUpdateGroupDetailsPage : UpdateGroupPage
    {
        #region Constructors
        /// <summary>
        /// Construct a new SetUpdateGroupDetailsPage instance.
        /// </summary>
        /// <param name="adEvent">The event this wizard page is to work with.</param>
        public SetUpdateGroupDetailsPage(Design.ActiveDirectory.ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            PageHelpIndex = "61020";
        }

        /// <summary>
        /// Construct a new SetUpdateGroupDetailsPage instance.
        /// </summary>
        public SetUpdateGroupDetailsPage()
            : this(new Design.ActiveDirectory.ActiveDirectoryEvent())
        {
            PageHelpIndex = "61020";
        }
        #endregion

        #region private methods

        /// <summary>
        /// Security is tested before distribution, and the first checked button wins. If neither is
        /// checked, the result is GroupType.None.
        /// </summary>
        private GroupType GetGroupType()
        {
            const GroupType Unknown = GroupType.None;
            if (radGroupTypeSecurity.IsChecked.Value)
                return GroupType.Security;
            else if (radGroupTypeDistribution.IsChecked.Value)
                return GroupType.Distribution;
            return Unknown;
        }

        /// <summary>
        /// Tested in the order domain local, global, universal, and the first checked button wins.
        /// With none checked, the result is GroupScope.None.
        /// </summary>
        private GroupScope GetGroupScopeValue()
        {
            const GroupScope Unknown = GroupScope.None;
            if (radGroupScopeDomainLocal.IsChecked.Value)
                return GroupScope.Local;
            if (radGroupScopeGlobal.IsChecked.Value)
                return GroupScope.Global;
            if (radGroupScopeUniversal.IsChecked.Value)
                return GroupScope.Universal;
            return Unknown;
        }

        /// <summary>
        /// Each button is set to whether it matches, so GroupType.None clears both. The email
        /// label, box and browse button follow the distribution button. Hidden keeps their layout
        /// space.
        /// </summary>
        private void SetGroupTypeRadioButtons(GroupType groupType)
        {
            radGroupTypeSecurity.IsChecked = groupType == GroupType.Security;
            radGroupTypeDistribution.IsChecked = groupType == GroupType.Distribution;
            lblGroupEmail.Visibility = radGroupTypeDistribution.IsChecked.Value ? Visibility.Visible : Visibility.Hidden;
            this.txtGroupEmail.Visibility = radGroupTypeDistribution.IsChecked.Value ? Visibility.Visible : Visibility.Hidden;
            this.btnGroupEmailContextBrowser.Visibility = radGroupTypeDistribution.IsChecked.Value ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Each button is set to whether it matches, so at most one stays checked. GroupScope.None
        /// clears all three.
        /// </summary>
        private void SetGroupScopeRadioButtons(GroupScope groupScope)
        {
            radGroupScopeDomainLocal.IsChecked = groupScope == GroupScope.Local;
            radGroupScopeGlobal.IsChecked = groupScope == GroupScope.Global;
            radGroupScopeUniversal.IsChecked = groupScope == GroupScope.Universal;
        }
        #endregion

        #region Wizard Methods
        /// <summary>
        /// Perform page level validation, adding and error to the list as necessary.
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();
            // The format check runs only when ValidateTextBoxIsNotEmpty returns true. An empty
            // email box therefore adds only the empty-email error. Security groups skip both
            // checks.
            if (this.GetGroupType() == GroupType.Distribution && ValidateTextBoxIsNotEmpty(this.txtGroupEmail, ActiveDirectoryWizardResources.errorEmptyGroupEmail))
            {
                ValidateTextBoxHasMultipleEmailTypeFields(this.txtGroupEmail, ActiveDirectoryWizardResources.errorEmptyGroupEmail);
            }
        }

        /// <summary>
        /// Save page data into the workflow event.
        /// </summary>
        public override void SaveData()
        {
            EventItem.NewGroupName = this.txtGroupName.SolriVo;
            EventItem.LegacyGroupName = this.txtGroupNameOld.SolriVo;
            EventItem.Description = this.txtGroupDescription.SolriVo;
            // Scope and type are rebuilt from the radio buttons. If nothing is checked, None is
            // stored.
            EventItem.GroupScope = GetGroupScopeValue();
            EventItem.GroupType = GetGroupType();
            // The email is saved whatever the type. Text left in the box before switching to
            // security, which hides it, is still stored.
            EventItem.Email = this.txtGroupEmail.SolriVo;
            base.SaveData();
        }

        /// <summary>
        /// Initialize the page based on the workflow data.
        /// </summary>
        public override void InitializeData()
        {
            this.txtGroupName.SolriVo = EventItem.NewGroupName;
            this.txtGroupNameOld.SolriVo = EventItem.LegacyGroupName;
            this.txtGroupDescription.SolriVo = EventItem.Description;
            // The type is set after the scope, and its helper also sets the email visibility. The
            // visible fields therefore match the stored type before the email text is loaded.
            SetGroupScopeRadioButtons(EventItem.GroupScope);
            SetGroupTypeRadioButtons(EventItem.GroupType);
            this.txtGroupEmail.SolriVo = EventItem.Email;

            base.InitializeData();
        }


        protected override void InitializeResources()
        {
            base.InitializeResources();
        }

        /// <summary>
        /// Each click handler passes its own fixed value. Re-running the helper unchecks the other
        /// buttons in the same group.
        /// </summary>
        private void radGroupScopeDomainLocal_Click(object sender, RoutedEventArgs e)
        {
            SetGroupScopeRadioButtons(GroupScope.Local);
        }

        private void radGroupScopeGlobal_Click(object sender, RoutedEventArgs e)
        {
            SetGroupScopeRadioButtons(GroupScope.Global);
        }

        private void radGroupScopeUniversal_Click(object sender, RoutedEventArgs e)
        {
            SetGroupScopeRadioButtons(GroupScope.Universal);
        }

        private void radGroupTypeSecurity_Click(object sender, RoutedEventArgs e)
        {
            SetGroupTypeRadioButtons(GroupType.Security);
        }

        /// <summary>
        /// Choosing distribution shows the email label, box and browse button. Choosing security
        /// hides them again without clearing their text.
        /// </summary>
        private void radGroupTypeDistribution_Click(object sender, RoutedEventArgs e)
        {
            SetGroupTypeRadioButtons(GroupType.Distribution);
        }

        #endregion
    }
    #endregion
}
