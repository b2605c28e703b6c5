/*
 * Edits the alias for a disable-mailbox Exchange event. InitializeData sets up the alias combo as
 * an ADUser reference and loads the saved alias. DoValidation requires the alias, and SaveData
 * writes it back before the base save.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Exchange.Resources;


namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
    public partial class SetDisableMailboxDetailsPage : ExchangeEventPage
    {
        public SetDisableMailboxDetailsPage(global::SourceCode.Workflow.Design.Exchange.ExchangeEvent exEvent) : base(exEvent)
        {
            PageHelpIndex = "62008";
            InitializeComponent();
        }

        public SetDisableMailboxDetailsPage() : base(new ExchangeEvent()) { }

        public DisableMailboxEventItem EventItem
        {
            // Fetched from the Exchange event on each access instead of being stored, so it always
            // reflects the current item.
            get { return this.ExchangeEvent.GetCurrentEventItem<DisableMailboxEventItem>(); }
        }

        /// <summary>
        /// Validate the page
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();

            // Only the alias is required, and it reuses the empty user name error text.
            ValidateComboBoxIsNotEmpty(comboAliasDisable, ExchangeWizardResources.errorEmptyUserName);
        }

        public override void SaveData()
        {
            EventItem.Alias = comboAliasDisable.SolriVo;

            base.SaveData();
        }

        public override void InitializeData()
        {
            comboAliasDisable.FromReferenceEventItem = this.EventItem;
            comboAliasDisable.ItemReferenceType = "ADUser";
            comboAliasDisable.Fields = this.ExchangeEvent.Activity.Process.XmlFields;
            comboAliasDisable.SolriVo = this.EventItem.Alias;

            base.InitializeData();
        }
    }
}
