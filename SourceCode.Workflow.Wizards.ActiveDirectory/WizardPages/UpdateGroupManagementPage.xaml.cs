using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    #region UpdateGroupManagementPage Class
    /// <summary>
    /// Interaction logic for UpdateGroupManagementPage.xaml
    /// </summary>
    public partial class UpdateGroupManagementPage : UpdateGroupPage
    {
        #region Constructors
        /// <summary>
        /// Construct a new UpdateGroupManagementPage instance.
        /// </summary>
        /// <param name="adEvent">The event this wizard page is to work with.</param>
        public UpdateGroupManagementPage(Design.ActiveDirectory.ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            PageHelpIndex = "61018";
        }

        /// <summary>
        /// Construct a new UpdateGroupManagementPage instance.
        /// </summary>
        public UpdateGroupManagementPage()
            : this(new Design.ActiveDirectory.ActiveDirectoryEvent())
        {
            PageHelpIndex = "61018";
        }
        #endregion

        #region Wizard Methods
        /// <summary>
        /// Perform page level validation, adding and error to the list as necessary.
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();
        }

        /// <summary>
        /// Save page data into the workflow event.
        /// </summary>
        public override void SaveData()
        {
            EventItem.ManagedBy = this.txtGroupManagedBy.SolriVo;
            // IsChecked is a nullable bool. Value reads it directly, so it relies on the check box
            // never being in the indeterminate state.
            EventItem.ManagerCanUpdateMembershipList = chkManagerCanUpdateMembershipList.IsChecked.Value;
            base.SaveData();
        }

        /// <summary>
        /// Initialize the page based on the workflow data.
        /// </summary>
        public override void InitializeData()
        {
            // The manager field and the membership flag are written back to the shared
            // update-group item in SaveData.
            this.txtGroupManagedBy.SolriVo = EventItem.ManagedBy;
            chkManagerCanUpdateMembershipList.IsChecked = EventItem.ManagerCanUpdateMembershipList;
            base.InitializeData();
        }


        protected override void InitializeResources()
        {
            base.InitializeResources();
        }

        /// <summary>
        /// Do not change anything here
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            // Limits the manager box to user field parts. The AddingFieldPart handler wired in the
            // XAML then narrows them to RecipientUser.
            this.txtGroupManagedBy.AddFieldPartFilter(typeof(Design.UserFieldPart));
        }
       
        /// <summary>
        /// Handler for AddingFieldPart, wired in the XAML. It returns false to block a user field
        /// part of any kind other than RecipientUser, and lets all other parts through.
        /// </summary>
        private bool txtGroupManagedBy_AddingFieldPart(object sender, Authoring.SolriVoPart part)
        {
            
            return !(part is Design.UserFieldPart) || (part as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.RecipientUser; 
        }
        #endregion
    }
    #endregion
}
