namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Wizards.Common.Extensions;

    /// <summary>
    /// Interaction logic for SetGroupToRemovePage.xaml
    /// </summary>
    public partial class SetGroupToRemovePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetGroupToRemovePage"/> class.
        /// </summary>
        /// <param name="adEvent">The <paramref name="adEvent" /> to use.</param>
        public SetGroupToRemovePage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            this.InitializeComponent();
            this.PageHelpIndex = "61011";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetGroupToRemovePage"/> class.
        /// </summary>
        public SetGroupToRemovePage()
            : this(new ActiveDirectoryEvent())
        {
            this.PageHelpIndex = "61011";
        }

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        public RemoveGroupEventItem EventItem
        {
            get
            {
                // Looked up again on each access, so it always returns the item current at that
                // moment.
                return this.ActiveDirectoryEvent.GetCurrentEventItem<RemoveGroupEventItem>();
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
            this.EventItem.GroupName = this.comboGroupName.SolriVo;
            base.SaveData();
        }

        public override void InitializeData()
        {
            this.comboGroupName.FromReferenceEventItem = EventItem;
            // Restricts the combo to group references, and is set before the stored group name is
            // assigned.
            this.comboGroupName.ItemReferenceType = "ADGroup";
            this.comboGroupName.Fields = this.ActiveDirectoryEvent.Activity.Process.XmlFields;
            this.comboGroupName.SolriVo = this.EventItem.GroupName;

            base.InitializeData();
        }

        protected override void OnSetPluginContext()
        {
            // Filters are set before the base call here, the opposite order to the other pages.
            this.comboGroupName.AddFieldPartFilter(typeof(Design.UserFieldPart));
            // User field parts are accepted only when they denote a group; field parts of other
            // types pass unchanged.
            this.comboGroupName.AllowedFieldPart = f => !(f is Design.UserFieldPart) || (f as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.Group;
            base.OnSetPluginContext();
        }
    }
}
