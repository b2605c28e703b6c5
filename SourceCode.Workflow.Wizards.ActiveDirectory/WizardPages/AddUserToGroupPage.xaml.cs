/*
 * Edits an add-user-to-groups event item by pairing a user logon name combo with a child list of
 * groups. InitializeData copies the item's values into the controls and SaveData writes the user
 * name back. OnSetPluginContext limits which field parts each control accepts. OnActivate gives
 * the group text boxes the wizard host as their context before the base activation runs.
 */
using SourceCode.Workflow.Design;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Design.ActiveDirectory.Validation;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for AddUserToGroupPage.xaml
    /// </summary>
    public partial class AddUserToGroupPage : ActiveDirectoryEventPage
    {
        public AddUserToGroupPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            PageHelpIndex = "61006";
        }

        /// <summary>
        /// Chains to the constructor above, which already sets the same help index.
        /// </summary>
        public AddUserToGroupPage() : this(new ActiveDirectoryEvent())
        {
            PageHelpIndex = "61006";
        }

        /// <summary>
        /// Looks up the event's current item on every access rather than caching it.
        /// </summary>
        public AddUserToGroupsEventItem EventItem { get { return ActiveDirectoryEvent.GetCurrentEventItem<AddUserToGroupsEventItem>(); } }

        public override void DoValidation()
        {           
            base.DoValidation();
        }

        public override void SaveData()
        {
            // Only the user name is written back here. The group list is handed to childrenControl
            // as the item's own Groups collection in InitializeData.
            EventItem.UserLogonName = comboUserName.SolriVo;
            base.SaveData();
        }
        
        public override void InitializeData()
        {
            // Sets the reference item, reference type and process fields on the combo before its
            // value is assigned.
            comboUserName.FromReferenceEventItem = EventItem;
            comboUserName.ItemReferenceType = "ADUser";
            comboUserName.Fields = ActiveDirectoryEvent.Activity.Process.XmlFields;
            comboUserName.SolriVo = EventItem.UserLogonName;
            childrenControl.ChildCollection = EventItem.Groups;
            base.InitializeData();
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            comboUserName.AddFieldPartFilter(typeof(UserFieldPart));
            // User field parts are allowed only when they name a recipient user; other field
            // parts pass unfiltered.
            comboUserName.AllowedFieldPart = f => !(f is UserFieldPart) || (f as UserFieldPart).UserPartType == UserFieldPart.UserPartTypes.RecipientUser;
            // Group children accept only user field parts whose part type is Group.
            childrenControl.FieldPartFilters = new[] {typeof(UserFieldPart)};
            childrenControl.AllowedTypes.Add(UserFieldPart.UserPartTypes.Group);
        }

        protected override void InitializeResources()
        {
            // Sets the column name before the base resource initialization runs.
            childrenControl.ValueName = ActiveDirectoryWizardResources.GroupName;
            base.InitializeResources();
        }

        protected override bool OnActivate()
        {
            // Sets the text box contexts before base activation and returns the base result
            // unchanged.
            childrenControl.SetK2TextBoxContexts(Wizard.Host);
            return base.OnActivate();
        }
    }
}
