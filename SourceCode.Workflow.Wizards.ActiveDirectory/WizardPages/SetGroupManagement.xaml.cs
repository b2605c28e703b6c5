/*
 * Wizard page for the create-group event item's management settings: who manages the group and
 * whether that manager may update the membership list. InitializeData loads both values into the
 * text box and check box and hands the event item to ContentField, and SaveData writes the two
 * values back. OnSetPluginContext limits the manager box to user field parts.
 */
using System.Windows;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
	/// <summary>
	/// Interaction logic for SetGroupManagementPage.xaml
	/// </summary>
    public partial class SetGroupManagementPage : CreateGroupPage
    {
        #region Construction
        public SetGroupManagementPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();

            PageHelpIndex = "61018";
        }

	    public SetGroupManagementPage() : this(new ActiveDirectoryEvent())
	    {
            PageHelpIndex = "61018";
	    }

	    #endregion Construction

        #region Data methods
        public override void DoValidation()
        {
            base.DoValidation();
        }

        public override void SaveData() 
        {
            EventItem.ManagedBy = txtGroupManagedBy.SolriVo;
            // Reading .Value throws if the check box's IsChecked is null.
            EventItem.ManagerCanUpdateMembershipList = chkManagerCanUpdateMembershipList.IsChecked.Value;

            base.SaveData(); 
        }

        public override void InitializeData() 
        {
			txtGroupManagedBy.SolriVo = EventItem.ManagedBy;
			chkManagerCanUpdateMembershipList.IsChecked = EventItem.ManagerCanUpdateMembershipList;

            // ContentField is given the same event item this page edits.
            this.ContentField.EventItem = EventItem;

            base.InitializeData(); 
        }
        #endregion

        protected override void InitializeResources()
        {
            // ContentField's object name comes from the group resource string.
            this.ContentField.ObjectName = ActiveDirectoryWizardResources.Group;

            base.InitializeResources();
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            txtGroupManagedBy.AddFieldPartFilter(typeof(UserFieldPart));
        }

        /// <summary>
        /// Returns false for a user field part unless its type is ActiveDirectoryGroup, and true
        /// for any other kind of part.
        /// </summary>
        private bool txtGroupManagedBy_AddingFieldPart(object sender, SourceCode.Workflow.Authoring.SolriVoPart part)
        {
            if (part is UserFieldPart)
                return (part as UserFieldPart).UserPartType == UserFieldPart.UserPartTypes.ActiveDirectoryGroup;
            else
                return true;
        }
    }
}
