/*
 * Wizard page for the create-group event item's basic details: name, legacy name, description,
 * scope, type and email. Two radio-button sets stand for GroupScope and GroupType. The Set helpers
 * check the button that matches a value, and the Get helpers read the checked button back,
 * throwing if none is checked. InitializeData copies item values into the controls and SaveData
 * copies them back, so both radio sets must hold a selection before saving. The email controls are
 * shown only for distribution groups, and validation demands an email only in that case.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Validation;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
	/// <summary>
	/// Interaction logic for SetCreateGroupDetailsPage.xaml
	/// </summary>
	public partial class SetCreateGroupDetailsPage : CreateGroupPage
	{
		public SetCreateGroupDetailsPage(ActiveDirectoryEvent adEvent) : base(adEvent)
		{
			this.InitializeComponent();

			// Validators are keyed by field name, with an identity validator on the name box and
			// an email validator on the email box.
			base.Validators.Add("GroupName", new K2TextBoxAdIdentitiyValidator(this.txtGroupName));
			base.Validators.Add("GroupEmail", new K2TextBoxEmailValidator(this.txtGroupEmail));

		    PageHelpIndex = "61009";
		}

	    public SetCreateGroupDetailsPage() : this(new ActiveDirectoryEvent())
	    {
            PageHelpIndex = "61009";
	    }

	    #region GroupType and GroupScope getters / setters
		private GroupType GetGroupType()
		{
			// IsChecked is a nullable bool, so reading .Value throws if a button is in the
			// indeterminate null state; the Set helpers always assign true or false.
			if (radGroupTypeSecurity.IsChecked.Value)
				return GroupType.Security;
			else if (radGroupTypeDistribution.IsChecked.Value)
				return GroupType.Distribution;
			else
				throw new System.Exception("No radio button was selected for Group Type.");
		}

		/// <summary>
		/// Example: with Global checked, Local yields false and Global yields true, so
		/// GroupScope.Global is returned.
		/// </summary>
		private GroupScope GetGroupScopeValue()
		{
			if (radGroupScopeDomainLocal.IsChecked.Value)
				return GroupScope.Local;
			else if (radGroupScopeGlobal.IsChecked.Value)
				return GroupScope.Global;
			else if (radGroupScopeUniversal.IsChecked.Value)
				return GroupScope.Universal;
			else
				throw new System.Exception("No radio button was selected for Group Scope.");
		}

		/// <summary>
		/// Each button is assigned true or false, so exactly one is checked for Security or
		/// Distribution and neither for any other value. The email label, box and browse button are
		/// shown only for Distribution; Hidden keeps their layout space.
		/// </summary>
		private void SetGroupTypeRadioButtons(GroupType groupType)
		{
			this.radGroupTypeSecurity.IsChecked = (groupType == GroupType.Security);
			this.radGroupTypeDistribution.IsChecked = (groupType == GroupType.Distribution);

			//hide email fields if not distribution email
			this.lblGroupEmail.Visibility = radGroupTypeDistribution.IsChecked.Value ? Visibility.Visible : Visibility.Hidden;
			this.txtGroupEmail.Visibility = radGroupTypeDistribution.IsChecked.Value ? Visibility.Visible : Visibility.Hidden;
			this.btnGroupEmailContextBrowser.Visibility = radGroupTypeDistribution.IsChecked.Value ? Visibility.Visible : Visibility.Hidden;

			return;
		}

		/// <summary>
		/// A value other than the three scopes leaves every button unchecked, after which
		/// GetGroupScopeValue throws.
		/// </summary>
		private void SetGroupScopeRadioButtons(GroupScope groupScope)
		{
            this.radGroupScopeDomainLocal.IsChecked = (groupScope == GroupScope.Local);
            this.radGroupScopeGlobal.IsChecked = (groupScope == GroupScope.Global);
            this.radGroupScopeUniversal.IsChecked = (groupScope == GroupScope.Universal);

			return;
		}
		#endregion

		#region Data methods
		public override void DoValidation()
		{
			base.DoValidation();

			ValidateTextBoxIsNotEmpty(this.txtGroupName, ActiveDirectoryWizardResources.errorEmptyGroupName);
			// GetGroupType throws if no type button is checked. The second email check runs only
			// after the non-empty check passes, and it reports the same message.
			if (GetGroupType() == GroupType.Distribution)
				if (ValidateTextBoxIsNotEmpty(this.txtGroupEmail, ActiveDirectoryWizardResources.errorEmptyGroupEmail))
					ValidateTextBoxHasMultipleEmailTypeFields(this.txtGroupEmail, ActiveDirectoryWizardResources.errorEmptyGroupEmail);
		}

        /// <summary>
        /// The Get helpers can throw here if a radio set has no selection. The email is written
        /// whatever the group type, so text typed before switching to Security is kept.
        /// </summary>
        public override void SaveData() 
        {            
            EventItem.GroupName = this.txtGroupName.SolriVo;
			EventItem.LegacyGroupName = this.txtGroupNameOld.SolriVo;
            EventItem.Description = this.txtGroupDescription.SolriVo;
			EventItem.GroupScope = GetGroupScopeValue();
			EventItem.GroupType = GetGroupType();
			EventItem.Email = this.txtGroupEmail.SolriVo;
			
            base.SaveData(); 
        } 
 
        public override void InitializeData() 
		{
			this.txtGroupName.SolriVo = EventItem.GroupName;
			this.txtGroupNameOld.SolriVo = EventItem.LegacyGroupName;
			this.txtGroupDescription.SolriVo = EventItem.Description;
			// The type call runs last and also sets the email controls' visibility to match the
			// loaded type.
			SetGroupScopeRadioButtons(EventItem.GroupScope);
			SetGroupTypeRadioButtons(EventItem.GroupType);
			this.txtGroupEmail.SolriVo = EventItem.Email;
			
            base.InitializeData(); 
		}
		#endregion

        /// <summary>
        /// This only delegates to the base page.
        /// </summary>
        protected override void InitializeResources() 
        {
            base.InitializeResources(); 
        }
		
		/// <summary>
		/// Each click handler goes through the Set helpers, so a click clears the other buttons in
		/// its set and, for type, updates email visibility.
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

		private void radGroupTypeDistribution_Click(object sender, RoutedEventArgs e)
		{
			SetGroupTypeRadioButtons(GroupType.Distribution);
		}
    }
}
