/*
 * Wizard page that binds the group name and member list of the current remove-members event item
 * to its controls. InitializeData sets up the group combo with the event item, the "ADGroup"
 * reference type and the process XML fields, fills it from GroupName, and gives the item's Members
 * collection to the children control. SaveData writes only the combo value back to GroupName.
 * OnSetPluginContext limits the combo to group user parts and the member list to user and group
 * parts.
 */
namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Wizards.Common.Extensions;

    /// <summary>
    /// Interaction logic for RemoveGroupMembersPage.xaml
    /// </summary>
    public partial class RemoveGroupMembersPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveGroupMembersPage"/> class.
        /// </summary>
        /// <param name="adEvent">The <paramref name="adEvent" /> to use.</param>
        public RemoveGroupMembersPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            this.InitializeComponent();
            this.PageHelpIndex = "61013";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveGroupMembersPage"/> class.
        /// </summary>
        public RemoveGroupMembersPage()
            : this(new ActiveDirectoryEvent())
        {
            this.PageHelpIndex = "61013";
        }

        /// <summary>
        /// Gets the current event item.
        /// </summary>
        public RemoveMembersFromGroupEventItem EventItem
        {
            get
            {
                // Looked up again on every access rather than cached, so each read returns
                // whatever item the event currently treats as current.
                return this.ActiveDirectoryEvent.GetCurrentEventItem<RemoveMembersFromGroupEventItem>();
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
            // GroupName is updated before the base call, so anything the base SaveData does
            // already sees the new value.
            this.EventItem.GroupName = this.comboGroupName.SolriVo;
            base.SaveData();
        }

        public override void InitializeData()
        {
            // The combo gets its reference item, reference type and field source before its value
            // is assigned on the last of these lines.
            this.comboGroupName.FromReferenceEventItem = EventItem;
            this.comboGroupName.ItemReferenceType = "ADGroup";
            this.comboGroupName.Fields = this.ActiveDirectoryEvent.Activity.Process.XmlFields;
            this.comboGroupName.SolriVo = this.EventItem.GroupName;

            this.childrenControl.ChildCollection = this.EventItem.Members;
            base.InitializeData();
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            this.comboGroupName.AddFieldPartFilter(typeof(Design.UserFieldPart));
            // Parts that are not UserFieldPart pass; a UserFieldPart passes only if its type is
            // Group, so a User part is rejected.
            this.comboGroupName.AllowedFieldPart = f => !(f is Design.UserFieldPart) || (f as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.Group;
            // Unlike the group combo, the member list accepts both Group and User parts.
            this.childrenControl.FieldPartFilters = new System.Type[] { typeof(Design.UserFieldPart) };
            this.childrenControl.AllowedTypes.Add(Design.UserFieldPart.UserPartTypes.Group);
            this.childrenControl.AllowedTypes.Add(Design.UserFieldPart.UserPartTypes.User);            
        }

        protected override void InitializeResources()
        {
            this.childrenControl.ValueName = global::SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources.UserOrGroupName;
            base.InitializeResources();
        }

        protected override bool OnActivate()
        {
            // Text box contexts are refreshed from the wizard host on every activation, before the
            // base activation result is returned.
            this.childrenControl.SetK2TextBoxContexts(Wizard.Host);
            return base.OnActivate();
        }
    }
}
