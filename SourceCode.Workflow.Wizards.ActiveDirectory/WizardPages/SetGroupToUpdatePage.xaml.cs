using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    #region SetGroupToUpdatePage Class
    /// <summary>
    /// Interaction logic for SetGroupToUpdatePage.xaml
    /// </summary>
    public partial class SetGroupToUpdatePage : UpdateGroupPage
    {
        #region Constructors
        /// <summary>
        /// Construct a new SetGroupToUpdatePage instance.
        /// </summary>
        /// <param name="adEvent">The event this wizard page is to work with.</param>
        public SetGroupToUpdatePage(Design.ActiveDirectory.ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            PageHelpIndex = "61010";
        }

        /// <summary>
        /// Construct a new SetGroupToUpdatePage instance.
        /// </summary>
        public SetGroupToUpdatePage()
            : this(new Design.ActiveDirectory.ActiveDirectoryEvent())
        {
            PageHelpIndex = "61010";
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
            // The chosen group is stored on the shared update-group item, which the other
            // update-group pages also read and write.
            EventItem.GroupName = this.comboGroupName.SolriVo;
            base.SaveData();
        }

        /// <summary>
        /// Initialize the page based on the workflow data.
        /// </summary>
        public override void InitializeData()
        {
            // The reference source, the reference type and the available fields are set before
            // SolriVo, so the stored group value is read against them.
            this.comboGroupName.FromReferenceEventItem = this.EventItem;
            this.comboGroupName.ItemReferenceType = "ADGroup";
            this.comboGroupName.Fields = ActiveDirectoryEvent.Activity.Process.XmlFields;
            this.comboGroupName.SolriVo = EventItem.GroupName;
            base.InitializeData();
        }

        /// <summary>
        /// Do not change anything here
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            // Unlike the user pages, this combo accepts only user field parts of the Group kind.
            this.comboGroupName.AddFieldPartFilter(typeof(Design.UserFieldPart));
            this.comboGroupName.AllowedFieldPart = f => !(f is Design.UserFieldPart) ||
                ((f as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.Group);

        }
        #endregion
    }
    #endregion
}
