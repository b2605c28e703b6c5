using System;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows.Controls;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
    public class CreateMailboxPage : ExchangeEventPage
    {
        public CreateMailboxPage(ExchangeEvent exEvent)
            : base(exEvent)
        {

        }

        /// <summary>
        /// Used to render for Xceed Validation Extension in Blend etc.
        /// </summary>
        public CreateMailboxPage() : this(new ExchangeEvent()) { }

        public CreateMailboxEventItem EventItem { get { return ExchangeEvent.GetCurrentEventItem<CreateMailboxEventItem>(); } }

        /// <summary>
        /// Wires each textbox to its sibling browse button by naming convention, e.g. "txtAlias"
        /// pairs with "btnAliasContextBrowser".
        /// </summary>
        protected override void OnSetPluginContext()
        {
            //just loop through all textboxes looking for ones with a sibling button with name buttonName+"ContextBrowser"
            foreach (var box in this.GetLocigalChildElements<K2TextBox>())
            {
                //the button should be parallel to the textbox with just a different name
                var buttonName = string.Format("{0}ContextBrowser", box.Name.Replace("txt", "btn"));
                var button = FindName(buttonName) as Button;
                // Textboxes without a matching button are left unwired rather than failing.
                if (button != null)
                {
                    box.ContextBrowserButton = button;
                    box.AddContextService(Wizard);
                }
            }

            // The base call runs after wiring, so it sees the attached context browsers.
            base.OnSetPluginContext();
        }

    }
}
