/*
 * Wizard page that edits the add-members-to-group event item, with a combo for the target group
 * name and a children control for the member list. InitializeData points the combo at the item's
 * reference source and the process fields before loading the stored group name, and binds the
 * control to the item's Members collection. SaveData writes back only the group name.
 * OnSetPluginContext limits which user field parts each control accepts, and OnActivate reloads
 * the group name each time the page is shown.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Design.Common.ItemReferences;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public partial class AddGroupMembersPage : ActiveDirectoryEventPage
    {
        public AddGroupMembersPage(ActiveDirectoryEvent adEvent)
            :base(adEvent)
        {
            InitializeComponent();

            PageHelpIndex = "61012";
        }

        /// <summary>
        /// This chains to the other constructor, which already calls InitializeComponent and sets
        /// the same help index.
        /// </summary>
        public AddGroupMembersPage() : this(new ActiveDirectoryEvent())
        {
            PageHelpIndex = "61012";
        }

        public AddMembersToGroupEventItem EventItem
        {
            // Looks up the event's current item of this type on every access, so it follows
            // whichever item the event currently holds.
            get { return (AddMembersToGroupEventItem)ActiveDirectoryEvent.GetCurrentEventItem<AddMembersToGroupEventItem>(); }
        }

        public override void DoValidation()
        {
            base.DoValidation();
        }

        public override void SaveData()
        {
            EventItem.GroupName = comboGroupName.SolriVo;
            base.SaveData();
        }

        public override void InitializeData()
        {
            // Order matters: the reference source, type and fields are set before SolriVo so the
            // combo can resolve the stored value.
            comboGroupName.FromReferenceEventItem = EventItem as IFromReferenceEventItem;
            comboGroupName.ItemReferenceType = "ADGroup";
            // The fields come from the process that owns the event's activity.
            comboGroupName.Fields = (ActiveDirectoryEvent as SourceCode.Workflow.Authoring.Event).Activity.Process.XmlFields;

            comboGroupName.SolriVo = EventItem.GroupName;
            childrenControl.ChildCollection = EventItem.Members;

            base.InitializeData();
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            comboGroupName.AddFieldPartFilter(typeof(UserFieldPart));
            // For user field parts, the combo accepts only the ActiveDirectoryGroupManager type;
            // every other kind of field part is accepted.
            comboGroupName.AllowedFieldPart = (f) =>
                {
                    if (f is UserFieldPart)
                    {
                        return (f as UserFieldPart).UserPartType == UserFieldPart.UserPartTypes.ActiveDirectoryGroupManager;
                    }
                    else
                        return true;
                };
            // The member control takes user field parts of the group manager and group types.
            childrenControl.FieldPartFilters = new[] { typeof(UserFieldPart) };
            childrenControl.AllowedTypes.Add(UserFieldPart.UserPartTypes.ActiveDirectoryGroupManager);
            childrenControl.AllowedTypes.Add(UserFieldPart.UserPartTypes.ActiveDirectoryGroup);
        }

        protected override void InitializeResources()
        {

            childrenControl.ValueName = ActiveDirectoryWizardResources.UserOrGroupName;
            base.InitializeResources();
        }

        protected override bool OnActivate()
        {
            // Text box contexts are set from the wizard host on each activation, and the group
            // name is read from the item again so that the combo shows the stored value whenever
            // the page comes back into view.
            childrenControl.SetK2TextBoxContexts(Wizard.Host);

            comboGroupName.SolriVo = EventItem.GroupName;

            return base.OnActivate();
        }
    }
}
