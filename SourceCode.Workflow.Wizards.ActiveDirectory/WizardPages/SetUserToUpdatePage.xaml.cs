/*
 * Wizard page that picks which Active Directory user an update acts on, binding one combo box to
 * the UserLogonName of the current UpdateUserEventItem. InitializeData loads the stored value into
 * the combo, and SaveData writes the combo's value back before handing on to the base page.
 * OnSetPluginContext narrows which user field parts the combo will offer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Design.Common.ItemReferences;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for SetUserToUpdatePage.xaml
    /// </summary>
    public partial class SetUserToUpdatePage: UpdateUserPage
    {
        #region Properties
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the page over the given event. EventItem, inherited from UpdateUserPage, reads
        /// its UpdateUserEventItem from this event.
        /// </summary>
        public SetUserToUpdatePage(ActiveDirectoryEvent adEvent)
            :base(adEvent)
        {
            InitializeComponent();

            PageHelpIndex = "61004";
        }

        public SetUserToUpdatePage()
            : this(new ActiveDirectoryEvent())
        {
            PageHelpIndex = "61004";
        }
        #endregion

        #region Methods
        public override void DoValidation()
        {
            base.DoValidation();
        }

        public override void SaveData()
        {
            // The combo value is copied into the event item ahead of the base save.
            EventItem.UserLogonName = comboUserName.SolriVo;
            base.SaveData();
        }

        public override void InitializeData()
        {
            // The combo is configured (reference source, "ADUser" type, process fields) before
            // SolriVo is assigned, so the stored value is shown against the right field list.
            comboUserName.FromReferenceEventItem = EventItem as IFromReferenceEventItem;
            comboUserName.ItemReferenceType = "ADUser";
            comboUserName.Fields = ActiveDirectoryEvent.Activity.Process.XmlFields;
            comboUserName.SolriVo = EventItem.UserLogonName;

            base.InitializeData();
        }

        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();

            this.comboUserName.AddFieldPartFilter(typeof(UserFieldPart));
            // A field part passes unless it is a UserFieldPart whose UserPartType is something
            // other than None. For example, a non-user part or a UserFieldPart with None is
            // offered, while a UserFieldPart of any other type is rejected.
            this.comboUserName.AllowedFieldPart = f => !(f is UserFieldPart) || (f as UserFieldPart).UserPartType == UserFieldPart.UserPartTypes.None;
        }
        #endregion
    }
}
