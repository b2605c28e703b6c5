/*
 * Wizard page that edits the details of a user to be created: names, logon name, password and
 * three password flags. InitializeData copies each field of the event item into its text box or
 * check box, and SaveData copies them back in the same order. DoValidation requires full name,
 * logon name and password, and checks the logon name's length and characters only when it is made
 * wholly of value types. The three Checked handlers stop "must change password" from staying
 * checked together with "cannot change password" or "password never expires".
 */
namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    using System.Linq;
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Design.Common.Extensions;
    using SourceCode.Workflow.Wizards.Common.Extensions;
    using SourceCode.Workflow.Wizards.Validation;
    using SourceCode.SmartObjects.Client;
    using SourceCode.Workflow.VisualDesigners.WizardHost;

    /// <summary>
    /// Interaction logic for SetUserDetailsPage.xaml
    /// </summary>
    public partial class SetUserDetailsPage
    {
        /// <summary>
        /// Characters rejected in a logon name made only of value types; DoValidation scans them in
        /// this order.
        /// </summary>
        private readonly char[] InvalidChars = new char[] { '\\', '"', '/', '[', ']', ':', ';', '|', '=', ',', '+', '*', '?', '<', '>' };
        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserDetailsPage"/> class.
        /// </summary>
        /// <param name="adEvent">The <paramref name="adEvent" /> to use.</param>
        public SetUserDetailsPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            this.InitializeComponent();

            // The initials box keeps an empty info message instead of its own one.
            this.txtInitials.OverrideInfoMessage = true;
            this.txtInitials.InfoMessage = string.Empty;
            // Registered under the key "UserName" and bound to the logon name box, next to the
            // checks in DoValidation.
            this.Validators.Add("UserName", new K2TextBoxAdIdentitiyValidator(this.txtUserLogonName));

            this.PageHelpIndex = "61003";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserDetailsPage"/> class.
        /// </summary>
        public SetUserDetailsPage()
            : this(new ActiveDirectoryEvent())
        {
            this.PageHelpIndex = "61003";
        }

        /// <summary>
        /// Do Validation
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();

            // Each of these three required fields reports its own resource message when empty.
            this.Validate(this.txtFullName.IsNotEmpty(global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorEmptyFullName));
            this.Validate(this.txtUserLogonName.IsNotEmpty(global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorEmptyLogonName));
            this.Validate(this.txtPassword.IsNotEmpty(global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorEmptyPassword));
           
            // Passes whenever the value is not only value types, since its length is then not
            // checked; otherwise DesignTimeValue must be under 29 characters, matching the 28 in
            // the message. A 28-character name passes, a 29-character one fails.
            this.ValidateControl(txt => !this.txtUserLogonName.SolriVo.IsOnlyValueTypes() || (this.txtUserLogonName.SolriVo).DesignTimeValue.Length < 29,
                this.txtUserLogonName, string.Format(global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorValueTooLong, "User Logon Name", 28));

            // Sets IsValid directly instead of going through Validate, and the break means at most
            // one illegal-character error is shown. For "ab:c" the scan stops at ':'.
            if (this.txtUserLogonName.SolriVo.IsOnlyValueTypes())
            {
                foreach (char c in InvalidChars)
                {
                    if ((this.txtUserLogonName.SolriVo).DesignTimeValue.Contains(c))
                    {   
                        this.ShowK2Error(this.txtUserLogonName, global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorValueCannotContainIllegalChars);
                        this.IsValid = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Save Data
        /// </summary>
        public override void SaveData()
        {
            this.EventItem.FirstName = this.txtFirstName.SolriVo;
            this.EventItem.Initials = this.txtInitials.SolriVo;
            this.EventItem.LastName = this.txtLastName.SolriVo;
            this.EventItem.FullName = this.txtFullName.SolriVo;
            this.EventItem.UserLogonName = this.txtUserLogonName.SolriVo;
            this.EventItem.Password = this.txtPassword.SolriVo;
            // IsChecked is nullable; GetValueOrDefault saves an unset check box as false.
            this.EventItem.UserMustChangePassword = this.chkUserMustChangePassword.IsChecked.GetValueOrDefault();
            this.EventItem.UserCannotChangePassword = this.chkUserCannotChangePassword.IsChecked.GetValueOrDefault();
            this.EventItem.PasswordNeverExpires = this.chkPasswordNeverExpires.IsChecked.GetValueOrDefault();

            base.SaveData();
        }

        public override void InitializeData()
        {
            // The reverse of SaveData, field by field, so a value saved and loaded again comes
            // back in the same control.
            this.txtFirstName.SolriVo = this.EventItem.FirstName;
            this.txtInitials.SolriVo = this.EventItem.Initials;
            this.txtLastName.SolriVo = this.EventItem.LastName;
            this.txtFullName.SolriVo = this.EventItem.FullName;
            this.txtUserLogonName.SolriVo = this.EventItem.UserLogonName;
            this.txtPassword.SolriVo = this.EventItem.Password;
            this.chkUserMustChangePassword.IsChecked = this.EventItem.UserMustChangePassword;
            this.chkUserCannotChangePassword.IsChecked = this.EventItem.UserCannotChangePassword;
            this.chkPasswordNeverExpires.IsChecked = this.EventItem.PasswordNeverExpires;

            // ContentField gets the same event item as the other controls on this page.
            this.ContentField.EventItem = EventItem;
            base.InitializeData();
        }

        protected override void InitializeResources()
        {
            // Sets the object name that ContentField is given, before the base resource setup
            // runs.
            this.ContentField.ObjectName = global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.User;
            base.InitializeResources();
        }

        /// <summary>
        /// Checking "must change password" clears "cannot change password" if it was checked, but
        /// if "password never expires" is checked it clears this box itself. In three of the four
        /// conflict branches across the handlers, the box that ends up cleared is "must change
        /// password".
        /// </summary>
        private void chkUserMustChangePassword_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.chkUserCannotChangePassword.IsChecked.Value)
            {
                // IntPtr.Zero is passed as the window handle, so the message box gets no owner
                // handle.
                ModalWindow.ShowMessage(
                    System.IntPtr.Zero,
                    Framework.ModalWindowIconTypes.Error,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorWindowTitle,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.msgCannotCheckMustChangePasswordAndCannotChangePassword,
                    new Framework.ModalWindowButtonTypes[] { Framework.ModalWindowButtonTypes.OK });

                this.chkUserCannotChangePassword.IsChecked = false;
            }

            if (this.chkPasswordNeverExpires.IsChecked.Value)
            {
                ModalWindow.ShowMessage(
                    System.IntPtr.Zero,
                    Framework.ModalWindowIconTypes.Error,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorWindowTitle,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.msgCannotCheckPasswordNeverExpiresAndCannotChangePassword,
                    new Framework.ModalWindowButtonTypes[] { Framework.ModalWindowButtonTypes.OK });

                this.chkUserMustChangePassword.IsChecked = false;
            }
        }

        /// <summary>
        /// When "must change password" is already checked, it is cleared and this new check stays.
        /// </summary>
        private void chkUserCannotChangePassword_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.chkUserMustChangePassword.IsChecked.Value)
            {
                ModalWindow.ShowMessage(
                    System.IntPtr.Zero,
                    Framework.ModalWindowIconTypes.Error,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorWindowTitle,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.msgCannotCheckMustChangePasswordAndCannotChangePassword,
                    new Framework.ModalWindowButtonTypes[] { Framework.ModalWindowButtonTypes.OK });

                this.chkUserMustChangePassword.IsChecked = false;
            }
        }

        /// <summary>
        /// Same rule as the handler above, with the never-expires message: "must change password"
        /// is cleared. This flag can stay checked together with "cannot change password".
        /// </summary>
        private void chkPasswordNeverExpires_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.chkUserMustChangePassword.IsChecked.Value)
            {
                ModalWindow.ShowMessage(
                    System.IntPtr.Zero,
                    Framework.ModalWindowIconTypes.Error,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.errorWindowTitle,
                    global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.msgCannotCheckPasswordNeverExpiresAndCannotChangePassword,
                    new Framework.ModalWindowButtonTypes[] { Framework.ModalWindowButtonTypes.OK });

                this.chkUserMustChangePassword.IsChecked = false;
            }
        }
    }
}
