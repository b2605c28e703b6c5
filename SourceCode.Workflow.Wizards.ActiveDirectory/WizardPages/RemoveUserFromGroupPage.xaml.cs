using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using System;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    #region RemoveUserFromGroupPage Class
    /// <summary>
    /// Interaction logic for RemoveUserFromGroupPage.xaml
    /// </summary>
    public partial class RemoveUserFromGroupPage : ActiveDirectoryEventPage
    {
        #region Constructors
        /// <summary>
        /// Construct a new RemoveUserFromGroupPage instance.
        /// </summary>
        /// <param name="adEvent">The event this wizard page is to work with.</param>
        public RemoveUserFromGroupPage(Design.ActiveDirectory.ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            InitializeComponent();
            PageHelpIndex = "61007";
        }

        /// <summary>
        /// Construct a new RemoveUserFromGroupPage instance.
        /// </summary>
        public RemoveUserFromGroupPage()
            : this(new Design.ActiveDirectory.ActiveDirectoryEvent())
        {
            PageHelpIndex = "61007";
        }
        #endregion

        /// <summary>
        /// The event item this wizard page is to work with.
        /// </summary>
        public Design.ActiveDirectory.RemoveUserFromGroupsEventItem EventItem
        {
            // The item is resolved on each access, typed as the remove-from-groups item.
            get { return ActiveDirectoryEvent.GetCurrentEventItem<Design.ActiveDirectory.RemoveUserFromGroupsEventItem>(); }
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
            EventItem.UserLogonName = this.comboUserName.SolriVo;
            base.SaveData();
        }

        /// <summary>
        /// Initialize the page based on the workflow data.
        /// </summary>
        public override void InitializeData()
        {
            // The reference source, the reference type and the available fields are set before
            // SolriVo, so the stored user value is read against them.
            this.comboUserName.FromReferenceEventItem = this.EventItem;
            this.comboUserName.ItemReferenceType = "ADUser";
            this.comboUserName.Fields = ActiveDirectoryEvent.Activity.Process.XmlFields;
            this.comboUserName.SolriVo = EventItem.UserLogonName;
            // The children control is bound to the event item's Groups collection itself. Add and
            // remove actions in the control act on that collection.
            childrenControl.ChildCollection = EventItem.Groups;
            base.InitializeData();
        }

        /// <summary>
        /// Do not change anything here
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            // The user combo accepts only RecipientUser parts from the user field parts. The group
            // list below accepts user field parts of the Group kind.
            this.comboUserName.AddFieldPartFilter(typeof(Design.UserFieldPart));
            this.comboUserName.AllowedFieldPart = f => !(f is Design.UserFieldPart) ||
                ((f as Design.UserFieldPart).UserPartType == Design.UserFieldPart.UserPartTypes.RecipientUser);

            childrenControl.FieldPartFilters = new Type[] { typeof(Design.UserFieldPart) };
            childrenControl.AllowedTypes.Add(Design.UserFieldPart.UserPartTypes.Group);
        }


        protected override void InitializeResources()
        {
            // Sets the caption the children control shows for each entry before the base resources
            // are applied.
            childrenControl.ValueName = ActiveDirectoryWizardResources.GroupName;
            base.InitializeResources();
        }

        /// <summary>
        /// This method is called automatically by the Workflow Wizard after OnSetPluginContext has been called.
        /// Once this method has been called, a user would generally expect the page to be ready (assuming that all other states are OK)
        /// </summary>
        protected override bool OnActivate()
        {
            // Text box contexts need the wizard host, which is only available once the page
            // activates.
            childrenControl.SetK2TextBoxContexts(Wizard.Host);
            return base.OnActivate();
        }

        #endregion
    }
    #endregion
}
