using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    #region RemoveUserFromAllGroupsPage Class
    /// <summary>
    /// Interaction logic for RemoveUserFromAllGroupsPage.xaml
    /// </summary>
    public partial class RemoveUserFromAllGroupsPage : ActiveDirectoryEventPage
    {
        #region Constructors
        /// <summary>
        /// Construct a new RemoveUserFromAllGroupsPage instance.
        /// </summary>
        /// <param name="adEvent">The event this wizard page is to work with.</param>
        public RemoveUserFromAllGroupsPage(Design.ActiveDirectory.ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            // Help topic identifier for this page. It is set the same way in both constructors.
            PageHelpIndex = "61008";
        }

        /// <summary>
        /// Construct a new RemoveUserFromAllGroupsPage instance.
        /// </summary>
        public RemoveUserFromAllGroupsPage()
            : this(new Design.ActiveDirectory.ActiveDirectoryEvent())
        {
            PageHelpIndex = "61008";
        }
        #endregion

        /// <summary>
        /// The event item this wizard page is to work with.
        /// </summary>
        public Design.ActiveDirectory.RemoveUserFromAllGroupsEventItem EventItem
        {
            // The item is looked up on every access rather than cached. It always reflects the
            // event's current item, cast to the remove-from-all-groups item type.
            get { return ActiveDirectoryEvent.GetCurrentEventItem<Design.ActiveDirectory.RemoveUserFromAllGroupsEventItem>(); }
        }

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
            // Copies the chosen user field into the event item before the base save runs.
            EventItem.UserLogonName = this.comboUserName.SolriVo;
            base.SaveData();
        }

        /// <summary>
        /// Initialize the page based on the workflow data.
        /// </summary>
        public override void InitializeData()
        {
            // The reference source, the reference type and the available fields are assigned
            // before SolriVo. This lets the combo resolve the stored value against them when it is
            // set.
            this.comboUserName.FromReferenceEventItem = this.EventItem;
            this.comboUserName.ItemReferenceType = "ADUser";
            this.comboUserName.Fields = ActiveDirectoryEvent.Activity.Process.XmlFields;
            this.comboUserName.SolriVo = EventItem.UserLogonName;
            base.InitializeData();
        }

        /// <summary>
        /// Do not change anything here
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            // Only user field parts of the RecipientUser kind can be picked. All other field part
            // kinds pass this filter unchanged.
            this.comboUserName.AddFieldPartFilter(typeof(Design.UserFieldPart));
            this.comboUserName.AllowedFieldPart = f => !(f is Design.UserFieldPart) ||
                ((f as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.RecipientUser); 
        }
        #endregion
    }
    #endregion
}
