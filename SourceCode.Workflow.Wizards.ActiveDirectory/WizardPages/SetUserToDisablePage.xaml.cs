namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Wizards.Common.Extensions;

    /// <summary>
    /// Interaction logic for SetUserToDisablePage.xaml
    /// </summary>
    public partial class SetUserToDisablePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserToDisablePage"/> class.
        /// </summary>
        /// <param name="adEvent">The <paramref name="adEvent" /> to use.</param>
        public SetUserToDisablePage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            this.InitializeComponent();
            this.PageHelpIndex = "61005";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserToDisablePage"/> class.
        /// </summary>
        public SetUserToDisablePage()
            : this(new ActiveDirectoryEvent())
        {
            this.PageHelpIndex = "61005";
        }

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        public DisableUserEventItem EventItem
        {
            get
            {
                // Resolved on every access, so it always reflects the event item that is current
                // at the time.
                return this.ActiveDirectoryEvent.GetCurrentEventItem<DisableUserEventItem>();
            }
        }

        /// <summary>
        /// Do Validation
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();
        }

        /// <summary>
        /// Save Data
        /// </summary>
        public override void SaveData()
        {
            EventItem.UserLogonName = this.comboUserName.SolriVo;

            base.SaveData();
        }

        public override void InitializeData()
        {
            this.comboUserName.FromReferenceEventItem = EventItem;
            // Restricts the combo to user references; set together with Fields before SolriVo so
            // the stored value is shown against the right source.
            this.comboUserName.ItemReferenceType = "ADUser";
            this.comboUserName.Fields = this.ActiveDirectoryEvent.Activity.Process.XmlFields;
            // The stored logon name is assigned last, after the combo's reference type and field
            // list are in place.
            this.comboUserName.SolriVo = EventItem.UserLogonName;

            base.InitializeData();
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            this.comboUserName.AddFieldPartFilter(typeof(Design.UserFieldPart));
            // User field parts are accepted only when they denote a user; field parts of other
            // types pass unchanged.
            this.comboUserName.AllowedFieldPart = f => !(f is Design.UserFieldPart) || (f as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.User;
        }
    }
}
